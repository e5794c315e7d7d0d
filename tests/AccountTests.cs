/*
 * Exercises the site's account pages through Browser: registering, logging in and out, the
 * return-URL rule after registration, and changing the password, which anonymous visitors can't
 * reach. Each test registers a user under a fresh random name, so runs against the same site don't
 * meet names taken before; LoginFailure and Welcome are the page texts that tell a failed login
 * from a signed-in one.
 */
using System;
using Xunit;

namespace DataGrid_Demo.Tests
{
    public class AccountTests
    {
        const string Password = "pass#word1";
        const string LoginFailure = "Your login attempt was not successful";

        /// <summary>
        /// Fills the first step of the register wizard and presses its next button; confirm
        /// defaults to Password, so the two match unless a test passes another, and the e-mail is
        /// built from the user name.
        /// </summary>
        static Browser Register(string user, string returnUrl = null, string confirm = Password)
        {
            Browser browser = new Browser().Get("/Account/Register.aspx" + (returnUrl == null ? "" : "?ReturnUrl=" + Uri.EscapeDataString(returnUrl)));
            return browser.Press("StepNextButtonButton", "UserName", user, "Password", Password, "ConfirmPassword", confirm, "Email", user + "@example.org");
        }

        static Browser LogIn(string user, string password, Browser browser = null)
        {
            browser = (browser ?? new Browser()).Get("/Account/Login.aspx");
            return browser.Press("LoginButton", "UserName", user, "Password", password);
        }

        static string Welcome(string user)
        {
            return "HeadLoginName\">" + user + "</span>";
        }

        static string NewUser()
        {
            // An 11-character name: "u" and the first 10 hex digits of a new GUID with its dashes
            // dropped, such as u3f09a1c2b7.
            return "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        [Fact]
        public void RegisterLogsInAndLandsOnTheRoot()
        {
            string user = NewUser();
            Browser browser = Register(user);
            Assert.Equal("/", browser.Url.AbsolutePath);
            Assert.Contains(Welcome(user), browser.Html);
        }

        [Fact]
        public void RegisterFollowsOnlyALocalReturnUrl()
        {
            Browser browser = Register(NewUser(), "/About.aspx");
            Assert.Equal("/About.aspx", browser.Url.AbsolutePath);

            // "//example.org" is a scheme-relative URL pointing at another host; the test expects
            // the site to ignore it and land on its own root.
            browser = Register(NewUser(), "//example.org");
            Assert.Equal("127.0.0.1", browser.Url.Host);
            Assert.Equal("/", browser.Url.AbsolutePath);
        }

        [Fact]
        public void RegisterRefusesPasswordsThatDiffer()
        {
            string user = NewUser();
            Browser browser = Register(user, null, "other#word1");
            Assert.Contains("must match", browser.Html);
            // No account may be made when the passwords differ, so logging in as that user must
            // fail.
            Assert.Contains(LoginFailure, LogIn(user, Password).Html);
        }

        [Fact]
        public void LogInAndLogOut()
        {
            string user = NewUser();
            Register(user);
            Browser browser = LogIn(user, Password);
            Assert.Contains(Welcome(user), browser.Html);

            browser.Click("Log Out");
            Assert.Contains(">Log In</a>", browser.Html);
            // After logging out, the user name must appear nowhere in the page.
            Assert.DoesNotContain(user, browser.Html);

            Assert.Contains(LoginFailure, LogIn(user, "wrong#word1").Html);
        }

        [Fact]
        public void ChangePasswordSendsAnonymousUsersToLogIn()
        {
            Browser browser = new Browser().Get("/Account/ChangePassword.aspx");
            Assert.Equal("/Account/Login.aspx", browser.Url.AbsolutePath);
            // Compared as exact text, so the lowercase escapes of the encoded return path must
            // match as the site writes them.
            Assert.Equal("?ReturnUrl=%2fAccount%2fChangePassword.aspx", browser.Url.Query);
            Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAccount%2fChangePassword.aspx\"", browser.Html);
        }

        [Fact]
        public void ChangePasswordNeedsTheCurrentOne()
        {
            string user = NewUser();
            Register(user);
            Browser browser = LogIn(user, Password).Get("/Account/ChangePassword.aspx");
            browser.Press("ChangePasswordPushButton", "CurrentPassword", "wrong#word1", "NewPassword", "new#word12", "ConfirmNewPassword", "new#word12");
            Assert.Equal("/Account/ChangePassword.aspx", browser.Url.AbsolutePath);
            Assert.Contains("Password incorrect or New Password invalid", browser.Html);

            browser.Press("ChangePasswordPushButton", "CurrentPassword", Password, "NewPassword", "new#word12", "ConfirmNewPassword", "new#word12");
            // The success view shows a continue button that leads to the success page; the new
            // password must then work for a fresh login.
            browser.Press("ContinuePushButton");
            Assert.Equal("/Account/ChangePasswordSuccess.aspx", browser.Url.AbsolutePath);
            Assert.Contains(Welcome(user), LogIn(user, "new#word12").Html);
        }
    }
}
