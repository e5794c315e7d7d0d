/*
 * Checks that the home page links to each demo page and the change-password page, and that home
 * and About both offer a Log In link to an anonymous visitor.
 */
using Xunit;

namespace DataGrid_Demo.Tests
{
    public class SiteTests
    {
        [Fact]
        public void HomeLinksToThePagesInTheMaster()
        {
            Browser browser = new Browser().Get("/");
            foreach (string page in new[] { "DataGrid.aspx", "DataGridPaging.aspx", "CustomizePaging.aspx", "Account/ChangePassword.aspx" })
                Assert.Contains("href=\"" + page + "\"", browser.Html);
            Assert.Contains(">Log In</a>", browser.Html);
            Assert.Contains(">About</a>", browser.Html);

            // Get returns the same Browser, so the checks below read the About page.
            browser.Get("/About.aspx");
            Assert.Contains("<h2>About</h2>", browser.Html);
            Assert.Contains(">Log In</a>", browser.Html);
        }
    }
}
