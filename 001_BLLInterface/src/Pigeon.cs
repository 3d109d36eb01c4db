/*
 * Checks for, updates and adds a push-device binding through one BasePhoneInterface held per
 * Pigeon instance; each method passes the model on and returns the interface's bool unchanged.
 */
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 推送设备绑定 (Belrator_DevicePigeon)
    /// </summary>
    public class Pigeon
    {
        private readonly BasePhoneInterface dal = new BasePhoneInterface();

        public bool Exists(string DbName, Model.Pigeon model)
        {
            return dal.PigeonExists(DbName, model);
        }

        public bool Update(string DbName, Model.Pigeon model)
        {
            return dal.PigeonUpdate(DbName, model);
        }

        public bool AddPigeon(string DbName, Model.Pigeon model)
        {
            return dal.AddPigeon(DbName, model);
        }
    }
}
