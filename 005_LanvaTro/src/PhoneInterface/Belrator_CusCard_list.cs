/*
 * Applies the same data access pattern as the bill detail lines to customer card lines in
 * Belrator_BtypeCardBillindex_list. Every query goes through the BillsDb helpers for the database
 * named by DbName. Writing and reading use different models: Add takes a bill detail line model
 * and copies a subset of it, while Update and GetModel work with Model.Belrator_CusCard_list keyed
 * by Num.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 数据访问类: 客户卡明细 Belrator_BtypeCardBillindex_list
    /// </summary>
    public class Belrator_CusCard_list
    {
        public int GetMaxId(string DbName)
        {
            // Returns 1 when the table is empty.
            return System.Convert.ToInt32(Table(DbName, "select isnull(max(Num),0)+1 from Belrator_BtypeCardBillindex_list").Rows[0][0]);
        }

        public bool Exists(string DbName, string BillNumberID)
        {
            return Any(DbName, "select count(1) from Belrator_BtypeCardBillindex_list where BillNumberID=@id", P("@id", BillNumberID));
        }

        public int Add(string DbName, Model.Belrator_BillIndex_List model)
        {
            // Fields are renamed on the way in: PTypeID_ goes to PTypeID, PDAQty to Qty and
            // UintName to UnitName. The colour, size, price and stock fields of the bill line are
            // not stored.
            return Exec(DbName, "insert into Belrator_BtypeCardBillindex_list(BillNumberID,PTypeID,PTypeName,Qty,UnitID_,UnitName,Comment) values(@BillNumberID,@PTypeID,@PTypeName,@Qty,@UnitID_,@UnitName,@Comment)",
                P("@BillNumberID", model.BillNumberID), P("@PTypeID", model.PTypeID_), P("@PTypeName", model.PTypeName), P("@Qty", model.PDAQty), P("@UnitID_", model.UnitID_),
                P("@UnitName", model.UintName), P("@Comment", model.Comment));
        }

        public bool Update(string DbName, Model.Belrator_CusCard_list model)
        {
            // Matches a single row by Num, not by bill, and returns false when that Num is absent.
            return Exec(DbName, "update Belrator_BtypeCardBillindex_list set PTypeID=@PTypeID,PTypeName=@PTypeName,Qty=@Qty,UnitID_=@UnitID_,UnitName=@UnitName,Comment=@Comment where Num=@Num",
                P("@PTypeID", model.PTypeID), P("@PTypeName", model.PTypeName), P("@Qty", model.Qty), P("@UnitID_", model.UnitID_), P("@UnitName", model.UnitName),
                P("@Comment", model.Comment), P("@Num", model.Num)) > 0;
        }

        public bool Delete(string DbName, string BillNumberID)
        {
            return Exec(DbName, "delete from Belrator_BtypeCardBillindex_list where BillNumberID=@id", P("@id", BillNumberID)) > 0;
        }

        public bool DeleteList(string DbName, string Numlist)
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            // An empty or null Numlist becomes "in ('')".
            return Exec(DbName, "delete from Belrator_BtypeCardBillindex_list where Num in (" + InList(Numlist, ps) + ")", ps.ToArray()) > 0;
        }

        public Model.Belrator_CusCard_list GetModel(string DbName, int Num)
        {
            // There is no column aliasing here, so columns fill the Belrator_CusCard_list
            // properties of the same name, ignoring case.
            return CommonManager.DataTableToList<Model.Belrator_CusCard_list>(Table(DbName, "select top 1 * from Belrator_BtypeCardBillindex_list where Num=@Num", P("@Num", Num))).FirstOrDefault();
        }

        public DataSet GetList(string DbName, string strWhere)
        {
            return Set(DbName, "select * from Belrator_BtypeCardBillindex_list" + Where(strWhere));
        }

        public DataSet GetList(string DbName, int Top, string strWhere, string filedOrder)
        {
            // A Top of zero or less means no row limit, and a blank filedOrder means no order by.
            return Set(DbName, "select " + (Top > 0 ? "top " + Top + " " : "") + "* from Belrator_BtypeCardBillindex_list" + Where(strWhere)
                + (string.IsNullOrWhiteSpace(filedOrder) ? "" : " order by " + filedOrder));
        }

        public int GetRecordCount(string DbName, string strWhere)
        {
            return System.Convert.ToInt32(Table(DbName, "select count(1) from Belrator_BtypeCardBillindex_list" + Where(strWhere)).Rows[0][0]);
        }

        public DataSet GetListByPage(string DbName, string strWhere, string orderby, int startIndex, int endIndex)
        {
            // The default paging order is Num descending, and the bounds are inclusive.
            return Page(DbName, "Belrator_BtypeCardBillindex_list", strWhere, orderby, startIndex, endIndex);
        }
    }
}
