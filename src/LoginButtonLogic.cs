#region Using directives
using System.Collections.Generic;
using UAManagedCore;
using OpcUa = UAManagedCore.OpcUa;
using FTOptix.HMIProject;
using FTOptix.NetLogic;
using FTOptix.UI;
using FTOptix.UI.Controls;
#endregion

public partial class LoginButtonLogic : BaseNetLogic
{
    private LocalizedText user;
    private LocalizedText pass;

    public override void Start()
    {
        // Insert code to be executed when the user-defined logic is started
    }

    public override void Stop()
    {
        // Insert code to be executed when the user-defined logic is stopped
    }

    /// <summary>
    /// Exported so a button can call it. It returns without a message if the owner has no
    /// authentication provider.
    /// </summary>
    [ExportMethod]
    public void PerformLogin(string username, string password)
    {
        // as today in webdesigner
        // we cannot pass "null" values from buttonlogic parameters
        // we have to just bind them directly to textbox property value
        this.user = (LocalizedText) username;
        this.pass = (LocalizedText) password;

        // The owner's outputMessage_Text variable must hold a Label node. The cast throws if it
        // holds anything else.
        FTOptix.UI.Label outputMessage = (FTOptix.UI.Label) Owner.GetVariable("outputMessage_Text").GetValue();
        outputMessage.Text = "Authentication...";

        // The cast throws when the logic's owner does not implement IHasAuthenticationProvider.
        AuthenticationProvider authenticationProvider = ((IHasAuthenticationProvider) LogicObject.Owner).AuthenticationProvider;
        if (authenticationProvider == null)
            return;

        // The resolved name, not the raw username argument, goes into the token's HasProperty
        // parameter.
        string resolvedUsername = ResolveUsername();

        //Create the parameters of the authentication token, considering the required parameters
        KeyValuePair<NodeId, object>[] tokenParameters =
        {
            new KeyValuePair<NodeId, object>(OpcUa.ReferenceTypes.HasProperty, resolvedUsername),
            new KeyValuePair<NodeId, object>(OpcUa.Reference.Encode(Session.ResolveNamespaceIndex("http://www.unifiedautomation.com/DemoServer/")), pass != null? (string)pass: string.Empty)
        };
        //Request a token
        AuthenticationToken token = authenticationProvider.GetToken(tokenParameters);
        // A null token means the provider refused the login. Only then does Result carry a return
        // code to report.
        if (token == null)
        {
            outputMessage.Text = "Authentication...Failed";
            // in this sample use static/free defined cases
            // In this version authProvider.result is set!
            Owner.Refresh();
            // Result is read after Owner.Refresh(), and its ReturnCode picks the message shown.
            int resultCode = authenticationProvider.Result.ReturnCode;
            switch (resultCode)
            {
                case (int)AuthenticationProvider.AuthenticationResultCode.UserUnknown:
                    outputMessage.Text = "Error:" + resultCode + ">User unknown";
                    break;
                case (int)AuthenticationProvider.AuthenticationResultCode.PasswordNotCorrect:
                    outputMessage.Text = "Error:" + resultCode + ">Wrong password";
                    break;
                // An expired password shows no error text here, so the label keeps
                // "Authentication...Failed" while the dialog opens.
                case (int)AuthenticationProvider.AuthenticationResultCode.PasswordExpired:
                    Owner.Get<DialogView>("LoginPasswordExpiredDialog").Open();
                    break;
                case (int)AuthenticationProvider.AuthenticationResultCode.DatabaseError:
                    outputMessage.Text = "Error:" + resultCode + ">Database error";
                    break;
                default:
                    outputMessage.Text = "Error:" + resultCode + ">Could not get a token for this user";
                    break;
            }
            return;
        }
        // A token means the provider accepted the login: the session takes it and the label says so.
        Session.AuthenticationToken = token;
        outputMessage.Text = "Ok: Yes You Can! ;P";
    }

    private string ResolveUsername()
    {
        return user != null? (string)user: string.Empty;
    }
}
