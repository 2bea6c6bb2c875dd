/*
 * Refreshes ten local lookup code lists from the Soltebex utility web service, one list at a time
 * in a fixed chain. UpdateAllLookupCodes makes sure a security token is held, then opens a modal
 * status window and starts the category worker. Each worker's completion handler checks and adds
 * that step's statistics, moves the progress bar on by ten and starts the next worker. The country
 * handler ends the chain by showing the totals. Every step runs a static Update method that builds
 * a request with the current language, the token and, for most lists, a sequence number, then
 * merges the response into the matching local list. The handlers all share the fields _status,
 * _statistics, _currentProgress and _updateResult, and the public method returns _updateResult
 * once the window closes.
 */
using System;
using System.Windows.Forms;
using Common.Logging;
using HomeBase.Soltebex.Services.Utility;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.ResourceFiles;
using HomeBase.UI.Shell;
using HomeBase.Utilities;


namespace HomeBase.SoltebexServices.UtilityWebService
{
    /// <summary>
    /// This is the heart of the whole webservice Synchronization Process.
    /// It uses a set of workers to send requests to each webservice function in a predefined order.
    /// It keeps track of errors, throwing an SoltebexServices exception when one occurs so that the whole 
    /// synchronization process can be backed out - thus not have half old information, half new.
    /// </summary>
    class UtilityServiceHelper
    {
        /// <summary>
        /// Static logger shared by the instance code and by the static Update methods, which hand
        /// it to their timers.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof (UtilityServiceHelper));
        /// <summary>
        /// The current status window. EnsureStatusFormClosed swaps in a new instance whenever it
        /// closes a visible one, so code must read this field each time rather than hold on to an
        /// older reference.
        /// </summary>
        private StatusWindow _status;
        /// <summary>
        /// Running totals summed from every step that passed RecordStatsAndCheckForErrors. The
        /// country handler logs and displays them.
        /// </summary>
        private readonly UpdateStatistics _statistics;
        private readonly SecurityService _securityService;
        /// <summary>
        /// Progress percentage. StartUpdateProcess resets it to 0 and ReportUpdatingCodes adds 10
        /// before each step, so the ten steps reach exactly 100.
        /// </summary>
        private int _currentProgress;
        /// <summary>
        /// Outcome handed back by UpdateAllLookupCodes after the dialog closes. It is set to
        /// ErrorOccured before the chain starts, so a run ends as NoError only if the country
        /// handler was reached. Closing the window earlier leaves ErrorOccured.
        /// </summary>
        private BelravelServiceResult _updateResult = BelravelServiceResult.NoError;

        /// <summary>
        /// Runs once per helper. The security service is read here, so the helper keeps using the
        /// instance present at construction, and the workers are wired before any public call.
        /// </summary>
        public UtilityServiceHelper()
        {
            _statistics = new UpdateStatistics();
            _securityService = HomeBaseApp.Model.SecurityService;
            InitializeBackgroundWorkers();
        }

        /// <summary>
        /// One worker per lookup list, ten in all. Each completion handler reads args.UpdateResult
        /// and args.UpdateStatistics from its worker.
        /// </summary>
        private LookupCodeUpdateWorker _updateCategoryCodesWorker;
        private LookupCodeUpdateWorker _updateCountryCodesWorker;
        private LookupCodeUpdateWorker _updateBindingCodesWorker;
        private LookupCodeUpdateWorker _updateEditionCodesWorker;
        private LookupCodeUpdateWorker _updateBookConditionCodesWorker;
        private LookupCodeUpdateWorker _updateJacketConditionCodesWorker;
        private LookupCodeUpdateWorker _updatePrintingCodesWorker;
        private LookupCodeUpdateWorker _updateSignatureTypeCodesWorker;
        private LookupCodeUpdateWorker _updateListingTypeCodesWorker;
        private LookupCodeUpdateWorker _updateLanguageCodesWorker;

        /// <summary>
        /// Pairs each worker with its static Update method and its completion handler. The run
        /// order is not set here; it follows from which worker each handler starts next.
        /// </summary>
        private void InitializeBackgroundWorkers()
        {
            _updateCategoryCodesWorker = new LookupCodeUpdateWorker(UpdateCategoryCodes);
            _updateCategoryCodesWorker.LookupCodeUpdateWorkerCompleted += OnCategoryUpdaterCompleted;

            _updateCountryCodesWorker = new LookupCodeUpdateWorker(UpdateCountryCodes);
            _updateCountryCodesWorker.LookupCodeUpdateWorkerCompleted += OnCountryCodeUpdaterCompleted;

            _updateBindingCodesWorker = new LookupCodeUpdateWorker(UpdateBindingCodes);
            _updateBindingCodesWorker.LookupCodeUpdateWorkerCompleted += OnBindingCodeUpdaterCompleted;

            _updateEditionCodesWorker = new LookupCodeUpdateWorker(UpdateEditionCodes);
            _updateEditionCodesWorker.LookupCodeUpdateWorkerCompleted += OnEditionCodeUpdaterCompleted;

            _updateBookConditionCodesWorker = new LookupCodeUpdateWorker(UpdateBookConditionCodes);
            _updateBookConditionCodesWorker.LookupCodeUpdateWorkerCompleted += OnBookConditionCodeUpdaterCompleted;

            _updateJacketConditionCodesWorker = new LookupCodeUpdateWorker(UpdateJacketConditionCodes);
            _updateJacketConditionCodesWorker.LookupCodeUpdateWorkerCompleted += OnJacketConditionCodeUpdaterCompleted;

            _updatePrintingCodesWorker = new LookupCodeUpdateWorker(UpdatePrintingCodes);
            _updatePrintingCodesWorker.LookupCodeUpdateWorkerCompleted += OnPrintingCodeUpdaterCompleted;

            _updateSignatureTypeCodesWorker = new LookupCodeUpdateWorker(UpdateSignatureTypeCodes);
            _updateSignatureTypeCodesWorker.LookupCodeUpdateWorkerCompleted += OnSignatureTypeCodeUpdaterCompleted;

            _updateListingTypeCodesWorker = new LookupCodeUpdateWorker(UpdateListingTypeCodes);
            _updateListingTypeCodesWorker.LookupCodeUpdateWorkerCompleted += OnListingTypeCodeUpdaterCompleted;

            _updateLanguageCodesWorker = new LookupCodeUpdateWorker(UpdateLanguageCodes);
            _updateLanguageCodesWorker.LookupCodeUpdateWorkerCompleted += OnLanguageCodeUpdaterCompleted;
        }

        //This is now the first thread activated by the UpdateAllLookupCodes method, event below next
        private void OnCategoryUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            // Only the category step treats AccessDenied and UnknownError itself; later steps send
            // every non-NoError result to RecordStatsAndCheckForErrors, which throws. With a new
            // token, the window is closed and replaced, and the chain restarts at category with
            // progress back at 0. If the user declines, the run ends as UserCancelled with the bar
            // at 100.
            if (args.UpdateResult == AuthenticationError.AccessDenied)
            {
                //Session timed out, need to obtain new token, and try all the updates again from the firsts to the last (the current one counts)
                if (_securityService.PromptUserToGetToken())
                {
                    EnsureStatusFormClosed();
                    StartUpdateProcess();
                }
                else
                {
                    _updateResult = BelravelServiceResult.UserCancelled;
                    _status.SetTitle(DisplayMessages.LookupCodeUpdate_Title);
                    _status.UpdateProgress(100, DisplayMessages.LookupCodeUpdate_UpdateCancelled);
                    _status.SetStatusComplete();
                }
            }
            else if (args.UpdateResult == AuthenticationError.UnknownError)
            {
                _updateResult = BelravelServiceResult.ErrorOccured;
                _status.SetTitle(DisplayMessages.LookupCodeUpdate_Title);
                _status.UpdateProgress(100, ErrorMessages.LookupCodeUpdate_ErrorOccured);
                _status.SetStatusComplete();
            }
            else
            {
                // Any other result, NoError included, goes through the common check. A failure
                // there throws before the binding worker starts, so no later list is touched.
                RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
                ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingBindingCodesFromSoltebex);
                _updateBindingCodesWorker.StartUpdate();
            }
        }

        /// <summary>
        /// Each middle handler does the same three steps in this order: check and add the finished
        /// step's statistics, move the bar on by 10 with the next list's message, then start the
        /// next worker. After binding come edition, book condition, jacket condition, printing,
        /// signature type, listing type, language and country.
        /// </summary>
        private void OnBindingCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            // Worked number: binding was announced at 20, so this sets 30 just before the edition
            // worker runs.
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingEditionCodesFromSoltebex);
            _updateEditionCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Edition is third. Its success moves the bar to 40 for book condition.
        /// </summary>
        private void OnEditionCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingBookConditionCodesFromSoltebex);
            _updateBookConditionCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Book condition is fourth. Its data comes from the item condition service call in
        /// UpdateBookConditionCodes.
        /// </summary>
        private void OnBookConditionCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingJacketConditionCodesFromSoltebex);
            _updateJacketConditionCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Jacket condition is fifth and hands over to printing at 60.
        /// </summary>
        private void OnJacketConditionCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingPrintingCodesFromSoltebex);
            _updatePrintingCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Printing is sixth and hands over to signature type at 70.
        /// </summary>
        private void OnPrintingCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingSignatureTypeCodesFromSoltebex);
            _updateSignatureTypeCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Signature type is seventh and hands over to listing type at 80.
        /// </summary>
        private void OnSignatureTypeCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingListingTypeCodesFromSoltebex);
            _updateListingTypeCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Listing type is eighth and hands over to language at 90.
        /// </summary>
        private void OnListingTypeCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingLanguageCodesFromSoltebex);
            _updateLanguageCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Language is ninth. The message set here brings the bar to 100 before the last request,
        /// country, begins.
        /// </summary>
        private void OnLanguageCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingCountryCodesFromSoltebex);
            _updateCountryCodesWorker.StartUpdate();
        }

        /// <summary>
        /// Reaching this handler means all ten steps passed, so the result becomes NoError and the
        /// force update setting is cleared. If any earlier step failed, the setting stays true and
        /// the next run again sends "-1" for every sequenced list.
        /// </summary>
        private void OnCountryCodeUpdaterCompleted(object sender, LookupCodeUpdateWorkerCompletedEventArgs args)
        {
            RecordStatsAndCheckForErrors(args.UpdateResult, args.UpdateStatistics);
            LogUpdateStatistics();
            _updateResult = BelravelServiceResult.NoError;
            //force update has been done
            HomeBaseApp.Model.Settings.SetBoolSetting("listitems.forceupdate", false);

            // The bar is already at 100 from the language handler. This call clears the per-step
            // message before the summary text replaces it.
            _status.UpdateProgress(100, string.Empty);
            _status.SetStatusComplete();
            _status.SetTitle(DisplayMessages.LookupCodeUpdate_Title);
            // The counts are passed as new, updated, deactivated, reactivated, which differs from
            // the order in LogUpdateStatistics. The resource string's placeholders must follow
            // this order.
            _status.SetText(string.Format(DisplayMessages.LookupCodeUpdate_Completed, _statistics.TotalNew,
                                          _statistics.TotalUpdated,
                                          _statistics.TotalDeactivated, _statistics.TotalReactivated));
        }

        //This is called when you click on the button to update lookup codes
        public BelravelServiceResult UpdateAllLookupCodes()
        {
            // A token is requested only when none is held. The second HasSecurityToken check
            // covers a prompt that reported success without leaving a token.
            if (!_securityService.HasSecurityToken())
            {
                if (!_securityService.PromptUserToGetToken())
                {
                    return BelravelServiceResult.UserCancelled;
                }
            }
            //Check if securitytoken is valid
            if (!_securityService.HasSecurityToken())
            {
                return BelravelServiceResult.ErrorOccured;
            }

            // The window must exist before the chain starts, because ReportUpdatingCodes and every
            // handler write to _status.
            InitializeStatusWindow();
            _updateResult = BelravelServiceResult.ErrorOccured;

            // The named timer wraps the whole run, including the time the modal window stays open.
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating lookup codes from Soltebex"))
            {
                try
                {
                    // This call returns only after the modal status window is closed, so the code
                    // after it sees the final _updateResult.
                    StartUpdateProcess();
                }
                catch (Exception e)
                {
                    Log.Error(e.Message, e);
                    // Any exception that reaches here, including a SoltebexServiceException thrown
                    // by RecordStatsAndCheckForErrors, turns the whole run into ErrorOccured.
                    return BelravelServiceResult.ErrorOccured;
                }
                finally
                {
                    // Runs on every exit path. If a window is still visible, it is closed and a
                    // hidden replacement is left for the next use.
                    EnsureStatusFormClosed();
                }
            }
            return _updateResult;
        }

        /// <summary>
        /// Builds a new, unshown window with the in-progress text. It is called at the start of
        /// each run and after every close, so the next ShowDialog always gets a fresh instance.
        /// </summary>
        private void InitializeStatusWindow()
        {
            _status = new StatusWindow();
            _status.SetTitle(DisplayMessages.LookupCodeUpdate_Title);
            _status.SetText(DisplayMessages.LookupCodeUpdate_InProgress);
        }

        /// <summary>
        /// Does nothing unless the window is showing; otherwise it closes the window and swaps in a
        /// fresh one. It is called from the category retry path, from RecordStatsAndCheckForErrors
        /// before it throws, and from the finally block in UpdateAllLookupCodes.
        /// </summary>
        private void EnsureStatusFormClosed()
        {
            if (_status.Visible)
            {
                _status.Close();
                _status.Visible = false;
                InitializeStatusWindow();
            }
        }

        /// <summary>
        /// The category worker is started before ShowDialog so the first request runs while the
        /// modal window is up. ShowDialog blocks this caller until the window closes. The retry
        /// path also comes through here, so progress restarts at 0 and the first step shows 10.
        /// </summary>
        private void StartUpdateProcess()
        {
            _currentProgress = 0;
            ReportUpdatingCodes(DisplayMessages.UtilityService_UpdatingCategoryCodesFromSoltebex);
            _updateCategoryCodesWorker.StartUpdate();

            _status.ShowDialog(HomeBaseApp.MainApplicationWindow);
        }

        /// <summary>
        /// Returns "-1" while the force update setting is on; otherwise returns the list's highest
        /// sequence number as text, for example 42 becomes "42". Country and language requests
        /// carry no sequence number and never call this.
        /// </summary>
        private static string GetSequenceNumberForListType(LookupListType listType)
        {
            if (HomeBaseApp.Model.Settings.GetBoolValueOrDefault("listitems.forceupdate", false))
            {
                return "-1";
            }
            return listType.CalcHighestBelravelSeqNum().ToString();
        }

        /// <summary>
        /// An authentication failure and an error inside the list statistics both close the status
        /// window and throw. Only a clean step's counts are added to the running totals.
        /// </summary>
        private void RecordStatsAndCheckForErrors(AuthenticationError result, UpdateStatistics stats)
        {
            // Authentication failures are checked first, so a failed result throws with its
            // AuthenticationError even if the statistics also flag an error. The window is closed
            // before either throw.
            if (result != AuthenticationError.NoError)
            {
                EnsureStatusFormClosed();
                throw new SoltebexServiceException(result);
            }
            if (stats.ErrorOccured)
            {
                EnsureStatusFormClosed();
                throw new SoltebexServiceException(stats.ErrorCode);
            }
            // Only a step that passed both checks adds its counts to the running totals.
            _statistics.Inc(stats);
        }

        /// <summary>
        /// The log lists reactivated before deactivated, the reverse of the status text arguments.
        /// </summary>
        private void LogUpdateStatistics()
        {
            Log.Info(
                string.Format("Update TOTAL lookup code results: {0} new, {1} updated, {2} reactivated, {3} deactivated",
                              _statistics.TotalNew, _statistics.TotalUpdated, _statistics.TotalReactivated,
                              _statistics.TotalDeactivated));
        }

        /// <summary>
        /// Called once before each of the ten workers, so the bar reads 10 for category, 20 for
        /// binding and so on up to 100 for country.
        /// </summary>
        private void ReportUpdatingCodes(string message)
        {
            _currentProgress += 10;
            _status.UpdateProgress(_currentProgress, message);
        }

        #region Static codes to obtain lists from Soltebex webservice

        /// <summary>
        /// Each static Update method is one worker's delegate. It builds a client, sends one
        /// request with the current language and token, and merges the returned records into the
        /// local list, returning that merge's statistics. Any authentication result other than
        /// accessgranted throws AccessDenied before any record is applied. Country requests send no
        /// sequence number.
        /// </summary>
        static private UpdateStatistics UpdateCountryCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Country codes from Soltebex"))
            {
                var client = new UtilityClient();
                var request = new GetCountriesListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;

                GetCountriesListResponse response = client.GetCountriesList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                CountryLabel[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyCountryLabelChanges(HomeBaseApp.Model.Lists.CountryList, records);
            }
        }

        /// <summary>
        /// Mirrors the country call: language and token only, no sequence number, and the records
        /// are merged into LanguageList.
        /// </summary>
        private static UpdateStatistics UpdateLanguageCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Language codes from Soltebex"))
            {
                var client = new UtilityClient();
                var request = new GetLanguagesListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;

                GetLanguagesListResponse response = client.GetLanguagesList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                LanguageLabel[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyLanguageLabelChanges(HomeBaseApp.Model.Lists.LanguageList, records);
            }
        }

        /// <summary>
        /// The sequenced lists start here. GetSequenceNumberForListType fills sequenceNumber from
        /// the same list that later receives the changes.
        /// </summary>
        private static UpdateStatistics UpdateListingTypeCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Listing Type codes from Soltebex"))
            {
                // The list service is read once, so one list object both supplies the sequence
                // number and receives the records.
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();
                var request = new GetListingTypeListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.ListingTypeList);

                GetListingTypeListResponse response = client.GetListingTypeList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                ListingType[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyListingTypeChanges(ls.ListingTypeList, records);
            }
        }

        /// <summary>
        /// Signature type records are merged into SignatureList through the shared list item merge.
        /// </summary>
        private static UpdateStatistics UpdateSignatureTypeCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Signature Type codes from Soltebex"))
            {
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();
                var request = new GetSignatureTypeListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.SignatureList);

                GetSignatureTypeListResponse response = client.GetSignatureTypeList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                ListItem[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyListItemChanges(ls.SignatureList, records);
            }
        }

        /// <summary>
        /// Same pattern as the other sequenced lists, using PrintingList for both the sequence
        /// number and the merge.
        /// </summary>
        private static UpdateStatistics UpdatePrintingCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Printing codes from Soltebex"))
            {
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();
                var request = new GetPrintingListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.PrintingList);

                GetPrintingListResponse response = client.GetPrintingList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                ListItem[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyListItemChanges(ls.PrintingList, records);
            }
        }

        /// <summary>
        /// Same pattern, using JacketConditionList for both the sequence number and the merge.
        /// </summary>
        private static UpdateStatistics UpdateJacketConditionCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Jacket Condition codes from Soltebex"))
            {
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();
                var request = new GetJacketConditionListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.JacketConditionList);

                GetJacketConditionListResponse response = client.GetJacketConditionList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                ListItem[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyListItemChanges(ls.JacketConditionList, records);
            }
        }

        /// <summary>
        /// Book condition codes come from the item condition request and response types, but both
        /// the sequence number and the merge use BookConditionList.
        /// </summary>
        private static UpdateStatistics UpdateBookConditionCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Book Condition codes from Soltebex"))
            {
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();
                var request = new GetItemConditionListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.BookConditionList);

                GetItemConditionListResponse response = client.GetItemConditionList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                ListItem[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyListItemChanges(ls.BookConditionList, records);
            }
        }

        /// <summary>
        /// Same pattern, using EditionList for both the sequence number and the merge.
        /// </summary>
        private static UpdateStatistics UpdateEditionCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Edition codes from Soltebex"))
            {
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();
                var request = new GetEditionListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.EditionList);

                GetEditionListResponse response = client.GetEditionList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                ListItem[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyListItemChanges(ls.EditionList, records);
            }
        }

        /// <summary>
        /// Same pattern, using BindingList for both the sequence number and the merge.
        /// </summary>
        private static UpdateStatistics UpdateBindingCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Binding codes from Soltebex"))
            {
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();
                var request = new GetBindingListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.BindingList);

                GetBindingListResponse response = client.GetBindingList(request);

                if (response.authenticationResult != AuthenticationStatusCode.accessgranted)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                ListItem[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyListItemChanges(ls.BindingList, records);
            }
        }

        /// <summary>
        /// Category runs first in the chain. It is the only request that carries a country code and
        /// the only one that also checks serviceResult.
        /// </summary>
        private static UpdateStatistics UpdateCategoryCodes()
        {
            using (var method_timer = new NamedSelfStopingTimer(Log, "Updating Category codes from Soltebex"))
            {
                LookupListService ls = HomeBaseApp.Model.Lists;

                var client = new UtilityClient();

                var request = new GetCategoriesListRequest();
                request.languageIso2Code = HomeBaseApp.Model.CurrentLanguageIso2;
                request.apiKey = HomeBaseApp.Model.SecurityService.SecurityToken;
                request.sequenceNumber = GetSequenceNumberForListType(ls.CategoryList);
                request.countryIso2Code = HomeBaseApp.Model.GetCurrentCountryIso2();


                GetCategoriesListResponse response = client.GetCategoriesList(request);

                // A service result other than succeeded is raised as the same AccessDenied
                // exception as a refused login, even when authentication passed.
                if (response.authenticationResult != AuthenticationStatusCode.accessgranted ||
                    response.serviceResult != ServiceResultStatusCode.succeeded)
                {
                    throw new SoltebexServiceException(AuthenticationError.AccessDenied);
                }

                Category[] records = response.responseBody;
                return LookupCodeUpdateHelper.ApplyCategoryChanges(ls.CategoryList, records);
            }
        }

        #endregion
    }
}
