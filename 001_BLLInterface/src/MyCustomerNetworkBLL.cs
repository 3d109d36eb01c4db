/*
 * Adds customer-network and customer-communication rows through one BasePhoneInterface per
 * instance and returns the interface's int without reading it; no EditionName picks a version
 * here.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 我的客户网与客户沟通记录
    /// </summary>
    public class MyCustomerNetworkBLL
    {
        private readonly BasePhoneInterface dal = new BasePhoneInterface();

        public int Add(string DbName, Model.MyCustomerNetwork model)
        {
            return dal.MyCustomerNetworkAdd(DbName, model);
        }

        public int MyCustomerCommunicateAdd(string DbName, Model.MyCustomerCommunicate model)
        {
            return dal.MyCustomerCommunicateAdd(DbName, model);
        }
    }
}
