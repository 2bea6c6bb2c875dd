/*
 * Runs a caller-supplied delegate on a BackgroundWorkerHB behind a modal progress window and shows
 * percentages worked out from record counts. DoWorkInBackground starts the worker, primes the
 * window with the title and 0 percent, and blocks in ShowDialog. CalculateAndUpdateProgress sends
 * only rising percentages through ReportProgress, and OnWorkerProgressChanged displays them.
 * OnWorkerCompleted either shows 100 percent and raises BackgroundProcessCompleted, or stores the
 * error; in both cases it closes and disposes the window so that ShowDialog returns.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using HomeBase.ResourceFiles;
using HomeBase.Utilities;
using HomeBase.UI.Shell;

#endregion

namespace HomeBase.UI.BackgroundWorkers
{
    public class BackgroundProgressWorker : IBackgroundWorker
    {
        private readonly BackgroundWorkerHB _worker;
        private readonly ProgressWindow _status;
        private readonly string _title;
        private readonly string _message;
        private readonly ProcessInBackgroundDelegate _workerDelegate;
        private event BackgroundProcessCompletedEventDelegate BackgroundProcessCompletedEvent;
        /// <summary>
        /// Highest percent sent so far; it stays between 0 and 100 because CalculatePercent caps at
        /// 100 and only larger values are stored.
        /// </summary>
        private int _lastReportedProgress;
        private Exception _error;

        public BackgroundProgressWorker(string title, string message, ProcessInBackgroundDelegate workerDelegate)
        {
            _worker = new BackgroundWorkerHB {WorkerReportsProgress = true};

            _worker.DoWork += OnWorkerDoWork;
            _worker.RunWorkerCompleted += OnWorkerCompleted;
            _worker.ProgressChanged += OnWorkerProgressChanged;

            _status = new ProgressWindow();
            _title = title;
            _message = message;
            _workerDelegate = workerDelegate;
        }

        #region IBackgroundWorker Members

        public event BackgroundProcessCompletedEventDelegate BackgroundProcessCompleted
        {
            add { BackgroundProcessCompletedEvent += value; }
            remove { BackgroundProcessCompletedEvent -= value; }
        }

        private void InvokeBackgroundProcessCompleted()
        {
            if (BackgroundProcessCompletedEvent is BackgroundProcessCompletedEventDelegate)
            {
                BackgroundProcessCompletedEvent();
            }
        }

        public void DoWorkInBackground(object param)
        {
            _worker.RunWorkerAsync(param);

            _status.SetTitle(_title);
            _status.UpdateProgress(0, _message);
            _status.ShowDialog();

            if (_error != null)
            {
                // The delegate's exception surfaces here on the caller's thread, keeping its
                // original stack trace.
                ExceptionDispatchInfo.Capture(_error).Throw();
            }
        }

        #endregion

        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            if (_workerDelegate != null)
            {
                // The delegate receives this instance as its first argument and the value given to
                // DoWorkInBackground as its second.
                _workerDelegate(this, e.Argument);
            }
        }

        private void OnWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState must be a string or null; CalculateAndUpdateProgress always passes its
            // message.
            _status.UpdateProgress(e.ProgressPercentage, (string) e.UserState);
        }

        public void CalculateAndUpdateProgress(int totalRecords, int recordsWritten, string message)
        {
            // A zero total returns without reporting, since the ratio would be undefined.
            if (totalRecords == 0)
            {
                return;
            }
            else
            {
                int percent = CalculatePercent(totalRecords, recordsWritten);

                // Only increases are sent: with 400 records, 3 written gives 0 and is skipped,
                // while 4 gives 1 and is reported, so there are at most 100 reports until
                // ResetProgress.
                if (percent > _lastReportedProgress)
                {
                    _lastReportedProgress = percent;
                    _worker.ReportProgress(percent, message);
                }
            }
        }

        public static int CalculatePercent(int totalRecords, int recordsWritten)
        {
            double currentRecord = recordsWritten;
            double records = totalRecords;

            // The ratio times 100 is truncated toward zero and capped: 1 of 3 gives 33, and 450 of
            // 400 gives 112, which is returned as 100.
            double netCount = currentRecord/records;
            int netPercent = (int) (netCount*100);
            return netPercent > 100 ? 100 : netPercent;
        }

        public void ResetProgress()
        {
            // Lets a later phase that restarts from low percentages report progress again.
            _lastReportedProgress = 0;
        }

        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error the window closes without showing 100 percent and without raising the
            // completed event.
            if (e.Error != null)
            {
                _error = e.Error;
                _status.Close();
                _status.Dispose();
                return;
            }

            _status.UpdateProgress(100, DisplayMessages.Status_Finished);
            InvokeBackgroundProcessCompleted();
            _status.Close();
            _status.Dispose();
        }
    }
}
