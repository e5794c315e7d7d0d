/*
 * Lists products in an editable, sortable DataGrid, paged by row number and filtered by the first
 * letter of the name. BindfiveProducts is the only data bind. It takes a page number and a LIKE
 * pattern, fetches that slice and the filtered count from Products, binds the grid and saves the
 * DataSet in Session. It then writes the pattern and page into labels, sets the Prev/Next buttons
 * and rebinds the A–Z letter repeater. Between requests the page travels in the CurrentPage label,
 * the pattern in lblalpha and the chosen letter in view state, so each handler reads these back
 * before calling BindfiveProducts.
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
    public partial class DataGrid : System.Web.UI.Page
    {
        public int _currentPageNumber = 1;
        public int pagesize;
        public int _totalRecords;
        public int _totalPages;
        /// <summary>
        /// LIKE pattern for product names. "%" matches every name and is the value on each new
        /// request until a handler reloads it from lblalpha.
        /// </summary>
        public string alpha = "%";
        public int numberDiv { get { return (int)(ViewState["numberDiv"] ?? 0); } set { ViewState["numberDiv"] = value; } }
        public DataTable dt = new DataTable();
        Products product = new Products();
        /// <summary>
        /// The selected letter or "All"; each repeater row is compared with it to disable the
        /// active link.
        /// </summary>
        protected string _letterFilter;


        protected void Page_Load(object sender, EventArgs e)
        {
            pagesize = dgProductN.PageSize;
            // Restored before any event handler runs, so a rebind during Next, Edit or the other
            // handlers disables the right letter; when absent, as on first load, it defaults to
            // "All".
            object letterFilter = ViewState[ToString() + "_LetterFilter"];
            if (letterFilter != null)
                _letterFilter = (string)letterFilter;
            else
                _letterFilter = "All";
            if (!IsPostBack)
            {
                // Postbacks skip this bind; each handler rebinds with the page and pattern it
                // reads back.
                BindfiveProducts(_currentPageNumber, pagesize, alpha);
            }
        }


        public void BindfiveProducts(int pagenum, int pagesize, string alpha)
        {
            //Total Row= 2, pagenum= 2,pagesize= 1.
            int StartID = (pagenum - 1) * pagesize + 1;
            // Rows are numbered within the filtered set: with pagesize 5 and pattern "B%", page 2
            // asks for the 6th to 10th names starting with B.
            int EndID = pagenum * pagesize;

            //Get datatable
            DataSet ds = product.GetFiveProductsFilterByAlphabets(StartID, EndID, alpha);

            // Counts only names matching the pattern, so the page total follows the filter.
            _totalRecords = product.GetTotalRowsFilterByAlpha(alpha);
            dt = ds.Tables[0];
            dgProductN.DataSource = ds;
            dgProductN.DataBind();
            Session["Data"] = ds;

            // Stores the pattern, not the letter, for handlers on later postbacks.
            lblalpha.Text = alpha;
            CurrentPage.Text = _currentPageNumber.ToString();

            // Ceiling division: 7 matching records at 5 per page give 7/5+1 = 2 pages.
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

            // Prev is off on page 1. Next is off on the last page or when at most one page exists.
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
            // The repeater is rebound on every data bind so that its ItemDataBound can disable the
            // current letter.
            letters_Bind();


        }
        private void letters_Bind()
        {

            System.Data.DataTable dt = null;
            // The letters table is built once per session and reused. Its key is prefixed with
            // this page's ToString() value.
            if (Session[ToString() + "_LettersData"] == null)
            {
                // 27 entries, A to Z and then "All"; each becomes one repeater item.
                string[] user_letters = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "All" };
                dt = new DataTable();
                dt.Columns.Add(new DataColumn("Letter", typeof(string)));
                for (int ctr = 0; ctr < user_letters.Length; ctr++)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = user_letters[ctr];
                    dt.Rows.Add(dr);
                }
                Session[ToString() + "_LettersData"] = dt;

            }
            else
                dt = (DataTable)Session[ToString() + "_LettersData"];

            rptr.DataSource = dt.DefaultView;
            rptr.DataBind();



        }
        protected void rptr_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Filter")
            {

                // The command argument is the clicked item's letter. Storing it in view state lets
                // Page_Load restore it on later postbacks.
                _letterFilter = (string)e.CommandArgument;
                ViewState[ToString() + "_LetterFilter"] = _letterFilter;


                // "All" maps to "%", and any letter L maps to "L%", which matches names starting
                // with L.
                if (_letterFilter == "All")
                { alpha = "%"; }
                else
                { alpha = _letterFilter + "%"; }

                // Fields are rebuilt on each request and this handler never sets
                // _currentPageNumber, so it is still 1 and a new filter starts at page 1.
                BindfiveProducts(_currentPageNumber, pagesize, alpha);
            }



        }


        protected void rptr_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {

            DataRowView curr = (DataRowView)e.Item.DataItem;

            // The active letter's link is disabled so it cannot be chosen again; on first load
            // that letter is "All".
            if (((string)curr[0]) == _letterFilter)
            {
                LinkButton ctrl = (LinkButton)e.Item.FindControl("linkalpha");
                ctrl.Enabled = false;
            }
        }
        protected void Nextbtn_Click(object sender, EventArgs e)
        {
            _currentPageNumber = int.Parse(CurrentPage.Text) + 1;
            // Reading lblalpha keeps the filter. Without it, alpha would be "%" and the next page
            // would ignore the chosen letter.
            alpha = lblalpha.Text;
            BindfiveProducts(_currentPageNumber, pagesize, alpha);
        }
        protected void PrevPage_Click(object sender, EventArgs e)
        {
            alpha = lblalpha.Text;
            _currentPageNumber = int.Parse(CurrentPage.Text) - 1;
            BindfiveProducts(_currentPageNumber, pagesize, alpha);
        }

        protected void dgProductN_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            DataSet ds = (DataSet)Session["Data"];
            // Sorts the DataSet saved by the last bind, so only the current page's rows are
            // reordered, without a new query.
            DataView myView = new DataView(ds.Tables["Product"]);

            // An even count gives ASC and an odd count DESC, so clicks alternate direction
            // whichever column is clicked.
            if (numberDiv % 2 == 0)
                myView.Sort = e.SortExpression + " ASC";
            else
                myView.Sort = e.SortExpression + " DESC";


            numberDiv++;
            // Binding the view directly skips BindfiveProducts, so the labels, buttons and letters
            // are not refreshed.
            dgProductN.DataSource = myView;
            dgProductN.DataBind();
        }


        protected void dgProductN_EditCommand(object source, DataGridCommandEventArgs e)
        {
            // Setting the edit index before rebinding makes that row render with text boxes.
            dgProductN.EditItemIndex = e.Item.ItemIndex;
            _currentPageNumber = int.Parse(CurrentPage.Text);
            alpha = lblalpha.Text;
            BindfiveProducts(_currentPageNumber, pagesize, alpha);
        }

        protected void dgProductN_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            // -1 returns every row to display mode.
            dgProductN.EditItemIndex = -1;
            alpha = lblalpha.Text;
            _currentPageNumber = int.Parse(CurrentPage.Text);
            BindfiveProducts(_currentPageNumber, pagesize, alpha);
        }

        protected void dgProductN_DeleteCommand(object source, DataGridCommandEventArgs e)
        {
        
              // The row's data key is unboxed as an int product ID. The same page and pattern are
              // then rebound.
              int id = (int)dgProductN.DataKeys[e.Item.ItemIndex];

               product.DeleteProduct(id);
                 
               alpha = lblalpha.Text;
                _currentPageNumber = int.Parse(CurrentPage.Text);

                BindfiveProducts(_currentPageNumber, pagesize, alpha);
               
           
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
                alpha = lblalpha.Text;
                _currentPageNumber = int.Parse(CurrentPage.Text);
                BindfiveProducts(_currentPageNumber, pagesize, alpha);
                lblError.Visible = false;
                
            }
            catch (Exception ex)
            {
                // On any failure, including database errors, the grid is not rebound, so the row
                // stays as it was while the message shows.
                lblError.Visible = true;
                lblError.Text = ex.Message + "make sure that price shoud be float and should not be null ";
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
