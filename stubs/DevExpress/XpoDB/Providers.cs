// Stand-in for DevExpress.Xpo.DB: connection-string helpers and data-store handles for the ORM stand-in (SQLite only at run time).
using System;
using System.Collections.Generic;

namespace DevExpress.Xpo.DB
{
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None, SchemaAlreadyExists }
    public enum FirebirdServerType { Server, Embedded }
    public enum SortingDirection { Ascending, Descending }

    public interface IDataStore
    {
        AutoCreateOption AutoCreateOption { get; }
    }

    /// <summary>A data store given by an XPO connection string ("XpoProvider=SQLite;Data Source=path").</summary>
    internal sealed class ConnectionStringDataStore : IDataStore
    {
        public ConnectionStringDataStore(string connectionString, AutoCreateOption option)
        {
            ConnectionString = connectionString; AutoCreateOption = option;
            Parts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in (connectionString ?? "").Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0) Parts[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
            }
        }
        public string ConnectionString { get; private set; }
        public AutoCreateOption AutoCreateOption { get; private set; }
        public Dictionary<string, string> Parts { get; private set; }

        public string Get(string key) { string v; return Parts.TryGetValue(key, out v) ? v : null; }
    }

    public class SQLiteConnectionProvider
    {
        public static string GetConnectionString(string database) { return "XpoProvider=SQLite;Data Source=" + database; }
        public static string GetConnectionString(string database, string password) { return GetConnectionString(database) + ";Password=" + password; }
    }

    public class MSSqlConnectionProvider
    {
        public static string GetConnectionString(string server, string database)
        { return "XpoProvider=MSSqlServer;data source=" + server + ";integrated security=SSPI;initial catalog=" + database; }
        public static string GetConnectionString(string server, string user, string password, string database)
        { return "XpoProvider=MSSqlServer;data source=" + server + ";user id=" + user + ";password=" + password + ";initial catalog=" + database; }
    }

    public class FirebirdConnectionProvider
    {
        public static string GetConnectionString(string server, string user, string password, string database, FirebirdServerType type, string charset)
        { return "XpoProvider=Firebird;DataSource=" + server + ";User=" + user + ";Password=" + password + ";Database=" + database + ";ServerType=" + (int)type + ";Charset=" + charset; }
    }

    public class MySqlConnectionProvider
    {
        public static string GetConnectionString(string server, string user, string password, string database)
        { return "XpoProvider=MySql;server=" + server + ";user id=" + user + ";password=" + password + ";database=" + database; }
    }

    public class OracleConnectionProvider
    {
        public static string GetConnectionString(string server, string user, string password)
        { return "XpoProvider=Oracle;Data Source=" + server + ";user id=" + user + ";password=" + password; }
    }

    public class PostgreSqlConnectionProvider
    {
        public static string GetConnectionString(string server, string user, string password, string database)
        { return "XpoProvider=Postgres;Server=" + server + ";User ID=" + user + ";Password=" + password + ";Database=" + database; }
        public static string GetConnectionString(string server, int port, string user, string password, string database)
        { return "XpoProvider=Postgres;Server=" + server + ";Port=" + port + ";User ID=" + user + ";Password=" + password + ";Database=" + database; }
    }
}

namespace DevExpress.Xpo.DB.Exceptions { internal class Placeholder { } }
