/*
 * Sets up and owns the application's XPO database access. Connection settings are read from the
 * app settings under "DB." keys and turned into a connection string for SQLite, SQL Server or SQL
 * Server Express, which is then used to build XPO sessions. Initialize first builds a schema
 * session that updates every persistent type list and publishes the XPO dictionary, then creates
 * the shared thread-safe common session that the model and HBTransaction use. For the two
 * file-based providers the local directory and file are checked first, and a missing SQLite file
 * is seeded from an installed copy only when a schema update is requested. Backup and restore copy
 * the local database file after flushing or disconnecting the common session.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Divelements.WizardFramework;

using Common.Logging;

using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using HomeBase.DataModel.Xpo;

namespace HomeBase.DataModel
{
    /// <summary>
    /// Handles all connections to the database from HomeBase
    /// </summary>
    public static class DbManager
    {
        #region Database Manager Constants

        // .NetAppSettings.xml keys
        private const string SETTINGS_DB_PREFIX = "DB";
        /// <summary>
        /// Keys are composed as "DB.&lt;key&gt;" for the general value and
        /// "DB.&lt;provider&gt;.&lt;key&gt;" for the provider-specific value, for example
        /// "DB.Database" and "DB.SQLite.Database"; GetOverideSetting decides which one is used.
        /// </summary>
        private const string SETTINGS_DB_PROVIDER = "Provider";
        private const string SETTINGS_DB_SERVERNAME = "ServerName";
        private const string SETTINGS_DB_DATABASE = "Database";
        private const string SETTINGS_DB_USERNAME = "Username";
        private const string SETTINGS_DB_PASSWORD = "Password";
        private const string SETTINGS_DB_USE_WINDOWS_AUTH = "UseWindowsAuth";

        // legal constant values
        private const string SETTINGS_DB_PROVIDER_CURRENT = "Current";
        /// <summary>
        /// Provider names that the settings may name; the string switches below compare them
        /// case-sensitively, so "sqlite" would not match.
        /// </summary>
        private const string SETTINGS_DB_PROVIDER_SQLITE = "SQLite";
        private const string SETTINGS_DB_PROVIDER_SQLSERVER = "SqlServer";
        private const string SETTINGS_DB_PROVIDER_SQLSERVER_EXPRESS = "SqlServerExpress";
        /// <summary>
        /// Key "DB.ConnectionStringOverride": any non-empty value replaces the generated connection
        /// string and makes CreateSession skip the local directory and file checks.
        /// </summary>
        private const string SETTINGS_DB_CONNECTION_STRING_OVERRIDE = "ConnectionStringOverride";

        #endregion Database Manager Constants

        #region Interface

        #region Private Members
        private static readonly ILog log = LogManager.GetLogger(typeof(DbManager));
        /// <summary>
        /// Set only after the common session exists. Initialize reads it outside the lock as a fast
        /// path, and CloseDB resets it so the next Initialize builds a new session.
        /// </summary>
        private static bool isInitialized = false;
        /// <summary>
        /// Shared session for the application, created thread-safe in Initialize. FlushDB, CloseDB
        /// and StartTransactionOnThreadSession all use it, so Initialize must have run first.
        /// </summary>
        private static Session commonDataSession;
        private static bool isFirstConnection = true;
        /// <summary>
        /// Guards the second isInitialized check in Initialize so that only one thread builds the
        /// sessions.
        /// </summary>
        private static object connectionLock = new object();

        #endregion Private Members

        /// <summary>
        /// Null until Initialize has run.
        /// </summary>
        internal static Session CommonDataSession
        {
            get { return commonDataSession; }
        }

        /// <summary>
        /// Initializes the database manager.  Creates the X-Plat database access layer
        /// </summary>
        /// <exception cref="DbManagerInitializationException">Thrown if an error occured during initialization.</exception>
        public static void Initialize()
        {
            // Double-checked locking: the unlocked test skips the lock once setup is done, and the
            // check inside the lock stops a thread that waited on it from building a second
            // session.
            if (!isInitialized)
            {
                lock (connectionLock)
                {
                    if (!isInitialized)
                    {
                        try
                        {
                            // The schema session is not thread-safe. It runs the schema updates
                            // and may create the local database file, and it is disposed straight
                            // away because only its dictionary is kept.
                            using (Session schemaSession = CreateSession(true, false))
                            {
                                // The dictionary and meta model are set only once per process, so
                                // after CloseDB and a new Initialize the existing ones are reused.
                                if (XpoDefault.Dictionary == null)
                                {
                                    XpoDefault.Dictionary = schemaSession.Dictionary;
                                    MetaData.MetaModel.Initialize(schemaSession.Dictionary);
                                }
                            }
                            // The long-lived session asks for no schema update, so at this point a
                            // missing local file makes CreateSession throw instead of creating it.
                            commonDataSession = CreateSession(false, true);
                            commonDataSession.BeforeConnect += commonDataSession_BeforeConnect;
                            
                            isFirstConnection = false;
                            isInitialized = true;
                        }
                        catch (DbManagerException)
                        {
                            // DbManager exceptions, such as an invalid provider, directory or
                            // file, already carry a specific message and pass through unchanged;
                            // any other exception is wrapped as a first-time initialization
                            // failure.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            throw new DbManagerInitializationException(ErrorMessages.DBManager_FirstTimeInitFailed, ex);
                        }
                    }
                }

                // Runs outside the lock for every caller that found the manager uninitialized on
                // entry, including threads that waited while another thread did the setup.
                HomeBaseApp.Model.SetCommonSession(CommonDataSession);
            }
        }

        /// <summary>
        /// Logs at fatal level with the current stack trace whenever the common session is about to
        /// connect, so the code path that opened the connection shows up in the log.
        /// </summary>
        private static void commonDataSession_BeforeConnect(object sender, SessionManipulationEventArgs e)
        {
            log.FatalFormat("A Process is trying to reconnect to the database after it was closed{0}{1}", Environment.NewLine, Environment.StackTrace);
        }

        /// <summary>
        /// Checks if the database provider is a supported database type
        /// </summary>
        /// <param name="config">The appconfig/appsettings reader</param>
        /// <returns>True if the provider name is supported, False otherwise.</returns>
        public static bool IsProviderNameValid(AppSettingsReader config)
        {
            // Accepts exactly the three provider names. The string switch is case-sensitive, and
            // any other value, including null, gives false; GetProviderName itself throws if the
            // provider keys are missing.
            string dbProviderName = GetProviderName(config);
            switch (dbProviderName)
            {
                case SETTINGS_DB_PROVIDER_SQLITE:
                case SETTINGS_DB_PROVIDER_SQLSERVER:
                case SETTINGS_DB_PROVIDER_SQLSERVER_EXPRESS:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the parent directory of the file path from GetDBName and creates it when
        /// createIfMissing is true. Returns false if the directory is missing and may not be
        /// created, or if creating it did not leave an existing directory.
        /// </summary>
        private static bool IsLocalDatabaseDirValid(AppSettingsReader config, bool createIfMissing)
        {
            string dbFilePath = GetDBName();
            string localAppDataPath = Directory.GetParent(dbFilePath).FullName;
            if (!Directory.Exists(localAppDataPath))
            {
                if (!createIfMissing)
                {
                    return false;
                }
                else
                {
                    DirectoryInfo info = Directory.CreateDirectory(localAppDataPath);
                    if (info == null || !info.Exists)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// SQLite and SQL Server Express keep the database in a local file; SQL Server and any
        /// unknown name count as not local.
        /// </summary>
        private static bool IsLocalDatabase(AppSettingsReader config)
        {
            string dbProviderName = GetProviderName(config);

            switch (dbProviderName)
            {
                case SETTINGS_DB_PROVIDER_SQLITE:
                case SETTINGS_DB_PROVIDER_SQLSERVER_EXPRESS:
                    return true;
                case SETTINGS_DB_PROVIDER_SQLSERVER:
                    return false;
            }

            return false;
        }

        /// <summary>
        /// Takes the "Database" setting (the general value first, then the provider-specific one),
        /// resolves it through ApplicationUtil.GetFilePath and returns the absolute path from
        /// FileInfo. GetConnectionString passes this path as the database name for every provider.
        /// </summary>
        public static string GetLocalDatabaseFilename(AppSettingsReader config)
        {
            string dbProviderName = GetProviderName(config);
            string databaseFileName = GetOverideSetting(config, dbProviderName, SETTINGS_DB_DATABASE);

            // Figure out language/country specific db file pathing, if it exists.
            string databaseFilePath = ApplicationUtil.GetFilePath(databaseFileName);
            return new FileInfo(databaseFilePath).FullName;
        }

        private static bool IsLocalDatabaseFileValid(AppSettingsReader config)
        {
            // For both MSSQL Express and SQLite we just check if the file exists.
            string dbFilePath = GetLocalDatabaseFilename(config);
            return File.Exists(dbFilePath);
        }

        /// <summary>
        /// Only SQLite gets a file, copied from the installed seed database; SQL Server Express and
        /// other providers are left untouched. The result tells whether the file exists afterwards.
        /// </summary>
        private static bool CreateLocalDatabaseFile(AppSettingsReader config)
        {
            string dbProviderName = GetProviderName(config);
            string dbFilePath = GetLocalDatabaseFilename(config);

            switch (dbProviderName)
            {
                case SETTINGS_DB_PROVIDER_SQLITE:
                    CopyInitDatabaseFile(dbFilePath);
                    break;
                case SETTINGS_DB_PROVIDER_SQLSERVER_EXPRESS:
                // We should never have to create an MSSql Express DB from hbdata, it's done while building hbdata.
                default:
                    break;
            }

            return File.Exists(dbFilePath);
        }

        /// <summary>
        /// Builds an XPO object of a type known only at run time. ofType must have a public
        /// constructor taking a single Session and must derive from XPObject; otherwise
        /// GetConstructor returns null or the cast fails, and the call throws.
        /// </summary>
        public static XPObject CreateObject(Type ofType, Session onSession)
        {
            ConstructorInfo construct = ofType.GetConstructor(new Type[] { typeof(Session) });
            // XPO dictates that the constructor take this form
            XPObject xpo = (XPObject)construct.Invoke(new object[] { onSession });

            return xpo;
        }

        /// <summary>
        /// Copies the local database file into backupDirectory as HB3-&lt;yyyyMMddHHmm&gt;.bkp. If
        /// that name is taken, -1, -2 and so on are appended until a free name is found, so several
        /// backups within one minute do not overwrite each other. The common session must be
        /// initialized, since FlushDB uses it.
        /// </summary>
        public static void BackupDatabase(string backupDirectory)
        {
            string dbFilePath = GetDBName();
            string backupDBFilePath = Path.Combine(backupDirectory, string.Format("HB3-{0}.bkp", DateTime.Now.ToString("yyyyMMddHHmm")));
            int copyIndex = 1;
            while (File.Exists(backupDBFilePath))
            {
                backupDBFilePath = Path.Combine(backupDirectory, string.Format("HB3-{0}-{1}.bkp", DateTime.Now.ToString("yyyyMMddHHmm"), copyIndex));
                copyIndex++;
            }

            // Committing any open transaction and purging deleted objects first gets pending
            // changes into the file before it is copied.
            FlushDB();
            File.Copy(dbFilePath, backupDBFilePath, true);
            ApplicationUtil.SetFilePermissionsForAllUsers(backupDBFilePath);
        }

        /// <summary>
        /// Closes the common session, then overwrites the local database file with restoreDBFile. A
        /// failure while closing is only logged, so the copy is still attempted. After a successful
        /// close isInitialized is false, and Initialize must run again before the database is used.
        /// </summary>
        public static void RestoreDatabase(string restoreDBFile)
        {
            string dbFilePath = GetDBName();
            try
            {
                CloseDB();
            }
            catch (Exception ex)
            {
                log.Error("Error occured closing the database", ex);
            }
            try
            {
                // A failed copy is logged and passed on, so the caller knows the restore did not
                // happen.
                File.Copy(restoreDBFile, dbFilePath, true);
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Error occured copying DatabaseFile from {0} to {1}", restoreDBFile, dbFilePath), ex);
                throw;
            }
        }

        /// <summary>
        /// Provides a Transaction within the Common Session. See <see cref="HBTransaction"/> class for information
        /// and usage.
        /// </summary>
        /// <returns>An Instance of HBTransaction.</returns>
        public static HBTransaction StartTransactionOnThreadSession()
        {
            // Begins a transaction on the shared common session. Because that session is shared,
            // all work done on it until Commit, Rollback or Dispose belongs to this transaction.
            return new HBTransaction(CommonDataSession);
        }

        /// <summary>
        /// Calling Dispose on the object causes the XPO framework to disconnect from the db
        /// -- this is akin to 'close database\close connection'.
        /// </summary>
        public static void CloseCommonDataSession()
        {
            // Disposes the session but leaves both the field and isInitialized set, so a later
            // Initialize call will not create a new common session.
            if (commonDataSession != null)
            {
                commonDataSession.Dispose();
            }
        }

        /// <summary>
        ///     Common way to create the Session object. Related Support Tools created a more robust
        ///     way to do the same thing, keeping the unthreadsafe way to use XPLayer. We need that
        ///     to support the ListingManager (which uses UnitOfWork). So we refactored the
        ///     methodology out of the constructor, so it can be reused. There is a related version
        ///     in Support Tools.
        /// </summary>
        /// <param name="updateSchema">Should we update the schema to the database?</param>
        /// <param name="threadsafe">True if we need a threadsafe datalayer instead of plain XPO</param>
        /// <returns></returns>
        public static Session CreateSession(bool updateSchema, bool threadsafe)
        {
            // The local file may be created only when a schema update is requested, so in
            // Initialize only the schema session can create a missing SQLite file.
            bool firstUpgrade = updateSchema;

            // Determine the Database Provider/Connection string per .NetAppSettings.xml
            AppSettingsReader config = new AppSettingsReader();
            string connectionString = GetConnectionString(config);

            // With an override connection string the database location is not known here, so the
            // local directory and file checks are skipped.
            if (!IsCustomConnectionString(config))
            {
                if (IsLocalDatabase(config))
                {
                    CheckLocalDatabaseFile(config, firstUpgrade);
                }
            }

            // SchemaOnly lets XPO add missing tables and columns, but it does not create a missing
            // database.
            AutoCreateOption schemaUpdate = AutoCreateOption.SchemaOnly;

            IDataLayer dl;
            // The thread-safe variant wraps the connection provider in ThreadSafeDataLayer so that
            // several threads can share the session's data layer; the plain layer serves the
            // short-lived schema session.
            if (!threadsafe)
            {
                dl = XpoDefault.GetDataLayer(connectionString, XpoDefault.Dictionary, schemaUpdate);
            }
            else
            {
                IDataStore ds = XpoDefault.GetConnectionProvider(connectionString, schemaUpdate);
                dl = new ThreadSafeDataLayer(XpoDefault.Dictionary, ds);
            }

            Session s = new Session(dl);

            if (updateSchema)
            {
                // Object type records are written first, and then each area's persistent types are
                // updated in this fixed order, starting with users.
                s.CreateObjectTypeRecords();

                s.UpdateSchema(Users_Xpo_Types.typeList);
                // this one kind of has to be second since it needs to create default roles
                s.UpdateSchema(LookupLists_Xpo_Types.typeList);
                s.UpdateSchema(Settings_Xpo_Types.typeList);
                s.UpdateSchema(Listing_Xpo_Types.typeList);
                s.UpdateSchema(Address_Xpo_Types.typeList);
                s.UpdateSchema(Client_Xpo_Types.typeList);
                s.UpdateSchema(Invoice_Xpo_Types.typeList);
                s.UpdateSchema(Wants_Xpo_Types.typeList);
                s.UpdateSchema(MetaModel_Xpo_Types.typeList);
                s.UpdateSchema(SessionStatistics_Xpo_Types.typeList);
                s.UpdateSchema(ImportStatistics_Xpo_Types.typeList);
                s.UpdateSchema(ExportStatistics_Xpo_Types.typeList);
            }

            return s;
        }
        #endregion Interface

        #region Private Methods
        /// <summary>
        /// Commits whatever transaction is open on the common session, including one started
        /// through an HBTransaction, then purges deleted objects; the session stays connected.
        /// </summary>
        private static void FlushDB()
        {
            if (commonDataSession.InTransaction)
            {
                commonDataSession.CommitTransaction();
            }
            commonDataSession.PurgeDeletedObjects();
        }

        /// <summary>
        /// Does the same as FlushDB, then disconnects the common session and clears isInitialized
        /// so the next Initialize call replaces commonDataSession with a new session.
        /// </summary>
        private static void CloseDB()
        {
            if (commonDataSession.InTransaction)
            {
                commonDataSession.CommitTransaction();
            }
            commonDataSession.PurgeDeletedObjects();
            commonDataSession.Disconnect();

            isInitialized = false;
            isFirstConnection = true;
        }

        /// <summary>
        /// Resolves the local database path with a fresh AppSettingsReader, for callers that have
        /// no reader of their own.
        /// </summary>
        private static string GetDBName()
        {
            AppSettingsReader config = new AppSettingsReader();
            return GetLocalDatabaseFilename(config);
        }

        /// <summary>
        /// Returns the general "DB.&lt;key&gt;" value when it is non-empty, and otherwise the
        /// provider-specific "DB.&lt;provider&gt;.&lt;key&gt;" value, with null turned into an
        /// empty string. Example: with "DB.ServerName" empty and "DB.SqlServer.ServerName" set to a
        /// host name, the result is that host name; if both are set, the general value wins.
        /// </summary>
        private static string GetOverideSetting(AppSettingsReader config, string dbProviderName, string settingKey)
        {
            string generalSetting = string.Empty;
            string specificSetting = string.Empty;
            try
            {
                generalSetting = (string)config.GetValue(string.Format("{0}.{1}", SETTINGS_DB_PREFIX, settingKey), typeof(string));
                specificSetting = (string)config.GetValue(string.Format("{0}.{1}.{2}", SETTINGS_DB_PREFIX, dbProviderName, settingKey), typeof(string));
            }
            catch (InvalidOperationException)
            {
                // Missing settings are treated as empty.
            }

            return string.IsNullOrEmpty(generalSetting) ? specificSetting ?? string.Empty : generalSetting;
        }

        // Gets the name of the current active database provider
        private static string GetProviderName(AppSettingsReader config)
        {
            // Two-step lookup: "DB.Provider.Current" holds a number, say 2, and "DB.Provider.2"
            // then holds the provider name. A missing key or a non-numeric current value makes
            // GetValue throw.
            int dbProviderCurrent = (int)config.GetValue(string.Format("{0}.{1}.{2}", SETTINGS_DB_PREFIX, SETTINGS_DB_PROVIDER, SETTINGS_DB_PROVIDER_CURRENT), typeof(int));
            string dbProviderName = (string)config.GetValue(string.Format("{0}.{1}.{2}", SETTINGS_DB_PREFIX, SETTINGS_DB_PROVIDER, dbProviderCurrent), typeof(string));

            return dbProviderName;
        }

        private static string GetConnectionString(AppSettingsReader config)
        {
            string connectionString = "";

            // The override key must exist in the settings, even if empty, because GetValue throws
            // for a missing key.
            string customConnectionString = (string)config.GetValue(string.Format("{0}.{1}", SETTINGS_DB_PREFIX, SETTINGS_DB_CONNECTION_STRING_OVERRIDE), typeof(string));

            string providerName = GetProviderName(config);


            string dbServerName = GetOverideSetting(config, providerName, SETTINGS_DB_SERVERNAME);
            string dbName = GetDBName();
            string dbUserName = GetOverideSetting(config, providerName, SETTINGS_DB_USERNAME);
            string dbUserPassword = GetOverideSetting(config, providerName, SETTINGS_DB_PASSWORD);
            string dbUseWindowAuth = GetOverideSetting(config, providerName, SETTINGS_DB_USE_WINDOWS_AUTH);

            // An override wins over every value read above.
            if (IsCustomConnectionString(config))
            {
                return customConnectionString;
            }

            switch (providerName)
            {
                case SETTINGS_DB_PROVIDER_SQLITE:
                    connectionString = ConnectionHelpers.MakeSQLiteConnectionString(dbName, dbUserPassword);
                    break;

                case SETTINGS_DB_PROVIDER_SQLSERVER:
                    // Windows authentication is passed as true only when the setting equals "true"
                    // ignoring case; an empty value or any other value passes false.
                    connectionString = ConnectionHelpers.MakeMSSqlServerConnectionString(dbServerName, dbName, dbUserName, dbUserPassword, (dbUseWindowAuth.ToLower() == "true"));
                    break;

                case SETTINGS_DB_PROVIDER_SQLSERVER_EXPRESS:
                    connectionString = ConnectionHelpers.MakeMSSqlServerExpressConnectionString(dbName, dbUserName, dbUserPassword, (dbUseWindowAuth.ToLower() == "true"));
                    break;

                default:
                    // DbManagerInvalidProviderException derives from DbManagerException, so
                    // Initialize passes it to its caller unwrapped.
                    throw new DbManagerInvalidProviderException(string.Format(ErrorMessages.DBManager_UnknownConnectionProvider, providerName));
            }

            return connectionString;
        }

        /// <summary>
        /// Copies the installed seed database to the destination. File.Copy is called without
        /// overwrite and throws if the file already exists, so it is only reached when the file is
        /// missing. Permissions are then widened so every user account can open the file.
        /// </summary>
        private static void CopyInitDatabaseFile(string destinationDBPath)
        {
            string sourceDBPath = ApplicationUtil.GetInstalledFilePath(@"init/homebase.sqlite.db");
            File.Copy(sourceDBPath, destinationDBPath);
            ApplicationUtil.SetFilePermissionsForAllUsers(destinationDBPath);
            if (!File.Exists(destinationDBPath))
            {
                throw new FileNotFoundException("DB File not found");
            }
        }

        /// <summary>
        /// Applies only to file-based providers: it makes sure the directory exists, creating it if
        /// allowed, and then the file. With createDatabaseIfMissing true a missing file is created,
        /// and the NotCreated messages report a failed creation; with false, the Expected messages
        /// report that an existing directory or file was required.
        /// </summary>
        private static void CheckLocalDatabaseFile(AppSettingsReader config, bool createDatabaseIfMissing)
        {
            if (IsLocalDatabase(config))
            {
                string dbFilePath = GetLocalDatabaseFilename(config);
                if (!IsLocalDatabaseDirValid(config, createDatabaseIfMissing))
                {
                    if (createDatabaseIfMissing)
                    {
                        throw new DbManagerInvalidDatabaseDirectoryException(string.Format(ErrorMessages.DBManager_DBDirectoryMissing_NotCreated, dbFilePath));
                    }
                    else
                    {
                        throw new DbManagerInvalidDatabaseDirectoryException(string.Format(ErrorMessages.DBManager_DBDirectoryMissing_Expected, dbFilePath));
                    }
                }

                if (!IsLocalDatabaseFileValid(config))
                {
                    if (createDatabaseIfMissing)
                    {
                        CreateLocalDatabaseFile(config);
                        if (!File.Exists(dbFilePath))
                        {
                            throw new DbManagerInvalidDatabaseFileException(string.Format(ErrorMessages.DBManager_DBFileMissing_NotCreated, dbFilePath));
                        }
                    }
                    else
                    {
                        throw new DbManagerInvalidDatabaseFileException(string.Format(ErrorMessages.DBManager_DBFileMissing_Expected, dbFilePath));
                    }
                }
            }
        }

        /// <summary>
        /// A null or empty override means the connection string is built from the individual
        /// settings.
        /// </summary>
        private static bool IsCustomConnectionString(AppSettingsReader config)
        {
            string customConnectionString = (string)config.GetValue(string.Format("{0}.{1}", SETTINGS_DB_PREFIX, SETTINGS_DB_CONNECTION_STRING_OVERRIDE), typeof(string));
            return !string.IsNullOrEmpty(customConnectionString);
        }

        #endregion Private Methods

    }

    #region DbManagerException Classes
    /// <summary>
    /// Base exception for exceptions thrown while interacting with the Database.
    /// </summary>
    [Serializable()]
    public class DbManagerException : Exception
    {
        /// <summary>
        /// Root of the hierarchy; Initialize rethrows any DbManagerException as it is rather than
        /// wrapping it.
        /// </summary>
        public DbManagerException()
        {
        }

        public DbManagerException(string message)
            : base(message)
        {
        }

        public DbManagerException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor needed for a [Serializable] exception; the derived classes
        /// below repeat the same pattern.
        /// </summary>
        protected DbManagerException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

    }

    /// <summary>
    /// Exception is thrown if the DB initialization fails.
    /// </summary>
    [Serializable()]
    public class DbManagerInitializationException : DbManagerException
    {
        public DbManagerInitializationException()
            : base()
        {
        }

        public DbManagerInitializationException(string message)
            : base(message)
        {
        }

        public DbManagerInitializationException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DbManagerInitializationException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Exception is thrown if the database directory does not exist or cannot be created.
    /// </summary>
    [Serializable()]
    public class DbManagerInvalidDatabaseDirectoryException : DbManagerInitializationException
    {
        public DbManagerInvalidDatabaseDirectoryException()
            : base()
        {
        }

        public DbManagerInvalidDatabaseDirectoryException(string message)
            : base(message)
        {
        }

        public DbManagerInvalidDatabaseDirectoryException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DbManagerInvalidDatabaseDirectoryException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Exception is thrown if the database file does not exist or cannot be created.
    /// </summary>
    [Serializable()]
    public class DbManagerInvalidDatabaseFileException : DbManagerInitializationException
    {
        public DbManagerInvalidDatabaseFileException()
            : base()
        {
        }

        public DbManagerInvalidDatabaseFileException(string message)
            : base(message)
        {
        }

        public DbManagerInvalidDatabaseFileException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DbManagerInvalidDatabaseFileException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// Thrown if the DB provider name is not valid or from a custom connection string could not be determined.
    /// </summary>
    [Serializable()]
    public class DbManagerInvalidProviderException : DbManagerInitializationException
    {
        public DbManagerInvalidProviderException()
            : base()
        {
        }

        public DbManagerInvalidProviderException(string message)
            : base(message)
        {
        }

        public DbManagerInvalidProviderException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected DbManagerInvalidProviderException(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }

    #endregion DbManagerException Classes

    #region HBTransaction

    /// <summary>
    /// HBTransaction is a class which allows you to wrap an entire transaction and lets the Dispose() call
    /// roll it back if it was not Committed or RolledBack explicitly.
    /// USED TO WRAP TRANSACTIONS ON THE COMMON SESSION.
    /// 
    /// ```C#
    /// using(var ht = DbManager.StartTransactionOnThreadSession())
    /// {
    /// 
    ///    // do XPO
    ///    Address addr = new Address(ht.CurrentSession);
    ///    // manipulate Object
    ///    
    ///    // now save it
    ///    addr.Save();
    ///    
    ///    // commit it
    ///    ht.Commit();
    /// }
    /// ```
    /// </summary>
    public class HBTransaction : IDisposable
    {
        /// <summary>
        /// A transaction starts open and moves to committed or rolled back; Dispose rolls back only
        /// from the open state.
        /// </summary>
        private enum States { sOPEN, sCOMMITTED, sROLLEDBACK };
        private Session owningSession;
        private States transactionState;

        /// <summary>
        /// The transaction begins at construction, so the object must be disposed, usually in a
        /// using block, or the transaction stays open on the shared session.
        /// </summary>
        public HBTransaction(Session owningSession)
        {
            this.owningSession = owningSession;
            this.transactionState = States.sOPEN;
            this.owningSession.BeginTransaction();
        }

        /// <summary>
        /// Save any changes to the database
        /// </summary>
        public void Commit()
        {
            // The state changes only after CommitTransaction returns, so a failed commit leaves
            // the state open and Dispose then rolls back.
            this.owningSession.CommitTransaction();
            this.transactionState = States.sCOMMITTED;
        }

        /// <summary>
        /// Undo any changes made in this transaction
        /// </summary>
        public void Rollback()
        {
            this.owningSession.RollbackTransaction();
            this.transactionState = States.sROLLEDBACK;
        }

        /// <summary>
        /// The Session use can use to perform XPO on.
        /// </summary>
        public Session CurrentSession
        {
            get
            {
                // Returns the session that was passed in, so objects created on it live on the
                // shared common session.
                return this.owningSession;
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // Calling Dispose after Commit or Rollback does nothing.
            if (transactionState == States.sOPEN)
            {
                Rollback();
            }
        }

        #endregion
    }
    #endregion HBTransaction
}
