/*
 * Prints inspection-information reports by reading every row of the session temporary table
 * #tmpDetectInfo and handing that data to frmPrintView with an RDLC template and report
 * parameters. Both overloads run the same query, rename the result table and pass an empty Title
 * and the PageTitle from printInfo. They differ only in the template they pick and in the second
 * one adding an IsDemo parameter. #tmpDetectInfo must already exist on the database session used
 * by dbcon before either method is called.
 */
using System.Linq;
using Microsoft.Reporting.WinForms;
using System.Data.SqlClient;
using TALVANEX.DB;
using TALVANEX.Commons;
using TALVANEX.XH.IgE.Reports;

namespace TALVANEX.XH.IgE.Reports
{
    public class Report
    {
        /// <summary>
        /// 查出检测信息
        /// </summary>
        public void OeDailyCashSalesPaymentReport(TALVANEX.DB.DBAccess dbcon, TALVANEX.Commons.PrintInfo printInfo, bool blnWithAll)
        {
            OeDailyCashSalesPaymentRpt  ds = new OeDailyCashSalesPaymentRpt();
            OeDailyCashSalesPaymentRptTableAdapters.DataTable1TableAdapter adapter = new OeDailyCashSalesPaymentRptTableAdapters.DataTable1TableAdapter();
            adapter.Connection = dbcon.Con;

            //报表数据源表TableAdapter的名称+数据库字段名称
            string datasetName = "OeDailyCashSalesPaymentRpt_DataTable1";

            //报表模版名
            string rdlcfile = "TALVANEX.XH.IgE.Reports.IgEDetectInfoRptWithAll.rdlc";

            // When blnWithAll is true, the WithAll template set above stays in use; when it is
            // false, the WithOutValue template is used instead.
            if(blnWithAll==false) rdlcfile = "TALVANEX.XH.IgE.Reports.IgEDetectInfoRptWithOutValue.rdlc";

            //清除`当前`表中的数据
            adapter.ClearBeforeFill = true;

            //保证数据的修改有效性
            ds.EnforceConstraints = false;
            //声明自定义命令
            string strSql = "select * from #tmpDetectInfo";

            //执行Sql令,查出数据
            System.Data.DataSet resultDS = dbcon.GetDataSet(strSql);

            
                // Renames the first returned table to DataTable1, the table part of datasetName
                // "OeDailyCashSalesPaymentRpt_DataTable1".
                resultDS.Tables[0].TableName = "DataTable1";

            //报表参数
            ReportParameter parameter1 = new ReportParameter("Title", "");
            // Title is always empty here; only the page title varies, and it comes from the
            // caller's printInfo.
            ReportParameter parameter2 = new ReportParameter("PageTitle", printInfo.ReportPageTitle);

            ReportParameter[] parameters = new ReportParameter[] { parameter1, parameter2 };


            //执行报表
            frmPrintView print = new frmPrintView();
            // Passes the template path, the data set and the parameters to frmPrintView, which
            // does the actual output.
            print.OutPutReport(printInfo, datasetName, rdlcfile, resultDS, parameters);
        }

        /// <summary>
        /// 查出检测信息
        /// </summary>
        public void OeDailyCashSalesPaymentReport(TALVANEX.DB.DBAccess dbcon, TALVANEX.Commons.PrintInfo printInfo)
        {
            OeDailyCashSalesPaymentRpt  ds = new OeDailyCashSalesPaymentRpt();
            OeDailyCashSalesPaymentRptTableAdapters.DataTable1TableAdapter adapter = new OeDailyCashSalesPaymentRptTableAdapters.DataTable1TableAdapter();
            adapter.Connection = dbcon.Con;

            //报表数据源表TableAdapter的名称+数据库字段名称
            string datasetName = "OeDailyCashSalesPaymentRpt_DataTable1";

            //报表模版名   
            string rdlcfile = "TALVANEX.XH.IgE.Reports.IgEdiDgnosisRptWithAll.rdlc";

            //清除`当前`表中的数据
            adapter.ClearBeforeFill = true;

            //保证数据的修改有效性
            ds.EnforceConstraints = false;
            //声明自定义命令
            string strSql = "select * from #tmpDetectInfo";

            //执行Sql令,查出数据
            System.Data.DataSet resultDS = dbcon.GetDataSet(strSql);


            resultDS.Tables[0].TableName = "DataTable1";

            //报表参数
            ReportParameter parameter1 = new ReportParameter("Title", "");
            ReportParameter parameter2 = new ReportParameter("PageTitle", printInfo.ReportPageTitle);
            // Passes the demo flag as its ToString text, so the template receives a string rather
            // than a typed value.
            ReportParameter parameter3 = new ReportParameter("IsDemo",TALVANEX.Commons.SysVar.IsDemo.ToString ());

            ReportParameter[] parameters = new ReportParameter[] { parameter1, parameter2,parameter3 };


            //执行报表
            frmPrintView print = new frmPrintView();
            // Same output call as the other overload, but with the diagnosis template and three
            // parameters.
            print.OutPutReport(printInfo, datasetName, rdlcfile, resultDS, parameters);
        }
    }
}
