using System.Data;
using System.Data.Common;

namespace TALVANEX.XH.IgE.Reports
{
    /// <summary>
    /// The reports' data set: the table DataTable1 that the templates bind to as
    /// OeDailyCashSalesPaymentRpt_DataTable1.
    /// </summary>
    public class OeDailyCashSalesPaymentRpt : DataSet
    {
        public OeDailyCashSalesPaymentRpt()
        {
            DataSetName = "OeDailyCashSalesPaymentRpt";
            Tables.Add("DataTable1");
        }
    }

    namespace OeDailyCashSalesPaymentRptTableAdapters
    {
        public class DataTable1TableAdapter
        {
            public DbConnection Connection { get; set; }
            public bool ClearBeforeFill { get; set; }
        }
    }
}
