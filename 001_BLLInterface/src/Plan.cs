/*
 * Adds work-log rows and reads them back as Model.Plan objects through one BasePhoneInterface per
 * Plan instance.
 */
using System.Collections.Generic;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 工作日志 (Belrator_Plan)
    /// </summary>
    public class Plan
    {
        private readonly BasePhoneInterface dal = new BasePhoneInterface();

        public int Add(string DbName, Model.Plan model)
        {
            return dal.PlanAdd(DbName, model);
        }

        /// <summary>strSql 为调用方拼好的整条查询</summary>
        public List<Model.Plan> GetModelList(string DbName, string strSql)
        {
            // Only the first table of the returned DataSet is converted, and a DataSet with no
            // tables throws here.
            return CommonManager.DataTableToList<Model.Plan>(dal.PlanGetList(DbName, strSql).Tables[0]);
        }
    }
}
