/*
 * Reads and writes the detail lines of bills uploaded from phones, one row per line in
 * Belrator_Billindex_List, identified by Num and grouped by BillNumberID. Every method sends its
 * SQL through the BillsDb helpers, and DbName picks the target database. Values travel as
 * parameters, while strWhere and order text are pasted into the SQL as given. Add, Update and
 * GetModel work with Model.Belrator_BillIndex_List, and the list methods return raw DataSets.
 * DelRepeatBill trims duplicate lines of one bill after they are stored.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 数据访问类: 手机上传的单据明细 Belrator_Billindex_List
    /// </summary>
    public class Belrator_BillIndex_List
    {
        public int GetMaxId(string DbName)
        {
            // Returns the next number after the largest Num, or 1 on an empty table, because
            // isnull turns the null max into 0.
            return System.Convert.ToInt32(Table(DbName, "select isnull(max(Num),0)+1 from Belrator_Billindex_List").Rows[0][0]);
        }

        public bool Exists(string DbName, string BillNumberID)
        {
            // True when at least one detail line belongs to the bill.
            return Any(DbName, "select count(1) from Belrator_Billindex_List where BillNumberID=@id", P("@id", BillNumberID));
        }

        public int Add(string EDITIONNAME, string DbName, Model.Belrator_BillIndex_List model)
        {
            // The model's DetailType_ property feeds the DetailType column, and GetModel aliases
            // that column back to DetailType_, so the value survives a round trip. Returns Exec's
            // result unchanged, unlike Update and Delete, which compare it with zero.
            return Exec(DbName, "insert into Belrator_Billindex_List(BillNumberID,DetailRowID,PTypeID_,PTypeName,KTypeID_,KTypeID2_,STypeID_,DetailType,UsedType,ColorID,ColorName,SizeID,SizeName,"
                + "UnitID_,UintNum,UintName,UintRate,PDAQty,PDAPrice,PDADiscount,PDADistPrice,Comment,StockQty,ParBarcode,PackQty)"
                + " values(@BillNumberID,@DetailRowID,@PTypeID_,@PTypeName,@KTypeID_,@KTypeID2_,@STypeID_,@DetailType,@UsedType,@ColorID,@ColorName,@SizeID,@SizeName,"
                + "@UnitID_,@UintNum,@UintName,@UintRate,@PDAQty,@PDAPrice,@PDADiscount,@PDADistPrice,@Comment,@StockQty,@ParBarcode,@PackQty)",
                P("@BillNumberID", model.BillNumberID), P("@DetailRowID", model.DetailRowID), P("@PTypeID_", model.PTypeID_), P("@PTypeName", model.PTypeName),
                P("@KTypeID_", model.KTypeID_), P("@KTypeID2_", model.KTypeID2_), P("@STypeID_", model.STypeID_), P("@DetailType", model.DetailType_), P("@UsedType", model.UsedType),
                P("@ColorID", model.ColorID), P("@ColorName", model.ColorName), P("@SizeID", model.SizeID), P("@SizeName", model.SizeName), P("@UnitID_", model.UnitID_),
                P("@UintNum", model.UintNum), P("@UintName", model.UintName), P("@UintRate", model.UintRate), P("@PDAQty", model.PDAQty), P("@PDAPrice", model.PDAPrice),
                P("@PDADiscount", model.PDADiscount), P("@PDADistPrice", model.PDADistPrice), P("@Comment", model.Comment), P("@StockQty", model.StockQty),
                P("@ParBarcode", model.ParBarcode), P("@PackQty", model.PackQty));
        }

        public bool Update(string DbName, Model.Belrator_BillIndex_List model)
        {
            // Only the product, unit, quantity, price, discount and comment columns change. A line
            // is found by BillNumberID together with DetailRowID, and false means no such line
            // exists.
            return Exec(DbName, "update Belrator_Billindex_List set PTypeID_=@PTypeID_,PTypeName=@PTypeName,UnitID_=@UnitID_,UintName=@UintName,UintRate=@UintRate,PDAQty=@PDAQty,PDAPrice=@PDAPrice,"
                + "PDADiscount=@PDADiscount,PDADistPrice=@PDADistPrice,Comment=@Comment where BillNumberID=@BillNumberID and DetailRowID=@DetailRowID",
                P("@PTypeID_", model.PTypeID_), P("@PTypeName", model.PTypeName), P("@UnitID_", model.UnitID_), P("@UintName", model.UintName), P("@UintRate", model.UintRate),
                P("@PDAQty", model.PDAQty), P("@PDAPrice", model.PDAPrice), P("@PDADiscount", model.PDADiscount), P("@PDADistPrice", model.PDADistPrice), P("@Comment", model.Comment),
                P("@BillNumberID", model.BillNumberID), P("@DetailRowID", model.DetailRowID)) > 0;
        }

        public bool Delete(string DbName, string BillNumberID)
        {
            // Removes every line of the bill at once.
            return Exec(DbName, "delete from Belrator_Billindex_List where BillNumberID=@id", P("@id", BillNumberID)) > 0;
        }

        public bool DeleteList(string DbName, string Numlist)
        {
            List<SqlParameter> ps = new List<SqlParameter>();
            // InList turns "3,5" into "in (@n0,@n1)" and fills ps, which must be passed on with
            // the query.
            return Exec(DbName, "delete from Belrator_Billindex_List where Num in (" + InList(Numlist, ps) + ")", ps.ToArray()) > 0;
        }

        public Model.Belrator_BillIndex_List GetModel(string DbName, int Num)
        {
            // Returns null when no row has this Num.
            return CommonManager.DataTableToList<Model.Belrator_BillIndex_List>(Table(DbName,
                "select top 1 *,DetailType DetailType_ from Belrator_Billindex_List where Num=@Num", P("@Num", Num))).FirstOrDefault();
        }

        public DataSet GetList(string DbName, string strWhere)
        {
            return Set(DbName, "select * from Belrator_Billindex_List" + Where(strWhere));
        }

        public DataSet GetList(string DbName, int Top, string strWhere, string filedOrder)
        {
            // Top 10 gives "select top 10 *". Zero or less returns all rows, and a blank
            // filedOrder adds no order by.
            return Set(DbName, "select " + (Top > 0 ? "top " + Top + " " : "") + "* from Belrator_Billindex_List" + Where(strWhere)
                + (string.IsNullOrWhiteSpace(filedOrder) ? "" : " order by " + filedOrder));
        }

        public int GetRecordCount(string DbName, string strWhere)
        {
            return System.Convert.ToInt32(Table(DbName, "select count(1) from Belrator_Billindex_List" + Where(strWhere)).Rows[0][0]);
        }

        public DataSet GetListByPage(string DbName, string strWhere, string orderby, int startIndex, int endIndex)
        {
            // startIndex and endIndex are 1-based and inclusive; without orderby, rows are
            // numbered by Num descending.
            return Page(DbName, "Belrator_Billindex_List", strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>删除同一单据中重复的明细行(同一 DetailRowID 只留最早的一行)</summary>
        public void DelRepeatBill(string billid, string DbName)
        {
            // Within one bill, the lowest Num of each DetailRowID survives. For example, lines Num
            // 7 and 9 with DetailRowID 1 and Num 8 with DetailRowID 2 leave 7 and 8.
            Exec(DbName, "delete from Belrator_Billindex_List where BillNumberID=@id and Num not in (select min(Num) from Belrator_Billindex_List where BillNumberID=@id group by DetailRowID)",
                P("@id", billid));
        }
    }
}
