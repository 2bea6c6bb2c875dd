/*
 * A progress report sent through EventBus, giving a Start, Continue or End state, a title, a
 * message, a foreground flag and processed and total counts. The constructor stores every value as
 * given and checks nothing. A receiver working out a percentage, for example 25 of 200 giving
 * 12.5%, must therefore handle a zero total itself.
 */
namespace HomeBase.Events
{
    public class ProgressEvent : MessageBaseEvent
    {
        private ProgressStates _eventType;
        private int _processedSoFar;
        private int _totalToProcess;
        private bool _foreground = false;
        private string _title = string.Empty;

        public ProgressEvent(
            object sender, 
            string key,
            string title,
            string message, 
            ProgressStates type, 
            int processedSoFar, 
            int totalToProcess, 
            bool foreground)
            : base (sender, key, message)
        {
            _eventType = type;
            _processedSoFar = processedSoFar;
            _totalToProcess = totalToProcess;
            _foreground = foreground;
            _title = title;
        }

        public int ProcessedSoFar
        {
            get { return _processedSoFar; }
        }

        public int TotalToProcess
        {
            get { return _totalToProcess; }
        }

        public ProgressStates ProgressType
        {
            get { return _eventType; }
        }

        public bool IsForeground
        {
            get { return _foreground; }
        }

        public string Title
        {
            get { return _title; }
        }

        public enum ProgressStates
        {
            Start,
            Continue,
            End
        }
    }
}
