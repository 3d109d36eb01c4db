/*
 * Front for bill records. Existence checks, inserts, updates, deletes, listing and paging go to
 * one DBUtility.PhoneInterface.Belrator_BillIndex instance, alongside extension calls such as
 * photo saving, yanshousql and card-detail lookups. GetBtypecard and GetModelList are the only
 * methods that reshape data, into Data records or typed models; the others return data-layer
 * results as they come. The static DataTableToList here is also the row-to-model path used by the
 * list and card classes beside it.
 */
using System.Data.SqlClient;
using System.Data;
using BLL;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
namespace BLL.Interface
{
    public class Belrator_BillIndex
    {
        /// <summary>
        /// One card-detail row held as strings. Property casing differs from the column names it is
        /// filled from, for example column UnitID_ fills UnitId_ and BillNumberID fills
        /// Billnumberid.
        /// </summary>
        public class Data
        {
            public string Billnumberid { get; set; }
            public string Ptypeid { get; set; }
            public string Ptypename { get; set; }
            public string Qty { get; set; }
            public string UnitId_ { get; set; }
            public string UnitName { get; set; }
            public string Comment { get; set; }
        }

        /// <summary>
        /// A single readonly data-layer object, created with this instance and shared by every
        /// instance method. Each call still names its own DbName.
        /// </summary>
        private readonly DBUtility.PhoneInterface.Belrator_BillIndex dal = new DBUtility.PhoneInterface.Belrator_BillIndex();
        public Belrator_BillIndex()
        { }
        #region  ExtensionMethod
        
        public bool Ifyanhuobyvchcode(string DbName, string vchcode)
        {
            return dal.Ifyanhuobyvchcode(DbName, vchcode);
        }
        /// <summary>
        /// The byte array and file argument go straight to the data layer with the bill id. This
        /// method does no null or size check and returns the data layer's int as given.
        /// </summary>
        public int UpdateBill(string DbName, string Billnumberid,byte[] imageBytes,string file)//保存照片
        {
            return dal.UpdateBill(DbName, Billnumberid,imageBytes,file);
        }
        /// <summary>
        /// All twenty arguments are strings, Qty and Total included, forwarded in the same order. A
        /// caller that swaps two of them gets no compiler error.
        /// </summary>
        public bool yanshousql(string DbName, string editionname, string vchcode, string date, string Number, string btypeid, string etypeid, string ktypeid, string ktypeid2, string inputno, string DTypeId,
            string InputNo1, string InputNo2, string InputNo3, string InputNo4, string InputNo5, string BranchId, string BranchId2, string Qty,string Total)
        {
            return dal.yanshousql(DbName, editionname, vchcode, date, Number, btypeid, etypeid, ktypeid, ktypeid2, inputno, DTypeId, InputNo1, InputNo2, InputNo3, InputNo4, InputNo5, BranchId, BranchId2, Qty,Total);
        }
        /// <summary>
        /// 树脂卡明细
        /// </summary>
        /// <returns></returns>
        public List<Data> GetBtypecard(string DbName, string btypeid)
        {
            List<Data> list = new List<Data>();
            DataTable dt = new DataTable();
            // The data-layer result is converted with ToTable, so the loop below reads a DataTable
            // by row index.
            dt = dal.GetBtypecard(DbName, btypeid).ToTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // ToString turns a DBNull cell into an empty string, so a missing Qty or Comment
                // shows up as "" rather than null.
                list.Add(new Data
                {
                    Billnumberid = dt.Rows[i]["BillNumberID"].ToString(),
                    Ptypeid = dt.Rows[i]["PTypeID"].ToString(),
                    Ptypename = dt.Rows[i]["PTypeName"].ToString(),
                    Qty = dt.Rows[i]["Qty"].ToString(),
                    UnitId_ = dt.Rows[i]["UnitID_"].ToString(),
                    UnitName = dt.Rows[i]["UnitName"].ToString(),
                    Comment = dt.Rows[i]["Comment"].ToString(),
                });
            }
            return list;
        }
        /// <summary>
        /// 送货单1导出到转出
        /// </summary>
        public string gETsTATE(string DbName, string BillNumberID)
        {
            return dal.gETsTATE(DbName, BillNumberID);
        }

        public bool Btypecardexists(string DbName, string Btypeid)
        {
            return dal.Btypecardexists(DbName, Btypeid);
        }
        public bool BtypecardDelete(string DbName, string Btypeid)
        {
            return dal.BtypecardDelete(DbName, Btypeid);
        }
        #endregion  ExtensionMethod
        #region 基础方法
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(string DbName,string BillNumberID)
        {
            return dal.Exists(DbName,BillNumberID);
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
        public int Add(string DbName, Model.Belrator_BillIndex model, string EditionName)
		{
            // EditionName comes last here but first in Belrator_BillIndex_List.Add. Both are
            // strings, so mixing up the two orders compiles silently.
            return dal.Add(DbName,model, EditionName);
		}
        /// <summary> 
        /// 从集合转换新建一个DataTable 
        /// </summary> 
        /// <param name="rArray">类型List<实体类></param>  
        /// <example> 
        /// <para>将list转换为datatable</para> 
        /// <code> 
        /// List<T> list = new List<T>(); 
        ///DataTable dt = ToDataTable(list); 
        /// </code> 
        /// </example> 
        /// <returns></returns> 
        public DataTable ToDataTable(System.Collections.IList list)
        {
            // Any non-generic IList is accepted; the conversion itself is left to the data layer.
            return dal.ToDataTable(list);
        }

        /// <summary> 
        /// 从数据复制到List 
        /// </summary> 
        /// <typeparam name="T">实体类</typeparam> 
        /// <param name="dt">Table</param> 
        /// <returns></returns> 
        public static List<T> DataTableToList<T>(DataTable dt) where T : new()
        {
            // T needs a public parameterless constructor so the helper can create one model per
            // row. CommonManager does the actual mapping.
            return CommonManager.DataTableToList<T>(dt);
        }


		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(string DbName, Model.Belrator_BillIndex model)
		{
            return dal.Update(DbName,model);
		}
        
		/// <summary>
		/// 删除一条数据
		/// </summary>
        public bool Delete(string DbName,int Num)
		{
            return dal.Delete(DbName,Num);
		}
        /// <summary>
        /// The argument type picks the overload. An int such as 12 goes to the Num overload, while
        /// the string "12" comes here and is treated as a BillNumberID.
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
        public Model.Belrator_BillIndex GetModel(string DbName, int Num)
		{
            return dal.GetModel(DbName, Num);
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
            // Top and filedOrder are passed through untouched; the data layer decides how they
            // limit and order the rows.
            return dal.GetList(DbName, Top, strWhere, filedOrder);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public List<Model.Belrator_BillIndex> GetModelList(string DbName, string strWhere)
		{
            DataSet ds = dal.GetList(DbName, strWhere);
            // Only the first table is converted. A DataSet with no tables makes Tables[0] throw
            // IndexOutOfRangeException.
            return DataTableToList<Model.Belrator_BillIndex>(ds.Tables[0]);
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public DataSet GetAllList(string DbName)
		{
			// Goes through this class's own two-argument GetList with an empty filter, so any
			// change made there applies here too.
			return GetList(DbName,"");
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
            // Pairs with GetRecordCount, which takes the same strWhere, so a pager can count and
            // then fetch a window with one filter. How startIndex and endIndex bound that window
            // is set in the data layer.
            return dal.GetListByPage(DbName, strWhere, orderby, startIndex, endIndex);
		}

        /// <summary>
        /// 获取商品父级
        /// </summary>
        public string GetDtypeId(string DbName, string typeid)
        {
            // Returns whatever string the data layer reports for typeid, with no check of the
            // result.
            return dal.GetDtypeId(DbName, typeid);
        }
     
        #endregion  成员方法
    }
}
