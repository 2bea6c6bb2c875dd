/*
 * Progress amount and display text reported by a web service worker.
 */
using System;

namespace HomeBase.Events
{
    public class WebServiceWorkerUpdatedEventArgs : EventArgs
    {
        public int Progress;
        public string DisplayMessage;
    }
}
