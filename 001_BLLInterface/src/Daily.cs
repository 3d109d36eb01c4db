/*
 * Passes schedule-entry calls for create, read, update, delete, counting and paging through to one
 * DBUtility.PhoneInterface.Daily data-access object, adding the target database name to each call.
 * That object is created with the instance and shared by every method. GetModelList and GetAllList
 * build on the same list query, either turning its first table into Model.Daily objects or running
 * it with an empty filter.
 */
using System.Data;
using System.Collections.Generic;
using Model;
using System.Data.SqlClient;

namespace BLL.Interface
{
	/// <summary>
	/// 日程安排
	/// </summary>
	public partial class Daily
	{
		/// <summary>
		/// Created once per instance and reused by every method below, so all calls on one instance
		/// go through the same data-access object.
		/// </summary>
		private readonly DBUtility.PhoneInterface.Daily dal=new DBUtility.PhoneInterface.Daily();
		public Daily()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public int GetMaxId(string DbName)
		{
		return dal.GetMaxId(DbName);
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string DbName,int Nub)
		{
			return dal.Exists(DbName,Nub);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public int Add(string DbName,Model.Daily model)
		{
			return dal.Add(DbName,model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(string DbName,Model.Daily model)
		{
			return dal.Update(DbName,model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string DbName,int Nub)
		{
			
			return dal.Delete(DbName,Nub);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public bool DeleteList(string DbName,string Nublist )
		{
			return dal.DeleteList(DbName,Nublist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public Model.Daily GetModel(string DbName,int Nub)
		{
			
			return dal.GetModel(DbName,Nub);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string DbName,string strWhere)
		{
			return dal.GetList(DbName,strWhere);
		}
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<Model.Daily> GetModelList(string DbName, string strWhere)
        {
            DataSet ds = dal.GetList(DbName, strWhere);
            // Only the first table of the returned DataSet is converted; further tables are
            // ignored.
            return DataTableToList(ds.Tables[0]);
        }
        

		/// <summary>
		/// 获得全部数据
		/// </summary>
		public DataSet GetAllList(string DbName)
		{
			// Reuses GetList with an empty strWhere, so which rows come back is up to the data
			// layer's handling of an empty filter.
			return GetList(DbName,"");
		}

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string DbName,string strWhere)
		{
			return dal.GetRecordCount(DbName,strWhere);
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataSet GetListByPage(string DbName,string strWhere, string orderby, int startIndex, int endIndex)
		{
			// The ordering text and both index bounds are passed through unchanged, so their
			// meaning is decided by the data layer.
			return dal.GetListByPage(DbName,strWhere,orderby,startIndex,endIndex);
		}
        public List<Model.Daily> DataTableToList(DataTable dt)
        {
            // Maps rows to Model.Daily through CommonManager's generic conversion, so the mapping
            // rules live there.
            return DBUtility.PhoneInterface.CommonManager.DataTableToList<Model.Daily>(dt);
        }
		#endregion  BasicMethod
	}
}
