using System.Data;
namespace BLL.Interface
{
	/// <summary>
	/// 商品入库单列表
	/// </summary>
	public partial class Belrator_BillIndex_List
	{
		/// <summary>
		/// The only state this class holds. It is created per instance, and every call takes its
		/// database by name.
		/// </summary>
		private readonly DBUtility.PhoneInterface.Belrator_BillIndex_List dal=new DBUtility.PhoneInterface.Belrator_BillIndex_List();
		public Belrator_BillIndex_List()
		{}
		#region  BasicMethod
        /// <summary>
        /// 取最大ID
        /// </summary>
        public int GetMaxId(string DbName)
        {
            return dal.GetMaxId(DbName);
        }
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
        public int Add(string EDITIONNAME, string DbName, Model.Belrator_BillIndex_List model)
		{
            // The edition name comes first here, unlike Belrator_BillIndex.Add where it is last.
            // All are strings, so the compiler cannot catch a swap.
            return dal.Add(EDITIONNAME, DbName, model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(string DbName, Model.Belrator_BillIndex_List model)
		{
            return dal.Update(DbName, model);
		}
        
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string DbName, string BillNumberID)
		{
			
			return dal.Delete(DbName, BillNumberID);
		}
		/// <summary>
		/// 批量删除数据
		/// </summary>
        public bool DeleteList(string DbName, string Numlist)
		{
            return dal.DeleteList(DbName, Numlist);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public Model.Belrator_BillIndex_List GetModel(string DbName, int Num)
		{
			
            return dal.GetModel(DbName, Num);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetList(string DbName, string strWhere)
		{
            return dal.GetList(DbName, strWhere);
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
        public System.Collections.Generic.List<Model.Belrator_BillIndex_List> GetModelList(string DbName, string strWhere)
		{
            DataSet ds = dal.GetList(DbName, strWhere);
            // Only the first table of the result is mapped. A result with no tables throws
            // IndexOutOfRangeException.
            return DataTableToList<Model.Belrator_BillIndex_List>(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetAllList(string DbName)
		{
            return GetList(DbName, "");
		}

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public int GetRecordCount(string DbName, string strWhere)
		{
            // Use the same strWhere as GetListByPage so the count and the pages agree.
            return dal.GetRecordCount(DbName, strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
        public DataSet GetListByPage(string DbName, string strWhere, string orderby, int startIndex, int endIndex)
		{
            return dal.GetListByPage(DbName, strWhere, orderby, startIndex, endIndex);
		}
        public static System.Collections.Generic.List<T> DataTableToList<T>(DataTable dt) where T : new() { return Belrator_BillIndex.DataTableToList<T>(dt); }

        /// <summary>
        /// Unlike every other method here, the bill id comes before DbName. Both are strings, so
        /// reversed arguments compile silently.
        /// </summary>
        public void DelRepeatBill(string billid, string DbName)
        {
            dal.DelRepeatBill(billid, DbName);
        }
		#endregion  BasicMethod
	}
}
