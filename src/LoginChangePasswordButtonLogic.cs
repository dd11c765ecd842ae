/*
 * Runs a password change for the owning form: the exported method passes the three entered texts
 * to the owner's authentication provider and writes the outcome as an int into the owner's
 * requestChangePasswordResult variable, whose values match the cases that
 * LoginChangePasswordFormOutputMessageLogic.SetOutputMessage turns into text.
 */
#region Using directives
using UAManagedCore;
using OpcUa = UAManagedCore.OpcUa;
using FTOptix.UI;
using FTOptix.HMIProject;
using FTOptix.NetLogic;
using FTOptix.UI.Controls;
#endregion

public partial class LoginChangePasswordButtonLogic : BaseNetLogic
{
    private LocalizedText oldpass;
    private LocalizedText newpass;
    private LocalizedText confirmpass;

    [ExportMethod]
    public void PerformChangePassword(string oldPassword, string newPassword, string confirmPassword)
    {
        this.oldpass = (LocalizedText) oldPassword;
        this.newpass = (LocalizedText) newPassword;
        this.confirmpass = (LocalizedText) confirmPassword;

        IUAVariable requestChangePasswordResultVariable = Owner.GetVariable("requestChangePasswordResult");
        // Without the result variable there is nowhere to report to, so the method stops before
        // touching the provider.
        if (requestChangePasswordResultVariable == null)
        {
            return;
        }

        // The owner must implement IHasAuthenticationProvider; otherwise this explicit cast
        // throws.
        AuthenticationProvider authenticationProvider = ((IHasAuthenticationProvider) LogicObject.Owner).AuthenticationProvider;
        if (authenticationProvider == null)
        {
            // A missing provider is reported to the form as DatabaseError.
            requestChangePasswordResultVariable.Value = (int)AuthenticationProvider.RequestChangePasswordResult.DatabaseError;
            return;
        }

        AuthenticationProvider.RequestChangePasswordResult changePasswordResult = authenticationProvider.ChangePassword((LocalizedText) oldPassword, 
                                                                                                  (LocalizedText) newPassword,
                                                                                                  (LocalizedText) confirmPassword);
        requestChangePasswordResultVariable.Value = (int)changePasswordResult;
    }
}
