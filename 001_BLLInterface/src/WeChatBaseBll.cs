/*
 * Forwards WeChat queries to the phone interface that getPhoneInterfaceVersion picks for
 * EditionName, picking it again on every call and returning the interface's DataTable as is. The
 * wrappers do no filtering or paging themselves: the text conditions and CountNub go on unchanged,
 * in the order each interface method expects.
 */
using System.Data;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 微信端的基础资料查询与报表权限
    /// </summary>
    public class WeChatBaseBll
    {
        /// <summary>
        /// Parameter order is not the same across methods: the first seven take DbName, LoginID,
        /// EditionName, while GetUserList and the three after it put EditionName first, so
        /// positional string arguments are easy to swap.
        /// </summary>
        public DataTable GetPtypeList(string DbName, string LoginID, string EditionName, string Parid, string UserCode, string FullName, string PY, string Stand, string Type, string CountNub)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatPtypeList(DbName, Parid, UserCode, FullName, PY, Stand, Type, CountNub);
        }

        public DataTable GetStockList(string DbName, string LoginID, string EditionName, string Parid, string CountNub)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatStockList(DbName, Parid, CountNub);
        }

        public DataTable GetCustomerWx(string DbName, string LoginID, string EditionName, string Parid, string UserCode, string FullName, string Tel, string PY, string CountNub)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatCustomerList(DbName, Parid, UserCode, FullName, Tel, PY, CountNub);
        }

        public DataTable GetEmployeeList(string DbName, string LoginID, string EditionName, string Parid, string CountNub)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatEmployeeList(DbName, Parid, CountNub);
        }

        public DataTable GetDepartmentList(string DbName, string LoginID, string EditionName, string Parid, string CountNub)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatDepartmentList(DbName, Parid, CountNub);
        }

        public DataTable GetBillTypeList(string DbName, string LoginID, string EditionName, string Billtype, string Type, string Typename)
        {
            // Billtype, Type and Typename go on in that order; unlike the Parid-based list
            // methods, this one takes no Parid or CountNub.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatBillTypeList(DbName, Billtype, Type, Typename);
        }

        public DataTable GetSTypeList(string DbName, string LoginID, string EditionName, string Parid, string CountNub)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatSTypeList(DbName, Parid, CountNub);
        }

        public DataTable GetUserList(string EditionName, string DbName, string WechatID)
        {
            // WechatID is the only filter passed.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatUserList(DbName, WechatID);
        }

        public DataTable GetToDayReport(string EditionName, string DbName, string BeginDate, string EndDate)
        {
            // BeginDate and EndDate are passed as strings and are not parsed here.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).WeChatToDayReport(DbName, BeginDate, EndDate);
        }

        public DataTable GetALLListWeChat(string EditionName, string DbName, string YZM)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetALLListWeChat(DbName, YZM);
        }

        public DataTable GetIFListWeChat(string EditionName, string UserLimitType, string DbName, string YZM)
        {
            // UserLimitType is this method's second argument, but it goes to the interface after
            // DbName, with YZM last.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetIFListWeChat(DbName, UserLimitType, YZM);
        }
    }
}
