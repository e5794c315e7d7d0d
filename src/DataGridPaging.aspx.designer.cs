namespace DataGrid_Demo
{
    public partial class DataGridPaging
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DataGrid dgProductN;
        protected global::System.Web.UI.WebControls.Label CurrentPage;
        protected global::System.Web.UI.WebControls.Label TotalPages;
        protected global::System.Web.UI.WebControls.Label lblflag;
        protected global::System.Web.UI.WebControls.LinkButton PrevPage;
        protected global::System.Web.UI.WebControls.LinkButton Nextbtn;
    }
}
