namespace TALVANEX.Commons
{
    public static class SysVar
    {
        public static string UserName = "";
        public static string WarnTitle = "警告";
        public static MenuInfo CurrentMenuInfo = new MenuInfo();

        /// <summary>
        /// True: no licence is held here, and nothing sets it false.
        /// </summary>
        public static readonly bool IsDemo = true;
    }

    public class MenuInfo
    {
        public string strMenuName = "";
    }
}
