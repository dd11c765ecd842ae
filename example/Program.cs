// Does the HMI runtime's part for the login screens: builds the forms, starts their logic and turns
// typed lines into button presses.
using System;
using EmbeddedEdgeComputeModule1_4;
using FTOptix.HMIProject;
using FTOptix.NetLogic;
using FTOptix.UI;
using UAManagedCore;

// Reads lines from standard input until it ends, when ReadLine returns null, and prints one reply
// for each line.
var screens = new LoginScreens();
for (string line; (line = Console.ReadLine()) != null;)
    Console.WriteLine(screens.Press(line));

/// <summary>
/// Both forms share one AuthenticationProvider, so the user who signs in on LoginForm is the user
/// whose password LoginChangePasswordForm then changes.
/// </summary>
public class LoginScreens
{
    public readonly AuthenticationProvider AuthenticationProvider = new AuthenticationProvider();
    public readonly UANode LoginForm = new UANode("LoginForm", ObjectTypes.LoginForm);
    public readonly UANode LoginChangePasswordForm = new UANode("LoginChangePasswordForm", ObjectTypes.LoginChangePasswordForm);
    public readonly DialogView LoginPasswordExpiredDialog;
    public readonly LoginButtonLogic LoginButtonLogic;
    public readonly LoginFormOutputMessageLogic LoginFormOutputMessageLogic;
    public readonly LoginChangePasswordButtonLogic LoginChangePasswordButtonLogic;
    public readonly LoginChangePasswordFormOutputMessageLogic LoginChangePasswordFormOutputMessageLogic;

    public LoginScreens()
    {
        // The operator's password is current. The maintenance password is marked expired, so
        // signing in with it gives PasswordExpired and no token.
        AuthenticationProvider.AddUser("operator", "Operator#1", false);
        AuthenticationProvider.AddUser("maintenance", "Maintenance#1", true);

        LoginForm.AuthenticationProvider = AuthenticationProvider;
        // The variable's value is a Label object, not a string; OutputMessage casts it back to
        // Label to read its Text.
        LoginForm.AddVariable("outputMessage_Text", new Label());
        // Added as a child of LoginForm, so its Owner is the form; the tests show that an
        // expired-password login opens it.
        LoginPasswordExpiredDialog = LoginForm.Add(new DialogView("LoginPasswordExpiredDialog", ObjectTypes.LoginPasswordExpiredDialog));
        // Each logic is started only after its form has its provider, variables and dialog.
        LoginButtonLogic = Start<LoginButtonLogic>(LoginForm);
        LoginFormOutputMessageLogic = Start<LoginFormOutputMessageLogic>(LoginForm);

        LoginChangePasswordForm.AuthenticationProvider = AuthenticationProvider;
        LoginChangePasswordForm.AddVariable("outputMessage_Text", new Label());
        // Press casts this value straight to int, so it must stay a boxed int; any other type
        // would throw InvalidCastException there.
        LoginChangePasswordForm.AddVariable("requestChangePasswordResult", 0);
        LoginChangePasswordButtonLogic = Start<LoginChangePasswordButtonLogic>(LoginChangePasswordForm);
        LoginChangePasswordFormOutputMessageLogic = Start<LoginChangePasswordFormOutputMessageLogic>(LoginChangePasswordForm);
    }

    // Creates the logic on its owner and starts it, as the runtime does.
    public static T Start<T>(UANode owner) where T : BaseNetLogic, new()
    {
        // The new() constraint lets the logic be built here. Its node is attached to the owner
        // before Start runs, so Owner is already set inside Start.
        T logic = new T();
        owner.Add(logic.LogicObject);
        logic.Start();
        return logic;
    }

    /// <summary>
    /// Throws NullReferenceException if the form has no outputMessage_Text variable, and
    /// InvalidCastException if its value is not a Label.
    /// </summary>
    public static string OutputMessage(UANode form) => ((Label) form.GetVariable("outputMessage_Text").GetValue()).Text;

    public string Press(string line)
    {
        // Empty entries are dropped, so runs of spaces count as one. Word gives an empty string
        // for a missing position: "login operator" logs in with an empty password.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string Word(int index) => index < words.Length ? words[index] : string.Empty;
        switch (Word(0))
        {
            case "login":
                // Closed first so that the reply reports only an opening caused by this attempt.
                LoginPasswordExpiredDialog.IsOpen = false;
                LoginButtonLogic.PerformLogin(Word(1), Word(2));
                // Passes the code of the provider's latest result. A wrong password, for example,
                // gives code 2 and "Error:2>Wrong password".
                LoginFormOutputMessageLogic.SetOutputMessage(AuthenticationProvider.Result.ReturnCode);
                return OutputMessage(LoginForm) + (LoginPasswordExpiredDialog.IsOpen ? "\nLoginPasswordExpiredDialog opened" : "");
            case "changepassword":
                LoginChangePasswordButtonLogic.PerformChangePassword(Word(1), Word(2), Word(3));
                // The change-password logic reports through the form's variable rather than
                // through the provider, so the result is read back from there.
                LoginChangePasswordFormOutputMessageLogic.SetOutputMessage((int) LoginChangePasswordForm.GetVariable("requestChangePasswordResult").GetValue());
                return OutputMessage(LoginChangePasswordForm);
            default:
                // Any other first word, including that of an empty line, gets the usage text.
                return "Type: login USER PASSWORD, or changepassword OLD NEW CONFIRM";
        }
    }
}
