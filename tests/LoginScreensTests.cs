/*
 * Runs the login and change-password logic on the forms that LoginScreens builds, against the
 * in-memory provider with its two users, and checks the message text, the dialog, the token and
 * the result variable. xUnit creates a new class instance for each test, so every test starts with
 * new screens, no signed-in user and the original passwords. Some tests call the logic directly
 * and others call only the output-message logic with chosen codes.
 */
using FTOptix.HMIProject;
using UAManagedCore;
using Xunit;

// Each test runs the logic classes on the forms as the example builds them.
public class LoginScreensTests
{
    private readonly LoginScreens screens = new LoginScreens();

    private string LoginMessage => LoginScreens.OutputMessage(screens.LoginForm);

    /// <summary>
    /// The integer that the change-password logic writes to the form, compared against
    /// RequestChangePasswordResult values.
    /// </summary>
    private int ChangePasswordResult => (int) screens.LoginChangePasswordForm.GetVariable("requestChangePasswordResult").GetValue();

    [Fact]
    public void GoodLoginGetsAToken()
    {
        screens.LoginButtonLogic.PerformLogin("operator", "Operator#1");

        Assert.Equal("Ok: Yes You Can! ;P", LoginMessage);
        Assert.NotNull(screens.LoginButtonLogic.Session.AuthenticationToken);
    }

    /// <summary>
    /// The codes in the messages are enum positions: UserUnknown is 1 and PasswordNotCorrect is 2.
    /// </summary>
    [Theory]
    [InlineData("operator", "wrong", "Error:2>Wrong password")]
    [InlineData("nobody", "Operator#1", "Error:1>User unknown")]
    public void RefusedLoginShowsTheReason(string username, string password, string message)
    {
        screens.LoginButtonLogic.PerformLogin(username, password);

        Assert.Equal(message, LoginMessage);
        Assert.False(screens.LoginPasswordExpiredDialog.IsOpen);
    }

    [Fact]
    public void ExpiredPasswordOpensTheDialog()
    {
        // Maintenance's password is marked expired, so a right password still gets no token, and
        // the dialog opens instead.
        screens.LoginButtonLogic.PerformLogin("maintenance", "Maintenance#1");

        Assert.Equal("Authentication...Failed", LoginMessage);
        Assert.True(screens.LoginPasswordExpiredDialog.IsOpen);
    }

    [Fact]
    public void LoginWithoutAProviderStopsAfterTheFirstMessage()
    {
        // With no provider on the form, the message stops at "Authentication...", and the
        // provider's Result stays null because GetToken was never called.
        screens.LoginForm.AuthenticationProvider = null;

        screens.LoginButtonLogic.PerformLogin("operator", "wrong");

        Assert.Equal("Authentication...", LoginMessage);
        Assert.Null(screens.AuthenticationProvider.Result);
    }

    [Fact]
    public void ExpiredPasswordIsChangedAndTheNewOneLogsIn()
    {
        // This login sets the provider's current user; without it, ChangePassword returns
        // NotEnoughPermissions.
        screens.LoginButtonLogic.PerformLogin("maintenance", "Maintenance#1");

        // "maintenance" has no upper case letter, no digit and no symbol, so it is refused.
        // "Maint#2026" has 10 characters, every required kind and no earlier use, so it is
        // accepted.
        screens.LoginChangePasswordButtonLogic.PerformChangePassword("Maintenance#1", "maintenance", "maintenance");
        Assert.Equal((int) AuthenticationProvider.RequestChangePasswordResult.NotSecurePassword, ChangePasswordResult);
        screens.LoginChangePasswordButtonLogic.PerformChangePassword("Maintenance#1", "Maint#2026", "Maint#2026");
        Assert.Equal((int) AuthenticationProvider.RequestChangePasswordResult.PasswordChanged, ChangePasswordResult);

        // The old password is no longer the last in the history, so it now counts as wrong.
        screens.LoginButtonLogic.PerformLogin("maintenance", "Maintenance#1");
        Assert.Equal("Error:2>Wrong password", LoginMessage);
        screens.LoginButtonLogic.PerformLogin("maintenance", "Maint#2026");
        Assert.Equal("Ok: Yes You Can! ;P", LoginMessage);
    }

    [Fact]
    public void ChangePasswordWithoutAResultVariableDoesNothing()
    {
        // This form has no requestChangePasswordResult variable. If the change below had reached
        // the provider, the later change with the same password would give PasswordCurrentlyUsed
        // instead of PasswordChanged.
        UANode form = new UANode("LoginChangePasswordForm") { AuthenticationProvider = screens.AuthenticationProvider };
        screens.LoginButtonLogic.PerformLogin("maintenance", "Maintenance#1");

        LoginScreens.Start<LoginChangePasswordButtonLogic>(form).PerformChangePassword("Maintenance#1", "Maint#2026", "Maint#2026");

        screens.LoginChangePasswordButtonLogic.PerformChangePassword("Maintenance#1", "Maint#2026", "Maint#2026");
        Assert.Equal((int) AuthenticationProvider.RequestChangePasswordResult.PasswordChanged, ChangePasswordResult);
    }

    [Fact]
    public void ChangePasswordWithoutAProviderReportsADatabaseError()
    {
        // With no provider on the form, the result variable gets DatabaseError, code 6.
        screens.LoginChangePasswordForm.AuthenticationProvider = null;

        screens.LoginChangePasswordButtonLogic.PerformChangePassword("Operator#1", "Maint#2026", "Maint#2026");

        Assert.Equal((int) AuthenticationProvider.RequestChangePasswordResult.DatabaseError, ChangePasswordResult);
    }

    [Fact]
    public void LoginFormShowsEachResultCode()
    {
        screens.LoginFormOutputMessageLogic.SetOutputMessage((int) AuthenticationProvider.AuthenticationResultCode.User);
        Assert.Equal("Ok: Yes You Can! ;P", LoginMessage);

        // PasswordExpired (code 3) shows the same text as User but also opens the dialog.
        screens.LoginFormOutputMessageLogic.SetOutputMessage((int) AuthenticationProvider.AuthenticationResultCode.PasswordExpired);
        Assert.Equal("Ok: Yes You Can! ;P", LoginMessage);
        Assert.True(screens.LoginPasswordExpiredDialog.IsOpen);

        // A code outside the enum gets the fallback text with the number in it.
        screens.LoginFormOutputMessageLogic.SetOutputMessage(99);
        Assert.Equal("Error:99>Could not get a token for this user; Undefined", LoginMessage);
    }

    [Fact]
    public void ChangePasswordFormShowsEachResultCode()
    {
        screens.LoginChangePasswordFormOutputMessageLogic.SetOutputMessage((int) AuthenticationProvider.RequestChangePasswordResult.OldPasswordNotCorrect);
        Assert.Equal("Error: The old password provided is not valid.", LoginScreens.OutputMessage(screens.LoginChangePasswordForm));

        screens.LoginChangePasswordFormOutputMessageLogic.SetOutputMessage(99);
        Assert.Equal("Error: Can not change password for this user. Change password result not valid.", LoginScreens.OutputMessage(screens.LoginChangePasswordForm));
    }
}
