using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DBUtility.PhoneInterface;
using static DBUtility.PhoneInterface.BillsDb;

namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:Belrator_CusCard — 手机接口按 DbName 读写客户卡表头 Belrator_BtypeCardBillindex
	/// </summary>
	public partial class Belrator_CusCard
	{
        public string gETsTATE(string DbName, string BillNumberID)
        {
            DataTable dt = Table(DbName, "select count(1) from Belrator_BtypeCardBillindex_list where BillNumberID=@id", P("@id", BillNumberID));
            return dt.Rows[0][0].ToString();
        }

        public bool Exists(string DbName, string BillNumberID)
        {
            return Any(DbName, "select count(1) from Belrator_BtypeCardBillindex where BillNumberID=@id", P("@id", BillNumberID));
        }

        public int Add(string DbName, Model.Belrator_BillIndex model)
        {
            return Exec(DbName, "insert into Belrator_BtypeCardBillindex(BillNumberID,BTypeID,Date,LoginID,LoginName,ETypeID,Comment) values(@BillNumberID,@BTypeID,@Date,@LoginID,@LoginName,@ETypeID,@Comment)",
                P("@BillNumberID", model.BillNumberID), P("@BTypeID", model.BTypeID_), P("@Date", model.BillDate), P("@LoginID", model.LoginId), P("@LoginName", model.LoginName),
                P("@ETypeID", model.ETypeID_), P("@Comment", model.Comment));
        }

        public bool Update(string DbName, Model.Belrator_CusCard model)
        {
            return Exec(DbName, "update Belrator_BtypeCardBillindex set BTypeID=@BTypeID,Date=@Date,ETypeID=@ETypeID,Comment=@Comment where BillNumberID=@BillNumberID",
                P("@BTypeID", model.BTypeID), P("@Date", model.Date), P("@ETypeID", model.ETypeID), P("@Comment", model.Comment), P("@BillNumberID", model.BillNumberID)) > 0;
        }

        public bool Delete(string DbName, int Num)
        {
            return Exec(DbName, "delete from Belrator_BtypeCardBillindex where Num=@Num", P("@Num", Num)) > 0;
        }

        public bool Delete(string DbName, string BillNumberID)
        {
            return Exec(DbName, "delete from Belrator_BtypeCardBillindex_list where BillNumberID=@id; delete from Belrator_BtypeCardBillindex where BillNumberID=@id", P("@id", BillNumberID)) > 0;
        }

        public bool DeleteList(string DbName, string Numlist)
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            return Exec(DbName, "delete from Belrator_BtypeCardBillindex where Num in (" + InList(Numlist, ps) + ")", ps.ToArray()) > 0;
        }

        public Model.Belrator_CusCard GetModel(string DbName, int Num)
        {
            return CommonManager.DataTableToList<Model.Belrator_CusCard>(Table(DbName, "select top 1 * from Belrator_BtypeCardBillindex where Num=@Num", P("@Num", Num))).FirstOrDefault();
        }

        public DataSet GetList(string DbName, string strWhere)
        {
            return Set(DbName, "select * from Belrator_BtypeCardBillindex" + Where(strWhere));
        }

        public DataSet GetList(string DbName, int Top, string strWhere, string filedOrder)
        {
            return Set(DbName, "select " + (Top > 0 ? "top " + Top + " " : "") + "* from Belrator_BtypeCardBillindex" + Where(strWhere)
                + (string.IsNullOrWhiteSpace(filedOrder) ? "" : " order by " + filedOrder));
        }

        public int GetRecordCount(string DbName, string strWhere)
        {
            return System.Convert.ToInt32(Table(DbName, "select count(1) from Belrator_BtypeCardBillindex" + Where(strWhere)).Rows[0][0]);
        }

        public DataSet GetListByPage(string DbName, string strWhere, string orderby, int startIndex, int endIndex)
        {
            return Page(DbName, "Belrator_BtypeCardBillindex", strWhere, orderby, startIndex, endIndex);
        }
	}
}
