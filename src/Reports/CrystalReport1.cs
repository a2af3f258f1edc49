using CrystalDecisions.CrystalReports.Engine;

namespace RportsApplication.Reports
{
    // A column heading for each field that getSql selects
    public class CrystalReport1 : ReportClass
    {
        public CrystalReport1()
        {
            ReportDefinition.ReportObjects.Add(new TextObject());
            ReportDefinition.ReportObjects.Add(new TextObject());
        }
    }
}
