using System;
using System.ComponentModel;
using HomeBase.Utilities;
using HomeBase.DomainModel;

namespace HomeBase.SoltebexServices.UtilityWebService
{
    public delegate void LookupCodeUpdateWorkerCompletedEvent(object sender,
    LookupCodeUpdateWorkerCompletedEventArgs eventArgs);

    /// <summary>
    /// Carries either the statistics on success or an error code on failure. UpdateStatistics stays
    /// null when an error is reported.
    /// </summary>
    public class LookupCodeUpdateWorkerCompletedEventArgs : EventArgs
    {
        public LookupCodeUpdateWorkerCompletedEventArgs(UpdateStatistics updateStatistics)
        {
            UpdateStatistics = updateStatistics;
            UpdateResult = AuthenticationError.NoError;
        }

        public LookupCodeUpdateWorkerCompletedEventArgs(AuthenticationError error)
        {
            UpdateResult = error;
        }

        public UpdateStatistics UpdateStatistics = null;
        public AuthenticationError UpdateResult;
    }

    /// <summary>
    /// Updates lookup codes from BELRAVEL.  Available to all users.
    /// Runs asynchronous (on a background thread) when initiated via a "signal" 
    /// system (as opposed to at login time when checking is mandatory).  
    /// 
    /// Supplies a completion event, and reports the status back to the caller.
    /// </summary>
    public class LookupCodeUpdateWorker
    {
        static private readonly Common.Logging.ILog log = Common.Logging.LogManager.GetLogger(typeof(LookupCodeUpdateWorker));

        private LookupCodeUpdateWorkerCompletedEvent _lookupCodeUpdateWorkerCompletedEvent;

        private BackgroundWorkerHB _worker = null;

        private MyWorkerDelegate _workerDelegate = null;

        public LookupCodeUpdateWorker(MyWorkerDelegate workerDelegate)
        {
            _worker = new BackgroundWorkerHB();
            _worker.DoWork += new DoWorkEventHandler(OnWorker_DoWork);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnWorker_Completed);

            _workerDelegate = workerDelegate;
        }

        public event LookupCodeUpdateWorkerCompletedEvent LookupCodeUpdateWorkerCompleted
        {
            add { this._lookupCodeUpdateWorkerCompletedEvent += value; }
            remove { this._lookupCodeUpdateWorkerCompletedEvent -= value; }
        }

        /// <summary>
        /// Starting the worker again while an earlier run is still busy is not guarded against
        /// here.
        /// </summary>
        public void StartUpdate()
        {
            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Fire "LookupCodeUpdateWorkerCompleted" event when background update is done/aborted.
        /// </summary>
        private void OnWorker_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs only if someone subscribed. A SoltebexServiceException is reported as
            // AccessDenied, and any other exception is reported as UnknownError.
            if (_lookupCodeUpdateWorkerCompletedEvent != null)
            {
                if (e.Error == null)
                {
                    // If the delegate returned null, the event carries null statistics along with
                    // NoError.
                    _lookupCodeUpdateWorkerCompletedEvent(this, new LookupCodeUpdateWorkerCompletedEventArgs(e.Result as UpdateStatistics));
                }
                else
                    if (e.Error is SoltebexServiceException)
                    {
                        _lookupCodeUpdateWorkerCompletedEvent(this, new LookupCodeUpdateWorkerCompletedEventArgs(AuthenticationError.AccessDenied));
                    }
                    else
                    {
                        _lookupCodeUpdateWorkerCompletedEvent(this, new LookupCodeUpdateWorkerCompletedEventArgs(AuthenticationError.UnknownError));
                    }
            }
        }

        /// <summary>
        /// Perform the background update.
        /// </summary>
        private void OnWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = _workerDelegate();
            }
            catch (Exception x)
            {
                log.Error(x.Message, x);
                // The exception is rethrown so the background worker hands it to
                // OnWorker_Completed through e.Error, where it decides which error code is
                // reported.
                throw x;
            }
        }

        public delegate UpdateStatistics MyWorkerDelegate();


    }
}
