/*
 * Turns an int login result into feedback on the owner's form: a switch over
 * AuthenticationProvider.AuthenticationResultCode writes text to the label held in the
 * outputMessage_Text variable, or opens the password-expired dialog.
 */
#region Using directives
using UAManagedCore;
using OpcUa = UAManagedCore.OpcUa;
using FTOptix.NetLogic;
using FTOptix.UI;
using FTOptix.Store;
using FTOptix.HMIProject;
#endregion

public class LoginFormOutputMessageLogic : BaseNetLogic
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
        switch (resultCode)
        {
            case ((int)AuthenticationProvider.AuthenticationResultCode.User): outputMessageLabel.Text = "Ok: Yes You Can! ;P";break;
            // This branch sets no text, so the label keeps whatever it showed before the call.
            case ((int)AuthenticationProvider.AuthenticationResultCode.PasswordExpired):
                    // open the dialog for the changePassword
                    Owner.Get<DialogView>("LoginPasswordExpiredDialog").Open();
                    break;
            // Error texts embed the code: "Error:", the decimal code, ">", then the reason.
            case ((int)AuthenticationProvider.AuthenticationResultCode.UserUnknown): outputMessageLabel.Text="Error:"+resultCode+">User unknown";break;
            case ((int)AuthenticationProvider.AuthenticationResultCode.PasswordNotCorrect): outputMessageLabel.Text="Error:"+resultCode+">Wrong password";break;
            case ((int)AuthenticationProvider.AuthenticationResultCode.DatabaseError):outputMessageLabel.Text="Error:"+resultCode+">Database error";break;
            // Codes matching none of the five named cases still get their number shown, with ";
            // Undefined" appended.
            default:outputMessageLabel.Text="Error:"+resultCode+">Could not get a token for this user; Undefined";break;
        }
    }
}
