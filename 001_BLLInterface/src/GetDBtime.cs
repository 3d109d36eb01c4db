/*
 * Business-layer wrapper that passes database-time queries straight to a data-layer GetDBtime
 * created once per instance, adding no logic of its own.
 */
namespace BLL.Interface
{
    public class GetDBtime
    {  
        readonly DBUtility.PhoneInterface.GetDBtime dal = new DBUtility.PhoneInterface.GetDBtime();
        public GetDBtime()
        { }
        public string GetTimes(string DbName, string ZTCode)
        {
            return dal.GetTimes(DbName, ZTCode);
        }
        public string GetTimesDealers(string DbName)
        {
            return dal.GetTimesDealers(DbName);
        }
    }
}
