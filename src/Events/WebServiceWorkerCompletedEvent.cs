/*
 * Handler signature raised when a web service worker completes.
 */
using HomeBase.DataModel.Xpo;
using HomeBase.DomainModel;

namespace HomeBase.Events
{
	public delegate void WebServiceWorkerCompletedEvent(object sender, WebServiceWorkerCompletedEventArgs args);
}
