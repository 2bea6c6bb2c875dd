/*
 * Handler signature for updates from a running web service worker.
 */
namespace HomeBase.Events
{
	public delegate void WebServiceWorkerUpdatedEvent(object sender, WebServiceWorkerUpdatedEventArgs args);
}
