/*
 * Card records are checked, added, updated, deleted, listed and paged by forwarding each call and
 * its DbName to one LanvaTro.Belrator_CusCard instance. List calls return DataSets. GetModelList
 * is the only method that does work of its own: it converts the first table into typed models
 * through the static helper on Belrator_BillIndex.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using BLL;
namespace BLL.Interface
{    
    public partial class Belrator_CusCard
    {
        /// <summary>
        /// A separate data-layer object from the bill class. Its gETsTATE and Delete are not shared
        /// with Belrator_BillIndex.
        /// </summary>
        private readonly LanvaTro.Belrator_CusCard dal = new LanvaTro.Belrator_CusCard();
        public Belrator_CusCard()
        { }
        #region  ExtensionMethod

        /// <summary>
        /// 送货单1导出到转出
        /// </summary>
        public string gETsTATE(string DbName, string BillNumberID)
        {
            return dal.gETsTATE(DbName, BillNumberID);
        }
        #endregion  ExtensionMethod
        #region  BasicMethod

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string DbName, string BillNumberID)
		{
			return dal.Exists(DbName, BillNumberID);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(string DbName, Model.Belrator_BillIndex model)
		{
            return dal.Add(DbName, model);
		}


		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(string DbName, Model.Belrator_CusCard model)
		{
            return dal.Update(DbName,model);
		}
        
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(string DbName, int Num)
		{
			
            return dal.Delete(DbName,Num);
		}
        /// <summary>
        /// The argument type picks between the two Delete overloads. An int goes to the Num
        /// version; a string goes here even when it holds only digits.
        /// </summary>
        public bool Delete(string DbName, string BillNumberID)
        {
            return dal.Delete(DbName,BillNumberID);
        }
        
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public bool DeleteList(string DbName,string Numlist)
		{
            return dal.DeleteList(DbName,Numlist );
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Model.Belrator_CusCard GetModel(string DbName, int Num)
		{
			
            return dal.GetModel(DbName,Num);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetList(string DbName, string strWhere)
		{
            return dal.GetList(DbName,strWhere);
		}

		/// <summary>
		/// 获得前几行数据
		/// </summary>
        public DataSet GetList(string DbName, int Top, string strWhere, string filedOrder)
		{
            return dal.GetList(DbName, Top, strWhere, filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<Model.Belrator_CusCard> GetModelList(string DbName, string strWhere)
		{
            DataSet ds = dal.GetList(DbName, strWhere);
            // Only Tables[0] is mapped, so a DataSet with no tables throws
            // IndexOutOfRangeException before any model is built.
            return DataTableToList<Model.Belrator_CusCard>(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetAllList(string DbName)
		{
            // Calls this class's two-argument GetList with an empty filter rather than the data
            // layer directly.
            return GetList(DbName, "");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public int GetRecordCount(string DbName, string strWhere)
		{
            return dal.GetRecordCount(DbName, strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public DataSet GetListByPage(string DbName, string strWhere, string orderby, int startIndex, int endIndex)
		{
            // Shares the strWhere form with GetRecordCount, so a pager can count with a filter and
            // then fetch a window with the same one. Index bounds are interpreted by the data
            // layer.
            return dal.GetListByPage(DbName, strWhere, orderby, startIndex, endIndex);
		}
        /// <summary>
        /// Routes to Belrator_BillIndex.DataTableToList and so to CommonManager, so card rows are
        /// mapped the same way as bill rows. T needs a public parameterless constructor.
        /// </summary>
        public static List<T> DataTableToList<T>(DataTable dt) where T : new() { return Belrator_BillIndex.DataTableToList<T>(dt); }

		#endregion  BasicMethod
    }
}
