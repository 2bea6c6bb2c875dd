/*
 * Handler signature for changes to a unique field.
 */
namespace HomeBase.Events
{
	public delegate void UniqueFieldChangedEventHandler(object sender, UniqueFieldChangedEventArgs args);
}
