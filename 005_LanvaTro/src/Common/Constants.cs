using System;

namespace EVTAVIA
{
    public static class Dictionary
    {
        /// <summary>
        /// Compared with == against the CodeWord string a phone sends (AndroidMobile.asmx.cs). It is
        /// deliberately a plain object and not a string: a string compared with == against it
        /// compares references, so no request can ever match it, not even one that leaves CodeWord
        /// out (null). No value a phone could send passes this gate.
        /// </summary>
        public static readonly object SupplierID = new object();

        public const string YunXuFuWuQiUpdate = "允许服务器更新";
    }

    public static class InterFaceVersion
    {
        /// <summary>
        /// Compared with == against the Version string a phone sends (AndroidMobile.asmx.cs). Like
        /// Dictionary.SupplierID it is a plain object, so the comparison is by reference and no
        /// request can ever match it, not even one that leaves Version out (null).
        /// </summary>
        public static readonly object Number = new object();
    }

    public static class Return
    {
        /// <summary>The reply the service gives elsewhere when the CodeWord check fails (AndroidWebSevice.PhotosAndDocuments.asmx.cs).</summary>
        public const string NotCodeWord = "2267";
        public const string KeepSyetem = "系统维护中";
    }

    public static class ReturnUtil
    {
        public const string _Successful = "1";
        public const string _UnIdentification = "0";
        /// <summary>The reply the service gives elsewhere when the CodeWord check fails (AndroidWebSevice.PhotosAndDocuments.asmx.cs).</summary>
        public const string _CodeWordError = "2267";
    }

    public static class Resources
    {
        public const string UPLOADING_OPERATION_FINISH = "上传完成";
        public const string UPLOADING_ERROR_NOTFILE_YOU_CHOOSE = "请选择要上传的文件";
        public const string SYSTEM_ERROR_REASON = "系统错误：";
    }
}

namespace DBUtility.SqlHelpers
{
    /// <summary>
    /// Constants whose names hide what they hold (result codes, SQL fragments, column names): the
    /// values are not shipped with this build, so reading one throws. Only RECEIVE_NEW_NOTICE says
    /// what it holds.
    /// </summary>
    public static class Constant
    {
        public const string RECEIVE_NEW_NOTICE = "收到新公告：{0}";

        public static string SSR_ERROR7 { get { throw Hidden("SSR_ERROR7"); } }
        public static string SSR_ERROR171 { get { throw Hidden("SSR_ERROR171"); } }
        public static string SSR_ERROR175 { get { throw Hidden("SSR_ERROR175"); } }
        public static string SSR_ERROR235 { get { throw Hidden("SSR_ERROR235"); } }
        public static string SSR_ERROR236 { get { throw Hidden("SSR_ERROR236"); } }
        public static string SSR_ERROR266 { get { throw Hidden("SSR_ERROR266"); } }
        public static string SSR_ERROR269 { get { throw Hidden("SSR_ERROR269"); } }
        public static string SSR_ERROR283 { get { throw Hidden("SSR_ERROR283"); } }
        public static string BTYPE_FILTER { get { throw Hidden("BTYPE_FILTER"); } }
        public static string ZZTUI_AllEvents { get { throw Hidden("ZZTUI_AllEvents"); } }
        public static int Pigeon_UserID { get { throw Hidden("Pigeon_UserID"); } }
        public static int Btypeid_YK { get { throw Hidden("Btypeid_YK"); } }
        public static int Caie_Mathematics { get { throw Hidden("Caie_Mathematics"); } }
        public static int COUNTER { get { throw Hidden("COUNTER"); } }

        static Exception Hidden(string name)
        {
            return new NotSupportedException("The hidden constant Constant." + name + " is not shipped with this build");
        }
    }
}

namespace ClassLibraryMD
{
    /// <summary>SQL texts whose tables and placeholders the code does not name: not shipped with this build, so reading one throws.</summary>
    public static class TSQL
    {
        public static string Mail_DelMailList { get { throw Hidden("Mail_DelMailList"); } }
        public static string Mail_DelMessage { get { throw Hidden("Mail_DelMessage"); } }
        public static string Mail_GetMessageNotice { get { throw Hidden("Mail_GetMessageNotice"); } }
        public static string Mail_GetMessageNoticeCount { get { throw Hidden("Mail_GetMessageNoticeCount"); } }

        static Exception Hidden(string name)
        {
            return new NotSupportedException("The SQL text TSQL." + name + " is not shipped with this build");
        }
    }
}

namespace HjBase.Util
{
    public static class Label
    {
        public const string EmailDir = "Email/";
    }
}

namespace OMS.Enum
{
    public enum OfflineReturnEnumCode
    {
        下载异常单据
    }
}
