/*
 * Re-validates all listings on a background worker while a modal status window shows progress. The
 * worker's progress events update the window's bar and text, and on completion the window is set
 * to 100 and marked complete.
 */
using HomeBase.Utilities;
using HomeBase.UI.Shell;
using HomeBase.ResourceFiles;
using System.Windows.Forms;
using System.ComponentModel;

namespace HomeBase.DomainHelper
{
    public class ListingsValidationHelper
    {
        BackgroundWorkerHB _worker;
        private StatusWindow _status;

        public ListingsValidationHelper()
        {
            _worker = new BackgroundWorkerHB();
            _worker.WorkerReportsProgress = true;
            _worker.DoWork += OnForceReValidationDoWork;
            _worker.RunWorkerCompleted += OnForceReValidationCompleted;
            _worker.ProgressChanged += OnForceReValidationProgessChanged;

            _status = new StatusWindow();
        }

        /// <summary>
        /// The worker starts before ShowDialog, which blocks the caller until the window closes.
        /// The window is then disposed, so each instance supports one run.
        /// </summary>
        public void ForceReValidation()
        {
            _worker.RunWorkerAsync();
            _status.SetText(DisplayMessages.ForceValidation_Listings_Message);
            _status.SetTitle(DisplayMessages.ForceValidation_Listings_Title);
            _status.ShowDialog();
            _status.Dispose();
        }

        private static void OnForceReValidationDoWork(object sender, DoWorkEventArgs e)
        {
            // The sending BackgroundWorkerHB is handed to the worker so it can report progress
            // through it.
            ListingsValidationWorker validateListingsInBackground = new ListingsValidationWorker((BackgroundWorkerHB)sender);
            validateListingsInBackground.ValidateListings();
        }

        private void OnForceReValidationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _status.UpdateProgress(100, DisplayMessages.ForceValidation_Listings_Complete);
            _status.SetStatusComplete();
        }

        private void OnForceReValidationProgessChanged(object sender, ProgressChangedEventArgs e)
        {
            _status.UpdateProgress(e.ProgressPercentage, string.Format("{0}... {1}", DisplayMessages.ForceValidation_Listings_Message, string.Format(UserInterface.PercentComplete, e.ProgressPercentage)));
        }

    }
}
