/*
 * Handler for a web service worker restart; plain EventArgs carry no data.
 */
using System;

namespace HomeBase.Events
{
    public delegate void WebServiceWorkerRestartedEvent(object sender, EventArgs args);
}
