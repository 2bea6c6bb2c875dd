/*
 * Defines the key strings under which settings are stored and a service that caches and writes
 * Setting rows from the common data session. SettingConstants holds the dotted keys, task names,
 * the sticky-name format and the current version numbers that stored values are compared with. In
 * SettingsService, LoadCaches reads every row into a name-keyed dictionary and seeds required
 * rows. After that, each getter reads only the dictionary, and each setter writes to the row and
 * saves it, creating the row when missing. Tasks are settings under a "TASK." prefix whose
 * BoolValue marks completion; the language choice is kept in per-user application settings, not in
 * the database.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using DevExpress.Xpo;
using HomeBase.DataModel;
using HomeBase.DataModel.Xpo;
using HomeBase.Utilities;

namespace HomeBase.DomainModel
{
   /// <summary>
   /// Lookups match these strings exactly, so changing a value here stops existing rows saved under
   /// the old string from being found.
   /// </summary>
   public class SettingConstants
   {
      //The prefix to use for HomeBase internal tasks
      public const String TASK_PREFIX = "TASK";

      public const String TASK_SIGN_EULA = "EULA";
      public const String TASK_SIGN_BETA_AGREEMENT = "BetaAgreement";

      public const String GROUP_LISTINGS = "listings";
      public const String GROUP_CLIENTS = "clients";
      public const String GROUP_WANTS = "wants";
      public const String GROUP_INVOICES = "invoices";
      public const String GROUP_ISBNLOOKUP = "isbnlookup";

      /// <summary>
      /// Filled by MakeStickySettingName with group then field, e.g. group "listings" and field
      /// "Price" give "sticky.listings.Price".
      /// </summary>
      public const String SETTING_STICKY_AS_FORMAT = "sticky.{0}.{1}";
      /// <summary>
      /// Each of these rows holds two values: BoolValue is the enabled flag read by IsAutoInc and
      /// IntValue is the last used number read by GetNextAutoInc.
      /// </summary>
      public const String SETTING_AUTOINC_LISTINGID = "autoinc.listing";
      public const String SETTING_AUTOINC_WANTID = "autoinc.want";
      public const String SETTING_AUTOINC_CLIENTID = "autoinc.client";
      public const String SETTING_AUTOINC_INVOICEID = "autoinc.invoice";

      public const String SETTING_ISBN_OVERWRITEPROTECTION = "isbnlookup.overwriteprotect";
      public const String SETTING_DISABLE_CLOSECONFIRMATION = "disable.message.closeconfirmation";
      public const String SETTING_DISABLE_SENDUPDATESPROPMPT = "disable.message.sendupdates";
      public const String SETTING_DISABLE_PROMPTBACKUPONEXIT = "disable.message.backuponexit";
      public const String SETTING_DISABLE_INVALIDFORUPLOADMESSAGE = "disable.message.invalidforupload";
      public const String SETTING_ENABLE_UPDATELISITNGQTY = "enable.updatelistingqty";
      public const String SETTING_ENABLE_AUTOPROPERCASING = "enable.autopropercasing";
      public const String SETTING_HIDE_LISTINGSFILTER = "hide.listingsfilter";


      public const String SETTING_EXPORT_LASTEXPORTDATE_LISTINGS = "export.lastexportdate.listings";
      public const String SETTING_EXPORT_LASTEXPORTDATE_WANTS = "export.lastexportdate.wants";
      public const String SETTING_EXPORT_LASTEXPORTDATE_CLIENTS = "export.lastexportdate.clients";
      public const String SETTING_EXPORT_LASTEXPORTDATE_INVOICES = "export.lastexportdate.invoices";
      public const String SETTING_EXPORT_LASTEXPORTDATE_CATALOGS = "export.lastexportdate.catalogs";

      //Listings
      public const String SETTING_FORCEUPDATE_ALLLISTITEMS = "listitems.forceupdate";

      //SolteBex settings
      public const String SETTING_SOLTEBEX_WEBSERVICE_KEY = "belravel.service.key";

      //Taxes
      public const String SETTING_TAXES_TAX1_NAME = "taxes.tax1.name";
      public const String SETTING_TAXES_TAX1_AMOUNT = "taxes.tax1.amount";
      public const String SETTING_TAXES_TAX1_REGNUMBER = "taxes.tax1.regnumber";
      public const String SETTING_TAXES_TAX2_NAME = "taxes.tax2.name";
      public const String SETTING_TAXES_TAX2_AMOUNT = "taxes.tax2.amount";
      public const String SETTING_TAXES_TAX2_REGNUMBER = "taxes.tax2.regnumber";
      public const String SETTING_TAXES_TAX3_NAME = "taxes.tax3.name";
      public const String SETTING_TAXES_TAX3_AMOUNT = "taxes.tax3.amount";
      public const String SETTING_TAXES_TAX3_REGNUMBER = "taxes.tax3.regnumber";
      public const String SETTING_TAXES_PRICESINCLUDETAX = "taxes.pricesincludetax";
      public const String SETTING_TAXES_SHOWTAXONINVOICE = "taxes.showtaxoninvoice";

      //Bookstore Contact Info
      public const String SETTING_BOOKSTORE_CONTACTNAME = "bookstore.contactname";
      public const String SETTING_BOOKSTORE_STORENAME = "bookstore.storename";
      public const String SETTING_BOOKSTORE_ADDRESS1 = "bookstore.address1";
      public const String SETTING_BOOKSTORE_ADDRESS2 = "bookstore.address2";
      public const String SETTING_BOOKSTORE_CITY = "bookstore.city";
      public const String SETTING_BOOKSTORE_PROVSTATE = "bookstore.provstate";
      public const String SETTING_BOOKSTORE_COUNTRY = "bookstore.country";
      public const String SETTING_BOOKSTORE_POSTALCODE = "bookstore.postalcode";
      public const String SETTING_BOOKSTORE_PHONE = "bookstore.phone";
      public const String SETTING_BOOKSTORE_FAX = "bookstore.fax";
      public const String SETTING_BOOKSTORE_EMAIL = "bookstore.email";
      public const String SETTING_BOOKSTORE_HOMEPAGE = "bookstore.homepage";

      //Bank Info
      public const String SETTING_BANK_BANKNAME = "bankinfo.bankname";
      public const String SETTING_BANK_ACCOUNTNO = "bankinfo.accountnumber";
      public const String SETTING_BANK_STREET = "bankinfo.street";
      public const String SETTING_BANK_CITY = "bankinfo.city";
      public const String SETTING_BANK_PROVSTATE = "bankinfo.provstate";
      public const String SETTING_BANK_POSTALCODE = "bankinfo.postalcode";
      public const String SETTING_BANK_COUNTRY = "bankinfo.country";

      public const String SETTING_VALIDATIONVERSION_LISTINGS = "validation.version.listings";
      public const String SETTING_VALIDATIONVERSION_WANTS = "validation.version.wants";

      /// <summary>
      /// Compared with the stored value in RequiresListingsValidation; raising it makes any
      /// database holding a different number report that validation is needed until the version is
      /// updated.
      /// </summary>
      public const int VALIDATIONVERSION_CURRENT_LISTINGS = 1;
      public const int VALIDATIONVERSION_CURRENT_WANTS = 1;

      public const string SETTING_FIRSTLAUNCH_SHOWIMPORTWIZARD = "firstlaunch.showimportwizard";

      public const String SETTING_DATAVERSION = "data.version";
      /// <summary>
      /// Written to SETTING_DATAVERSION by UpdateDataChangeVersionToCurrent.
      /// </summary>
      public const int DATAVERSION_CURRENT = 1;
   }

   #region "... SettingsService ..."
   public sealed class SettingsService : IDisposable
   {
      /// <summary>
      /// Backing XPO collection; CreateSetting adds each new row to it and to _settingsByName so
      /// the two stay in step.
      /// </summary>
      private readonly XPCollection<Setting> _settings;
      /// <summary>
      /// The only source for lookups; it is empty until LoadCaches runs, so any Get before then
      /// returns null or the default.
      /// </summary>
      private readonly Dictionary<String, Setting> _settingsByName = new Dictionary<String, Setting>();
      private Session _session;

      private readonly List<Language> _supportedLanguages = new List<Language>();

      /// <summary>
      /// Only binds the session and builds an unloaded collection; no rows are read until
      /// LoadCaches.
      /// </summary>
      public SettingsService()
      {
         this._session = DbManager.CommonDataSession;
         _settings = new XPCollection<Setting>(_session);
      }

      public void Dispose()
      {
         this.Close();
      }

      public void Close()
      {
         // Disposes the session once and clears the field, so a second Close or Dispose does
         // nothing.
         if (this._session != null)
         {
            this._session.Dispose();
            this._session = null;
         }
      }

      public void LoadCaches()
      {
         // The load and the EULA task seeding run in one transaction, so a newly created task row
         // is committed together with it.
         using (HBTransaction transaction = new HBTransaction(_session))
         {
            // Load them all into cache now
            _settings.Load();

            foreach (Setting setting in _settings)
            {
               // Dictionary.Add throws on a repeated key, so stored names must be unique, and a
               // second LoadCaches on the same instance throws at the first name already cached.
               _settingsByName.Add(setting.Name, setting);
            }

            // Must follow the cache fill, because GetTask reads only the dictionary and would
            // otherwise miss an existing task row.
            this.EnsureTaskExists(SettingConstants.TASK_SIGN_EULA);
            transaction.Commit();
         }

         // Runs outside the transaction, with each setter saving on its own. A missing row is
         // seeded enabled with last number 0, so the first GetNextAutoInc returns 1.
         if (!this.SettingExists(SettingConstants.SETTING_AUTOINC_LISTINGID))
         {
            this.SetBoolSetting(SettingConstants.SETTING_AUTOINC_LISTINGID, true);
            this.SetIntSetting(SettingConstants.SETTING_AUTOINC_LISTINGID, 0);
         }

         if (!this.SettingExists(SettingConstants.SETTING_AUTOINC_WANTID))
         {
            this.SetBoolSetting(SettingConstants.SETTING_AUTOINC_WANTID, true);
            this.SetIntSetting(SettingConstants.SETTING_AUTOINC_WANTID, 0);
         }

         if (!this.SettingExists(SettingConstants.SETTING_AUTOINC_CLIENTID))
         {
            this.SetBoolSetting(SettingConstants.SETTING_AUTOINC_CLIENTID, true);
            this.SetIntSetting(SettingConstants.SETTING_AUTOINC_CLIENTID, 0);
         }

         LoadSupportedLanguages();
      }

      private void LoadSupportedLanguages()
      {
         // The five cultures are looked up by numeric culture identifier; each one's native name
         // is proper-cased for display and its Name is kept as the code.
         CultureInfo en = CultureInfo.GetCultureInfo(9);
         CultureInfo fr = CultureInfo.GetCultureInfo(12);
         CultureInfo de = CultureInfo.GetCultureInfo(7);
         CultureInfo es = CultureInfo.GetCultureInfo(10);
         CultureInfo it = CultureInfo.GetCultureInfo(16);

         _supportedLanguages.Add(new Language(StringUtil.ProperCase(en.NativeName), en.Name));
         _supportedLanguages.Add(new Language(StringUtil.ProperCase(fr.NativeName), fr.Name));
         _supportedLanguages.Add(new Language(StringUtil.ProperCase(de.NativeName), de.Name));
         _supportedLanguages.Add(new Language(StringUtil.ProperCase(es.NativeName), es.Name));
         _supportedLanguages.Add(new Language(StringUtil.ProperCase(it.NativeName), it.Name));

         // Ordered by Language's own comparison.
         _supportedLanguages.Sort();
      }

      // No save, the caller is responsible for doing save and keeping the transaction intact across an add operation
      private Setting CreateSetting(String name)
      {
         // Adds the row to the collection and to the cache, so it can be found before it is saved.
         // Dictionary.Add throws if the name is already cached, so every caller first checks that
         // GetSetting returned null.
         Setting newSetting = new Setting(_session);
         newSetting.Name = name;

         _settings.Add(newSetting);
         _settingsByName.Add(name, newSetting);

         return newSetting;
      }

      public List<Language> SupportedLanguages
      {
         get { return _supportedLanguages; }
      }

      #region "... Tasks ..."

      private static String FormatTaskName(string name)
      {
         // E.g. "EULA" becomes "TASK.EULA"; GetTask, EnsureTaskExists and the rest all go through
         // this so the prefix is applied once.
         return String.Format("{0}.{1}", SettingConstants.TASK_PREFIX, name);
      }

      public Setting GetTask(String name)
      {
         return this.GetSetting(FormatTaskName(name));
      }

      public Boolean TaskExists(String name)
      {
         // Checks the cache only, like all lookups.
         return GetTask(name) != null;
      }

      private void EnsureTaskExists(String name)
      {
         Setting setting = this.GetTask(name);
         if (setting == null)
         {
            // A seeded task starts open, with BoolValue false.
            setting = CreateSetting(FormatTaskName(name));
            setting.BoolValue = false;
            setting.Save();
         }
      }

      /// <summary>
      /// Call to mark a task as completed. Pass no-nulls for stringValue and intValue to update the values.
      /// The BoolValue is set to True
      /// </summary>
      /// <param name="name"></param>
      /// <param name="stringValue"></param>
      /// <param name="intValue"></param>
      public void CompleteTask(string name, String stringValue, int? intValue)
      {
         // The string and int values are written as given, so passing null clears a stored value;
         // the row must already exist, since GetTask is not checked for null here.
         Setting setting = this.GetTask(name);

         using (HBTransaction transaction = new HBTransaction(_session))
         {
            setting.StringValue = stringValue;
            setting.IntValue = intValue;
            setting.BoolValue = true;
            setting.Save();
            transaction.Commit();
         }
      }

      public void OpenTask(String name, String stringValue, int? intValue)
      {
         Setting setting = GetTask(name);

         using (HBTransaction transaction = new HBTransaction(_session))
         {
            setting.StringValue = stringValue;
            setting.IntValue = intValue;
            // Reopens the task by setting BoolValue to false; the string and int values are
            // replaced just as in CompleteTask.
            setting.BoolValue = false;
            setting.Save();
            transaction.Commit();
         }
      }

      public Boolean isTaskOpen(String name)
      {
         Setting setting = this.GetTask(name);
         // A missing task counts as not open; an existing one is open while its BoolValue is
         // false.
         if (setting != null)
         {
            return !setting.BoolValue.Value;
         }

         return false;
      }

      #endregion
      #region "... User level settings..."
      /// <summary>
      /// Stored in the per-user application settings and saved immediately, independent of the
      /// database session, which is why these members are static.
      /// </summary>
      public static void SetHomebaseLanguage(string newLanguage)
      {
         Properties.Settings.Default.HomeBase_Language = newLanguage;
         Properties.Settings.Default.Save();
      }

      public static String GetHomebaseLanguage()
      {
         return Properties.Settings.Default.HomeBase_Language;
      }

      #endregion
      #region "... Sticky ..."

      private static String MakeStickySettingName(String @group, String @field)
      {
         // Only builds the key string; no setting is read or written here.
         return String.Format(SettingConstants.SETTING_STICKY_AS_FORMAT, group, field);
      }

      public static String MakeStickyListingSetting(String field)
      {
         return MakeStickySettingName(SettingConstants.GROUP_LISTINGS, field);
      }

      public static String MakeStickyClientSetting(String field)
      {
         return MakeStickySettingName(SettingConstants.GROUP_CLIENTS, field);
      }

      public static String MakeStickyWantSetting(String field)
      {
         return MakeStickySettingName(SettingConstants.GROUP_WANTS, field);
      }

      public static String MakeStickyInvoiceSetting(String field)
      {
         return MakeStickySettingName(SettingConstants.GROUP_INVOICES, field);
      }

      public static String MakeStickyISBNLookupSetting(String field)
      {
         return MakeStickySettingName(SettingConstants.GROUP_ISBNLOOKUP, field);
      }

      #endregion
      #region "... Settings ..."

      public Setting GetSetting(String name)
      {
         Setting setting = null;
         // TryGetValue leaves setting null when the name is absent; the default string comparer is
         // case-sensitive, so "Autoinc.listing" would not match.
         _settingsByName.TryGetValue(name, out setting);
         return setting;
      }

      public bool SettingExists(String name)
      {
         return (GetSetting(name) != null);
      }

      public String GetStringSetting(String name)
      {
         // Returns null both for a missing row and for a stored null, so use SettingExists to tell
         // them apart.
         Setting setting = this.GetSetting(name);

         if (setting != null)
         {
            return setting.StringValue;
         }
         else
         {
            return null;
         }
      }

      public String GetClobSetting(String name)
      {
         Setting setting = this.GetSetting(name);
         if (setting != null)
         {
            return setting.ClobValue;
         }

         return null;
      }

      public int? GetIntSetting(String name)
      {
         Setting setting = this.GetSetting(name);
         if (setting != null)
         {
            return setting.IntValue;
         }

         return null;
      }

      public double? GetDoubleSetting(String name)
      {
         Setting setting = this.GetSetting(name);

         if (setting != null)
         {
            return setting.DoubleValue;
         }

         return null;
      }

      public bool? GetBoolSetting(String name)
      {
         Setting setting = this.GetSetting(name);
         if (setting != null)
         {
            return setting.BoolValue;
         }

         return null;
      }

      public Boolean GetBoolValueOrDefault(String name, Boolean defaultValue)
      {
         Setting setting = this.GetSetting(name);

         // The default is used when the row is missing or its value is null; a stored false is
         // returned as false.
         if (setting != null && setting.BoolValue != null)
         {
            return ((Boolean)setting.BoolValue);
         }

         return defaultValue;
      }

      public DateTime GetDateValueOrDefault(String name, DateTime defaultValue)
      {
         Setting setting = this.GetSetting(name);

         if (setting != null && setting.DateValue != null)
         {
            return ((DateTime)setting.DateValue);
         }

         return defaultValue;
      }

      public Double GetDoubleValueOrDefault(String name, Double defaultValue)
      {
         Setting setting = this.GetSetting(name);

         if (setting != null && setting.DoubleValue != null)
         {
            return ((Double)setting.DoubleValue);
         }

         return defaultValue;
      }

      public int GetIntValueOrDefault(String name, int defaultValue)
      {
         Setting setting = this.GetSetting(name);
         if (setting != null && setting.IntValue != null)
         {
            return ((int)setting.IntValue);
         }

         return defaultValue;
      }

      public void SetStringSetting(String name, string value)
      {
         // Each setter follows the same steps: return without saving when the value is unchanged,
         // create the row if missing, then assign only its own typed value and save. Other typed
         // values on the same row are kept.
         Setting setting = this.GetSetting(name);

         if (setting != null && setting.StringValue == value)
         {
            return;
         }

         if (setting == null)
         {
            setting = CreateSetting(name);
         }

         setting.StringValue = value;
         setting.Save();
      }

      public void SetClobSetting(String name, String value)
      {
         Setting setting = this.GetSetting(name);
         if (setting != null && setting.ClobValue == value)
         {
            return;
         }

         if (setting == null)
         {
            setting = CreateSetting(name);
         }

         setting.ClobValue = value;
         setting.Save();
      }

      public void SetIntSetting(String name, int? value)
      {
         Setting setting = this.GetSetting(name);
         // Nullable comparison: storing null over null is a no-op, while null against 5 counts as
         // a change and is written.
         if (setting != null && setting.IntValue == value)
         {
            return;
         }

         if (setting == null)
         {
            setting = CreateSetting(name);
         }

         setting.IntValue = value;
         setting.Save();
      }

      public void SetDoubleSetting(String name, Double value)
      {
         Setting setting = this.GetSetting(name);
         // Exact equality: a stored 0.30000000000000004 and a new 0.3 differ, so the row is
         // rewritten.
         if (setting != null && setting.DoubleValue == value)
         {
            return;
         }

         if (setting == null)
         {
            setting = CreateSetting(name);
         }

         setting.DoubleValue = value;
         setting.Save();
      }

      public void SetDateSetting(String name, DateTime value)
      {
         Setting setting = this.GetSetting(name);
         // When the stored date is null, Equals returns false, so the value is written.
         if (setting != null && setting.DateValue.Equals(value))
         {
            return;
         }

         if (setting == null)
         {
            setting = CreateSetting(name);
         }

         setting.DateValue = value;
         setting.Save();
      }

      private static void HandleAdditionalNotifications(String name, bool value)
      {
         // Only SETTING_HIDE_LISTINGSFILTER has a side effect; other names pass through unchanged.
         switch(name)
         {
            case SettingConstants.SETTING_HIDE_LISTINGSFILTER:
            {
               // The filter's expanded state is the inverse of the stored flag: hide = true
               // collapses it.
               HomeBaseApp.MainApplicationWindow.ListingsTabPanel.SetFilterExpanded(!value);
               break;
            }
         }

      }

      public void SetBoolSetting(String name, bool value)
      {
         Setting setting = this.GetSetting(name);
         if (setting != null && setting.BoolValue == value)
         {
            return;
         }

         if (setting == null)
         {
            setting = CreateSetting(name);
         }

         setting.BoolValue = value;
         setting.Save();

         // Reached only after a real change or a new row, because an unchanged value returned
         // earlier, so the listings panel is not touched when nothing changed.
         HandleAdditionalNotifications(name, value);
      }

      /// <summary>
      /// Return a value indicating wether the field id auto inc. Default to true if not present.
      /// </summary>
      /// <param name="settingName"></param>
      /// <returns></returns>
      public bool IsAutoInc(string settingName)
      {
         // A missing row or a null BoolValue both count as enabled.
         return this.GetBoolSetting(settingName) ?? true;
      }

      /// <summary>
      /// Return the next value of the field to use. Default to 1 if not present.
      /// </summary>
      /// <param name="settingName"></param>
      /// <returns></returns>
      public int GetNextAutoInc(string settingName)
      {
         // Reads but does not store: a stored 41 gives 42 and a missing row gives 1, and the
         // caller must call SetIntSetting to advance the counter.
         return (this.GetIntSetting(settingName) ?? 0) + 1;
      }

      #endregion

      public bool RequiresListingsValidation()
      {
         // A missing version means validation is needed; a stored 1 matches the current 1 and
         // returns false, while a stored 0 returns true.
         int? currentSettingVersion = this.GetIntSetting(SettingConstants.SETTING_VALIDATIONVERSION_LISTINGS);
         if (currentSettingVersion == null)
         {
            return true;
         }
         return (currentSettingVersion.Value != SettingConstants.VALIDATIONVERSION_CURRENT_LISTINGS);
      }

      public bool RequiresWantsValidation()
      {
         int? currentSettingVersion = this.GetIntSetting(SettingConstants.SETTING_VALIDATIONVERSION_WANTS);
         if (currentSettingVersion == null)
         {
            return true;
         }
         return (currentSettingVersion.Value != SettingConstants.VALIDATIONVERSION_CURRENT_WANTS);
      }

      public void UpdateListingsValidationRulesVersion()
      {
         // After this call RequiresListingsValidation returns false until
         // VALIDATIONVERSION_CURRENT_LISTINGS changes.
         this.SetIntSetting(SettingConstants.SETTING_VALIDATIONVERSION_LISTINGS, SettingConstants.VALIDATIONVERSION_CURRENT_LISTINGS);
      }

      public void UpdateWantsValidationRulesVersion()
      {
         this.SetIntSetting(SettingConstants.SETTING_VALIDATIONVERSION_WANTS, SettingConstants.VALIDATIONVERSION_CURRENT_WANTS);
      }

      public void UpdateDataChangeVersionToCurrent()
      {
         this.SetIntSetting(SettingConstants.SETTING_DATAVERSION, SettingConstants.DATAVERSION_CURRENT);
      }
   }

   #endregion
}
