/*
 * Reads and writes the header rows of bills uploaded from phones in Belrator_Billindex, and also
 * touches the customer card tables, the Dlyndx draft header and ptype. Every method takes the
 * database name and hands SQL text plus parameters built by P to the static helpers imported from
 * BillsDb. Those helpers are Any for count checks, Exec for writes, Table and Set for reads, and
 * Where, InList and Page for filters, lists and paging. No state is kept between calls, so methods
 * can be called in any order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 数据访问类: 手机上传的单据表头 Belrator_Billindex
    /// </summary>
    public class Belrator_BillIndex
    {
        public bool Ifyanhuobyvchcode(string DbName, string vchcode)
        {
            // Looks up bills by the Vchcode they were accepted into. It is keyed on Vchcode, not
            // on the BillNumberID used by most other methods here.
            return Any(DbName, "select count(1) from Belrator_Billindex where Vchcode=@vchcode", P("@vchcode", vchcode));
        }

        /// <summary>保存单据照片; file 为照片列 BillImage、BillImage2 或 BillImage3</summary>
        public int UpdateBill(string DbName, string Billnumberid, byte[] imageBytes, string file)
        {
            // Only one of three fixed column names is ever concatenated into the SQL text. Any
            // other value, including null, falls back to BillImage; for example "BillImage3" stays
            // as it is and "Photo" becomes BillImage.
            string column = file == "BillImage2" || file == "BillImage3" ? file : "BillImage";
            // The bytes go in a parameter typed SqlDbType.Image. The result is the affected row
            // count, which is 0 when no bill has that BillNumberID.
            return Exec(DbName, "update Belrator_Billindex set " + column + "=@image where BillNumberID=@id",
                new SqlParameter("@image", SqlDbType.Image) { Value = imageBytes }, P("@id", Billnumberid));
        }

        /// <summary>验收: 按验收的内容改写进销存草稿 Dlyndx 中该单据 (vchcode)</summary>
        public bool yanshousql(string DbName, string editionname, string vchcode, string date, string Number, string btypeid, string etypeid, string ktypeid, string ktypeid2, string inputno, string DTypeId,
            string InputNo1, string InputNo2, string InputNo3, string InputNo4, string InputNo5, string BranchId, string BranchId2, string Qty, string Total)
        {
            // Every value arrives as a string. Qty and Total overwrite the Dlyndx header directly
            // and are not recomputed from detail rows. The result is true when at least one Dlyndx
            // row with that Vchcode was rewritten.
            return Exec(DbName, "update Dlyndx set Date=@date,Number=@Number,btypeid=@btypeid,etypeid=@etypeid,ktypeid=@ktypeid,ktypeid2=@ktypeid2,InputNo=@inputno,DTypeId=@DTypeId,"
                + "InputNo1=@InputNo1,InputNo2=@InputNo2,InputNo3=@InputNo3,InputNo4=@InputNo4,InputNo5=@InputNo5,BranchId=@BranchId,BranchId2=@BranchId2,Qty=@Qty,Total=@Total where Vchcode=@vchcode",
                P("@date", date), P("@Number", Number), P("@btypeid", btypeid), P("@etypeid", etypeid), P("@ktypeid", ktypeid), P("@ktypeid2", ktypeid2), P("@inputno", inputno),
                P("@DTypeId", DTypeId), P("@InputNo1", InputNo1), P("@InputNo2", InputNo2), P("@InputNo3", InputNo3), P("@InputNo4", InputNo4), P("@InputNo5", InputNo5),
                P("@BranchId", BranchId), P("@BranchId2", BranchId2), P("@Qty", Qty), P("@Total", Total), P("@vchcode", vchcode)) > 0;
        }

        /// <summary>客户卡明细</summary>
        public DataView GetBtypecard(string DbName, string btypeid)
        {
            // The join yields the detail lines of every card header that belongs to the customer.
            // They are returned as the table's DefaultView.
            return Table(DbName, "select l.BillNumberID,l.PTypeID,l.PTypeName,l.Qty,l.UnitID_,l.UnitName,l.Comment from Belrator_BtypeCardBillindex b join Belrator_BtypeCardBillindex_list l on b.BillNumberID=l.BillNumberID where b.BTypeID=@btypeid",
                P("@btypeid", btypeid)).DefaultView;
        }

        public string gETsTATE(string DbName, string BillNumberID)
        {
            DataTable dt = Table(DbName, "select State from Belrator_Billindex where BillNumberID=@id", P("@id", BillNumberID));
            // Returns an empty string when the bill does not exist. If several rows match, only
            // the first one's State is used.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        public bool Btypecardexists(string DbName, string Btypeid)
        {
            // Checks headers only, so a customer whose card has no detail lines still counts as
            // existing.
            return Any(DbName, "select count(1) from Belrator_BtypeCardBillindex where BTypeID=@btypeid", P("@btypeid", Btypeid));
        }

        public bool BtypecardDelete(string DbName, string Btypeid)
        {
            // Both statements run in one batch, detail rows first. The subquery needs the header
            // rows to find the BillNumberIDs, so deleting the headers first would leave their list
            // rows behind.
            return Exec(DbName, "delete from Belrator_BtypeCardBillindex_list where BillNumberID in (select BillNumberID from Belrator_BtypeCardBillindex where BTypeID=@btypeid);"
                + " delete from Belrator_BtypeCardBillindex where BTypeID=@btypeid", P("@btypeid", Btypeid)) > 0;
        }

        public bool Exists(string DbName, string BillNumberID)
        {
            return Any(DbName, "select count(1) from Belrator_Billindex where BillNumberID=@id", P("@id", BillNumberID));
        }

        /// <summary>
        /// Returns the affected row count. The model names sumQty, sumTotal, Stypeid and Stypeid2
        /// are stored in DlySumQty, DlySumTotal, STypeID_ and STypeID2_.
        /// </summary>
        public int Add(string DbName, Model.Belrator_BillIndex model, string EditionName)
        {
            return Exec(DbName, "insert into Belrator_Billindex(BillNumberID,LoginID,LoginName,BarterType,BillCode,UserTypeID,UserFullName,LoginDate,BillType,BillTypeID,BillDate,BTypeID_,DlySumQty,DlySumTotal,"
                + "STypeID_,STypeID2_,KTypeID_,KTypeID2_,ETypeID_,DTypeID_,Comment,PriceTrack,State,PreferenceMoney,VipCardID,PayATypeID_,PayATypeName,PayMoney,PHID)"
                + " values(@BillNumberID,@LoginID,@LoginName,@BarterType,@BillCode,@UserTypeID,@UserFullName,@LoginDate,@BillType,@BillTypeID,@BillDate,@BTypeID_,@DlySumQty,@DlySumTotal,"
                + "@STypeID_,@STypeID2_,@KTypeID_,@KTypeID2_,@ETypeID_,@DTypeID_,@Comment,@PriceTrack,@State,@PreferenceMoney,@VipCardID,@PayATypeID_,@PayATypeName,@PayMoney,@PHID)",
                P("@BillNumberID", model.BillNumberID), P("@LoginID", model.LoginId), P("@LoginName", model.LoginName), P("@BarterType", model.BarterType), P("@BillCode", model.BillCode),
                P("@UserTypeID", model.UserTypeID), P("@UserFullName", model.UserFullName), P("@LoginDate", model.LoginDate), P("@BillType", model.BillType), P("@BillTypeID", model.BillTypeID),
                P("@BillDate", model.BillDate), P("@BTypeID_", model.BTypeID_), P("@DlySumQty", model.sumQty), P("@DlySumTotal", model.sumTotal), P("@STypeID_", model.Stypeid),
                P("@STypeID2_", model.Stypeid2), P("@KTypeID_", model.KTypeID_), P("@KTypeID2_", model.KTypeID2_), P("@ETypeID_", model.ETypeID_), P("@DTypeID_", model.DTypeID_),
                P("@Comment", model.Comment), P("@PriceTrack", model.PriceTrack), P("@State", model.State), P("@PreferenceMoney", model.PreferenceMoney), P("@VipCardID", model.VipCardID),
                P("@PayATypeID_", model.PayATypeID_), P("@PayATypeName", model.PayATypeName), P("@PayMoney", model.PayMoney), P("@PHID", model.PHID));
        }

        public DataTable ToDataTable(System.Collections.IList list)
        {
            // Passes straight through to CommonManager.ToDataTable.
            return CommonManager.ToDataTable(list);
        }

        public bool Update(string DbName, Model.Belrator_BillIndex model)
        {
            // Rewrites only the edited header fields and State. Login, bill type, payment, VIP and
            // PHID columns, as well as the photo columns, keep their stored values.
            return Exec(DbName, "update Belrator_Billindex set BillCode=@BillCode,BillDate=@BillDate,BTypeID_=@BTypeID_,KTypeID_=@KTypeID_,KTypeID2_=@KTypeID2_,ETypeID_=@ETypeID_,DTypeID_=@DTypeID_,"
                + "DlySumQty=@DlySumQty,DlySumTotal=@DlySumTotal,PreferenceMoney=@PreferenceMoney,Comment=@Comment,State=@State where BillNumberID=@BillNumberID",
                P("@BillCode", model.BillCode), P("@BillDate", model.BillDate), P("@BTypeID_", model.BTypeID_), P("@KTypeID_", model.KTypeID_), P("@KTypeID2_", model.KTypeID2_),
                P("@ETypeID_", model.ETypeID_), P("@DTypeID_", model.DTypeID_), P("@DlySumQty", model.sumQty), P("@DlySumTotal", model.sumTotal), P("@PreferenceMoney", model.PreferenceMoney),
                P("@Comment", model.Comment), P("@State", model.State), P("@BillNumberID", model.BillNumberID)) > 0;
        }

        public bool Delete(string DbName, int Num)
        {
            // Deletes by the Num column rather than by BillNumberID, as the overload below does.
            return Exec(DbName, "delete from Belrator_Billindex where Num=@Num", P("@Num", Num)) > 0;
        }

        public bool Delete(string DbName, string BillNumberID)
        {
            return Exec(DbName, "delete from Belrator_Billindex where BillNumberID=@id", P("@id", BillNumberID)) > 0;
        }

        public bool DeleteList(string DbName, string Numlist)
        {
            // InList fills this list with one parameter per item in Numlist while it builds the
            // placeholder text.
            List<SqlParameter> ps = new List<SqlParameter>();
            // C# evaluates arguments left to right, so the IN text, and with it the parameters,
            // exist before ps.ToArray() copies the list.
            return Exec(DbName, "delete from Belrator_Billindex where Num in (" + InList(Numlist, ps) + ")", ps.ToArray()) > 0;
        }

        public Model.Belrator_BillIndex GetModel(string DbName, int Num)
        {
            // The aliases give the columns the names of the model's properties, so DataTableToList
            // can fill sumQty, sumTotal, Stypeid and Stypeid2. FirstOrDefault returns null when no
            // row has that Num.
            return CommonManager.DataTableToList<Model.Belrator_BillIndex>(Table(DbName,
                "select top 1 *,DlySumQty sumQty,DlySumTotal sumTotal,STypeID_ Stypeid,STypeID2_ Stypeid2 from Belrator_Billindex where Num=@Num", P("@Num", Num))).FirstOrDefault();
        }

        public DataSet GetList(string DbName, string strWhere)
        {
            // strWhere is SQL text passed through Where, not a parameter value.
            return Set(DbName, "select * from Belrator_Billindex" + Where(strWhere));
        }

        public DataSet GetList(string DbName, int Top, string strWhere, string filedOrder)
        {
            // Top of 0 or less drops the TOP clause; for example Top=10 gives "select top 10 *
            // from Belrator_Billindex". A blank filedOrder leaves the result unordered.
            return Set(DbName, "select " + (Top > 0 ? "top " + Top + " " : "") + "* from Belrator_Billindex" + Where(strWhere)
                + (string.IsNullOrWhiteSpace(filedOrder) ? "" : " order by " + filedOrder));
        }

        public int GetRecordCount(string DbName, string strWhere)
        {
            // A count query always returns exactly one row, so Rows[0][0] exists even when nothing
            // matches.
            return System.Convert.ToInt32(Table(DbName, "select count(1) from Belrator_Billindex" + Where(strWhere)).Rows[0][0]);
        }

        public DataSet GetListByPage(string DbName, string strWhere, string orderby, int startIndex, int endIndex)
        {
            // Paging is left entirely to the Page helper, with startIndex and endIndex passed
            // through unchanged.
            return Page(DbName, "Belrator_Billindex", strWhere, orderby, startIndex, endIndex);
        }

        /// <summary>商品的父级</summary>
        public string GetDtypeId(string DbName, string typeid)
        {
            // Reads the ParID of the product row. An empty string is returned when the typeid is
            // not in ptype.
            DataTable dt = Table(DbName, "select ParID from ptype where typeid=@typeid", P("@typeid", typeid));
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }
    }
}
