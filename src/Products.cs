/*
 * Data access for the Product table on SQL Server. One SqlConnection is kept in a field.
 * OpenConnection creates and opens it only when the field is null, and CloseConnection closes it
 * and clears the field. Each query method opens the connection, runs one command or adapter fill,
 * and closes it in a finally block, so no connection is held between calls. The paging queries
 * number rows by ProductID and return the slice between two row numbers, and matching count
 * methods let the pages size their pagers.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

namespace DataGrid_Demo
{
    public class Products
    {
        /// <summary>
        /// Cleared by CloseConnection; every data method below opens it and clears it before
        /// returning.
        /// </summary>
        public SqlConnection conn = null;

        public void OpenConnection()
        {

            // A connection is created only when none is held, so a second call reuses the open
            // one. The string comes from the "Example_RA" entry in the configuration's connection
            // strings.
            if (conn == null)
            {
                string _connStr = ConfigurationManager.ConnectionStrings["Example_RA"].ConnectionString;

                conn = new SqlConnection(_connStr);
                conn.Open();
            }
        }

        public void CloseConnection()
        {

            // Does nothing when no connection is held. Clearing the field makes the next
            // OpenConnection build a new connection.
            if (conn != null)
            {
                conn.Close();
                conn = null;
            }



        }

        public void UpdateProduct(int ProductID, string PName, int Price)
        {

            OpenConnection();
            SqlCommand cmd;


            // The name and price are bound as parameters, while the int ID is appended to the SQL
            // text.
            cmd = new SqlCommand("Update Product set Name=@Name, Price=@Price Where ProductID=" + ProductID + "", conn);
            // A null name is stored as an empty string.
            cmd.Parameters.AddWithValue("@Name", PName ?? string.Empty);
            cmd.Parameters.AddWithValue("@Price", Price);

            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                CloseConnection();
            }


        }


        public void DeleteProduct(int id)
        {
            OpenConnection();
            SqlCommand cmd = new SqlCommand("Delete  from Product where ProductID=" + id + "", conn);
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                CloseConnection();
            }
        }


        public int GetTotalRows()
        {
            OpenConnection();
            SqlCommand cmd = new SqlCommand("Select count(*) from Product ", conn);
            try
            {
                // ExecuteScalar returns the single COUNT value, which is converted to int through
                // its text.
                return Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
            finally
            {
                CloseConnection();
            }
        }
        public int GetTotalRowsFilterByAlpha(string alpha)
        {
           
            OpenConnection();
            SqlCommand cmd = new SqlCommand("Select count(*) from Product where Name like @alpha ", conn);
            // The caller's pattern, for example "%" for all names or "B%" for names starting with
            // B; a null pattern becomes an empty string.
            cmd.Parameters.AddWithValue("@alpha", alpha ?? string.Empty);
            try
            {
                return Convert.ToInt32(cmd.ExecuteScalar().ToString());
            }
            finally
            {
                CloseConnection();
            }
        }
        public DataSet GetFiveProducts(int StartID, int EndID)
        {
            OpenConnection();
            DataSet ds = new DataSet();

            SqlDataAdapter da;
            // The inner query numbers every product by ProductID. The outer query keeps row
            // numbers StartID to EndID, TOP 5 limits the result to at most five rows, and ORDER BY
            // Name sorts only that slice. With StartID 6 and EndID 10, the products 6th to 10th by
            // ID come back in name order.
            da = new SqlDataAdapter("SELECT TOP 5 * " +
                    " FROM( " +
                        " SELECT ProductID,Name,Price,ROW_NUMBER() OVER (ORDER BY ProductID) AS ROW_NUMBER " +
                        "  FROM Product" +
                          ") AS a" +
                    " WHERE ROW_NUMBER >= " + StartID + " and ROW_NUMBER <=" + EndID + " order by Name", conn);

            try
            {
                // The table is named "Product" because the pages' sort handlers look it up by that
                // name.
                da.Fill(ds, "Product");
            }
            finally
            {
                CloseConnection();
            }
            return ds;
           
        }
        public DataSet GetFiveProductsFilterByAlphabets(int StartID, int EndID, string alpha)
        {
            OpenConnection();
            DataSet ds = new DataSet();

            SqlDataAdapter da;
            // The LIKE filter runs before numbering, so row numbers count only matching names, in
            // step with GetTotalRowsFilterByAlpha.
            da = new SqlDataAdapter("SELECT TOP 5 * " +
                    " FROM( " +

                         " SELECT ProductID,Name,Price,ROW_NUMBER() OVER (ORDER BY ProductID) AS ROW_NUMBER " +
                       "  FROM Product where Name like @alpha" +

                          ") AS a" +
                    " WHERE ROW_NUMBER >= " + StartID + " and ROW_NUMBER <=" + EndID + " "

                , conn);
            // A null pattern becomes an empty string.
            da.SelectCommand.Parameters.AddWithValue("@alpha", alpha ?? string.Empty);

            try
            {
                da.Fill(ds, "Product");
            }
            finally
            {
                CloseConnection();
            }
            return ds;

        }



    }
}
