/*
 * Small helpers: two string checks, the fixed name and mark for notices sent to everyone, and the
 * server's current time.
 */
namespace DBUtility
{
    /// <summary>
    /// 字符串校验
    /// </summary>
    public class DBValidate
    {
        public static bool isEmpty(string str)
        {
            return string.IsNullOrEmpty(str);
        }

        public static bool isStrMatch(string str, string value)
        {
            // Ordinal, case-sensitive comparison; two nulls count as a match and null against ""
            // does not.
            return str == value;
        }
    }

    /// <summary>
    /// 公告接收人为全体时的名称与标记
    /// </summary>
    public class TipContent
    {
        public const string BuildingPigeon = "全体人员";
        public const string GD01001 = "GD01001";
    }

    /// <summary>
    /// 当前用户
    /// </summary>
    public class El_User
    {
        /// <summary>
        /// 服务器当前时间
        /// </summary>
        public static System.DateTime DateTime()
        {
            // Local server time, not UTC, so values depend on the server's time zone.
            return System.DateTime.Now;
        }
    }
}
