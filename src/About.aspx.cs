/*
 * Code-behind for the About page; its load handler runs no code.
 */
using System;
using System.Web.UI;

namespace DataGrid_Demo
{
    public partial class About : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }

}
