/*
 * Gives the DBUtility.PhoneInterface.Belrator_CusCard_list data layer the same CRUD, listing and
 * paging calls as the other classes here, plus GetMaxId. Every method forwards DbName and its
 * other arguments unchanged. GetModelList alone does work of its own, converting the first result
 * table into typed models through the shared Belrator_BillIndex helper.
 */
using System.Data;
namespace BLL.Interface
{
	/// <summary>
	/// 往来客户余额明细表
	/// </summary>
    public partial class Belrator_CusCard_list
    {
        /// <summary>
        /// Readonly and created with the instance, then used by every method. Each call passes its
        /// own DbName instead of the object holding one.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Belrator_CusCard_list dal = new DBUtility.PhoneInterface.Belrator_CusCard_list();
        public Belrator_CusCard_list()
        { }
        #region  BasicMethod
        /// <summary>
        /// 取最大ID
        /// </summary>
        public int GetMaxId(string DbName)
        {
            // Returns the data layer's value as given. GetMaxId and Add are separate calls, and
            // this class does nothing to tie one to the other.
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
        public int Add(string DbName, Model.Belrator_BillIndex_List model)
		{
            return dal.Add(DbName, model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(string DbName, Model.Belrator_CusCard_list model)
		{
            return dal.Update(DbName, model);
		}
        
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string DbName, string BillNumberID)
		{
			
			// Only a BillNumberID overload exists here, unlike Belrator_CusCard, which can also
			// delete by an int Num.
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
        public Model.Belrator_CusCard_list GetModel(string DbName, int Num)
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
        public System.Collections.Generic.List<Model.Belrator_CusCard_list> GetModelList(string DbName, string strWhere)
		{
            DataSet ds = dal.GetList(DbName, strWhere);
            // Maps only the first table of the DataSet; a DataSet with no tables makes Tables[0]
            // throw IndexOutOfRangeException.
            return DataTableToList<Model.Belrator_CusCard_list>(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetAllList(string DbName)
		{
            // Reuses this class's two-argument GetList with an empty filter.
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
            return dal.GetListByPage(DbName, strWhere, orderby, startIndex, endIndex);
		}
        /// <summary>
        /// Delegates to the static Belrator_BillIndex helper, so rows are mapped the same way as in
        /// the bill and card classes.
        /// </summary>
        public static System.Collections.Generic.List<T> DataTableToList<T>(DataTable dt) where T : new() { return Belrator_BillIndex.DataTableToList<T>(dt); }

		#endregion  BasicMethod
    }
}
