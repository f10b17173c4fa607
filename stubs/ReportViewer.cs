// Stand-in for the report viewer (Microsoft.Reporting.WinForms), which is not served for this
// platform; a renderer is not rebuilt here. Only the members the module calls. It loads the embedded
// .rdlc template named, with the error the real viewer gives when it is missing, refuses a data
// source or parameter name the template does not declare, and shows on screen the parameter values
// and the rows of each data source under the template's fields, in a plain grid.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class LocalProcessingException : Exception
    {
        public LocalProcessingException(string message) : base(message) { }
    }

    public class LocalReport
    {
        private string mResource;
        private Assembly mAssembly;
        internal readonly Dictionary<string, string> Parameters = new Dictionary<string, string>();

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        /// <summary>Found in the assembly that sets it, as the real viewer does.</summary>
        public string ReportEmbeddedResource
        {
            get { return mResource; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { mResource = value; mAssembly = Assembly.GetCallingAssembly(); }
        }

        internal XDocument LoadTemplate()
        {
            Stream stream = mAssembly == null || mResource == null ? null : mAssembly.GetManifestResourceStream(mResource);
            if (stream == null)
                throw new LocalProcessingException("An error occurred during local report processing. The report definition for report '" + mResource + "' has not been specified.");
            using (stream) return XDocument.Load(stream);
        }

        internal static IEnumerable<XElement> Named(XDocument template, string element)
        {
            return template.Descendants().Where(e => e.Name.LocalName == element);
        }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            XDocument template = LoadTemplate();
            foreach (ReportParameter parameter in parameters)
            {
                if (!Named(template, "ReportParameter").Any(e => (string)e.Attribute("Name") == parameter.Name))
                    throw new LocalProcessingException("An attempt was made to set a report parameter '" + parameter.Name + "' that is not defined in this report.");
                Parameters[parameter.Name] = parameter.Value;
            }
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly Label lblParameters = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly DataGridView dgvRows = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

        public ReportViewer()
        {
            Controls.Add(dgvRows);
            Controls.Add(lblParameters);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        /// <summary>Renders the report; an error is shown in the viewer, as the real one does.</summary>
        public void RefreshReport()
        {
            try
            {
                XDocument template = LocalReport.LoadTemplate();
                DataTable rows = new DataTable();
                foreach (ReportDataSource source in LocalReport.DataSources)
                {
                    XElement dataSet = LocalReport.Named(template, "DataSet").FirstOrDefault(e => (string)e.Attribute("Name") == source.Name);
                    if (dataSet == null)
                        throw new LocalProcessingException("The data source '" + source.Name + "' is not declared in the report.");
                    List<string> fields = dataSet.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).ToList();
                    foreach (string field in fields) rows.Columns.Add(field);
                    foreach (DataRow row in ((DataTable)source.Value).Rows)
                        rows.Rows.Add(fields.Select(f => row[f] is DBNull ? "" : Convert.ToString(row[f])).ToArray());
                }
                lblParameters.Text = string.Join(Environment.NewLine, LocalReport.Parameters.Select(p => p.Key + ": " + p.Value));
                dgvRows.DataSource = rows;
            }
            catch (Exception e)
            {
                dgvRows.DataSource = null;
                lblParameters.Text = e.Message;
            }
        }
    }
}
