/*
 * Starts the IgE detection module. It puts the Windows user name and the menu title into SysVar,
 * reads an optional record id and formula type from the command line, and shows the detail form on
 * them. User settings are saved once that form closes.
 */
using System;
using System.Windows.Forms;
using TALVANEX.Commons;
using TALVANEX.Modules;
using TALVANEX.XH.IgE.Properties;

namespace TALVANEX.XH.IgE
{
    internal static class Program
    {
        /// <summary>
        /// No arguments: a new plate of type TotalIgG4. "RecID [TotalIgG4|IgE|IgG4]": a saved plate.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            SysVar.UserName = Environment.UserName;
            // PrintInfo copies this title into ReportPageTitle when it is constructed, so it must
            // be set before any report is printed.
            SysVar.CurrentMenuInfo.strMenuName = "检测详细信息";
            // With no first argument the id is 0, which is the new-plate case. Non-numeric text
            // makes long.Parse throw FormatException before any form exists.
            long recId = args.Length > 0 ? long.Parse(args[0]) : 0;
            // Enum.Parse here is case-sensitive, so "ige" throws ArgumentException.
            FormulaType formulaType = args.Length > 1 ? (FormulaType)Enum.Parse(typeof(FormulaType), args[1]) : FormulaType.TotalIgG4;
            frmIgEdetectInfo form = new frmIgEdetectInfo(FormStatus.AddNew);
            form.FormClosed += (sender, e) => Settings.Default.Save();
            form.ShowData(recId, formulaType);
        }
    }
}
