/*
 * Uploads a collection of uploadable records to the Soltebex service in two phases, sending
 * deletions first and then updates, while a modal status window shows progress. The constructor
 * splits the incoming collection by a subclass-supplied delete criterion and wires both send
 * helpers' events to shared handlers. SendUpdates makes sure a security token exists, starts the
 * delete helper and blocks on the status dialog. When deletes finish cleanly the update helper is
 * started, and update completion fills in the final summary. A rejected token prompts for a new
 * one and asks the helper to restart, while other errors close the window and set an error result.
 */
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Common.Logging;
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;
using HomeBase.Events;
using HomeBase.UI.Shell;
using HomeBase.Utilities;

namespace HomeBase.SoltebexServices
{
    public abstract class AbstractServiceHelper<T> where T : XPOUploadableBase
    {
        /// <summary>
        /// Static, so each closed generic type shares one logger, and a subclass constructor must
        /// assign it before SendUpdates logs anything.
        /// </summary>
        protected static ILog log;
        private SecurityService _securityService;
        private StatusWindow _status;
        private CriteriaOperator _deleteCriteria;
        private XPCollection<T> _deletedItems;
        private XPCollection<T> _updatedItems;
        private ISendItemHelper _updatesHelper;
        private ISendItemHelper _deletesHelper;
        private UploadableStatistics _uploadStatistics;
        private BelravelServiceResult _updateResult;
        /// <summary>
        /// Starts as the number of deletes plus updates and is reduced by ignored items after the
        /// delete phase, so subclasses can tell whether anything was queued.
        /// </summary>
        protected int _numberToSendForProcessing = 0;

        protected abstract string GetMessageTitle();
        protected abstract string GetMessageText();
        protected abstract string GetLogTimerText();
        protected abstract string GetUploadResultMessage(UploadableStatistics uploadStatistics);
        protected abstract ISendItemHelper CreateUpdateHelper(XPCollection<T> updates);
        protected abstract ISendItemHelper CreateDeleteHelper(XPCollection<T> deletes);
        protected abstract CriteriaOperator CreateDeleteCriteria();

        public AbstractServiceHelper(XPCollection<T> itemsForUpdate)
        {
            // The abstract factory methods are called here, during base construction, so overrides
            // run before the subclass constructor body and must not depend on state it sets.
            InitializeServiceHelper(itemsForUpdate);
        }

        private void InitializeServiceHelper(XPCollection<T> itemsForUpdate)
        {
            _securityService = HomeBaseApp.Model.SecurityService;

            _uploadStatistics = new UploadableStatistics();

            _deleteCriteria = CreateDeleteCriteria();
            // Both collections are filtered views of the same source, split by the delete
            // criterion and its negation, so each record lands in one phase.
            _deletedItems = new XPCollection<T>(itemsForUpdate, _deleteCriteria);
            _updatedItems = new XPCollection<T>(itemsForUpdate, new UnaryOperator(UnaryOperatorType.Not, _deleteCriteria));

            _numberToSendForProcessing = _deletedItems.Count + _updatedItems.Count;

            _updatesHelper = CreateUpdateHelper(_updatedItems);
            _deletesHelper = CreateDeleteHelper(_deletedItems);

            // Both helpers share the progress and restart handlers, but their completion handlers
            // differ because delete completion starts the update phase.
            _updatesHelper.WebServiceWorkerUpdated += OnHelperUpdated;
            _updatesHelper.WebServiceWorkerCompleted += OnUpdateWorkerCompleted;
            _updatesHelper.WebServiceWorkerRestarted += OnUpdateWorkerRestarted;

            _deletesHelper.WebServiceWorkerUpdated += OnHelperUpdated;
            _deletesHelper.WebServiceWorkerCompleted += OnDeleteWorkerCompleted;
            _deletesHelper.WebServiceWorkerRestarted += OnUpdateWorkerRestarted;
        }

        private void OnUpdateWorkerRestarted(object sender, System.EventArgs args)
        {
            // The old window is closed and rebuilt with its initial title and text before the
            // restarted run shows it again as a modal dialog.
            EnsureStatusFormClosed();
            _status.ShowDialog(HomeBaseApp.MainApplicationWindow);
        }

        private void OnDeleteWorkerCompleted(object sender, WebServiceWorkerCompletedEventArgs args)
        {
            if (args.Error != null)
            {
                if (args.Error is SoltebexServiceException)
                {
                    // An authentication failure prompts for a fresh token, and setting
                    // RestartProcess lets the helper run this phase again, which raises the
                    // restart event.
                    if (_securityService.PromptUserToGetToken())
                    {
                        EnsureStatusFormClosed();
                        args.RestartProcess = true;
                    }
                    else
                    {
                        EnsureStatusFormClosed();
                        _updateResult = BelravelServiceResult.UserCancelled;
                    }
                }
                else
                {
                    EnsureStatusFormClosed();
                    _updateResult = BelravelServiceResult.ErrorOccured;
                }
            }
            else
            {
                // Ignored items count as not sent, so they are taken off the planned total before
                // the update phase is started from here.
                _uploadStatistics.Inc(args.UploadableStatistics);
                _numberToSendForProcessing -= _uploadStatistics.TotalIgnoredItems;
                _updatesHelper.SendUpdates();
                _updateResult = BelravelServiceResult.NoError;
            }
        }

        private void OnUpdateWorkerCompleted(object sender, WebServiceWorkerCompletedEventArgs args)
        {
            if (args.Error != null)
            {
                if (args.Error is SoltebexServiceException)
                {
                    if (_securityService.PromptUserToGetToken())
                    {
                        EnsureStatusFormClosed();
                        args.RestartProcess = true;
                    }
                    else
                    {
                        EnsureStatusFormClosed();
                        _updateResult = BelravelServiceResult.UserCancelled;
                    }
                }
                else
                {
                    EnsureStatusFormClosed();
                    _updateResult = BelravelServiceResult.ErrorOccured;
                }
            }
            else
            {
                // The last phase adds its statistics to those of the delete phase, then turns the
                // window into a completion summary built by the subclass.
                _uploadStatistics.Inc(args.UploadableStatistics);
                _status.UpdateProgress(100, string.Empty);
                _status.SetStatusComplete();
                _status.SetTitle(GetMessageTitle());
                _status.SetText(GetUploadResultMessage(_uploadStatistics));
                _updateResult = BelravelServiceResult.NoError;
            }
        }

        private void OnHelperUpdated(object sender, WebServiceWorkerUpdatedEventArgs args)
        {
            _status.UpdateProgress(args.Progress, args.DisplayMessage);
        }

        protected void InitializeStatusWindow()
        {
            _status = new StatusWindow();
            _status.SetTitle(GetMessageTitle());
            _status.SetText(GetMessageText());
        }

        private void EnsureStatusFormClosed()
        {
            // Only a visible window is replaced, so closing an already closed window has no
            // effect, and a fresh window is always ready for a later restart.
            if (_status.Visible)
            {
                _status.Close();
                _status.Visible = false;
                InitializeStatusWindow();
            }
        }

        protected void StartUpdateProcess()
        {
            // ShowDialog blocks until the window is closed, so the delete phase, and the update
            // phase it chains to, run while the dialog is open.
            _deletesHelper.SendUpdates();
            _status.ShowDialog();
        }

        public BelravelServiceResult SendUpdates()
        {
            // Asks for a token once if none is held, then checks again, because a prompt that
            // reports success may still leave no token.
            if (!_securityService.HasSecurityToken())
            {
                if (!_securityService.PromptUserToGetToken())
                {
                    return BelravelServiceResult.UserCancelled;
                }
            }
            if (!_securityService.HasSecurityToken())
            {
                return BelravelServiceResult.ErrorOccured;
            }

            InitializeStatusWindow();

            // Reset before each run, because the completion handlers only set it and it would
            // otherwise keep a previous run's outcome.
            _updateResult = BelravelServiceResult.NoError;

            using (new NamedSelfStopingTimer(log, GetLogTimerText()))
            {
                try
                {
                    StartUpdateProcess();
                }
                catch (System.Exception e)
                {
                    log.Error(e.Message, e);
                    return BelravelServiceResult.ErrorOccured;
                }
                finally
                {
                    EnsureStatusFormClosed();
                }
            }
            return _updateResult;
        }
    }
}
