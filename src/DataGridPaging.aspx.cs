/*
 * Shows products a page at a time in a DataGrid with Prev/Next links and no editing, sorting or
 * filtering. Page_Load binds page 1 on the first request only. Each link handler reads the current
 * page from the CurrentPage label, steps it by one and calls BindfiveProducts. That method fetches
 * the row slice and total count from Products, binds the grid and sets the page labels and which
 * links are enabled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


namespace DataGrid_Demo
{
    public partial class DataGridPaging : System.Web.UI.Page
    {
        public int _currentPageNumber = 1;
        public int pagesize;
        public int _totalRecords;
        public int _totalPages;
        public DataTable dt = new DataTable();
        Products product =new Products();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Taken from the grid's PageSize, which decides both the row range requested and the
            // divisor for the page count.
            pagesize = dgProductN.PageSize;
            if (!IsPostBack)
            {
                 BindfiveProducts(_currentPageNumber, pagesize);
            }
        }


        public void BindfiveProducts(int pagenum, int pagesize)
        {
            //Total Row= 2, pagenum= 2,pagesize= 1.
            int StartID = (pagenum - 1) * pagesize + 1;
            // With pagesize 5, page 3 asks for row numbers 11 through 15.
            int EndID = pagenum * pagesize;

            //Get datatable
            DataSet ds = product.GetFiveProducts(StartID, EndID);

            // Counts all products, so the pager spans the whole table.
            _totalRecords = product.GetTotalRows();
           
            dt = ds.Tables[0];
            dgProductN.DataSource = ds;
            dgProductN.DataBind();
     
           Session["Data"] = ds;
            CurrentPage.Text = _currentPageNumber.ToString();

            int temp;
            //total number of pages
            temp = _totalRecords % dgProductN.PageSize;

            // Ceiling division: 12 records at 5 per page give 12/5+1 = 3 pages, and 10 records
            // give exactly 2.
            if (temp == 0)
            {
                _totalPages = _totalRecords / dgProductN.PageSize;
            }
            else
            {
                _totalPages = _totalRecords / dgProductN.PageSize + 1;
            }
            TotalPages.Text = _totalPages.ToString();

            // Prev is off on page 1. Next is off on the last page or when only one page exists;
            // with 0 records both stay off.
            if (_currentPageNumber == 1)
            {
                PrevPage.Enabled = false;
                if (_totalPages > 1) Nextbtn.Enabled = true;
                else
                    Nextbtn.Enabled = false;
            }
            else
            {

                PrevPage.Enabled = true;
                if (_currentPageNumber == _totalPages) Nextbtn.Enabled = false;
                else
                    Nextbtn.Enabled = true;

            }

        }
        protected void Nextbtn_Click(object sender, EventArgs e)
        {
            // The page number survives postbacks only as label text, so it is parsed back here.
            _currentPageNumber = int.Parse(CurrentPage.Text) + 1;
            BindfiveProducts(_currentPageNumber, pagesize);
        }
        protected void PrevPage_Click(object sender, EventArgs e)
        {

            _currentPageNumber = int.Parse(CurrentPage.Text) - 1;
            BindfiveProducts(_currentPageNumber, pagesize);
        }



    }
}
