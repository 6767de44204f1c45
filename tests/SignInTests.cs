/*
 * Calls the login service class directly instead of going through screens. It fetches a captcha,
 * whose code lands in Settings.CaptchaCode, looks up the answer for that code in Backend.Captchas,
 * and logs in. The constructor resets the backend before each test.
 */
using evdedex.Helpers;
using evdedex.Services;
using Xunit;

public class SignInTests
{
    public SignInTests() => ServerFixture.Reset();

    [Fact]
    public async Task SignInFillsTheSessionOfThatMember()
    {
        var login = new LogInClass();
        await login.GetCaptchaFmServer();
        var token = await login.LoginAsync("100002", "sunita@123", Backend.Captchas[Settings.CaptchaCode], Settings.CaptchaCode);
        Assert.NotNull(token);
        // The token from LoginAsync must be passed on to GetloginsessAsync, which fills the
        // member's session fields in Settings.
        await login.GetloginsessAsync(token);
        Assert.Equal(("Sunita Devi", "100002", "9000000002", "sunita.devi@example.org"),
            (Settings.Uname, Settings.Uidno, Settings.MobNo, Settings.Emailaddr));
    }

    [Fact]
    public async Task AWrongCaptchaOrPasswordIsRefused()
    {
        var login = new LogInClass();
        await login.GetCaptchaFmServer();
        // A wrong captcha returns the text 'Captcha Error', while a wrong password returns null. A
        // new captcha is fetched between the two tries.
        Assert.Equal("Captcha Error", await login.LoginAsync("100002", "sunita@123", "WRONG", Settings.CaptchaCode));
        await login.GetCaptchaFmServer();
        Assert.Null(await login.LoginAsync("100002", "nope", Backend.Captchas[Settings.CaptchaCode], Settings.CaptchaCode));
    }
}
