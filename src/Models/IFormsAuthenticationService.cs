/*
 * Abstracts forms-authentication sign-in, with an optional persistent cookie, and sign-out.
 */
namespace myblog.Models
{
    public interface IFormsAuthenticationService
    {
        void SignIn(string userName, bool createPersistentCookie);
        void SignOut();
    }
}
