// Stand-in for SAP Crystal Reports (a renderer): only the members this site calls.
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// Imitates Crystal Reports: SetDataSource only stores the table, and RefreshReport writes the
    /// heading texts and each data row as a plain HTML-encoded table.
    /// </summary>
    public class TextObject
    {
        public string Text;
    }

    public class ReportDefinition
    {
        public List<TextObject> ReportObjects = new List<TextObject>();
    }

    public class ReportClass : System.ComponentModel.Component
    {
        public ReportDefinition ReportDefinition = new ReportDefinition();
        public DataTable Data;

        public void SetDataSource(DataTable table)
        {
            Data = table;
        }
    }
}

namespace CrystalDecisions.Web
{
    public class CrystalReportViewer : Control
    {
        public object ReportSource;

        // The report as a table: a heading row, then a row per data row
        public void RefreshReport()
        {
            ReportClass report = (ReportClass)ReportSource;
            string html = "<table border=\"1\"><tr>";
            foreach (TextObject heading in report.ReportDefinition.ReportObjects)
            {
                html += "<th>" + HttpUtility.HtmlEncode(heading.Text) + "</th>";
            }
            foreach (DataRow row in report.Data.Rows)
            {
                html += "</tr><tr>";
                foreach (object cell in row.ItemArray)
                {
                    html += "<td>" + HttpUtility.HtmlEncode(cell.ToString()) + "</td>";
                }
            }
            Controls.Add(new LiteralControl(html + "</tr></table>"));
        }
    }
}
