/*
 * Builds XPO connection strings for Firebird (embedded and server), SQL Server (a named host, or a
 * local SQLEXPRESS instance with an attached file), SQLite, PostgreSQL, MySQL and Oracle. Each
 * method may fill in default credentials, then passes the parts to the matching DevExpress
 * provider's GetConnectionString. It then appends one shared pooling suffix. The methods share
 * only the constants below and can be called in any order.
 */
using System;
using DevExpress.Xpo.DB;

namespace HomeBase.DataModel
{
	internal static class ConnectionHelpers {
		#region Constant strings used in connection strings
        /// <summary>
        /// Fallback credentials: the Firebird pair and the SQL Server pair are put in by the
        /// builders below when the caller leaves them out.
        /// </summary>
        private const string FIREBIRD_DEFAULT_USERNAME = "SYSDBA";
        private const string FIREBIRD_DEFAULT_PASSWORD = "masterkey";
        private const string FIREBIRD_DEFAULT_ENCODING = "NONE";
        private const string MSSQL_DEFAULT_USERNAME = "homebase";
        private const string MSSQL_DEFAULT_PASSWORD = "<MSSQL_DEFAULT_PASSWORD>";

        /// <summary>Pooling is enabled, Max Pool Size is set to 10, and Min Pool Size is set to 5</summary>
        private const string CONNECTIONSTRING_COMMON_PARAMETERS = ";Pooling=True;Max Pool Size=10;Min Pool Size=5";
        #endregion


        internal static string MakeFirebirdEmbeddedConnectionString(string filename, string username, string password)
		{
            // A null or empty username is replaced, but only a null password gets the default, so
            // an empty string is passed through unchanged as a blank password; the server variant
            // below follows the same rule.
            if (string.IsNullOrEmpty(username)) {
                username = FIREBIRD_DEFAULT_USERNAME;
            }
            if (password == null) {
                password = FIREBIRD_DEFAULT_PASSWORD;
            }
            // Embedded mode always names localhost as the host and uses the file path as the
            // database, with character encoding NONE.
            return FirebirdConnectionProvider.GetConnectionString("localhost", username, password,
                filename, FirebirdServerType.Embedded, FIREBIRD_DEFAULT_ENCODING) + CONNECTIONSTRING_COMMON_PARAMETERS;
		}
        internal static string MakeFirebirdServerConnectionString(string hostname, string database, string username,
                string password)
        {
            if (string.IsNullOrEmpty(username)) {
                username = FIREBIRD_DEFAULT_USERNAME;
            }
            if (password == null) {
                password = FIREBIRD_DEFAULT_PASSWORD;
            }
            return FirebirdConnectionProvider.GetConnectionString(hostname, username, password,
                database, FirebirdServerType.Server, FIREBIRD_DEFAULT_ENCODING) + CONNECTIONSTRING_COMMON_PARAMETERS;
        }
		internal static string MakeMSSqlServerConnectionString(string hostname, string database, string username, string password, bool useWindowsLogin)
		{
            if (string.IsNullOrEmpty(username)) {
                username = MSSQL_DEFAULT_USERNAME;
            }
            if (password == null) {
                password = MSSQL_DEFAULT_PASSWORD;
            }
			// With Windows login the two-argument overload is used, so no username or password
			// goes into the string.
			if (useWindowsLogin) {
                return MSSqlConnectionProvider.GetConnectionString(hostname, database) + CONNECTIONSTRING_COMMON_PARAMETERS;
			} else {
                return MSSqlConnectionProvider.GetConnectionString(hostname, username, password,
                    database) + CONNECTIONSTRING_COMMON_PARAMETERS;
			}
		}
		internal static string MakeMSSqlServerExpressConnectionString(string filename, string username, string password, bool useWindowsLogin)
		{
            if (string.IsNullOrEmpty(username)) {
                username = MSSQL_DEFAULT_USERNAME;
            }
            if (password == null) {
                password = MSSQL_DEFAULT_PASSWORD;
            }
            // The hostname argument carries an extra AttachDbFilename pair after the local
            // SQLEXPRESS instance name, so the provider's output both names that instance and
            // attaches the file; the same filename is also passed as the database argument.
            string hostname = @".\SQLEXPRESS;AttachDbFilename=" + filename;
			if (useWindowsLogin) {
                return MSSqlConnectionProvider.GetConnectionString(hostname, filename) + CONNECTIONSTRING_COMMON_PARAMETERS;
			} else {
                return MSSqlConnectionProvider.GetConnectionString(hostname, username, password, filename)
                    + CONNECTIONSTRING_COMMON_PARAMETERS;
			}
		}
		internal static string MakeSQLiteConnectionString(string filename, string password)
		{
            // A null or empty password selects the one-argument overload, giving a connection
            // string with no password.
            if (String.IsNullOrEmpty(password)) {
				return SQLiteConnectionProvider.GetConnectionString(filename) + CONNECTIONSTRING_COMMON_PARAMETERS;
			} else {
				return SQLiteConnectionProvider.GetConnectionString(filename, password) + CONNECTIONSTRING_COMMON_PARAMETERS;
			}
		}
        internal static string MakePostgresConnectionString(string hostname, int? port,
				string database, string username, string password)
		{
			// A missing port and port 0 both use the overload without a port; a port such as 5433
			// takes the other branch and is passed explicitly.
			if (port == null || port == 0) {
                return PostgreSqlConnectionProvider.GetConnectionString(hostname, username, password,
                    database) + CONNECTIONSTRING_COMMON_PARAMETERS;
			} else { 
				return PostgreSqlConnectionProvider.GetConnectionString(hostname, port.Value, username, password,
                    database) + CONNECTIONSTRING_COMMON_PARAMETERS;
			}
		}
		internal static string MakeMySQLConnectionString(string hostname,
				string database, string username, string password)
		{
            // MySQL takes the credentials exactly as given, with no defaults filled in.
            return MySqlConnectionProvider.GetConnectionString(hostname, username, password, database)
                + CONNECTIONSTRING_COMMON_PARAMETERS;
		}
		internal static string MakeOracleConnectionString(string hostname, string username, string password)
		{
            // Oracle takes no separate database name, only host and credentials, and also gets no
            // default credentials.
            return OracleConnectionProvider.GetConnectionString(hostname, username, password)
                + CONNECTIONSTRING_COMMON_PARAMETERS;
		}
	}
}
