/*
 * Fills a report from a SQL query on each page load and binds it to the viewer. Page_Load reads
 * the "sample" connection string, gets the query from getSql, fills a DataSet and gives its first
 * table to the shared report object. getSql has to run before binding, because it also writes each
 * selected field's name into the report's text objects by position.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using CrystalDecisions.CrystalReports.Engine;
using RportsApplication.Reports;

namespace RportsApplication
{
    public partial class WebForm1 : System.Web.UI.Page
    {
        CrystalReport1 objrpt = new CrystalReport1();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Disposes the report when the page unloads, after rendering is done.
            Unload += delegate { objrpt.Dispose(); };
            string strSql = "";
            SqlConnection myConnection = new SqlConnection();
            //Provide live server database credentials
            myConnection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["sample"].ConnectionString;
            // getSql builds the Sql for the dynamic crystal report
            strSql = getSql();
            SqlDataAdapter dataAdapter1 = new SqlDataAdapter(strSql, myConnection);
            DataSet ds1 = new DataSet();
            // Fill opens and closes the connection on its own.
            dataAdapter1.Fill(ds1);
            // Live server
            objrpt.SetDataSource(ds1.Tables[0]);
            this.CrystalReportViewer1.ReportSource = objrpt;
            this.CrystalReportViewer1.RefreshReport();

        }

        public string getSql()
        {
            string strSql;
            string strfield = null;
            string strFrom = null;
            int pos1 = 0;
            int pos2 = 0;
            string[] strfieldarray = null;
            int cnt_substr;
            strSql = "select username,password from userlogin"; // only use SELECT , FROM in the querie
            strSql = strSql.ToUpper();
            // The query is upper-cased first, so both keyword searches match and the report
            // headers show upper-case field names.
            pos1 = strSql.IndexOf("SELECT");
            pos2 = strSql.IndexOf("FROM");
            // Adding 6 skips the word SELECT. For the query above, pos1 becomes 6 and pos2 is 25,
            // so the field list is " USERNAME,PASSWORD ".
            pos1 = pos1 + 6;
            strfield = strSql.Substring(pos1, pos2 - pos1);
            strFrom = strSql.Substring(pos2, strSql.Length - pos2);
            strfieldarray = strfield.Split(',');
            strfield = "";
            for (cnt_substr = 0; cnt_substr <= strfieldarray.Length - 1; cnt_substr++)
            {
                // alias each field AS COLUMNn and show its name in the report object at the same position
                if (cnt_substr > 0)
                {
                    strfield = strfield + ", " + strfieldarray[cnt_substr] + " AS COLUMN" + (cnt_substr + 1);
                    strfield.Trim();
                    // Field n sets ReportObjects[n], so the report needs at least that many
                    // objects, and each of them must be a TextObject for the cast to succeed.
                    TextObject textObj = (TextObject)objrpt.ReportDefinition.ReportObjects[cnt_substr];
                    textObj.Text = strfieldarray[cnt_substr];
                }
                else
                {

                    strfield = strfield + strfieldarray[cnt_substr] + " AS COLUMN" + (cnt_substr + 1);
                    strfield.Trim();
                    TextObject textObj = (TextObject)objrpt.ReportDefinition.ReportObjects[cnt_substr];
                    textObj.Text = strfieldarray[cnt_substr];
                }
            }
            // Here this gives "SELECT  USERNAME AS COLUMN1, PASSWORD  AS COLUMN2 FROM USERLOGIN".
            strSql = "SELECT " + strfield + " " + strFrom;
            return strSql;
        }



    }
}
