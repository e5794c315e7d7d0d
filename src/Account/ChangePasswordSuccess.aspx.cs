/*
 * Code-behind for the page shown after a password change; loading it runs nothing.
 */
using System;
using System.Web.UI;

namespace DataGrid_Demo.Account
{
    public partial class ChangePasswordSuccess : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
