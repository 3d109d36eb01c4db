/*
 * Three registration entry points that all end in PhoneRegister with the same trailing arguments.
 * They differ only in which interface they use and in the second and third arguments. The first
 * two build a plain BasePhoneInterface on each call, while the dealer one takes the interface
 * picked for EditionName.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 手机注册 (授权人数与试用期见 BasePhoneInterface.PhoneRegister)
    /// </summary>
    public class NEWBelrator_Data
    {
        public string Register(string DbName, string IfUpdate, string PhoneNum, string PhoneType, string PhoneTel, string LoginID, string LoginName, string UsePeople)
        {
            return new BasePhoneInterface().PhoneRegister(DbName, false, "", IfUpdate, PhoneNum, PhoneType, PhoneTel, LoginID, LoginName, UsePeople);
        }
    }

    /// <summary>
    /// 虚拟服务器上的手机注册 (注册行以 Virtual 区分)
    /// </summary>
    public class NEWBelrator_VirtualData
    {
        public string Register(string DbName, string IfUpdate, string PhoneNum, string PhoneType, string PhoneTel, string LoginID, string LoginName, string UsePeople, string Virtual)
        {
            // Passes the Virtual value as given in the third position, where the other two classes
            // pass "".
            return new BasePhoneInterface().PhoneRegister(DbName, false, Virtual, IfUpdate, PhoneNum, PhoneType, PhoneTel, LoginID, LoginName, UsePeople);
        }
    }

    /// <summary>
    /// 经销商版的手机注册
    /// </summary>
    public class Belrator_DealersRegister
    {
        public string Register(string DbName, string EditionName, string IfUpdate, string PhoneNum, string PhoneType, string PhoneTel, string LoginID, string LoginName, string UsePeople)
        {
            // The only one of the three that passes true as the second argument.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).PhoneRegister(DbName, true, "", IfUpdate, PhoneNum, PhoneType, PhoneTel, LoginID, LoginName, UsePeople);
        }
    }
}
