/*
 * Turns an int password-change result into a message on the owner's label: the label is read from
 * the outputMessage_Text variable, then a switch over the RequestChangePasswordResult values picks
 * the text. The int is expected to be one of those values cast to int, as
 * LoginChangePasswordButtonLogic writes into requestChangePasswordResult.
 */
#region Using directives
using UAManagedCore;
using OpcUa = UAManagedCore.OpcUa;
using FTOptix.NetLogic;
using FTOptix.UI;
using FTOptix.Store;
using FTOptix.HMIProject;
#endregion

public class LoginChangePasswordFormOutputMessageLogic : BaseNetLogic
{
    public override void Start()
    {
        // Insert code to be executed when the user-defined logic is started
    }

    public override void Stop()
    {
        // Insert code to be executed when the user-defined logic is stopped
    }

    [ExportMethod]
    public void SetOutputMessage(int resultCode)
    {
        FTOptix.UI.Label outputMessageLabel = (FTOptix.UI.Label) Owner.GetVariable("outputMessage_Text").GetValue();
        // Each named case writes one fixed sentence; unlike the login form, no case shows the
        // numeric code.
        switch (resultCode)
        {
            case ((int)AuthenticationProvider.RequestChangePasswordResult.PasswordChanged): 
                outputMessageLabel.Text = "Ok: Your password is updated.";
                break;
            case ((int)AuthenticationProvider.RequestChangePasswordResult.PasswordCurrentlyUsed): 
                outputMessageLabel.Text = "Error: This password has been already used by the user.";
                break;
            case ((int)AuthenticationProvider.RequestChangePasswordResult.OldPasswordNotCorrect): 
                outputMessageLabel.Text = "Error: The old password provided is not valid.";
                break;
            case ((int)AuthenticationProvider.RequestChangePasswordResult.NotMatchingPassword): 
                outputMessageLabel.Text = "Error: The new password or confirm password are not correct.";
                break;
            case ((int)AuthenticationProvider.RequestChangePasswordResult.NotSecurePassword): 
                // The rules listed in this text are message only; this method checks nothing, and
                // the result it receives has already been decided by the authentication provider.
                outputMessageLabel.Text = "Error: The password is not secure enough. Be sure that the new password contains at least a special character, a number, a lowercase, an uppercase, and have with a minimum length of eight characters.";
                break;
            case ((int)AuthenticationProvider.RequestChangePasswordResult.NotEnoughPermissions): 
                outputMessageLabel.Text = "Error: This user not have enough permissions.";
                break;
            case ((int)AuthenticationProvider.RequestChangePasswordResult.DatabaseError): 
                outputMessageLabel.Text = "Error: An Internal Datatabase error is occurred.";
                break;
            case ((int)AuthenticationProvider.RequestChangePasswordResult.OldPasswordExpired): 
                outputMessageLabel.Text = "Error: Your old password has expired.";
                break;
            // Any int outside the eight named results lands here, so every call replaces the label
            // text and none leaves an earlier message standing.
            default: 
                outputMessageLabel.Text = "Error: Can not change password for this user. Change password result not valid.";
                break;
        }
    }
}
