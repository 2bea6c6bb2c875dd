/*
 * Runs a caller-supplied delegate on a BackgroundWorkerHB while a modal marquee window stays open.
 * It then rethrows on the calling thread any exception the delegate raised. DoWorkInBackground
 * starts the worker and blocks in ShowDialog. OnWorkerCompleted records the error or raises
 * BackgroundProcessCompleted, then closes and disposes the window, which lets ShowDialog return.
 * Each instance owns one window, which is disposed after the first run.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using HomeBase.Utilities;
using HomeBase.UI.Shell;

#endregion

namespace HomeBase.UI.BackgroundWorkers
{
    public class BackgroundMarqueeWorker : IBackgroundWorker
    {
        private readonly BackgroundWorkerHB _worker;
        private readonly MarqueeWindow _status;
        private readonly ProcessInBackgroundDelegate _workerDelegate;
        /// <summary>
        /// Set only by OnWorkerCompleted, and read once ShowDialog has returned.
        /// </summary>
        private Exception _workerError;
        private event BackgroundProcessCompletedEventDelegate BackgroundProcessCompletedEvent;

        public BackgroundMarqueeWorker(string title, string message, ProcessInBackgroundDelegate workerDelegate)
        {
            _worker = new BackgroundWorkerHB();
            _status = new MarqueeWindow();

            _worker.DoWork += OnWorkerDoWork;
            _worker.RunWorkerCompleted += OnWorkerCompleted;

            _status.SetTitle(title);
            _status.SetText(message);

            _workerDelegate = workerDelegate;
        }

        #region IBackgroundWorker Members

        public event BackgroundProcessCompletedEventDelegate BackgroundProcessCompleted
        {
            add { BackgroundProcessCompletedEvent += value; }
            remove { BackgroundProcessCompletedEvent -= value; }
        }

        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the completed event is not raised; the error is kept so that
            // DoWorkInBackground can rethrow it.
            if (e.Error != null)
            {
                _workerError = e.Error;
            }
            else
            {
                InvokeBackgroundProcessCompleted();
            }
            _status.Close();
            _status.Dispose();
        }

        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            if (_workerDelegate != null)
            {
                _workerDelegate(this, e.Argument);
            }
        }

        public void DoWorkInBackground(object param)
        {
            _worker.RunWorkerAsync(param);

            _status.ShowDialog();

            if (_workerError != null)
            {
                // Capture(...).Throw() rethrows the delegate's exception with its original stack
                // trace.
                ExceptionDispatchInfo.Capture(_workerError).Throw();
            }
        }

        private void InvokeBackgroundProcessCompleted()
        {
            
            // The is test is false for a null delegate, so it also serves as the check for having
            // no subscribers.
            if (BackgroundProcessCompletedEvent is BackgroundProcessCompletedEventDelegate)
            {
                BackgroundProcessCompletedEvent();
            }
        }

        #endregion
    }
}
