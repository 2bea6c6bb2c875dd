// HomeBase.MetaService class

namespace HomeBase.DomainModel
{
    using System;
    using System.Collections.Generic;
    using DevExpress.Xpo;
    using HomeBase.DataModel;
    using HomeBase.DataModel.FieldValidation;
    using HomeBase.DataModel.MetaData;
    using HomeBase.DataModel.Xpo;
    using HomeBase.ResourceFiles;

    /// <summary>
    /// Provides access to read/write meta data about tables and fields.
    /// </summary>
    public sealed class MetaService : IDisposable
    {
        /// <summary>Name of the listing table used by HomeBase</summary>
        public const string METATABLE_LISTINGS = "Listing";
        
        /// <summary>Name of the Client table used by HomeBase</summary>
        public const string METATABLE_CLIENT = "Client";

        /// <summary>Name of the want table used by HomeBase</summary>
        public const string METATABLE_WANT = "Want";

        /// <summary>Name of the invoice table used by HomeBase</summary>
        public const string METATABLE_INVOICE = "Invoice";

        /// <summary>All the meta tables that are loaded and available</summary>
        private readonly XPCollection<MetaDefTable> _metaTables;
        
        /// <summary>A map of TableNames to DataStore.MetaTableWrap objects</summary>
        private readonly Dictionary<string, MetaTableWrap> _metaTableByTableName = new Dictionary<string, MetaTableWrap>();

        /// <summary>Data session</summary>
        private Session mSession;

        /// <summary>Ctor</summary>
        public MetaService()
        {
            // The session comes from DbManager.CommonDataSession and is used by every later step:
            // the meta table collection, the transaction in LoadCaches and any MetaDefTable
            // created in EnsureMetaTableExists. Close and Dispose call Dispose on this same
            // object, so an instance must not be used for loading after it has been closed.
            mSession = DbManager.CommonDataSession;
            // The collection is bound to the session but holds nothing until LoadCaches calls Load
            // on it. Until then GetTableByName returns null for every name, because the dictionary
            // is filled only from this collection and from EnsureMetaTableExists.
            _metaTables = new XPCollection<MetaDefTable>(mSession);
        }

        /// <summary>Implements IDisposable</summary>
        public void Dispose()
        {
            // Dispose only forwards to Close, so a using block and an explicit Close have the same
            // effect. Calling both does no harm because of the null check in Close.
            this.Close();
        }

        /// <summary>Closes the data stores</summary>
        public void Close()
        {
            // The null check lets Close run any number of times. The first call disposes the
            // session and clears the field; later calls find null and do nothing.
            if (mSession != null)
            {
                mSession.Dispose();
                // Clearing the field marks the service as closed. After this, any code that reads
                // mSession, such as the MetaDefTable construction in EnsureMetaTableExists, would
                // be handed null.
                mSession = null;
            }
        }

        /// <summary>Loads meta data cache</summary>
        public void LoadCaches()
        {
            // We are going to write what's supposed to be read only data
            // to the database, so we start a long lived transaction here...
            using (HBTransaction xpTransaction = new HBTransaction(mSession))
            {
                // Now read in the cache.
                _metaTables.Load();

                // The loop runs over the rows that Load just read. If the store holds no meta
                // tables the loop is skipped, and each EnsureMetaTableExists call below then
                // creates and saves its table.
                foreach (MetaDefTable metaTable in _metaTables)
                {
                    // Each stored MetaDefTable becomes a MetaTableWrap keyed by its TableName,
                    // using the default case-sensitive string comparer. Dictionary.Add throws
                    // ArgumentException on a key already present, so two stored rows with the same
                    // TableName stop the load. A second LoadCaches call on the same instance
                    // throws at the first table, because the dictionary is never cleared; a null
                    // TableName throws ArgumentNullException.
                    _metaTableByTableName.Add(metaTable.TableName, new MetaTableWrap(metaTable));
                }

                // Each table's fields are registered before its validation rules. Each
                // Add...FieldsValidation method fetches fields with GetFieldByName, using the
                // names given to MetaFieldOptions in the matching Add...TableFields method, and
                // calls AddFieldValidationRule on the result without a null check. Each pair calls
                // EnsureMetaTableExists for its own table only, so the pairs do not depend on each
                // other's order.
                AddListingTableFields();
                AddListingFieldsValidation();
                AddClientTableFields();
                AddClientFieldsValidation();
                // Want and Listing register several fields with the same names, such as
                // ListingType, PrimaryName, PrimaryIdent, BindingType, Language and the Belravel
                // tracking fields. Each call goes to a different MetaTableWrap, so the two tables'
                // field sets do not collide.
                AddWantTableFields();
                AddWantFieldsValidation();
                AddInvoiceTableFields();
                AddInvoiceFieldsValidation();
                // Commit is reached only when every step above has returned; an exception from any
                // of them leaves the using block without this call. New MetaDefTable rows saved by
                // EnsureMetaTableExists were created in the same session this transaction was
                // opened on.
                xpTransaction.Commit();
            }

            // and now, register known types
            MetaModel.RegisterPersistentClass(typeof(Listing), GetTableByName(METATABLE_LISTINGS));
            // Registration runs after the commit and outside the transaction. GetTableByName
            // cannot return null for these four names here, because the Add...TableFields calls
            // above put each of them into the dictionary, either from the loaded rows or by
            // creating the row.
            MetaModel.RegisterPersistentClass(typeof(Client), GetTableByName(METATABLE_CLIENT));
            MetaModel.RegisterPersistentClass(typeof(Want), GetTableByName(METATABLE_WANT));
            MetaModel.RegisterPersistentClass(typeof(Invoice), GetTableByName(METATABLE_INVOICE));
        }

        /// <summary>Gets the specified table meta data</summary>
        /// <param name="tableName">Name of the table</param>
        /// <returns>The MetaDataTable for the requested table.</returns>
        public MetaTableWrap GetTableByName(string tableName)
        {
            MetaTableWrap metaTable;
            // TryGetValue uses the dictionary's default string comparer, so the match is exact and
            // case-sensitive: "Listing" finds the listing table, "listing" does not. A null
            // tableName makes TryGetValue throw ArgumentNullException instead of returning null.
            if (!_metaTableByTableName.TryGetValue(tableName, out metaTable))
            {
                // A miss returns null rather than throwing. EnsureMetaTableExists relies on this
                // null to decide whether to create and save a new table row.
                return null;
            }
            else
            {
                return metaTable;
            }
        }

        #region want building methods
        /// <summary>Adds the want table fields.</summary>
        private void AddWantTableFields()
        {
            // AddWantFieldsValidation later calls EnsureMetaTableExists with the same name and
            // gets this same cached wrap back from the dictionary, so no second row is created.
            var wantTable = EnsureMetaTableExists(METATABLE_WANT, FieldNames.Table_Want);

            #region Fields to matchup to Belravel
            // The first constructor argument is the field name that the validation method later
            // passes to GetFieldByName; the second is display text from FieldNames. GridColIndex =
            // 00 is simply the integer 0. Lookup code -5 is the same one the Listing table gives
            // its own ListingType field.
            var optMetaItem = new MetaFieldOptions("ListingType", FieldNames.ListingType) { AllowInGrid = false, GridVisibleByDefault =  false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem.LookupTypeBelravelCode = -5;
            // ListingType is kept out of the Want grid but allowed in the detail view.
            // AddWantFieldsValidation makes it required at Critical level.
            wantTable.EnsureMetaFieldExists(optMetaItem);

            // The Belravel id appears in detail but is read-only and DetailNoSticky.
            // BelravelInclude, just below, is the only field in this group that sets
            // DetailReadOnly to false.
            var optMetaItem2 = new MetaFieldOptions("BelravelWantId", FieldNames.SoltebexID) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(optMetaItem2);

            var optMetaItem3 = new MetaFieldOptions("BelravelInclude", FieldNames.SoltebexInclude) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = false, DetailNoSticky = false };
            wantTable.EnsureMetaFieldExists(optMetaItem3);

            // The two Belravel date fields have the same options as TrackAdded and TrackUpdated
            // further down: out of the grid, and read-only and DetailNoSticky in detail.
            var optMetaItemDates1 = new MetaFieldOptions("BelravelTrackAdded", FieldNames.SoltebexAdded) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(optMetaItemDates1);

            var optMetaItemDates2 = new MetaFieldOptions("BelravelTrackUpdated", FieldNames.SoltebexUpdated) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(optMetaItemDates2);

            // BelravelForceUpdate sets neither DetailReadOnly nor DetailNoSticky, so whatever
            // MetaFieldOptions defaults to applies to it.
            var optMetaItem4 = new MetaFieldOptions("BelravelForceUpdate", FieldNames.SoltebexForceUpdate) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem4);

            // BelravelValidationStatus takes grid column 9. It is shown by default, unlike the other
            // tracking fields in this group.
            var optMetaItem5 = new MetaFieldOptions("BelravelValidationStatus", FieldNames.SoltebexValid) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 9, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            // ForceType is set after construction here, while PrimaryIdent and the price fields
            // set it inside the initializer. Both forms assign the same property; what matters is
            // that the assignment comes before the options are handed to EnsureMetaFieldExists.
            optMetaItem5.ForceType = HomeBase.DataModel.Xpo.MetaFieldTypes.Enum;
            wantTable.EnsureMetaFieldExists(optMetaItem5);

            var optMetaItem7 = new MetaFieldOptions("BelravelUploadLastStatus", FieldNames.SoltebexStatus) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            // The last-status and last-action fields are also forced to Enum. Unlike
            // BelravelValidationStatus, they stay out of the grid and appear only as read-only
            // detail fields.
            optMetaItem7.ForceType = HomeBase.DataModel.Xpo.MetaFieldTypes.Enum;
            wantTable.EnsureMetaFieldExists(optMetaItem7);

            var optMetaItem8 = new MetaFieldOptions("BelravelUploadLastAction", FieldNames.SoltebexLastResult) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            optMetaItem8.ForceType = HomeBase.DataModel.Xpo.MetaFieldTypes.Enum;
            wantTable.EnsureMetaFieldExists(optMetaItem8);
            #endregion

            #region base system fields

            // The base system fields repeat in Want, Client, Invoice and Listing with small
            // differences. Here TrackAdded and TrackUpdated are not allowed in the grid, while
            // Client, Invoice and Listing allow them there but hide them by default.
            var optMetaItem17 = new MetaFieldOptions("TrackAdded", FieldNames.Added) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(optMetaItem17);

            var optMetaItem18 = new MetaFieldOptions("TrackUpdated", FieldNames.Updated) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(optMetaItem18);

            // Two fields share the AddedBy display text. TrackAddedByUser is excluded from both
            // grid and detail, while TrackAddedByUserName below is the one shown in detail,
            // read-only. The UpdatedBy pair is split the same way.
            var optMetaItem19 = new MetaFieldOptions("TrackAddedByUser", FieldNames.AddedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = true,
                DetailNoSticky = true
            };
            wantTable.EnsureMetaFieldExists(optMetaItem19);

            var optMetaItem20 = new MetaFieldOptions("TrackUpdatedByUser", FieldNames.UpdatedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = true,
                DetailNoSticky = true
            };
            wantTable.EnsureMetaFieldExists(optMetaItem20);

            var optMetaItem21 = new MetaFieldOptions("TrackAddedByUserName", FieldNames.AddedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(optMetaItem21);

            var optMetaItem22 = new MetaFieldOptions("TrackUpdatedByUserName", FieldNames.UpdatedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(optMetaItem22);

            // LogicalDelete is kept out of both the grid and the detail view in every table in
            // this file.
            var mtable23 = new MetaFieldOptions("LogicalDelete", FieldNames.Deleted) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            wantTable.EnsureMetaFieldExists(mtable23);

            #endregion

            #region Want Table
            // The visible grid columns for Want are ordered by GridColIndex: WantId 0, IsWantFound
            // 1, PrimaryName 2, PrimaryCreator 3, ClientID 5, ClientName 6, MfgName 7, Keywords 8,
            // BelravelValidationStatus 9. Index 4 is unused here.
            var optMetaItem30 = new MetaFieldOptions("PrimaryName", FieldNames.Title) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 2, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // PrimaryName gets no field rule in AddWantFieldsValidation. Its only validation is
            // being one of the five fields passed to AddMultiFieldValidation.
            wantTable.EnsureMetaFieldExists(optMetaItem30);

            var optMetaItem40 = new MetaFieldOptions("PrimaryCreator", FieldNames.Author) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 3, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // PrimaryCreator at index 3 follows PrimaryName at 2. The Listing table orders these
            // two the other way round, with PrimaryCreator at 1 and PrimaryName at 2.
            wantTable.EnsureMetaFieldExists(optMetaItem40);

            // PrimaryIdent may be added to the grid but is not visible by default. ForceType ISBN
            // pairs with the ISBNCheckedRule that AddWantFieldsValidation attaches at Error level.
            var optMetaItem90 = new MetaFieldOptions("PrimaryIdent", FieldNames.ISBN) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, ForceType = MetaFieldTypes.ISBN };
            wantTable.EnsureMetaFieldExists(optMetaItem90);

            var optMetaItem100 = new MetaFieldOptions("WantId", FieldNames.WantID) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true };
            // WantId is grid column 0 and DetailNoSticky. AddWantFieldsValidation makes it both
            // unique and required, each at Critical level.
            wantTable.EnsureMetaFieldExists(optMetaItem100);

            // MfgYearMin and MfgYearMax each get their own 1000 to 9999 range rule at Error level.
            // Each value is checked on its own against those bounds; for example, 850 in either
            // field fails.
            var optMetaItem120 = new MetaFieldOptions("MfgYearMin", FieldNames.YearMin) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem120);

            var optMetaItem130 = new MetaFieldOptions("MfgYearMax", FieldNames.YearMax) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem130);

            // MfgName is visible at column 7 and is also one of the five fields passed to
            // AddMultiFieldValidation.
            var optMetaItem180 = new MetaFieldOptions("MfgName", FieldNames.Publisher) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 7, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem180);

            var optMetaItem190 = new MetaFieldOptions("MfgCountry", FieldNames.Country) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // Lookup code -2 is used on every country field in this file: Want MfgCountry, Client
            // Country, and the invoice billing and shipping countries.
            optMetaItem190.LookupTypeBelravelCode = -2;
            wantTable.EnsureMetaFieldExists(optMetaItem190);

            // PrivateNotes is registered here, on Invoice and on Listing. Each time it may be
            // added to the grid but is hidden by default, and no table gives it a validation rule.
            var optMetaItem200 = new MetaFieldOptions("PrivateNotes", FieldNames.PrivateNotes) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem200);

            // Keywords at column 8 is the last of the five fields passed to
            // AddMultiFieldValidation.
            var optMetaItem210 = new MetaFieldOptions("Keywords", FieldNames.Keywords) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 8, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem210);

            // Both price bounds are forced to Double, which suits the numeric RangeCheckedRule of
            // 0 to 99999999.99 that AddWantFieldsValidation attaches to each at Critical level.
            var optMetaItem220 = new MetaFieldOptions("PriceMin", FieldNames.PriceMin) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, ForceType = MetaFieldTypes.Double };
            wantTable.EnsureMetaFieldExists(optMetaItem220);

            var optMetaItem225 = new MetaFieldOptions("PriceMax", FieldNames.PriceMax) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, ForceType = MetaFieldTypes.Double };
            wantTable.EnsureMetaFieldExists(optMetaItem225);

            // MustHaveCover, MustHaveSignature and IsFirstEdition are all allowed in the grid but
            // hidden by default, and none of them gets a validation rule.
            var optMetaItem270 = new MetaFieldOptions("MustHaveCover", FieldNames.DustJacket) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem270);

            var optMetaItem290 = new MetaFieldOptions("BindingType", FieldNames.Binding) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // Lookup code 6 is the same one the Listing table gives BindingType. In Want this
            // field gets only the MappingRequiredRule, while Listing adds a RequiredFieldRule as
            // well.
            optMetaItem290.LookupTypeBelravelCode = 6;
            wantTable.EnsureMetaFieldExists(optMetaItem290);

            var optMetaItem300 = new MetaFieldOptions("MustHaveSignature", FieldNames.Signed) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem300);

            var optMetaItem340 = new MetaFieldOptions("IsFirstEdition", FieldNames.FirstEdition) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem340);

            // Language is kept out of the Want grid, whereas Listing allows it there. Only Listing
            // makes it required.
            var optMetaItem350 = new MetaFieldOptions("Language", FieldNames.Language) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem350.LookupTypeBelravelCode = -1;
            wantTable.EnsureMetaFieldExists(optMetaItem350);

            // IsWantFound takes grid column 1, right after WantId at 0.
            var optMetaItem400 = new MetaFieldOptions("IsWantFound", FieldNames.Found) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem400);

            // The field is named with the METATABLE_CLIENT constant, so its name is the string
            // "Client"; renaming the constant renames this field too. It is detail-only; the
            // client appears in the grid through ClientID and ClientName at columns 5 and 6.
            var optMetaItem500 = new MetaFieldOptions(METATABLE_CLIENT, FieldNames.Client) { AllowInGrid = false, GridVisibleByDefault = false, GridAllowIncSearch = true, GridAllowFiltering = true, GridColIndex = 0, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem500);

            // This field is spelled ClientID, while the Client table's key field is ClientId. Each
            // validation method uses the spelling registered in its own table.
            var optMetaItem510 = new MetaFieldOptions("ClientID", FieldNames.ClientID) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 5, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem510);

            var optMetaItem520 = new MetaFieldOptions("ClientName", FieldNames.ClientName) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 6, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            wantTable.EnsureMetaFieldExists(optMetaItem520);
            #endregion

        }

        /// <summary>Adds field validation rules to the existing table</summary>
        private void AddWantFieldsValidation()
        {
            // This call returns the wrap cached by AddWantTableFields, so the display name
            // argument has no effect here.
            var wantTable = EnsureMetaTableExists(METATABLE_WANT, FieldNames.Table_Want);

            // WantId is declared unique at Critical level on the table, apart from the per-field
            // RequiredFieldRule added below. The two rules cover different cases: a repeated id
            // and a missing one.
            wantTable.AddUniqueFieldValidation(ValidationLevel.Critical, "WantId");
            // The five field names are passed to AddMultiFieldValidation without a
            // ValidationLevel, so the level used is whatever that method applies. PrimaryCreator,
            // PrimaryName, MfgName, PrimaryIdent and Keywords are all registered in
            // AddWantTableFields.
            List<string> vatFields = new List<string>();
            vatFields.Add("PrimaryCreator");
            vatFields.Add("PrimaryName");
            vatFields.Add("MfgName");
            vatFields.Add("PrimaryIdent");
            vatFields.Add("Keywords");
            wantTable.AddMultiFieldValidation(vatFields);

            // The two locals are reused for each field below. Each group of statements looks up
            // one field by name and attaches a newly created rule instance to it.
            MetaFieldWrap metaFieldwrap;
            FieldValidationRule validationRule;

            //// listing type is required on everything, and subsections are determined by the type setting
            metaFieldwrap = wantTable.GetFieldByName("ListingType");
            // Critical here matches the level the Listing table uses for its own required
            // ListingType rule.
            validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = wantTable.GetFieldByName("PrimaryIdent");
            // The ISBN rule is raised at Error, not Critical, the same level the Listing table
            // uses for its PrimaryIdent.
            validationRule = new ISBNCheckedRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = wantTable.GetFieldByName("WantId");
            validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // year max and min must be between 1000 and 9999
            metaFieldwrap = wantTable.GetFieldByName("MfgYearMin");
            // The bounds are the doubles 1000.0 and 9999.0. A year of 999 falls below the lower
            // bound and 10000 above the upper one, and either is reported at Error.
            validationRule = new RangeCheckedRule(1000.0, 9999.0, ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = wantTable.GetFieldByName("MfgYearMax");
            validationRule = new RangeCheckedRule(1000.0, 9999.0, ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = wantTable.GetFieldByName("PriceMin");
            // The fourth argument "c2" is the standard .NET currency format string with two
            // decimals, handed to the rule with the bounds. The upper bound 99999999.99 is the
            // largest value with eight integer digits and two decimals, so 100000000.00 is over it
            // and raises Critical.
            validationRule = new RangeCheckedRule(
                0,
                99999999.99,
                ValidationLevel.Critical,
                "c2");
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = wantTable.GetFieldByName("PriceMax");
            // PriceMax gets its own rule instance with the same bounds, level and format as
            // PriceMin.
            validationRule = new RangeCheckedRule(
                0,
                99999999.99,
                ValidationLevel.Critical,
                "c2");
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // Only BindingType receives a MappingRequiredRule in the Want table. ListingType,
            // which also has a lookup code, gets only the RequiredFieldRule here.
            MappingRequiredRule mappingRuleFinal = new MappingRequiredRule(ValidationLevel.Error);

            metaFieldwrap = wantTable.GetFieldByName("BindingType");
            metaFieldwrap.AddFieldValidationRule(mappingRuleFinal);
        }

        #endregion

        #region client building methods

        /// <summary>Adds the Client table fields.</summary>
        private void AddClientTableFields()
        {
            // The wrap returned here is the same one AddClientFieldsValidation gets back later
            // from the dictionary.
            var clientTable = EnsureMetaTableExists(METATABLE_CLIENT, FieldNames.Table_Client);

            #region base system fields

            // In Client, TrackAdded and TrackUpdated may be added to the grid but are hidden by
            // default, unlike in Want where they are not allowed there at all.
            var optMetaItem17 = new MetaFieldOptions("TrackAdded", FieldNames.Added) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            clientTable.EnsureMetaFieldExists(optMetaItem17);

            var optMetaItem18 = new MetaFieldOptions("TrackUpdated", FieldNames.Updated) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            clientTable.EnsureMetaFieldExists(optMetaItem18);

            // The AddedBy and UpdatedBy pairs match the Want table field for field. The ...ByUser
            // fields stay out of grid and detail, and the ...ByUserName fields appear read-only in
            // detail.
            var optMetaItem19 = new MetaFieldOptions("TrackAddedByUser", FieldNames.AddedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = true,
                DetailNoSticky = true
            };
            clientTable.EnsureMetaFieldExists(optMetaItem19);

            var optMetaItem20 = new MetaFieldOptions("TrackUpdatedByUser", FieldNames.UpdatedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = true,
                DetailNoSticky = true
            };
            clientTable.EnsureMetaFieldExists(optMetaItem20);

            var optMetaItem21 = new MetaFieldOptions("TrackAddedByUserName", FieldNames.AddedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            clientTable.EnsureMetaFieldExists(optMetaItem21);

            var optMetaItem22 = new MetaFieldOptions("TrackUpdatedByUserName", FieldNames.UpdatedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            clientTable.EnsureMetaFieldExists(optMetaItem22);

            var mtable23 = new MetaFieldOptions("LogicalDelete", FieldNames.Deleted) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            clientTable.EnsureMetaFieldExists(mtable23);

            #endregion region

            #region Client Table
            // ClientType takes grid column 1 and lookup code -20. AddClientFieldsValidation makes
            // it required at Critical.
            var optMetaItem42 = new MetaFieldOptions("ClientType", FieldNames.ClientType) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem42.LookupTypeBelravelCode = -20;
            clientTable.EnsureMetaFieldExists(optMetaItem42);

            // ClientId is grid column 0 and DetailNoSticky. AddClientFieldsValidation declares it
            // unique and required, both at Critical.
            var optMetaItem100 = new MetaFieldOptions("ClientId", FieldNames.ClientID) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true };
            clientTable.EnsureMetaFieldExists(optMetaItem100);

            var optMetaItem110 = new MetaFieldOptions("CompanyName", FieldNames.Company) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 3, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem110);

            var optMetaItem111 = new MetaFieldOptions("ClientName", FieldNames.ClientName) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 2, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // The visible client grid columns run ClientId 0, ClientType 1, ClientName 2,
            // CompanyName 3, AddressLine1 4, City 5, PostalCode 7, Country 8, PhonePrimary 8 and
            // Email 9. Index 6 is not assigned, and 8 is given to both Country and PhonePrimary.
            clientTable.EnsureMetaFieldExists(optMetaItem111);

            var optMetaItem112 = new MetaFieldOptions("City", FieldNames.City) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 5, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem112);

            var optMetaItem120 = new MetaFieldOptions("ProvState", FieldNames.Clients_ProvinceState) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // This display text comes from FieldNames.Clients_ProvinceState; the invoice billing
            // and shipping fields use Invoices_ProvinceState instead.
            clientTable.EnsureMetaFieldExists(optMetaItem120);

            var optMetaItem130 = new MetaFieldOptions("Country", FieldNames.Country) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 8, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem130.LookupTypeBelravelCode = -2;
            clientTable.EnsureMetaFieldExists(optMetaItem130);

            var optMetaItem140 = new MetaFieldOptions("PostalCode", FieldNames.PostalCode) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 7, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem140);

            var optMetaItem150 = new MetaFieldOptions("AddressLine1", FieldNames.AddressLine1) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 4, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem150);

            var optMetaItem160 = new MetaFieldOptions("AddressLine2", FieldNames.AddressLine2) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem160);

            var optMetaItem161 = new MetaFieldOptions("AddressLine3", FieldNames.AddressLine3) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // AddressLine3 is the only address field kept out of the client grid. AddressLine2 may
            // be added but is hidden by default.
            clientTable.EnsureMetaFieldExists(optMetaItem161);

            var optMetaItem162 = new MetaFieldOptions("PhonePrimary", FieldNames.PhonePrimary) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 8, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem162);

            var optMetaItem163 = new MetaFieldOptions("PhoneAlternate", FieldNames.PhoneAlternate) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem163);

            var optMetaItem164 = new MetaFieldOptions("PhoneFax", FieldNames.PhoneFax) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem164);

            var optMetaItem165 = new MetaFieldOptions("Email", FieldNames.EMail) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 9, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            clientTable.EnsureMetaFieldExists(optMetaItem165);

            var optMetaItem170 = new MetaFieldOptions("Notes", FieldNames.Notes) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true };
            // Notes is DetailNoSticky. Like every Client field except ClientType, ClientId and
            // ClientName, it gets no validation rule.
            clientTable.EnsureMetaFieldExists(optMetaItem170);

            #endregion Client Table

        }

        /// <summary>Adds field validation rules to the existing table</summary>
        private void AddClientFieldsValidation()
        {
            // The three field rules are all RequiredFieldRule at Critical. ClientId also gets the
            // table-level unique check, so a client with either a missing or a repeated id fails
            // at Critical.
            var clientTable = EnsureMetaTableExists(METATABLE_CLIENT, FieldNames.Table_Client);

            clientTable.AddUniqueFieldValidation(ValidationLevel.Critical, "ClientId");

            var metaFieldwrap = clientTable.GetFieldByName("ClientType");
            var validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = clientTable.GetFieldByName("ClientId");
            validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = clientTable.GetFieldByName("ClientName");
            // Only ClientName is required, not CompanyName, so a client record passes these rules
            // with a name and no company.
            validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);
        }

        #endregion
        #region invoice building methods

        /// <summary>Adds the invoice table fields.</summary>
        private void AddInvoiceTableFields()
        {
            // The display name passed here is the literal "Invoice" (METATABLE_INVOICE), while
            // AddInvoiceFieldsValidation passes FieldNames.Table_Invoice. This call runs first in
            // LoadCaches, so a newly created invoice table gets "Invoice" as its DisplayName and
            // the later call just finds it in the dictionary. A table already in the store keeps
            // its stored DisplayName either way.
            var invoiceTable = EnsureMetaTableExists(METATABLE_INVOICE, METATABLE_INVOICE);

            #region base system fields

            // Invoice's base system fields match Client's: TrackAdded and TrackUpdated may be
            // added to the grid but are hidden by default, and are read-only and DetailNoSticky in
            // detail.
            var optMetaItem17 = new MetaFieldOptions("TrackAdded", FieldNames.Added) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem17);

            var optMetaItem18 = new MetaFieldOptions("TrackUpdated", FieldNames.Updated) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem18);

            var optMetaItem19 = new MetaFieldOptions("TrackAddedByUser", FieldNames.AddedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = true,
                DetailNoSticky = true
            };
            invoiceTable.EnsureMetaFieldExists(optMetaItem19);

            var optMetaItem20 = new MetaFieldOptions("TrackUpdatedByUser", FieldNames.UpdatedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = true,
                DetailNoSticky = true
            };
            invoiceTable.EnsureMetaFieldExists(optMetaItem20);

            var optMetaItem21 = new MetaFieldOptions("TrackAddedByUserName", FieldNames.AddedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem21);

            var optMetaItem22 = new MetaFieldOptions("TrackUpdatedByUserName", FieldNames.UpdatedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem22);

            var mtable23 = new MetaFieldOptions("LogicalDelete", FieldNames.Deleted) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            invoiceTable.EnsureMetaFieldExists(mtable23);
            #endregion

            var optMetaItem20c = new MetaFieldOptions("InvoiceId", FieldNames.InvoiceID) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true };
            // InvoiceId is grid column 0 and DetailNoSticky. AddInvoiceFieldsValidation makes it
            // unique and required at Critical.
            invoiceTable.EnsureMetaFieldExists(optMetaItem20c);

            var optMetaItem21c = new MetaFieldOptions(METATABLE_CLIENT, FieldNames.Client) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            // This field is named "Client" through METATABLE_CLIENT and uses GridColIndex -1.
            // Every later invoice field that is not visible by default also uses -1, where the
            // other tables use 0. AddInvoiceFieldsValidation looks the field up through the same
            // constant and makes it required.
            invoiceTable.EnsureMetaFieldExists(optMetaItem21c);

            var optMetaItem21c1 = new MetaFieldOptions("ClientID", FieldNames.ClientID) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailNoSticky = true };
            // ClientID and ClientName are grid columns 1 and 2 but are excluded from the detail
            // view, where only the Client field above appears.
            invoiceTable.EnsureMetaFieldExists(optMetaItem21c1);

            var optMetaItem21c2 = new MetaFieldOptions("ClientName", FieldNames.ClientName) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 2, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailNoSticky = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem21c2);

            var optMetaItem23c = new MetaFieldOptions("InvoiceTotal", FieldNames.InvoiceTotal) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 3, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true, DetailReadOnly = true };
            // Currency is forced on every money field of the invoice: InvoiceTotal, SubTotal,
            // DiscountAmt, ShippingAmt, BookTotal, TaxTotal and the three tax amounts.
            optMetaItem23c.ForceType = MetaFieldTypes.Currency;
            // Calculation lists the fields InvoiceTotal is derived from, in the order SubTotal,
            // ShippingAmt, TaxTotal, PriceIncludesTaxFlag; only the names are recorded here.
            // SubTotal and TaxTotal have Calculation lists of their own, so the total traces back
            // to BookTotal, DiscountAmt, ShippingAmt, Tax1Amount to Tax3Amount, and the flag.
            optMetaItem23c.Calculation.Add("SubTotal");
            optMetaItem23c.Calculation.Add("ShippingAmt");
            optMetaItem23c.Calculation.Add("TaxTotal");
            optMetaItem23c.Calculation.Add("PriceIncludesTaxFlag");
            invoiceTable.EnsureMetaFieldExists(optMetaItem23c);

            var optMetaItem31c = new MetaFieldOptions("PaymentType", FieldNames.PaymentType) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            // PaymentType holds the lookup value (code -22) and appears only in detail.
            // PaymentTypeText, with the same display text, is the grid column and is kept out of
            // detail. SalesPerson and SalesPersonText below split the same way with code -21.
            optMetaItem31c.LookupTypeBelravelCode = -22;
            invoiceTable.EnsureMetaFieldExists(optMetaItem31c);

            var optMetaItem32c = new MetaFieldOptions("PaymentTypeText", FieldNames.PaymentType) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 3, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false };
            // PaymentTypeText shares grid column 3 with InvoiceTotal and SalesPersonText. No other
            // invoice grid index is used by more than one field.
            invoiceTable.EnsureMetaFieldExists(optMetaItem32c);

            var optMetaItem33c = new MetaFieldOptions("InvoiceDate", FieldNames.InvoiceDate) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 4, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            // InvoiceDate is forced to DateTime and is made required at Critical by
            // AddInvoiceFieldsValidation.
            optMetaItem33c.ForceType = MetaFieldTypes.DateTime;
            invoiceTable.EnsureMetaFieldExists(optMetaItem33c);

            var optMetaItem24c = new MetaFieldOptions("SubTotal", FieldNames.Subtotal) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 5, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true, DetailReadOnly = true };
            optMetaItem24c.ForceType = MetaFieldTypes.Currency;
            // SubTotal lists BookTotal then DiscountAmt, and both of those fields are registered
            // after this one. Like every field given a Calculation list, it is DetailReadOnly.
            optMetaItem24c.Calculation.Add("BookTotal");
            optMetaItem24c.Calculation.Add("DiscountAmt");
            invoiceTable.EnsureMetaFieldExists(optMetaItem24c);

            // DiscountAmt and ShippingAmt do not set DetailReadOnly and use DetailNoSticky false,
            // unlike the calculated totals, which are all DetailReadOnly and DetailNoSticky.
            var optMetaItem25c = new MetaFieldOptions("DiscountAmt", FieldNames.Discount) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 6, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            optMetaItem25c.ForceType = MetaFieldTypes.Currency;
            invoiceTable.EnsureMetaFieldExists(optMetaItem25c);

            var optMetaItem31d = new MetaFieldOptions("ShippingAmt", FieldNames.Shipping) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 7, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            optMetaItem31d.ForceType = MetaFieldTypes.Currency;
            invoiceTable.EnsureMetaFieldExists(optMetaItem31d);

            var optMetaItem26c = new MetaFieldOptions("BookTotal", FieldNames.ListingsTotal) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 9, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true, DetailReadOnly = true };
            optMetaItem26c.ForceType = MetaFieldTypes.Currency;
            // BookTotal is read-only in detail and has no Calculation list of its own. It is grid
            // column 9, after BookQuantityTotal at 8.
            invoiceTable.EnsureMetaFieldExists(optMetaItem26c);

            var optMetaItem27c = new MetaFieldOptions("BookQuantityTotal", FieldNames.ListingsQuantity) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 8, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailNoSticky = false, DetailReadOnly = false };
            // BookQuantityTotal is the only Int32 field in the invoice, and it appears in the grid
            // only (AllowInDetail false).
            optMetaItem27c.ForceType = MetaFieldTypes.Int32;
            invoiceTable.EnsureMetaFieldExists(optMetaItem27c);

            var optMetaItem28c = new MetaFieldOptions("TaxTotal", FieldNames.Taxes) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 10, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true, DetailReadOnly = true };
            optMetaItem28c.ForceType = MetaFieldTypes.Currency;
            // TaxTotal lists the three tax amounts. Each of those is itself DetailReadOnly, so all
            // four tax values are marked read-only in detail.
            optMetaItem28c.Calculation.Add("Tax1Amount");
            optMetaItem28c.Calculation.Add("Tax2Amount");
            optMetaItem28c.Calculation.Add("Tax3Amount");
            invoiceTable.EnsureMetaFieldExists(optMetaItem28c);

            // PriceIncludesTaxFlag is one of InvoiceTotal's Calculation inputs. It does not set
            // DetailReadOnly and is not DetailNoSticky.
            var optMetaItem29c = new MetaFieldOptions("PriceIncludesTaxFlag", FieldNames.PricesIncludeTax) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            invoiceTable.EnsureMetaFieldExists(optMetaItem29c);

            var optMetaItem3c = new MetaFieldOptions("Tax1Amount", FieldNames.Tax1) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            optMetaItem3c.ForceType = MetaFieldTypes.Currency;
            invoiceTable.EnsureMetaFieldExists(optMetaItem3c);

            // All three exempt-note fields share FieldNames.Exempt as display text; only the field
            // names Tax1ExemptNotes, Tax2ExemptNotes and Tax3ExemptNotes tell them apart.
            var optMetaItem4c = new MetaFieldOptions("Tax1ExemptNotes", FieldNames.Exempt) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            invoiceTable.EnsureMetaFieldExists(optMetaItem4c);

            var optMetaItem3c1 = new MetaFieldOptions("Tax2Amount", FieldNames.Tax2) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            optMetaItem3c1.ForceType = MetaFieldTypes.Currency;
            invoiceTable.EnsureMetaFieldExists(optMetaItem3c1);

            var optMetaItem4c1 = new MetaFieldOptions("Tax2ExemptNotes", FieldNames.Exempt) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            invoiceTable.EnsureMetaFieldExists(optMetaItem4c1);

            var optMetaItem3c2 = new MetaFieldOptions("Tax3Amount", FieldNames.Tax3) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            optMetaItem3c2.ForceType = MetaFieldTypes.Currency;
            invoiceTable.EnsureMetaFieldExists(optMetaItem3c2);

            var optMetaItem4c2 = new MetaFieldOptions("Tax3ExemptNotes", FieldNames.Exempt) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            invoiceTable.EnsureMetaFieldExists(optMetaItem4c2);

            var optMetaItem6c = new MetaFieldOptions("SalesPerson", FieldNames.Salesperson) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            optMetaItem6c.LookupTypeBelravelCode = -21;
            invoiceTable.EnsureMetaFieldExists(optMetaItem6c);

            var optMetaItem7c = new MetaFieldOptions("SalesPersonText", FieldNames.Salesperson) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 3, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false };
            // SalesPersonText is the third invoice field at grid column 3 and, like
            // PaymentTypeText, is kept out of detail.
            invoiceTable.EnsureMetaFieldExists(optMetaItem7c);

            var optMetaItem8c = new MetaFieldOptions("PrivateNotes", FieldNames.PrivateNotes) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = false };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c);

            // Invoice Billing Group #1
            var optMetaItem8c1a = new MetaFieldOptions("BillingCity", FieldNames.City) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // The billing fields reuse the display texts of the Client table's address fields
            // (City, Country, PostalCode, AddressLine1 to AddressLine3). They are detail-only with
            // GridColIndex -1, except ProvState, which uses Invoices_ProvinceState.
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c1a);

            var optMetaItem8c1b = new MetaFieldOptions("BillingProvState", FieldNames.Invoices_ProvinceState) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c1b);

            var optMetaItem8c1c = new MetaFieldOptions("BillingCountry", FieldNames.Country) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem8c1c.LookupTypeBelravelCode = -2;
            // BillingCountry carries the same lookup code -2 as every other country field in this
            // file.
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c1c);

            var optMetaItem8c1c1 = new MetaFieldOptions("BillingPostalCode", FieldNames.PostalCode) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c1c1);

            var optMetaItem8c1d = new MetaFieldOptions("BillingAddressLine1", FieldNames.AddressLine1) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c1d);

            var optMetaItem8c1e = new MetaFieldOptions("BillingAddressLine2", FieldNames.AddressLine2) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c1e);

            var optMetaItem8c1f = new MetaFieldOptions("BillingAddressLine3", FieldNames.AddressLine3) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8c1f);
            // End Invoice Billing Group #1

            // Invoice Shipping Group #1
            var optMetaItem8d1a = new MetaFieldOptions("ShippingCity", FieldNames.City) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // The shipping group repeats the billing group field for field with a Shipping prefix;
            // each pair uses the same option values, display text and lookup code.
            invoiceTable.EnsureMetaFieldExists(optMetaItem8d1a);

            var optMetaItem8d1b = new MetaFieldOptions("ShippingProvState", FieldNames.Invoices_ProvinceState) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8d1b);

            var optMetaItem8d1c = new MetaFieldOptions("ShippingCountry", FieldNames.Country) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem8d1c.LookupTypeBelravelCode = -2;
            invoiceTable.EnsureMetaFieldExists(optMetaItem8d1c);

            var optMetaItem8d1c1 = new MetaFieldOptions("ShippingPostalCode", FieldNames.PostalCode) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8d1c1);

            var optMetaItem8d1d = new MetaFieldOptions("ShippingAddressLine1", FieldNames.AddressLine1) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8d1d);

            var optMetaItem8d1e = new MetaFieldOptions("ShippingAddressLine2", FieldNames.AddressLine2) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8d1e);

            var optMetaItem8d1f = new MetaFieldOptions("ShippingAddressLine3", FieldNames.AddressLine3) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = -1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            invoiceTable.EnsureMetaFieldExists(optMetaItem8d1f);
            // End Invoice Shipping Group #1

        }

        /// <summary>
        /// Adds field validation rules to the existing Invoice table 
        /// </summary>
        private void AddInvoiceFieldsValidation()
        {
            // FieldNames.Table_Invoice would be used only if the table were missing. That cannot
            // happen here, because AddInvoiceTableFields has already created or found it.
            var invoiceTable = EnsureMetaTableExists(METATABLE_INVOICE, FieldNames.Table_Invoice);

            // A unique InvoiceId plus required InvoiceId, Client and InvoiceDate are the only
            // invoice rules; no money field here gets a range rule, unlike Listing's Cost and
            // Price.
            invoiceTable.AddUniqueFieldValidation(ValidationLevel.Critical, "InvoiceId");

            var metaFieldwrap = invoiceTable.GetFieldByName("InvoiceId");
            var validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // The field name comes from METATABLE_CLIENT, the same constant used to register it in
            // AddInvoiceTableFields, so the two methods always refer to the same name.
            metaFieldwrap = invoiceTable.GetFieldByName(METATABLE_CLIENT);
            validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = invoiceTable.GetFieldByName("InvoiceDate");
            validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);
        }

        #endregion
        #region listing building methods

        /// <summary>Adds the listing table fields.</summary>
        private void AddListingTableFields()
        {
            // Listing is the first table set up in LoadCaches. AddListingFieldsValidation finds
            // this same wrap again through the dictionary.
            var listingTable = EnsureMetaTableExists(METATABLE_LISTINGS, FieldNames.Table_Listing);

            #region Belravel Fields
            // ListingType may be added to the Listing grid but is hidden by default, whereas Want
            // keeps it out of the grid entirely. Lookup code -5 is the same in both tables.
            var optMetaItem = new MetaFieldOptions("ListingType", FieldNames.ListingType) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem.LookupTypeBelravelCode = -5;
            listingTable.EnsureMetaFieldExists(optMetaItem);

            var optMetaItem1c = new MetaFieldOptions("PrimaryName", FieldNames.Title) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 2, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // The visible Listing grid columns are InventoryId 0, PrimaryCreator 1, PrimaryName 2,
            // MfgName 3, PrimaryIdent 4, Price 5, Keywords 6, QuantityStatus 7, ItemCondition 8
            // and BelravelValidationStatus 9, each index used once.
            listingTable.EnsureMetaFieldExists(optMetaItem1c);

            var optMetaItem2 = new MetaFieldOptions("PrimaryCreator", FieldNames.Author) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 1, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem2);

            var optMetaItem3 = new MetaFieldOptions("PrimaryIdent", FieldNames.ISBN) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 4, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, ForceType = MetaFieldTypes.ISBN };
            // PrimaryIdent is visible here at column 4, while Want hides it by default. Both
            // tables force the ISBN type and attach an ISBNCheckedRule at Error.
            listingTable.EnsureMetaFieldExists(optMetaItem3);

            var optMetaItem4 = new MetaFieldOptions("InventoryId", FieldNames.ItemID) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailNoSticky = true };
            // InventoryId is column 0 and DetailNoSticky. AddListingFieldsValidation makes it
            // unique and required at Critical.
            listingTable.EnsureMetaFieldExists(optMetaItem4);

            var optMetaItem5a = new MetaFieldOptions("MfgYear", FieldNames.PublisherYear) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // MfgYear is a single year here, not the min/max pair used by Want. It gets the same
            // 1000 to 9999 range rule at Error.
            listingTable.EnsureMetaFieldExists(optMetaItem5a);

            var optMetaItem5 = new MetaFieldOptions("MfgName", FieldNames.Publisher) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 3, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem5);

            var optMetaItem6 = new MetaFieldOptions("MfgPlace", FieldNames.PublisherPlace) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem6);

            var optMetaItem7 = new MetaFieldOptions("Illustrator", FieldNames.Illustrator) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem7);

            var optMetaItem8 = new MetaFieldOptions("PageCount", FieldNames.Pages) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // PageCount is checked against 0 to 100000000 at Warn level by
            // AddListingFieldsValidation.
            listingTable.EnsureMetaFieldExists(optMetaItem8);

            var optMetaItem9 = new MetaFieldOptions("Volume", FieldNames.Volume) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem9);

            var optMetaItem9a = new MetaFieldOptions("Synopsis", FieldNames.Synopsis) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem9a);

            var optMetaItem9b = new MetaFieldOptions("Description", FieldNames.Description) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem9b);

            var optMetaItem9c = new MetaFieldOptions("PrivateNotes", FieldNames.PrivateNotes) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem9c);

            var optMetaItem9d = new MetaFieldOptions("Keywords", FieldNames.Keywords) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 6, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem9d);

            var optMetaItem92 = new MetaFieldOptions("Cost", FieldNames.Cost) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, ForceType = MetaFieldTypes.Double };
            // Cost and Price are both forced to Double and both get a Critical range rule of 0 to
            // 99999999.99 with format "c2". Price also gets a second rule that Cost does not.
            listingTable.EnsureMetaFieldExists(optMetaItem92);

            var optMetaItem93 = new MetaFieldOptions("Price", FieldNames.Price) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 5, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, ForceType = MetaFieldTypes.Double };
            listingTable.EnsureMetaFieldExists(optMetaItem93);

            var optMetaItem940 = new MetaFieldOptions("Weight", FieldNames.Weight) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem940);

            var optMetaItem941 = new MetaFieldOptions("WeightUnits", FieldNames.WeightUnits) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // WeightUnits takes lookup code -11. Weight itself is a plain field with a 0 to
            // double.MaxValue range rule at Error, so only a negative weight falls outside it.
            optMetaItem941.LookupTypeBelravelCode = -11;
            listingTable.EnsureMetaFieldExists(optMetaItem941);

            var optMetaItem98 = new MetaFieldOptions("ItemCondition", FieldNames.Condition) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 8, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // ItemCondition is visible at column 8 and required at Error. CoverCondition below
            // uses lookup code 2 rather than 3 and gets no rule.
            optMetaItem98.LookupTypeBelravelCode = 3;
            listingTable.EnsureMetaFieldExists(optMetaItem98);

            var optMetaItem99 = new MetaFieldOptions("CoverCondition", FieldNames.JacketCondition) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem99.LookupTypeBelravelCode = 2;
            listingTable.EnsureMetaFieldExists(optMetaItem99);

            var optMetaItem91 = new MetaFieldOptions("BindingType", FieldNames.Binding) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // BindingType has lookup code 6 as in Want, but here it gets both a
            // MappingRequiredRule and a RequiredFieldRule, both at Error.
            optMetaItem91.LookupTypeBelravelCode = 6;
            listingTable.EnsureMetaFieldExists(optMetaItem91);

            var optMetaItem100 = new MetaFieldOptions("SignatureType", FieldNames.Signature) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // SignatureType, Edition and Printing each have their own lookup code (1, 5 and 4),
            // may be added to the grid but are hidden by default, and get no validation rule.
            optMetaItem100.LookupTypeBelravelCode = 1;
            listingTable.EnsureMetaFieldExists(optMetaItem100);

            var optMetaItem101 = new MetaFieldOptions("Edition", FieldNames.Edition) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem101.LookupTypeBelravelCode = 5;
            listingTable.EnsureMetaFieldExists(optMetaItem101);

            var optMetaItem102 = new MetaFieldOptions("Printing", FieldNames.Printing) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem102.LookupTypeBelravelCode = 4;
            listingTable.EnsureMetaFieldExists(optMetaItem102);

            var optMetaItem103 = new MetaFieldOptions("InventoryLocation", FieldNames.Location) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // InventoryLocation and Size take lookup codes -12 and -13 and get no validation rule.
            optMetaItem103.LookupTypeBelravelCode = -12;
            listingTable.EnsureMetaFieldExists(optMetaItem103);

            var optMetaItem104 = new MetaFieldOptions("Size", FieldNames.Size) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            optMetaItem104.LookupTypeBelravelCode = -13;
            listingTable.EnsureMetaFieldExists(optMetaItem104);

            var optMetaItem105 = new MetaFieldOptions("Language", FieldNames.Language) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            // Language may be added to the grid and is required at Error in Listing; in Want it is
            // neither.
            optMetaItem105.LookupTypeBelravelCode = -1;
            listingTable.EnsureMetaFieldExists(optMetaItem105);

            var optMetaItem105a = new MetaFieldOptions("QuantityStatus", FieldNames.QuantityStatus) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 7, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            // QuantityStatus is grid column 7 and read-only in detail, while Quantity below is
            // hidden in the grid and carries the quantity rules.
            listingTable.EnsureMetaFieldExists(optMetaItem105a);

            var optMetaItem106 = new MetaFieldOptions("Quantity", FieldNames.Quantity) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem106);

            var optMetaItem110 = new MetaFieldOptions("Catalogs", FieldNames.Catalogs) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = false, GridAllowFiltering = false, AllowInDetail = true };
            // Catalogs and Categories are the only fields in this file with GridAllowIncSearch and
            // GridAllowFiltering set to false. They are detail-only lookups (codes -10 and -4),
            // limited by LookupMaxCountRule to 3 and 10.
            optMetaItem110.LookupTypeBelravelCode = -10;
            listingTable.EnsureMetaFieldExists(optMetaItem110);

            var optMetaItem20x = new MetaFieldOptions("CatalogNames", FieldNames.CatalogNames) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            // CatalogNames and CatalogHomeBaseIDs, like the three Category fields below, are
            // hidden from both grid and detail and are read-only, yet they keep incremental search
            // and filtering enabled.
            listingTable.EnsureMetaFieldExists(optMetaItem20x);

            var optMetaItem20xb = new MetaFieldOptions("CatalogHomeBaseIDs", FieldNames.CatalogHomeBaseIDs) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem20xb);

            var optMetaItem111 = new MetaFieldOptions("Categories", FieldNames.Categories) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = false, GridAllowFiltering = false, AllowInDetail = true };
            optMetaItem111.LookupTypeBelravelCode = -4;
            listingTable.EnsureMetaFieldExists(optMetaItem111);

            var optMetaItem21x = new MetaFieldOptions("CategoryNames", FieldNames.CategoryNames) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem21x);

            var optMetaItem21xz = new MetaFieldOptions("CategoryHomeBaseIDs", FieldNames.CategoryHomeBaseIDs) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem21xz);

            var optMetaItem21xA = new MetaFieldOptions("CategoryBelravelCodes", FieldNames.CategorySolteBexIDs) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem21xA);

            var optMetaItem704 = new MetaFieldOptions("BelravelInclude", FieldNames.SoltebexInclude) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = false, DetailNoSticky = false };
            // BelravelInclude sets DetailReadOnly and DetailNoSticky to false, the same as in
            // Want.
            listingTable.EnsureMetaFieldExists(optMetaItem704);

            var optMetaItem900 = new MetaFieldOptions("BelravelTrackAdded", FieldNames.SoltebexAdded) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            // Unlike Want, Listing allows the Belravel date fields in the grid, though they are
            // hidden by default.
            listingTable.EnsureMetaFieldExists(optMetaItem900);

            var optMetaItem901 = new MetaFieldOptions("BelravelTrackUpdated", FieldNames.SoltebexUpdated) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem901);

            var optMetaItem902 = new MetaFieldOptions("BelravelForceUpdate", FieldNames.SoltebexForceUpdate) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true };
            listingTable.EnsureMetaFieldExists(optMetaItem902);

            var optMetaItem903 = new MetaFieldOptions("BelravelValidationStatus", FieldNames.SoltebexValid) { AllowInGrid = true, GridVisibleByDefault = true, GridColIndex = 9, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            // BelravelValidationStatus uses grid column 9, default visibility and the Enum type in
            // both Want and Listing.
            optMetaItem903.ForceType = HomeBase.DataModel.Xpo.MetaFieldTypes.Enum;
            listingTable.EnsureMetaFieldExists(optMetaItem903);

            var optMetaItem905 = new MetaFieldOptions("BelravelUploadLastStatus", FieldNames.SoltebexStatus) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            optMetaItem905.ForceType = HomeBase.DataModel.Xpo.MetaFieldTypes.Enum;
            listingTable.EnsureMetaFieldExists(optMetaItem905);
            var optMetaItem906 = new MetaFieldOptions("BelravelUploadLastAction", FieldNames.SoltebexLastResult) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 00, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            optMetaItem906.ForceType = HomeBase.DataModel.Xpo.MetaFieldTypes.Enum;
            listingTable.EnsureMetaFieldExists(optMetaItem906);
            #endregion

            #region base system fields

            // Listing's TrackAdded and TrackUpdated match Client and Invoice: they may be added to
            // the grid but are hidden by default.
            var optMetaItem17 = new MetaFieldOptions("TrackAdded", FieldNames.Added) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem17);

            var optMetaItem18 = new MetaFieldOptions("TrackUpdated", FieldNames.Updated) { AllowInGrid = true, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem18);

            // Here the ...ByUser fields and LogicalDelete set DetailReadOnly and DetailNoSticky to
            // false, where the other three tables set them to true. All of these fields also have
            // AllowInDetail false.
            var optMetaItem19 = new MetaFieldOptions("TrackAddedByUser", FieldNames.AddedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = false,
                DetailNoSticky = false
            };
            listingTable.EnsureMetaFieldExists(optMetaItem19);

            var optMetaItem20 = new MetaFieldOptions("TrackAddedByUserName", FieldNames.AddedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            // The order here puts TrackAddedByUserName before TrackUpdatedByUser, unlike the other
            // tables. The options of the ...ByUserName fields match theirs.
            listingTable.EnsureMetaFieldExists(optMetaItem20);

            var optMetaItem21 = new MetaFieldOptions("TrackUpdatedByUser", FieldNames.UpdatedBy)
            {
                AllowInGrid = false,
                GridVisibleByDefault = false,
                GridColIndex = 0,
                GridAllowIncSearch = true,
                GridAllowFiltering = true,
                AllowInDetail = false,
                DetailReadOnly = false,
                DetailNoSticky = false
            };
            listingTable.EnsureMetaFieldExists(optMetaItem21);

            var optMetaItem22 = new MetaFieldOptions("TrackUpdatedByUserName", FieldNames.UpdatedBy) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = true, DetailReadOnly = true, DetailNoSticky = true };
            listingTable.EnsureMetaFieldExists(optMetaItem22);

            var mtable23 = new MetaFieldOptions("LogicalDelete", FieldNames.Deleted) { AllowInGrid = false, GridVisibleByDefault = false, GridColIndex = 0, GridAllowIncSearch = true, GridAllowFiltering = true, AllowInDetail = false, DetailReadOnly = false, DetailNoSticky = false };
            listingTable.EnsureMetaFieldExists(mtable23);

            #endregion
        }

        /// <summary>Adds field validation rules to the existing listing table</summary>
        private void AddListingFieldsValidation()
        {
            // This lookup returns the wrap that AddListingTableFields put in the dictionary.
            var listingTable = EnsureMetaTableExists(METATABLE_LISTINGS, FieldNames.Table_Listing);

            // InventoryId is declared unique at Critical; the RequiredFieldRule further down
            // covers the missing-value case.
            listingTable.AddUniqueFieldValidation(ValidationLevel.Critical, "InventoryId");

            // ListingType gets two rules. The MappingRequiredRule at Error is added before the
            // RequiredFieldRule at Critical, the reverse of the order the two are created in.
            // BindingType below gets the same pair, added in the same order, but with both at
            // Error.
            var metaFieldwrap = listingTable.GetFieldByName("ListingType");
            FieldValidationRule validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            var validationRuleMapping = new HomeBase.DataModel.FieldValidation.MappingRequiredRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRuleMapping);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = listingTable.GetFieldByName("PrimaryIdent");
            // A separate local keeps the ISBN rule typed as ISBNCheckedRule; PrimaryIdent gets
            // only this rule.
            var validationRule2 = new ISBNCheckedRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule2);

            // listing must have a value for inventoryId
            metaFieldwrap = listingTable.GetFieldByName("InventoryId");
            // validationRule is reused, but each assignment creates a new rule instance, so no two
            // fields share one RequiredFieldRule object.
            validationRule = new RequiredFieldRule(ValidationLevel.Critical);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // year must be between 1000 and 9999
            metaFieldwrap = listingTable.GetFieldByName("MfgYear");
            // A year of 999 or 10000 falls outside 1000.0 to 9999.0 and fails at Error.
            validationRule = new RangeCheckedRule(1000.0, 9999.0, ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // validate that page count is above zero
            metaFieldwrap = listingTable.GetFieldByName("PageCount");
            // The rule takes 0.0 as its lower bound and 100000000.0 as its upper bound at Warn
            // level, so a page count outside that range is reported as a warning, not as an error.
            validationRule = new RangeCheckedRule(0.0, 100000000.0, ValidationLevel.Warn);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = listingTable.GetFieldByName("Cost");
            validationRule = new RangeCheckedRule(
                0,
                99999999.99,
                ValidationLevel.Critical,
                "c2");
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = listingTable.GetFieldByName("Price");
            validationRule = new RangeCheckedRule(
                0,
                99999999.99,
                ValidationLevel.Critical,
                "c2");
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // Price carries two range rules. A price of 0.00 sits on the 0 lower bound of the
            // Critical rule above but below this rule's 0.01 lower bound, so a zero price is
            // reported here at Error. A price of 100000000.00 is above both upper bounds.
            var validationRule2b = new NonEmptyRangeCheckedRule(
                0.01,
                99999999.99,
                ValidationLevel.Error,
                "c2");
            metaFieldwrap.AddFieldValidationRule(validationRule2b);

            metaFieldwrap = listingTable.GetFieldByName("Weight");
            // double.MaxValue as the upper bound leaves only the lower bound 0 in effect; a weight
            // of -1 fails at Error.
            validationRule = new RangeCheckedRule(0, double.MaxValue, ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = listingTable.GetFieldByName("ItemCondition");
            // ItemCondition is required at Error rather than Critical, as are BindingType,
            // PrimaryName, Quantity and Language below.
            validationRule = new RequiredFieldRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            metaFieldwrap = listingTable.GetFieldByName("BindingType");
            validationRule = new RequiredFieldRule(ValidationLevel.Error);
            var validationRule3 = new MappingRequiredRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule3);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // Validate required fields
            metaFieldwrap = listingTable.GetFieldByName("PrimaryName");
            validationRule = new RequiredFieldRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // Validate required fields
            metaFieldwrap = listingTable.GetFieldByName("Quantity");
            // Quantity gets three rules in this order: required at Error, a range of 0 to 9999 at
            // Error, and a SpecificFieldValueRule for 0 at Warn.
            validationRule = new RequiredFieldRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);

            // A quantity of 10000 exceeds the upper bound 9999 and fails at Error. A quantity of 0
            // lies on the lower bound and is the value given to the SpecificFieldValueRule below,
            // which carries the message ErrorMessages.Validation_QuantityOfZero_Message at Warn.
            RangeCheckedRule rangeCheckedRule = new RangeCheckedRule(0, 9999, ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(rangeCheckedRule);

            SpecificFieldValueRule quantityOfZero = new SpecificFieldValueRule(0, ErrorMessages.Validation_QuantityOfZero_Message, ValidationLevel.Warn);
            metaFieldwrap.AddFieldValidationRule(quantityOfZero);

            metaFieldwrap = listingTable.GetFieldByName("Catalogs");
            // Catalogs is limited to 3 by this rule and Categories below to 10, both at Error.
            LookupMaxCountRule lookupMaxCountRule = new LookupMaxCountRule(3, ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(lookupMaxCountRule);

            metaFieldwrap = listingTable.GetFieldByName("Categories");
            LookupMaxCountRule lookupMaxCountRule2 = new LookupMaxCountRule(10, ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(lookupMaxCountRule2);

            // Language is the last Listing field made required, at Error; the Want table has no
            // rule for its Language field.
            metaFieldwrap = listingTable.GetFieldByName("Language");
            validationRule = new RequiredFieldRule(ValidationLevel.Error);
            metaFieldwrap.AddFieldValidationRule(validationRule);
        }

        #endregion
        /// <summary>Gets the specified table meta data, or creates and saves it.</summary>
        /// <param name="tableName">Name of the table</param>
        /// <param name="displayName">Display name if it gets created.</param>
        /// <returns>The MetaDataTable for the requested table.</returns>
        private MetaTableWrap EnsureMetaTableExists(string tableName, string displayName)
        {
            // Every Add...TableFields and Add...FieldsValidation method starts here. The first
            // call for a name that was not loaded creates the row; every later call finds the
            // cached wrap.
            MetaTableWrap metaTable = GetTableByName(tableName);
            if (metaTable == null)
            {
                // The new MetaDefTable is created in mSession, the session LoadCaches opens its
                // transaction on, since every caller of this method runs inside that using block.
                MetaDefTable newTable = new MetaDefTable(mSession);
                newTable.TableName = tableName;
                // DisplayName is set only when the table is created. For a table already loaded
                // from the store the displayName argument is ignored, which is why the Invoice
                // table's two callers can pass different display names.
                newTable.DisplayName = displayName;
                // Save is issued inside the transaction that LoadCaches opened, before the Commit
                // there.
                newTable.Save();
                metaTable = new MetaTableWrap(newTable);
                // The key is newTable.TableName, which equals the tableName just set, so the next
                // GetTableByName(tableName) finds the new table. Without this Add, the next call
                // for the same name would create a second row.
                _metaTableByTableName.Add(newTable.TableName, metaTable);
            }
            return metaTable;
        }
    }
}
