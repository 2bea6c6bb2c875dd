/*
 * Handler signature used when the user must be asked for credentials.
 */
namespace HomeBase.Events
{
    public delegate void PromptUserForCredentialsEvent(object sender, PromptUserForCredentialsEventArgs args);
}
