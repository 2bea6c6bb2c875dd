/*
 * Handler signature for a request to add a new client.
 */
namespace HomeBase.Events
{
    public delegate void AddNewClientClickedEventHandler(object sender, AddNewClientClickedEventArgs args);
}
