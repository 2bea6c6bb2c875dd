/*
 * Holds the application-wide singleton that owns the shared XPO session and the domain services
 * built on it, along with window-state persistence and culture lookups. Startup must call
 * SetCommonSession before InitializeServices, because each entity service captures the session
 * reference when it is constructed. The settings, security and lookup services are injected
 * separately through their Initialize methods, and until then the matching properties return null.
 * Unique-field change events are routed by table name to the service that owns that table.
 */
using System.Globalization;
using System.Windows.Forms;

using DevExpress.Xpo;

using HomeBase.Configuration;
using HomeBase.DataModel;
using HomeBase.DataModel.MetaData;
using HomeBase.DataModel.Xpo;
using HomeBase.Events;
using HomeBase.ResourceFiles;
using HomeBase.UI.Shell;
using HomeBase.Utilities;

namespace HomeBase.DomainModel
{
    public class ApplicationModel
    {
        // Singleton Pattern
        private static readonly ApplicationModel _instance = new ApplicationModel();

        #region fields

        private SettingsService _settingService;
        private LookupListService _lookupService;
        private ListingsService _listingsService;
        private ClientsService _clientsService;
        private WantsService _wantsService;
        private InvoiceService _invoiceService;
        private MetaService _metaService;
        private SessionStatisticsService _sessionStatisticsService;
        private ImportStatisticsService _importStatisticsService;
        private ExportStatisticsService _exportStatisticsService;
        private string _startupHtmlPage;
        private Session _session;
        /// <summary>
        /// Created in the private constructor and used only for reading and writing form settings.
        /// </summary>
        private readonly ConfigurationManager _config;
        private SecurityService _securityService;
        private bool _spellCheckEnabled;

        #endregion

        /// <summary>
        /// Private, so the static _instance created on first use of the class is the only instance,
        /// and GetInstance returns it.
        /// </summary>
        private ApplicationModel()
        {
            _config = new ConfigurationManager();
        }

        public static ApplicationModel GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// Stores the form's settings under the given name; LoadWindowState reads them back under
        /// the same name.
        /// </summary>
        public void SaveWindowState(Form formToSave, string name)
        {
            _config.WriteFormSettings(formToSave, name);
        }

        public void LoadWindowState(Form formToLoad, string name)
        {
            _config.ReadFormSettings(formToLoad, name);
        }

        #region ServicesAccess

        /// <summary>
        /// Every entity service receives the current _session value, so calling SetCommonSession
        /// afterwards does not affect them. MetaService loads its caches before the others are
        /// built.
        /// </summary>
        public void InitializeServices() 
		{
            _metaService = new MetaService();
            _metaService.LoadCaches();
            _listingsService = new ListingsService(_session);
            _clientsService = new ClientsService(_session);
            _wantsService = new WantsService(_session);
            _invoiceService = new InvoiceService(_session);
            _sessionStatisticsService = new SessionStatisticsService(_session);
            _importStatisticsService = new ImportStatisticsService(_session);
            _exportStatisticsService = new ExportStatisticsService(_session);
        }

        public void InitializeSettingService(SettingsService settingService) 
		{
            _settingService = settingService;
        }

        public void InitializeSecurityService(SecurityService securityService)
        {
            _securityService = securityService;
        }

        public void InitializeLookupListService(LookupListService listService)
        {
            _lookupService = listService;
        }

        /// <summary>
        /// Returns null until SetCommonSession is called.
        /// </summary>
        public Session CommonSession
        {
            get
            {
                return _session;
            }
        }

        /// <summary>
        /// Each call wraps the session in a new HBTransaction, and the caller commits or rolls it
        /// back.
        /// </summary>
        public HBTransaction StartCommonTransaction()
        {
            return new HBTransaction(_session);
        }

        #endregion

        #region properties

        public SettingsService Settings
        {
            get { return _settingService; }
        }

        /// <summary>
        /// Unlike the other service properties, Lists also has a setter, so it can be replaced
        /// after InitializeLookupListService.
        /// </summary>
        public LookupListService Lists
        {
            get { return _lookupService; }

            set { _lookupService = value; }
        }

        public ListingsService Listings
        {
            get { return _listingsService; }
        }

        public ClientsService Clients
        {
            get { return _clientsService; }
        }

        public WantsService Wants
        {
            get { return _wantsService; }
        }

        public InvoiceService Invoices
        {
            get { return _invoiceService; }
        }

        public SessionStatisticsService SessionStatistics
        {
            get { return _sessionStatisticsService; }
        }

        public ImportStatisticsService ImportStatistics
        {
            get { return _importStatisticsService; }
        }

        public ExportStatisticsService ExportStatistics
        {
            get {return _exportStatisticsService; }
        }

        /// <summary>
        /// Taken from the running executable's product version, not from any stored setting.
        /// </summary>
        public string AppVersion
        {
            get
            {
                return Application.ProductVersion;
            }
        }

        public string StartupHtmlPage
        {
            get { return _startupHtmlPage; }
            set { _startupHtmlPage = value; }
        }

        /// <summary>
        /// Both ISO properties follow the current UI culture; for an English UI culture they give
        /// "en" and "eng".
        /// </summary>
        public string CurrentLanguageIso2
        {
            get
            {
                return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            }
        }

        public string CurrentLanguageIso3
        {
            get
            {
                return CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
            }
        }

        public bool SpellCheckEnabled
        {
            get { return _spellCheckEnabled; }
            set { _spellCheckEnabled = value; }
        }

        public MetaService MetaService
        {
            get { return _metaService; }
        }

        public SecurityService SecurityService
        {
            get { return _securityService; }
        }

        #endregion

        /// <summary>
        /// Builds a RegionInfo from the UI culture's LCID. For a neutral culture such as plain
        /// English, RegionInfo throws ArgumentException, so this needs a specific culture.
        /// </summary>
        public string GetCurrentCountryIso2()
        {
            RegionInfo a = new RegionInfo(CultureInfo.CurrentUICulture.LCID);
            return a.TwoLetterISORegionName;
        }

        #region Cleanup strategy for duplicates

        /// <summary>
        /// Table names are compared without regard to case. Any other name is ignored, and
        /// args.IsUnique is left as the caller set it.
        /// </summary>
        public void OnUniqueFieldChangedEvent(object sender, UniqueFieldChangedEventArgs args)
        {
            if (StringEval.IsEqualNoCase(args.TabkeName, "Listing"))
            {
                Listings.OnUniqueFieldChangedEvent(sender, args);
            }
            else if (StringEval.IsEqualNoCase(args.TabkeName, "Want"))
            {
                Wants.OnUniqueFieldChangedEvent(sender, args);
            }
            else if (StringEval.IsEqualNoCase(args.TabkeName, "Client"))
            {
                Clients.OnUniqueFieldChangedEvent(sender, args);
            }
            else if (StringEval.IsEqualNoCase(args.TabkeName, "Invoice"))
            {
                Invoices.OnUniqueFieldChangedEvent(sender, args);
            }
        }
        #endregion

        /// <summary>
        /// Must be called before InitializeServices and before CommonSession or
        /// StartCommonTransaction are used.
        /// </summary>
        public void SetCommonSession(Session session)
        {
            _session = session;
        }
    }
}
