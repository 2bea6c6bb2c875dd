// Stand-in for DevExpress.Xpo: data layers and XpoDefault, which turn an XPO connection string into a store the Session opens.
using System;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;

namespace DevExpress.Xpo
{
    public interface IDataLayer
    {
        XPDictionary Dictionary { get; }
        IDataStore DataStore { get; }
    }

    public class ThreadSafeDataLayer : IDataLayer
    {
        public ThreadSafeDataLayer(XPDictionary dictionary, IDataStore provider)
        {
            Dictionary = dictionary ?? new XPDictionary();
            DataStore = provider;
        }
        public XPDictionary Dictionary { get; private set; }
        public IDataStore DataStore { get; private set; }
    }

    internal sealed class SimpleDataLayer : IDataLayer
    {
        public SimpleDataLayer(XPDictionary dictionary, IDataStore provider) { Dictionary = dictionary ?? new XPDictionary(); DataStore = provider; }
        public XPDictionary Dictionary { get; private set; }
        public IDataStore DataStore { get; private set; }
    }

    public static class XpoDefault
    {
        public static XPDictionary Dictionary { get; set; }

        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption)
        {
            // Only stores the string, and the provider is checked when a Session first connects;
            // DevExpress builds the provider's own store at this call.
            return new ConnectionStringDataStore(connectionString, autoCreateOption);
        }

        public static IDataLayer GetDataLayer(string connectionString, XPDictionary dictionary, AutoCreateOption autoCreateOption)
        {
            return new SimpleDataLayer(dictionary, GetConnectionProvider(connectionString, autoCreateOption));
        }
    }
}
