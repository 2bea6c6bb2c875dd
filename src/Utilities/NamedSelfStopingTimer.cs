using System;
using System.Diagnostics;
using Common.Logging;

namespace HomeBase.Utilities
{
    /// <summary>
    /// Times a block: <c>using (new NamedSelfStopingTimer(log, "Load grid"))</c> logs the elapsed
    /// time at debug level when disposed.
    /// </summary>
    public class NamedSelfStopingTimer : IDisposable
    {
        private readonly ILog _log;
        private readonly string _name;
        private readonly Stopwatch _watch = Stopwatch.StartNew();

        public NamedSelfStopingTimer(ILog log, string name)
        {
            _log = log;
            _name = name;
        }

        public void Dispose()
        {
            _watch.Stop();
            if (_log != null && _log.IsDebugEnabled)
                _log.DebugFormat("{0} took {1} ms", _name, _watch.ElapsedMilliseconds);
        }
    }
}
