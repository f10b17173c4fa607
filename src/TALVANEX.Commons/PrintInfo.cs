/*
 * The title is read from SysVar when each PrintInfo is constructed, so it follows the menu name
 * set before that point.
 */
namespace TALVANEX.Commons
{
    public class PrintInfo
    {
        public string ReportPageTitle = SysVar.CurrentMenuInfo.strMenuName;
    }
}
