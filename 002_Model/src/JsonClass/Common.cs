namespace Model.JsonClass
{
    /// <summary>
    /// Request of Login (登录--在线验证), DelarsLogin (登录--在线验证).
    /// </summary>
    public class LoginRootObject
    {
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string PassWord { get; set; }
    }

    /// <summary>
    /// Request of LogUpdatePwd (修改密码), DelarsLogUpdatePwd (修改密码).
    /// </summary>
    public class LogUpdatePwdRootObject
    {
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string LoginID { get; set; }
        public string NewPassWord { get; set; }
        public string OldPassWord { get; set; }
    }

    /// <summary>
    /// Request of PhoneChecked (检测手机), DelarsPhoneChecked (检测手机).
    /// </summary>
    public class PhoneCheckedRootObject
    {
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string IfUpdate { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        public string PhoneNum { get; set; }
        public string PhoneTel { get; set; }
        public string PhoneType { get; set; }
        public string UsePeople { get; set; }
    }

    /// <summary>
    /// Request of ZtUnique (帐套唯一性).
    /// </summary>
    public class ZtUniqueRootObject
    {
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
    }

    /// <summary>
    /// Request of GetUserInfoList (根据微信号取得用户id信息).
    /// </summary>
    public class Belrator_UserObject
    {
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string WechatID { get; set; }
    }

    /// <summary>
    /// Request of UpdateWltPicDatabase (商品图片数据包更新接口), UpdateWltDatabase (数据包更新接口), UpdateWltDatabaseDealers (经销商数据包更新接口).
    /// </summary>
    public class UpdateWltDatabaseRootObject
    {
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string Version { get; set; }
        public string ZTCode { get; set; }
    }

    /// <summary>
    /// Request of UpdateWltCYDatabase (数据差异化下载).
    /// </summary>
    public class UpdateWltCYDatabaseRootObject
    {
        public string CodeWord { get; set; }
        public string DbName { get; set; }
        public string EditionName { get; set; }
        public string LoginID { get; set; }
        public string Table { get; set; }
        public string XiwamaxNumber { get; set; }
        public string XiwamaxTime { get; set; }
    }

    /// <summary>
    /// Reply item of the data package update methods.
    /// </summary>
    public class Successs
    {
        public string Success { get; set; }
    }

    /// <summary>
    /// Reply item of the attendance and photo-reply methods.
    /// </summary>
    public class ReturnList
    {
        public string Detail { get; set; }
        public string MsgType { get; set; }
        public string Success { get; set; }
    }

    /// <summary>
    /// Request of GetDateTime (获取服务器当前时间).
    /// </summary>
    public class GetDateTime
    {
        public string CodeWord { get; set; }
        public string DbName { get; set; }
    }

    /// <summary>
    /// Reply of GetDateTime.
    /// </summary>
    public class ServerTime
    {
        public string DateTime { get; set; }
    }
}
