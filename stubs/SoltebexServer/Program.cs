// Stand-in for the bookseller's remote web services: a local SOAP 1.1 server answering HomeBase's Soltebex WCF clients.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace SoltebexServer
{
    internal static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Auth = "http://schema.soltebex.com/webservices/authenticating-endpoint.xsd";
        static readonly XNamespace ApiKeyNs = "http://schema.soltebex.com/homebase/api-key-service.xsd";
        static readonly XNamespace UtilityNs = "http://schema.soltebex.com/homebase/utility-service.xsd";
        static readonly XNamespace WantsNs = "http://schema.soltebex.com/homebase/wants-service.xsd";
        static readonly XNamespace InventoryNs = "http://schema.soltebex.com/webservices/inventory-service.xsd";
        static readonly XNamespace CatalogueNs = "http://schema.soltebex.com/webservices/catalogue-service.xsd";

        static XElement data;
        static string dataDir, userName, password;
        static readonly HashSet<string> apiKeys = new HashSet<string>();
        static readonly Dictionary<long, XElement> wants = new Dictionary<long, XElement>();
        static readonly Dictionary<string, long> reservedWantIds = new Dictionary<string, long>();
        static readonly Dictionary<string, KeyValuePair<long, XElement>> listings = new Dictionary<string, KeyValuePair<long, XElement>>();
        static long nextId = 1000;

        static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8095;
            string dataFile = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            dataDir = Path.GetDirectoryName(dataFile);
            data = XElement.Load(dataFile);
            XElement account = data.Element("account");
            userName = Environment.GetEnvironmentVariable("SOLTEBEX_USER") ?? (string)account.Attribute("username");
            password = Environment.GetEnvironmentVariable("SOLTEBEX_PASSWORD") ?? (string)account.Attribute("password");

            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.CancelKeyPress += (s, e) => { Console.WriteLine("Stopped."); listener.Close(); };
            Console.WriteLine("Soltebex stand-in listening on http://127.0.0.1:{0}/ (data {1}, account {2})", port, dataFile, userName);
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { break; }
                try { Handle(ctx); }
                catch (Exception ex)
                {
                    Console.WriteLine("{0:HH:mm:ss} error: {1}", DateTime.Now, ex.Message);
                    try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch (Exception) { }
                }
            }
            return 0;
        }

        static void Handle(HttpListenerContext ctx)
        {
            HttpListenerRequest req = ctx.Request;
            string log;
            int status = 200;
            string contentType = "text/xml; charset=utf-8", body;
            if (req.HttpMethod == "GET")
            {
                string path = req.Url.AbsolutePath.TrimEnd('/');
                string file = Path.Combine(dataDir, "updates.txt");
                if (path.EndsWith("/updates.txt", StringComparison.OrdinalIgnoreCase) && File.Exists(file))
                {
                    body = File.ReadAllText(file);
                    contentType = "text/plain; charset=utf-8";
                }
                else if (path == "/state")
                    body = new XElement("state",
                        new XElement("wants", wants.Select(w => new XElement("want", new XAttribute("id", w.Key), w.Value.Elements().Select(Plain)))),
                        new XElement("listings", listings.Select(l => new XElement("listing", new XAttribute("id", l.Value.Key), l.Value.Value.Elements().Select(Plain))))).ToString();
                else
                {
                    status = 404;
                    body = "not found";
                    contentType = "text/plain";
                }
                log = "GET " + req.Url.AbsolutePath + " -> " + status;
            }
            else
            {
                XElement op = null;
                try { op = XDocument.Load(req.InputStream).Root.Element(Soap + "Body")?.Elements().FirstOrDefault(); }
                catch (Exception) { }
                if (op == null)
                {
                    status = 500;
                    body = Fault("soap:Client", "Not a SOAP 1.1 request");
                    log = "POST " + req.Url.AbsolutePath + " -> bad request";
                }
                else
                {
                    string name = op.Name.LocalName;
                    string note;
                    XElement reply = Dispatch(op, out note);
                    if (reply == null)
                    {
                        status = 500;
                        body = Fault("soap:Client", "Unknown operation " + name);
                        note = "unknown operation";
                    }
                    else
                        body = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                            new XAttribute(XNamespace.Xmlns + "xsi", Xsi), new XElement(Soap + "Body", reply)).ToString(SaveOptions.DisableFormatting);
                    log = "POST " + name + " -> " + note;
                }
            }
            Console.WriteLine("{0:HH:mm:ss} {1}", DateTime.Now, log);
            byte[] bytes = new UTF8Encoding(false).GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        static string Fault(string code, string text)
        {
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body",
                new XElement(Soap + "Fault", new XElement("faultcode", code), new XElement("faultstring", text)))).ToString(SaveOptions.DisableFormatting);
        }

        static XElement Plain(XElement e)
        {
            return new XElement(e.Name.LocalName, e.HasElements ? (object)e.Elements().Select(Plain) : e.Value);
        }

        static string Field(XElement parent, string name)
        {
            return parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;
        }

        static IEnumerable<XElement> Items(XElement parent, string wrapper)
        {
            XElement w = parent.Elements().FirstOrDefault(e => e.Name.LocalName == wrapper);
            return w == null ? Enumerable.Empty<XElement>() : w.Elements();
        }

        static XElement Dispatch(XElement op, out string note)
        {
            string name = op.Name.LocalName;
            if (!name.EndsWith("Request"))
            {
                note = null;
                return null;
            }
            string opName = name.Substring(0, name.Length - "Request".Length);
            XElement reply = new XElement(op.Name.Namespace + (opName + "Response"));
            if (opName == "GetApiKey")
            {
                bool ok = Field(op, "username") == userName && Field(op, "password") == password;
                string key = ok ? Guid.NewGuid().ToString() : "Invalid user name or password";
                if (ok) apiKeys.Add(key);
                reply.Add(new XElement(ApiKeyNs + "statusCode", ok ? "0" : "1"), new XElement(ApiKeyNs + "responseBody", key));
                note = ok ? "key " + key : "login refused for '" + Field(op, "username") + "'";
                return reply;
            }
            XNamespace ns = opName.EndsWith("List") ? UtilityNs : opName.Contains("Want") ? WantsNs
                : opName.Contains("Listing") ? InventoryNs : opName == "GetCatalogueEntries" ? CatalogueNs : null;
            if (ns == null)
            {
                note = null;
                return null;
            }
            if (!apiKeys.Contains(Field(op, "apiKey") ?? ""))
            {
                reply.Add(new XElement(Auth + "authenticationResult", "accessdenied"), new XElement(Auth + "serviceResult", "failed"));
                note = "accessdenied";
                return reply;
            }
            bool succeeded = true;
            XElement body = new XElement(ns + "responseBody");
            switch (opName)
            {
                case "UpdateWants":
                    note = UpdateWants(op, body);
                    break;
                case "DeleteWants":
                    note = DeleteWants(op, body);
                    break;
                case "GetWantIdsForVendorIds":
                    note = GetWantIds(op, body);
                    break;
                case "GetWantIds":
                    note = wants.Count + " wants held";
                    body = null;
                    break;
                case "UpdateListings":
                    note = UpdateListings(op, out succeeded);
                    body = null;
                    break;
                case "DeleteListings":
                    int removed = Items(op, "listingDeletes").Count(e => listings.Remove(e.Value));
                    note = "removed " + removed + " of " + Items(op, "listingDeletes").Count() + ", " + listings.Count + " listings held";
                    body = null;
                    break;
                case "GetCatalogueEntries":
                    string isbn = NormalizeIsbn(Field(op, "isbn"));
                    foreach (XElement e in data.Element("catalogue").Elements().Where(e => NormalizeIsbn((string)e.Attribute("isbn")) == isbn))
                        body.Add(ToElement(e, ns));
                    note = "isbn " + Field(op, "isbn") + ": " + body.Elements().Count() + " entries";
                    break;
                default:
                    XElement list = data.Element(opName);
                    if (list == null)
                    {
                        note = null;
                        return null;
                    }
                    long after = long.TryParse(Field(op, "sequenceNumber"), out long s) ? s : -1;
                    foreach (XElement e in list.Elements().Where(e => (long?)e.Attribute("sequenceNumber") == null || (long)e.Attribute("sequenceNumber") > after))
                        body.Add(ToElement(e, ns));
                    note = "after " + after + ": " + body.Elements().Count() + " items";
                    break;
            }
            reply.Add(new XElement(Auth + "authenticationResult", "accessgranted"),
                new XElement(Auth + "serviceResult", succeeded ? "succeeded" : "failed"), body);
            return reply;
        }

        static XElement ToElement(XElement item, XNamespace ns)
        {
            return new XElement(ns + item.Name.LocalName, item.Attributes().Select(a => new XElement(ns + a.Name.LocalName, a.Value)));
        }

        static string NormalizeIsbn(string isbn)
        {
            string s = new string((isbn ?? "").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            if (s.Length != 10) return s;
            s = "978" + s.Substring(0, 9);
            int sum = 0;
            for (int i = 0; i < 12; i++) sum += (s[i] - '0') * (i % 2 == 0 ? 1 : 3);
            return s + (10 - sum % 10) % 10;
        }

        static string Content(XElement e)
        {
            return string.Concat(e.Elements().Where(c => c.Name.LocalName != "wantId").Select(c => c.Name.LocalName + "=" + (c.HasElements ? "[" + Content(c) + "]"
                : (bool?)c.Attribute(Xsi + "nil") == true ? "nil" : "'" + c.Value + "'") + ";"));
        }

        static XElement WantStatus(long id, int code)
        {
            return new XElement(WantsNs + "wantStatus", new XElement(WantsNs + "wantId", id), new XElement(WantsNs + "statusCode", code));
        }

        // Status codes as UploadHelper reads them: 0 unchanged, 1 added, 2 updated, 3 deleted, 4 unsuccessful.
        static string UpdateWants(XElement op, XElement body)
        {
            var counts = new int[5];
            foreach (XElement w in Items(op, "wants"))
            {
                string vendorId = Field(w, "vendorWantId");
                long.TryParse(Field(w, "wantId"), out long id);
                int code;
                if (string.IsNullOrEmpty(vendorId))
                    code = 4;
                else
                {
                    if (id <= 0)
                        id = wants.Where(p => Field(p.Value, "vendorWantId") == vendorId).Select(p => p.Key).FirstOrDefault();
                    if (id <= 0 && !reservedWantIds.TryGetValue(vendorId, out id))
                        id = nextId++;
                    nextId = Math.Max(nextId, id + 1);
                    reservedWantIds.Remove(vendorId);
                    code = !wants.TryGetValue(id, out XElement old) ? 1 : Content(old) == Content(w) ? 0 : 2;
                    wants[id] = new XElement(w);
                }
                counts[code]++;
                body.Add(WantStatus(id, code));
            }
            return string.Format("{0} added, {1} updated, {2} unchanged, {3} failed; {4} wants held", counts[1], counts[2], counts[0], counts[4], wants.Count);
        }

        static string DeleteWants(XElement op, XElement body)
        {
            int deleted = 0, missing = 0;
            foreach (XElement e in Items(op, "wants"))
            {
                long.TryParse(e.Value, out long id);
                bool found = wants.Remove(id);
                if (found) deleted++; else missing++;
                body.Add(WantStatus(id, found ? 3 : 4));
            }
            return string.Format("{0} deleted, {1} not found; {2} wants held", deleted, missing, wants.Count);
        }

        // matchType 0 = the server holds a want with this vendor id, 1 = none yet (a new id is reserved), 2 = several.
        static string GetWantIds(XElement op, XElement body)
        {
            var counts = new int[3];
            foreach (XElement e in Items(op, "vendorWantIds"))
            {
                string vendorId = e.Value;
                long[] ids = wants.Where(p => Field(p.Value, "vendorWantId") == vendorId).Select(p => p.Key).ToArray();
                int match = ids.Length == 0 ? 1 : ids.Length == 1 ? 0 : 2;
                long id = ids.FirstOrDefault();
                if (match == 1 && !reservedWantIds.TryGetValue(vendorId, out id))
                    reservedWantIds[vendorId] = id = nextId++;
                counts[match]++;
                body.Add(new XElement(WantsNs + "wantIdEntry", new XElement(WantsNs + "vendorWantId", vendorId),
                    new XElement(WantsNs + "wantId", id), new XElement(WantsNs + "matchType", match)));
            }
            return string.Format("{0} found, {1} new, {2} duplicate", counts[0], counts[1], counts[2]);
        }

        static string UpdateListings(XElement op, out bool succeeded)
        {
            List<XElement> all = Items(op, "listingUpdates").ToList();
            succeeded = all.All(l => !string.IsNullOrEmpty(Field(l, "vendorListingId")));
            if (!succeeded)
                return "failed: a listing has no vendorListingId, none applied";
            int added = 0, updated = 0, unchanged = 0;
            foreach (XElement l in all)
            {
                string vendorId = Field(l, "vendorListingId");
                if (listings.TryGetValue(vendorId, out var old))
                {
                    if (Content(old.Value) == Content(l)) unchanged++; else updated++;
                    listings[vendorId] = new KeyValuePair<long, XElement>(old.Key, new XElement(l));
                }
                else
                {
                    added++;
                    listings[vendorId] = new KeyValuePair<long, XElement>(nextId++, new XElement(l));
                }
            }
            return string.Format("{0} added, {1} updated, {2} unchanged; {3} listings held", added, updated, unchanged, listings.Count);
        }
    }
}
