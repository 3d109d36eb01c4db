using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口的数据访问: reports (the bills and customers groups add their own pieces of this class)
    /// </summary>
    public partial class BasePhoneInterface : PhoneInterfaceManger
    {
    }
}
