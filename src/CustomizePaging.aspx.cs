/*
 * Shows products a page at a time in an editable, sortable DataGrid. BindfiveProducts is the one
 * rebind path. It fetches the rows for a page and the total product count from Products, binds the
 * grid, saves the DataSet in Session and sets the page labels and the Prev/Next buttons. Fields
 * are rebuilt on every request and Page_Load binds only on the first one, so each postback handler
 * reads the current page back from the CurrentPage label text and calls BindfiveProducts itself.
 * Sorting reorders only the rows of the page already stored in Session, and a counter kept in view
 * state alternates the direction.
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
    public partial class CustomizePaging : System.Web.UI.Page
    {
        /// <summary>
        /// This is reset to 1 on each request; handlers overwrite it from CurrentPage.Text before
        /// they rebind.
        /// </summary>
        public int _currentPageNumber = 1;
        /// <summary>
        /// Copied from the grid's PageSize in Page_Load; it sets the row range requested and is the
        /// divisor for the page count.
        /// </summary>
        public int pagesize;
        public int _totalRecords;
        public int _totalPages;
       /// <summary>
       /// Counts sort clicks across postbacks; a missing view state entry reads as 0, so the first
       /// sort is ascending.
       /// </summary>
       public int numberDiv { get { return (int)(ViewState["numberDiv"] ?? 0); } set { ViewState["numberDiv"] = value; } }
        public DataTable dt = new DataTable();
        Products product = new Products();
        protected string _letterFilter;

     

        protected void Page_Load(object sender, EventArgs e)
        {
            pagesize = dgProductN.PageSize;
            if (!IsPostBack)
            {
                 // Postbacks skip this bind; the event handlers rebind with the page they compute.
                 BindfiveProducts(_currentPageNumber, pagesize);
            }
        }


        public void BindfiveProducts(int pagenum, int pagesize)
        {
            //Total Row= 2, pagenum= 2,pagesize= 1.
            int StartID = (pagenum - 1) * pagesize + 1;
            // Page N covers row numbers (N-1)*pagesize+1 through N*pagesize, so with pagesize 5,
            // page 3 asks for rows 11 to 15.
            int EndID = pagenum * pagesize;

            //Get datatable
            DataSet ds = product.GetFiveProducts(StartID, EndID);

            // Counts every product, not just this page, to size the pager.
            _totalRecords = product.GetTotalRows();
           
            dt = ds.Tables[0];
            dgProductN.DataSource = ds;
            dgProductN.DataBind();
     
           // Kept for dgProductN_SortCommand, which sorts this stored page without another query.
           Session["Data"] = ds;
            // The label shows the field, not pagenum; every caller sets both to the same value
            // first.
            CurrentPage.Text = _currentPageNumber.ToString();

            // Ceiling division: 12 records at 5 per page leave remainder 2 and give 12/5+1 = 3
            // pages, while 10 records give exactly 2.
            int temp;
            //total number of pages
            temp = _totalRecords % dgProductN.PageSize;

            if (temp == 0)
            {
                _totalPages = _totalRecords / dgProductN.PageSize;
            }
            else
            {
                _totalPages = _totalRecords / dgProductN.PageSize + 1;
            }
            TotalPages.Text = _totalPages.ToString();

            // Prev is off on page 1. Next is off on the last page or when there is only one page.
            // With 0 records there are 0 pages, so both buttons stay off on page 1.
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
            // The page number survives the postback only as label text, so it is parsed back and
            // stepped by one.
            _currentPageNumber = int.Parse(CurrentPage.Text) + 1;
            BindfiveProducts(_currentPageNumber, pagesize);
        }
        protected void PrevPage_Click(object sender, EventArgs e)
        {

            _currentPageNumber = int.Parse(CurrentPage.Text) - 1;
            BindfiveProducts(_currentPageNumber, pagesize);
        }

       protected void dgProductN_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
               // Sorts the DataSet saved by the last bind, so only the current page's rows are
               // reordered; the "Product" table name is set by the Products fill.
               DataSet ds = (DataSet)Session["Data"];
               DataView myView = new DataView(ds.Tables["Product"]);

               // An even count sorts ascending and an odd count descending: the first click gives
               // ASC and the second DESC, whichever column was clicked.
               if (numberDiv % 2 == 0)
                    myView.Sort = e.SortExpression + " ASC";
               else
                    myView.Sort = e.SortExpression + " DESC";
                    // This runs after either branch, because the else covers only the statement
                    // before it.
                    numberDiv++;

                    // Binding the view directly skips BindfiveProducts, so the page labels and
                    // buttons keep their current state.
                    dgProductN.DataSource = myView;
                    dgProductN.DataBind();
        }


        protected void dgProductN_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // Setting the edit index before rebinding makes that row render with text boxes.
            dgProductN.EditItemIndex = e.Item.ItemIndex;
            _currentPageNumber = int.Parse(CurrentPage.Text);
            BindfiveProducts(_currentPageNumber, pagesize);
        }

        protected void dgProductN_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            dgProductN.EditItemIndex = -1;
            _currentPageNumber = int.Parse(CurrentPage.Text);
            BindfiveProducts(_currentPageNumber, pagesize);
        }

        protected void dgProductN_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
            // The row's data key is unboxed as an int product ID, then the same page is rebound to
            // reflect the deletion.
            int id = (int)dgProductN.DataKeys[e.Item.ItemIndex];
             product.DeleteProduct(id);
            _currentPageNumber = int.Parse(CurrentPage.Text);
            BindfiveProducts(_currentPageNumber, pagesize);
        }

        protected void dgProductN_UpdateCommand(object source, DataGridCommandEventArgs e)
        {
            try
            {
                int id = (int)dgProductN.DataKeys[e.Item.ItemIndex];

                string pname = ((TextBox)e.Item.Cells[0].Controls[0]).Text;
                // int.Parse throws on empty or non-integer text such as "9.5", which jumps to the
                // catch before any update is made.
                int price = int.Parse(((TextBox)e.Item.Cells[1].Controls[0]).Text);

                 product.UpdateProduct(id, pname, price);
                dgProductN.EditItemIndex = -1;
                _currentPageNumber = int.Parse(CurrentPage.Text);
                BindfiveProducts(_currentPageNumber, pagesize);
                lblError.Visible = false;
            }
            catch (Exception ex)
            {
                // On any failure, including database errors, the grid is not rebound, so it keeps
                // its current state while the message shows.
                lblError.Visible = true;
                lblError.Text = ex.Message+ "make sure that price shoud be float and should not be null ";
            }
        }

        //While performing Edit command  to make text box small
        protected void dgProductN_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            // Only the row in edit mode has text boxes as the first controls of cells 0 and 1;
            // other item types are left unchanged.
            if (e.Item.ItemType == ListItemType.EditItem)
            {

                TextBox _productNameTB = (TextBox)e.Item.Cells[0].Controls[0];
                _productNameTB.Width = System.Web.UI.WebControls.Unit.Pixel(60);
                TextBox _priceTB = (TextBox)e.Item.Cells[1].Controls[0];
                _priceTB.Width = System.Web.UI.WebControls.Unit.Pixel(60);

            }


        }



    }
}
