// Stand-in for the HMI runtime's user authentication (FTOptix.HMIProject), which no registry serves:
// users held in memory, tokens for their logins and password changes under the screens' rules.
using System.Collections.Generic;
using System.Linq;
using UAManagedCore;
using OpcUa = UAManagedCore.OpcUa;

namespace FTOptix.HMIProject
{
    public interface IHasAuthenticationProvider
    {
        AuthenticationProvider AuthenticationProvider { get; }
    }

    public class AuthenticationToken
    {
    }

    public record AuthenticationResult(int ReturnCode);

    public class AuthenticationProvider
    {
        public enum AuthenticationResultCode { User, UserUnknown, PasswordNotCorrect, PasswordExpired, DatabaseError }

        public enum RequestChangePasswordResult { PasswordChanged, PasswordCurrentlyUsed, OldPasswordNotCorrect, NotMatchingPassword, NotSecurePassword, NotEnoughPermissions, DatabaseError, OldPasswordExpired }

        private class User
        {
            // Every password the user has had; the last one is the current one.
            public List<string> Passwords = new List<string>();
            public bool PasswordExpired;
        }

        private readonly Dictionary<string, User> users = new Dictionary<string, User>();

        // The user signed in, or whose expired password may now be changed.
        private User currentUser;

        public AuthenticationResult Result { get; private set; }

        public void AddUser(string username, string password, bool passwordExpired)
        {
            users[username] = new User { Passwords = { password }, PasswordExpired = passwordExpired };
        }

        public AuthenticationToken GetToken(KeyValuePair<NodeId, object>[] parameters)
        {
            string username = (string) parameters.First(parameter => parameter.Key == OpcUa.ReferenceTypes.HasProperty).Value;
            string password = (string) parameters.First(parameter => parameter.Key != OpcUa.ReferenceTypes.HasProperty).Value;
            AuthenticationResultCode resultCode;
            if (!users.TryGetValue(username, out User user))
                resultCode = AuthenticationResultCode.UserUnknown;
            else if (user.Passwords.Last() != password)
                resultCode = AuthenticationResultCode.PasswordNotCorrect;
            else
            {
                resultCode = user.PasswordExpired ? AuthenticationResultCode.PasswordExpired : AuthenticationResultCode.User;
                currentUser = user;
            }
            Result = new AuthenticationResult((int) resultCode);
            return resultCode == AuthenticationResultCode.User ? new AuthenticationToken() : null;
        }

        public RequestChangePasswordResult ChangePassword(LocalizedText oldPassword, LocalizedText newPassword, LocalizedText confirmPassword)
        {
            string password = (string) newPassword ?? string.Empty;
            if (currentUser == null)
                return RequestChangePasswordResult.NotEnoughPermissions;
            if (currentUser.Passwords.Last() != (string) oldPassword)
                return RequestChangePasswordResult.OldPasswordNotCorrect;
            if (password != ((string) confirmPassword ?? string.Empty))
                return RequestChangePasswordResult.NotMatchingPassword;
            if (password.Length < 8 || !password.Any(char.IsLower) || !password.Any(char.IsUpper) || !password.Any(char.IsDigit) || password.All(char.IsLetterOrDigit))
                return RequestChangePasswordResult.NotSecurePassword;
            if (currentUser.Passwords.Contains(password))
                return RequestChangePasswordResult.PasswordCurrentlyUsed;
            currentUser.Passwords.Add(password);
            currentUser.PasswordExpired = false;
            return RequestChangePasswordResult.PasswordChanged;
        }
    }
}
