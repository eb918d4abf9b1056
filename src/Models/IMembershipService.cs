/*
 * Abstracts membership operations: checking credentials, creating users with a status result,
 * changing passwords and exposing the minimum password length.
 */
using System.Web.Security;

namespace myblog.Models
{
    public interface IMembershipService
    {
        bool ChangePassword(string userName, string oldPassword, string newPassword);
        MembershipCreateStatus CreateUser(string userName, string password, string email);
        int MinPasswordLength { get; }
        bool ValidateUser(string userName, string password);
    }
}
