/*
 * Property bag for one notice; every field, Time included, is a string, so no type conversion
 * happens when it is filled.
 */
namespace DBUtility
{
    /// <summary>
    /// 公告 (Belrator_ManageNotice 的一行)
    /// </summary>
    public class Belrator_ManageNotice
    {
        public string NoticeTitle { get; set; }
        public string Content { get; set; }
        public string ReciveID { get; set; }
        public string ReciveName { get; set; }
        public string Time { get; set; }
        public string EmployeeID { get; set; }
        public string EmployeeName { get; set; }
    }
}
