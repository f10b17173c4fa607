using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace TALVANEX.Commons
{
    /// <summary>
    /// Shows an embedded report template in a report viewer, in a window of its own.
    /// </summary>
    public class frmPrintView : Form
    {
        private readonly ReportViewer reportViewer = new ReportViewer();

        public frmPrintView()
        {
            Size = new System.Drawing.Size(1000, 600);
            reportViewer.Dock = DockStyle.Fill;
            Controls.Add(reportViewer);
        }

        /// <summary>
        /// Binds the table named by the part of datasetName after "_" to the template's data set
        /// datasetName, with the parameters.
        /// </summary>
        public void OutPutReport(PrintInfo printInfo, string datasetName, string rdlcResource, DataSet ds, ReportParameter[] parameters)
        {
            Text = printInfo.ReportPageTitle;
            reportViewer.LocalReport.ReportEmbeddedResource = rdlcResource;
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource(datasetName, ds.Tables[datasetName.Substring(datasetName.IndexOf('_') + 1)]));
            reportViewer.LocalReport.SetParameters(parameters);
            reportViewer.RefreshReport();
            ShowDialog();
        }
    }
}
