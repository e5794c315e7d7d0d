/*
 * Registration page code-behind. On load it gives the CreateUserWizard the ReturnUrl query value
 * as its continue target, but only when that value is a path inside this site. After the wizard
 * creates the user, the handler signs the user in and redirects to that target, or to the site
 * root when no target was kept.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DataGrid_Demo.Account
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            // A missing or rejected ReturnUrl leaves the target null, and RegisterUser_CreatedUser
            // later replaces it with the site root.
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url))
            {
                return false;
            }
            // Any control character, such as a tab or newline anywhere in the value, rejects the
            // whole URL.
            foreach (char c in url)
            {
                if (Char.IsControl(c))
                {
                    return false;
                }
            }
            if (url[0] == '~')
            {
                url = url.Substring(1);
            }
            return url.Length > 0 && url[0] == '/'
                && (url.Length == 1 || (url[1] != '/' && url[1] != '\\'));
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            // The cookie is not persistent, so the sign-in lasts only for the browser session.
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, createPersistentCookie: false);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            if (String.IsNullOrEmpty(continueUrl))
            {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}
