using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace HomeBase.Utilities
{
    /// <summary>
    /// A binding source that may be filled from a background worker: its change notifications are
    /// passed to the thread that created it (the UI thread), so bound controls update safely.
    /// </summary>
    public class ThreadSafeBindingSource : BindingSource
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        public ThreadSafeBindingSource() { }

        public ThreadSafeBindingSource(IContainer container) : base(container) { }

        private void OnOwnThread(Action action)
        {
            if (_context == null || SynchronizationContext.Current == _context)
                action();
            else
                _context.Send(delegate { action(); }, null);
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            OnOwnThread(() => base.OnListChanged(e));
        }

        protected override void OnCurrentChanged(EventArgs e)
        {
            OnOwnThread(() => base.OnCurrentChanged(e));
        }

        protected override void OnCurrentItemChanged(EventArgs e)
        {
            OnOwnThread(() => base.OnCurrentItemChanged(e));
        }

        protected override void OnPositionChanged(EventArgs e)
        {
            OnOwnThread(() => base.OnPositionChanged(e));
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            OnOwnThread(() => base.OnDataSourceChanged(e));
        }
    }
}
