/*
 * Outcomes of an authentication attempt; AccessDenied is zero, the default value.
 */
namespace HomeBase.DomainModel
{
    public enum AuthenticationError
    {
        AccessDenied,
        UnknownError,
        NoError
    }
}
