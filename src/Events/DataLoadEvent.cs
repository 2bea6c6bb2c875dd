/*
 * Defines event objects that report progress while data of a given type loads, carrying a Begin,
 * Progress or End state along with a percentage. The constructors adjust the percentage so that
 * Begin always reads 0 and End always reads 100.
 */
using System;

namespace HomeBase.Events
{
    public class DataLoadEvent : BaseEvent
    {
        public enum DataLoadState
        {
            Begin = 0,
            End,
            Progress,
        }

        private Type _ofType;
        private DataLoadState _state;
        private int _percentComplete;

        public DataLoadEvent(object sender, string key, Type ofType, DataLoadState state, int percentComplete)
            : base (sender, key)
        {
            _ofType = ofType;
            _state = state;
            _percentComplete = percentComplete;
            init();
        }

        public DataLoadEvent(object sender, string key, Type ofType, DataLoadState state)
            : base (sender, key)
        {
            _ofType = ofType;
            _state  = state;
            _percentComplete = 0;
            init();

        }

        /// <summary>
        /// Begin forces 0 and End forces 100, overriding any value passed in. Progress keeps the
        /// caller's value unchecked.
        /// </summary>
        public void init()
        {
            if (_state == DataLoadState.Begin)
                _percentComplete = 0;
            else if (_state == DataLoadState.End)
                _percentComplete = 100;
        }

        public Type OfType
        {
            get { return _ofType; }
        }

        public DataLoadState State
        {
            get { return _state; }
        }

        public int PercentComplete
        {
            get { return _percentComplete; }
        }
        
    }

    /// <summary>
    /// Has the same data and constructors as DataLoadEvent, so handlers can tell a reload from a
    /// first load only by its type.
    /// </summary>
    public class DataReloadEvent : DataLoadEvent
    {
        public DataReloadEvent(object sender, string key, Type ofType, DataLoadState state, int percentComplete)
            : base (sender, key, ofType, state, percentComplete)
        {
        }
        public DataReloadEvent(object sender, string key, Type ofType, DataLoadState state)
            : base (sender, key, ofType, state)
        {
        }
    }
}
