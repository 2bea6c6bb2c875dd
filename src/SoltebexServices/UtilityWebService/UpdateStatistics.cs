/*
 * Tallies the outcome of one lookup code update run: counts of new, updated, reactivated and
 * deactivated items, plus an error code. The counters start at zero and change only through the
 * internal Inc methods, and Inc(UpdateStatistics) merges another run's totals into this one.
 */
using HomeBase.DomainModel;

namespace HomeBase.SoltebexServices.UtilityWebService
{
    public class UpdateStatistics
    {
        private int _newCount = 0;
        private int _activateCount = 0;
        private int _deactivateCount = 0;
        private int _updateCount = 0;
        /// <summary>
        /// Starts at NoError, so ErrorOccured stays false until RegisterError sets another code.
        /// </summary>
        private AuthenticationError _errorCode = AuthenticationError.NoError;

        public int TotalNew
        {
            get { return _newCount; }
        }

        /// <summary>
        /// Reactivated and deactivated items are also counted in TotalUpdated, because the helper
        /// calls IncUpdated before IncActivate or IncDeactivate.
        /// </summary>
        public int TotalReactivated
        {
            get { return _activateCount; }
        }

        public int TotalDeactivated
        {
            get { return _deactivateCount; }
        }

        public int TotalUpdated
        {
            get { return _updateCount; }
        }

        public bool ErrorOccured 
        {
            get { return _errorCode != AuthenticationError.NoError; }
        }

        public AuthenticationError ErrorCode
        {
            get { return _errorCode; }
        }

        internal void IncNew()
        {
            _newCount++;
        }
        internal void IncNew(int by)
        {
            _newCount += by;
        }

        internal void IncActivate()
        {
            _activateCount++;
        }
        internal void IncActivate(int by)
        {
            _activateCount += by;
        }

        internal void IncDeactivate()
        {
            _deactivateCount++;
        }
        internal void IncDeactivate(int by)
        {
            _deactivateCount += by;
        }

        internal void IncUpdated()
        {
            _updateCount++;
        }
        internal void IncUpdated(int by)
        {
            _updateCount += by;
        }

        /// <summary>
        /// Each call overwrites the previous code, so only the last one registered is kept.
        /// </summary>
        internal void RegisterError(AuthenticationError errorCode)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Adds all four totals from the other instance but leaves this instance's error code as it
        /// is; for example, 2 new here plus 3 new in by gives 5.
        /// </summary>
        internal void Inc(UpdateStatistics by)
        {
            IncActivate(by.TotalReactivated);
            IncDeactivate(by.TotalDeactivated);
            IncUpdated(by.TotalUpdated);
            IncNew(by.TotalNew);
        }





    }
}
