using System;
using System.Windows.Forms;

namespace HomeBase.Utilities
{
    /// <summary>
    /// Shows the wait cursor until disposed, then restores the previous one.
    /// </summary>
    public class WaitCursorHB : IDisposable
    {
        private readonly Cursor _previous;

        public WaitCursorHB()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = _previous ?? Cursors.Default;
        }
    }
}
