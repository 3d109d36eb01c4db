using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口: 客户、拜访、签到、拍照、公告、登录、注册. 表为安装脚本建的 Belrator_* 表
    /// (客户、职员取自导入的 Belrator_Customer / Belrator_Employee, 与版本无关).
    /// </summary>
    public partial class BasePhoneInterface
    {
        #region 客户
        /// <summary>新增客户, 返回新客户的编号, 失败返回 "error"</summary>
        public string AddBtype(string DbName, string editionname, string Parid, string UserCode, string FullName, string TelAndAddress, string LinkMan1, string LinkMobile1, string LinkTel1, string LinkComment1, string pricetype, string ETypeID, string UpdateReason, string Image1, string Image2, string Image3, string Longitude, string Latitude, string Distance, string LineID, string LoginId, string GatherBTypeID, string EmployeeID, string ClassID, string AreaID, string VisitDay, string LevelID, string ARCredit)
        {
            try
            {
                object id = Table(DbName, "insert into Belrator_Customer (TypeID_,ParID,Sonnum,UserCode,FullName,ETypeID_,AreaID_,Address,Tel,Person,Explain,Comment,BtypeLode,obligate,obligate1,obligate2,obligate3) values ('',@ParID,'0',@UserCode,@FullName,@ETypeID,@AreaID,@Address,@Tel,@Person,@Explain,@Comment,@LineID,@PriceType,@ClassID,@LevelID,@ARCredit);"
                    + " declare @id int set @id=SCOPE_IDENTITY() update Belrator_Customer set TypeID_=convert(varchar(50),@id) where Num=@id;"
                    + " insert into Belrator_Latitude (longitude,latitude,btypeid) values (@Longitude,@Latitude,convert(varchar(50),@id));"
                    + " insert into Belrator_UpdateCustomer (Btypeid,loginid,BtypeName,Image1,Image2,Image3,date,Checkzt,Uploadzt) values (convert(varchar(50),@id),@LoginID,@FullName,@Image1,@Image2,@Image3,@date,'1','1'); select @id",
                    P("@ParID", Parid), P("@UserCode", UserCode), P("@FullName", FullName), P("@ETypeID", EmployeeID), P("@AreaID", AreaID), P("@Address", TelAndAddress),
                    P("@Tel", LinkTel1 + " " + LinkMobile1), P("@Person", LinkMan1), P("@Explain", LinkComment1), P("@Comment", UpdateReason), P("@LineID", LineID),
                    P("@PriceType", pricetype), P("@ClassID", ClassID), P("@LevelID", LevelID), P("@ARCredit", ARCredit), P("@Longitude", Longitude), P("@Latitude", Latitude),
                    P("@LoginID", LoginId), P("@Image1", Image1), P("@Image2", Image2), P("@Image3", Image3), P("@date", DateTime.Now.ToString("yyyy-MM-dd"))).Rows[0][0];
                return Convert.ToString(id);
            }
            catch (Exception)
            {
                return "error";
            }
        }

        /// <summary>记下新增客户 (审核记录, 已上传)</summary>
        public int AddBtypeHistory(string DbName, string LoginID, string Btypeid, string BTypeCode, string BTypeName, string Comment)
        {
            return Exec(DbName, "insert into Belrator_UpdateCustomer (Btypeid,loginid,BtypeName,UpdateReason,date,Checkzt,Uploadzt) values (@Btypeid,@LoginID,@BtypeName,@Comment,@date,'1','1')",
                P("@Btypeid", Btypeid), P("@LoginID", LoginID), P("@BtypeName", BTypeCode + " " + BTypeName), P("@Comment", Comment), P("@date", DateTime.Now.ToString("yyyy-MM-dd")));
        }

        /// <summary>客户门头照片 (Image1..Image3)</summary>
        public DataTable GetData(string DbName, string BTypeid)
        {
            return Table(DbName, "select Image1,Image2,Image3 from Belrator_UpdateCustomer where Btypeid=@Btypeid", P("@Btypeid", BTypeid));
        }

        /// <summary>上传客户修改 (待审核)</summary>
        public bool UploadData(string DbName, string BTypeID, string ETypeID, string OldAddress, string NewAddress, string UpdateReason, string Person, string Mobile, string Image1, string Image2, string Image3, string Longitude, string Latitude, string Distance, string LineID, string LineName, string btypename, string phone, string priceType, string ClassID, string AreaID, string VisitDay, string EmployeeID, string ARCredit, string LocationX, string LocationY, string LevelID)
        {
            return Exec(DbName, "insert into Belrator_UpdateCustomer (Btypeid,loginid,OldAddress,NewAddress,UpdateReason,Person,Mobile,Image1,Image2,Image3,Longitude,Latitude,Distance,LineID,LineName,BtypeName,phone,PriceType,ClassID,AreaID,VisitDay,ETypeID,ARCredit,LocationX,LocationY,LevelID,date,Checkzt,Uploadzt)"
                + " values (@Btypeid,@loginid,@OldAddress,@NewAddress,@UpdateReason,@Person,@Mobile,@Image1,@Image2,@Image3,@Longitude,@Latitude,@Distance,@LineID,@LineName,@BtypeName,@phone,@PriceType,@ClassID,@AreaID,@VisitDay,@ETypeID,@ARCredit,@LocationX,@LocationY,@LevelID,@date,'0','0')",
                P("@Btypeid", BTypeID), P("@loginid", ETypeID), P("@OldAddress", OldAddress), P("@NewAddress", NewAddress), P("@UpdateReason", UpdateReason), P("@Person", Person), P("@Mobile", Mobile),
                P("@Image1", Image1), P("@Image2", Image2), P("@Image3", Image3), P("@Longitude", Longitude), P("@Latitude", Latitude), P("@Distance", Distance), P("@LineID", LineID), P("@LineName", LineName),
                P("@BtypeName", btypename), P("@phone", phone), P("@PriceType", priceType), P("@ClassID", ClassID), P("@AreaID", AreaID), P("@VisitDay", VisitDay), P("@ETypeID", EmployeeID),
                P("@ARCredit", ARCredit), P("@LocationX", LocationX), P("@LocationY", LocationY), P("@LevelID", LevelID), P("@date", DateTime.Now.ToString("yyyy-MM-dd"))) > 0;
        }

        /// <summary>直接改客户资料</summary>
        public bool UpdateBtype(string DbName, string BTypeID, string NewAddress, string UpdateReason, string Person, string Mobile, string btypename, string phone, string EmployeeID, string ARCredit, string priceType)
        {
            return Exec(DbName, "update Belrator_Customer set Address=@Address,Comment=@Comment,Person=@Person,Tel=@Tel,FullName=case when isnull(@FullName,'')='' then FullName else @FullName end,ETypeID_=@ETypeID,obligate3=@ARCredit,obligate=@PriceType where TypeID_=@TypeID",
                P("@Address", NewAddress), P("@Comment", UpdateReason), P("@Person", Person), P("@Tel", phone + " " + Mobile), P("@FullName", btypename), P("@ETypeID", EmployeeID),
                P("@ARCredit", ARCredit), P("@PriceType", priceType), P("@TypeID", BTypeID)) > 0;
        }

        /// <summary>上传客户修改 (未解锁辅助功能), 返回 "true"/"false"</summary>
        public string fzUploadData(string DbName, string EditionName, string BTypeID_, string LoginID, string Address, string Person, string Mobile, string BTypeName, string Phone, string Comment, string PriceTypeid, string UserCode)
        {
            return (Exec(DbName, "insert into Belrator_UpdateCustomer (Btypeid,loginid,NewAddress,Person,Mobile,BtypeName,phone,UpdateReason,PriceType,date,Checkzt,Uploadzt) values (@Btypeid,@loginid,@NewAddress,@Person,@Mobile,@BtypeName,@phone,@UpdateReason,@PriceType,@date,'0','0')",
                P("@Btypeid", BTypeID_), P("@loginid", LoginID), P("@NewAddress", Address), P("@Person", Person), P("@Mobile", Mobile), P("@BtypeName", string.IsNullOrEmpty(UserCode) ? BTypeName : UserCode + " " + BTypeName),
                P("@phone", Phone), P("@UpdateReason", Comment), P("@PriceType", PriceTypeid), P("@date", DateTime.Now.ToString("yyyy-MM-dd"))) > 0).ToString().ToLower();
        }
        #endregion

        #region 客户备忘
        public DataTable LookBTypeNote(string DbName, string LoginID, string BTypeID, string BeginDate, string EndDate, string State, string UserID)
        {
            return Table(DbName, "select n.NoteID,n.UserID,u.LoginName UserName,n.BTypeID,c.FullName BTypeName,n.NoteDate,n.Content,n.State,n.CompleteDate,n.UserID2,u2.LoginName UserName2 from Belrator_BTypeNote n"
                + " left join Belrator_User u on u.LoginID=n.UserID left join Belrator_User u2 on u2.LoginID=n.UserID2 left join Belrator_Customer c on c.TypeID_=n.BTypeID"
                + " where n.NoteDate>=@BeginDate and n.NoteDate<=@EndDate and (isnull(@BTypeID,'')='' or n.BTypeID=@BTypeID) and (isnull(@State,'')='' or n.State=@State) and (isnull(@UserID,'')='' or n.UserID=@UserID) order by n.NoteDate desc",
                P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@BTypeID", BTypeID), P("@State", State), P("@UserID", UserID));
        }

        public bool InsertData(string DbName, string LoginID, string BtypeId, string Content, string Comment)
        {
            return Exec(DbName, "insert into Belrator_BTypeNote (UserID,BTypeID,NoteDate,Content,State,Comment) values (@UserID,@BTypeID,@NoteDate,@Content,'0',@Comment)",
                P("@UserID", LoginID), P("@BTypeID", BtypeId), P("@NoteDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), P("@Content", Content), P("@Comment", Comment)) > 0;
        }

        public bool FinishData(string DbName, string LoginID, string NoteID, string Comment)
        {
            return Exec(DbName, "update Belrator_BTypeNote set State='1',UserID2=@UserID2,CompleteDate=@CompleteDate,Comment=@Comment where NoteID=@NoteID and State='0'",
                P("@UserID2", LoginID), P("@CompleteDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), P("@Comment", Comment), P("@NoteID", NoteID)) > 0;
        }
        #endregion

        #region 拜访
        /// <summary>含该客户的拜访计划</summary>
        public DataSet GetBaiFangData(string DbName, string EditionName, string Btypeid)
        {
            return Set(DbName, "select p.BillDate Billdate,p.ETypeid ETypeID,p.ETypeName Efullname from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_list l on l.BillId=p.BillId where l.Customerid=@Btypeid and p.deleted='0' and l.deleted='0' order by p.BillDate desc", P("@Btypeid", Btypeid));
        }

        /// <summary>该客户期间内手机上传的单据明细</summary>
        public DataSet GetBaiFangSaleReport(string DbName, string Btypeid, string begindate, string enddate)
        {
            return Set(DbName, "select b.Vchcode,b.BillCode Number,b.BillTypeID BillType,b.BillName BillTypename,l.BillQTY Qty,l.BillPrice Price,l.BillTotal Total,b.BillDate Billdate,b.BTypeID_ BTypeID,b.BTypeName Bfullname,l.PTypeID_ PtypeID,l.PTypeName PfullName"
                + " from Belrator_Billindex b join Belrator_Billindex_List l on l.BillNumberID=b.BillNumberID where b.BTypeID_=@Btypeid and b.BillDate>=@begindate and b.BillDate<=@enddate order by b.BillDate desc,l.DetailRowID", P("@Btypeid", Btypeid), P("@begindate", begindate), P("@enddate", enddate));
        }

        public DataSet GetBaiFangCusinfo(string DbName, string Btypeid)
        {
            return Set(DbName, "select c.Num Sort,c.TypeID_ BTypeID,c.FullName Bfullname,c.Address CompanyAddress,c.Tel,t.FullName Typefullname,isnull(c.obligate3,'0') ARTotal,c.Person,c.Tel LinkerTel,"
                + " (select isnull(sum(b.DlySumTotal),0) from Belrator_Billindex b where b.BTypeID_=c.TypeID_) Total from Belrator_Customer c left join Belrator_CustomerUnionType u on u.BTypeid=c.TypeID_ left join Belrator_CustomerSetType t on t.TypeId_=u.TypeID where c.TypeID_=@Btypeid",
                P("@Btypeid", Btypeid));
        }

        /// <summary>拜访动态: 每张计划已签到的客户数</summary>
        public DataSet GetBaiFangLv(string DbName, string eid, string bdate, string edate)
        {
            return Set(DbName, "select p.ETypeid ETypeID,p.ETypeName,p.BillDate,convert(varchar(10),sum(case when l.State='1' then 1 else 0 end))+'/'+convert(varchar(10),count(l.Num)) Finish"
                + " from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_list l on l.BillId=p.BillId and l.deleted='0' where p.deleted='0' and (isnull(@eid,'')='' or p.ETypeid=@eid) and p.BillDate>=@bdate and p.BillDate<=@edate"
                + " group by p.ETypeid,p.ETypeName,p.BillDate order by p.BillDate desc", P("@eid", eid), P("@bdate", bdate), P("@edate", edate));
        }

        /// <summary>计划内客户及其签到, 按拜访状态筛选</summary>
        private DataSet VisitStateList(string DbName, string ename, string bdate, string edate, string BTypeID_, string where)
        {
            return Set(DbName, "select l.Customerid BTypeid,c.FullName Bfullname,c.Address,s.Address QiandaoAddress,s.Time QiandaoDate,p.BillId LodeId,p.Name LodeName,p.ETypeid LodelLoginId,p.ETypeName LodeLoginName"
                + " from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_list l on l.BillId=p.BillId and l.deleted='0' left join Belrator_Customer c on c.TypeID_=l.Customerid"
                + " left join Belrator_Signing s on s.Nub=(select max(Nub) from Belrator_Signing where EmployeeID=p.ETypeid and BtypeID=l.Customerid and Time>=@bdate and Time<=@edate)"
                + " where p.deleted='0' and p.BillDate>=@bdate and p.BillDate<=@edate and (isnull(@ename,'')='' or p.ETypeid=@ename) and (isnull(@BTypeID,'')='' or l.Customerid=@BTypeID) and " + where,
                P("@ename", ename), P("@bdate", bdate), P("@edate", edate), P("@BTypeID", BTypeID_));
        }

        /// <summary>未面谈: 计划内未签到</summary>
        public DataSet JsonGetXuBaifang(string DbName, string ename, string bdate, string edate, string BTypeID_)
        {
            return VisitStateList(DbName, ename, bdate, edate, BTypeID_, "s.Nub is null");
        }

        /// <summary>已面谈: 计划内已签到</summary>
        public DataSet JsonGetXuyifang(string DbName, string ename, string bdate, string edate, string BTypeID_)
        {
            return VisitStateList(DbName, ename, bdate, edate, BTypeID_, "s.Nub is not null");
        }

        /// <summary>未成交: 已签到而期间内该客户无单据</summary>
        public DataSet JsonGetWeifang(string DbName, string ename, string bdate, string edate, string BTypeID_)
        {
            return VisitStateList(DbName, ename, bdate, edate, BTypeID_, "s.Nub is not null and not exists(select 1 from Belrator_Billindex b where b.BTypeID_=l.Customerid and b.BillDate>=@bdate and b.BillDate<=@edate)");
        }

        /// <summary>已成交: 期间内该客户有单据</summary>
        public DataSet JsonGetGuihua(string DbName, string ename, string bdate, string edate, string BTypeID_)
        {
            return VisitStateList(DbName, ename, bdate, edate, BTypeID_, "exists(select 1 from Belrator_Billindex b where b.BTypeID_=l.Customerid and b.BillDate>=@bdate and b.BillDate<=@edate)");
        }

        /// <summary>保存拜访规划 (表头 + 客户), 返回 "true"/"false"</summary>
        public string VisitPlan(string DbName, string LoginID, string LoginName, string BillDate, string BillNumberID, string Name, string Comment, List<Model.JsonClass.VisitPlan> VisitPlan)
        {
            StringBuilder sql = new StringBuilder("delete from Belrator_EmBaiCusPlan_list where BillId=@BillId; delete from Belrator_EmBaiCusPlan where BillId=@BillId;"
                + " insert into Belrator_EmBaiCusPlan (BillId,ETypeid,Name,ETypeName,BillDate,comment,deleted,isstop) values (@BillId,@ETypeid,@Name,@ETypeName,@BillDate,@comment,'0','0');");
            List<SqlParameter> ps = new List<SqlParameter> { P("@BillId", BillNumberID), P("@ETypeid", LoginID), P("@Name", Name), P("@ETypeName", LoginName), P("@BillDate", BillDate), P("@comment", Comment) };
            for (int i = 0; VisitPlan != null && i < VisitPlan.Count; i++)
            {
                sql.Append(" insert into Belrator_EmBaiCusPlan_list (BillId,Customerid,CustomerName,comment,deleted,isstop,State) values (@BillId,@c" + i + ",@n" + i + ",@m" + i + ",'0','0','0');");
                ps.Add(P("@c" + i, VisitPlan[i].BTypeID));
                ps.Add(P("@n" + i, VisitPlan[i].BTypeName));
                ps.Add(P("@m" + i, VisitPlan[i].Comment));
            }
            return (Exec(DbName, "begin tran " + sql + " commit tran", ps.ToArray()) > 0).ToString().ToLower();
        }

        /// <summary>新增拜访 (计划外): 一张计划单加一个客户</summary>
        public bool AddBTypeVisit(string DbName, string BillDate, string EndDate, string PlanDate, string BillNumberID, string UserID, string UserName, List<Model.JsonClass.VisitPlan> Visitplan, string IsHighModle)
        {
            return VisitPlan(DbName, UserID, UserName, PlanDate, BillNumberID, IsHighModle == "1" ? "高级拜访" : "拜访", "", Visitplan) == "true";
        }

        /// <summary>今日需拜访的客户 (计划内未完成), 每页 10 条</summary>
        public DataTable GetWeiBTypeVisitList(string DbName, string LoginID, string ConditionType, string Condition, string CountNub)
        {
            int page = Math.Max(1, Convert.ToInt32(CountNub));
            string where = ConditionType == "1" ? " and c.FullName like @Condition" : ConditionType == "2" ? " and c.Address like @Condition" : "";
            return Table(DbName, "select * from (select row_number() over (order by l.Num) RowNo,p.BillId BillID,l.Customerid BTypeID,c.FullName BTypeName,c.Address,la.longitude Longitude,la.latitude Latitude,l.SignID,l.State,p.BillDate PlanDate,c.Person,c.Tel Mobile,p.Name LodeName,p.BillId LodeID"
                + " from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_list l on l.BillId=p.BillId and l.deleted='0' left join Belrator_Customer c on c.TypeID_=l.Customerid left join Belrator_Latitude la on la.btypeid=l.Customerid"
                + " where p.deleted='0' and p.ETypeid=@LoginID and datediff(day,p.BillDate,getdate())=0 and isnull(l.State,'0')='0'" + where + ") t where RowNo>@begin and RowNo<=@end",
                P("@LoginID", LoginID), P("@Condition", "%" + Condition + "%"), P("@begin", (page - 1) * 10), P("@end", page * 10));
        }

        /// <summary>无法拜访 (跳店): 计划行记为未拜访及原因</summary>
        public bool GetVisitNotSign(string DbName, string LoginID, string BillID, string BTypeID, string LodeID, string ReasonID, string Comment, string Reason)
        {
            return Exec(DbName, "update Belrator_EmBaiCusPlan_list set State='2',NotVisitDate=@Date,comment=@Comment,obgate4=@ReasonID,obgate5=@Reason where BillId=@BillId and Customerid=@BTypeID"
                + " and exists(select 1 from Belrator_EmBaiCusPlan p where p.BillId=@BillId and p.ETypeid=@LoginID)",
                P("@Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), P("@Comment", Comment), P("@ReasonID", ReasonID), P("@Reason", Reason), P("@BillId", string.IsNullOrEmpty(BillID) ? LodeID : BillID), P("@BTypeID", BTypeID), P("@LoginID", LoginID)) > 0;
        }

        /// <summary>期间内计划拜访的全部客户及其状态</summary>
        public DataTable GetAllBaifangData(string DbName, string LoginID, string BeginDate, string EndDate, string BTypeID_)
        {
            return Table(DbName, "select p.BillId BillID,l.Customerid BTypeID,c.FullName BTypeName,c.Address,la.longitude Longitude,la.latitude Latitude,s.Time SignDate,s.Address SignAddress,p.BillId LodeID,p.Name LodeName,p.ETypeid LoginID,p.ETypeName LoginName,"
                + " c.Address CompanyAddress,isnull(l.State,'0') State,p.BillDate PlanDate,u.TypeID ClassID,t.FullName ClassName,c.Person,c.Tel Mobile,c.ETypeID_ ETypeID,e.FullName ETypeName,l.comment [Continue]"
                + " from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_list l on l.BillId=p.BillId and l.deleted='0' left join Belrator_Customer c on c.TypeID_=l.Customerid left join Belrator_Signing s on s.Nub=l.SignID left join Belrator_Latitude la on la.btypeid=l.Customerid"
                + " left join Belrator_CustomerUnionType u on u.BTypeid=l.Customerid left join Belrator_CustomerSetType t on t.TypeId_=u.TypeID left join Belrator_Employee e on e.TypeID_=c.ETypeID_"
                + " where p.deleted='0' and p.ETypeid=@LoginID and p.BillDate>=@BeginDate and p.BillDate<=@EndDate and (isnull(@BTypeID,'')='' or l.Customerid=@BTypeID) order by p.BillDate,l.Num",
                P("@LoginID", LoginID), P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@BTypeID", BTypeID_));
        }

        /// <summary>期间内计划外 (不在本人拜访计划中) 拜访过的客户数</summary>
        public int GetUnPlanVisitCount(string DbName, string LoginID, string BeginDate, string EndDate)
        {
            return Convert.ToInt32(Table(DbName, "select count(distinct s.BtypeID) from Belrator_Signing s where s.EmployeeID=@LoginID and s.Time>=@BeginDate and s.Time<=@EndDate and isnull(s.BtypeID,'')<>''"
                + " and not exists(select 1 from Belrator_EmBaiCusPlan p join Belrator_EmBaiCusPlan_list l on l.BillId=p.BillId where p.ETypeid=@LoginID and l.Customerid=s.BtypeID and p.BillDate>=@BeginDate and p.BillDate<=@EndDate and p.deleted='0')",
                P("@LoginID", LoginID), P("@BeginDate", BeginDate), P("@EndDate", EndDate)).Rows[0][0]);
        }
        #endregion

        #region 签到与行程
        private const string SignCols = "s.Nub,s.EmployeeID,s.EmployeeName,s.DepartmentID,s.DepartmentName,s.BtypeID BtypeId,s.Time,s.EndTime,s.longitude,s.latitude,s.Address,s.Accuracy,s.Comment,s.obligate,s.obligate1,s.obligate2,s.obligate3,"
            + "s.Type QianType,s.LodeID Lodeid,s.OnLineType OnLinetype,s.Mileage,s.DayMileage,s.LoadTime,s.BetweenTime,s.LeaveAddress";

        /// <summary>签到记录; strWhere 为调用方拼好的条件</summary>
        public DataSet BelratorSigningGetList(string DbName, string strWhere)
        {
            return Set(DbName, "select " + SignCols + " from Belrator_Signing s" + Where(strWhere) + " order by s.Nub");
        }

        /// <summary>按签到方式 (SignTimeCount: 空或 0 全部) 取签到记录</summary>
        public DataSet GetListBySignType(string DbName, string strWhere, string SignType)
        {
            return Set(DbName, "select " + SignCols + " from Belrator_Signing s where (isnull(@SignType,'')='' or @SignType='0' or s.SignTimeCount=@SignType)" + (string.IsNullOrWhiteSpace(strWhere) ? "" : " and " + strWhere) + " order by s.Nub", P("@SignType", SignType));
        }

        /// <summary>当日签到次数 (Belrator_SignCount.obligate)</summary>
        public int GetMaxId(string DbName, string EmployeeID, string Time, string SomeID)
        {
            return Convert.ToInt32(Table(DbName, "select isnull(max(convert(int,obligate)),0) from Belrator_SignCount where EmployeeID=@EmployeeID and datediff(day,Time,@Time)=0", P("@EmployeeID", EmployeeID), P("@Time", Time)).Rows[0][0]);
        }

        public bool BelratorSignCountUpdate(string DbName, string EmployeeID, string Time, string obligate)
        {
            return Exec(DbName, "update Belrator_SignCount set obligate=@obligate,CountNum=@obligate where EmployeeID=@EmployeeID and datediff(day,Time,@Time)=0", P("@obligate", obligate), P("@EmployeeID", EmployeeID), P("@Time", Time)) > 0;
        }

        public int Belrator_SignCountAdd(string DbName, Model.Belrator_SignCount model)
        {
            return Exec(DbName, "insert into Belrator_SignCount (EmployeeID,EmployeeName,DepartmentID,DepartmentName,Time,CountNum,obligate) values (@EmployeeID,@EmployeeName,@DepartmentID,@DepartmentName,@Time,@obligate,@obligate)",
                P("@EmployeeID", model.EmployeeID), P("@EmployeeName", model.EmployeeName), P("@DepartmentID", model.DepartmentID), P("@DepartmentName", model.DepartmentName), P("@Time", model.Time), P("@obligate", model.obligate));
        }

        public bool BelratorSignCountExists(string DbName, Model.Belrator_SignCount model)
        {
            return Any(DbName, "select count(1) from Belrator_SignCount where EmployeeID=@EmployeeID and datediff(day,Time,@Time)=0", P("@EmployeeID", model.EmployeeID), P("@Time", model.Time));
        }

        /// <summary>今天在该客户处是否已签退</summary>
        public bool TodayExists(string DbName, Model.Belrator_Signing Signing)
        {
            return Any(DbName, "select count(1) from Belrator_Signing where EmployeeID=@EmployeeID and BtypeID=@BtypeID and Type='1' and datediff(day,Time,getdate())=0", P("@EmployeeID", Signing.EmployeeID), P("@BtypeID", Signing.BtypeId));
        }

        /// <summary>签退: 给今天在该客户处最后一次签到写上离开时间、服务时长、离开地址</summary>
        public bool AddBtypeSign(string DbName, string EtypeId, string BtypeId, string BetweenTime, string LeaveAddress)
        {
            return Exec(DbName, "update Belrator_Signing set EndTime=@EndTime,BetweenTime=@BetweenTime,LeaveAddress=@LeaveAddress where Nub=(select max(Nub) from Belrator_Signing where EmployeeID=@EmployeeID and BtypeID=@BtypeID and datediff(day,Time,getdate())=0)",
                P("@EndTime", DateTime.Now.ToString()), P("@BetweenTime", BetweenTime), P("@LeaveAddress", LeaveAddress), P("@EmployeeID", EtypeId), P("@BtypeID", BtypeId)) > 0;
        }

        /// <summary>服务时长 (分钟): 今天在该客户处最后一次签到至今</summary>
        public string GetBetweenTime(string DbName, Model.Belrator_Signing model)
        {
            DataTable dt = Table(DbName, "select top 1 datediff(minute,Time,getdate()) from Belrator_Signing where EmployeeID=@EmployeeID and BtypeID=@BtypeID and datediff(day,Time,getdate())=0 order by Nub desc", P("@EmployeeID", model.EmployeeID), P("@BtypeID", model.BtypeId));
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "0";
        }

        /// <summary>写一条签到, 返回其编号</summary>
        public int BelratorSigningAdd(string LoginID, string DbName, Model.Belrator_Signing model)
        {
            return Convert.ToInt32(Table(DbName, "insert into Belrator_Signing (EmployeeID,EmployeeName,DepartmentID,DepartmentName,BtypeID,Time,longitude,latitude,Address,Accuracy,Comment,obligate,obligate1,obligate2,obligate3,Type,LodeID,OnLineType,Mileage,DayMileage,LoadTime,BetweenTime)"
                + " values (@EmployeeID,@EmployeeName,@DepartmentID,@DepartmentName,@BtypeID,@Time,@longitude,@latitude,@Address,@Accuracy,@Comment,@obligate,@obligate1,@obligate2,@obligate3,@Type,@LodeID,@OnLineType,@Mileage,@DayMileage,@LoadTime,@BetweenTime); select SCOPE_IDENTITY()",
                P("@EmployeeID", LoginID), P("@EmployeeName", model.EmployeeName), P("@DepartmentID", model.DepartmentID), P("@DepartmentName", model.DepartmentName), P("@BtypeID", model.BtypeId), P("@Time", model.Time),
                P("@longitude", model.longitude), P("@latitude", model.latitude), P("@Address", model.Address), P("@Accuracy", model.Accuracy), P("@Comment", model.Comment), P("@obligate", model.obligate), P("@obligate1", model.obligate1),
                P("@obligate2", model.obligate2), P("@obligate3", model.obligate3), P("@Type", model.QianType), P("@LodeID", model.Lodeid), P("@OnLineType", model.OnLinetype), P("@Mileage", model.Mileage), P("@DayMileage", model.DayMileage),
                P("@LoadTime", model.LoadTime), P("@BetweenTime", model.BetweenTime)).Rows[0][0]);
        }

        /// <summary>在途时长 (分钟): 今天上一次签到离开 (或签到) 至今</summary>
        public string GetLoadTime(string DbName, Model.Belrator_Signing model)
        {
            DataTable dt = Table(DbName, "select top 1 datediff(minute,case when isnull(EndTime,'')='' then Time else EndTime end,getdate()) from Belrator_Signing where EmployeeID=@EmployeeID and datediff(day,Time,getdate())=0 order by Nub desc", P("@EmployeeID", model.EmployeeID));
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "0";
        }

        /// <summary>今天在该客户处是否已有离开时间</summary>
        public bool TodayendtimeExists(string DbName, Model.Belrator_Signing model)
        {
            return Any(DbName, "select count(1) from Belrator_Signing where EmployeeID=@EmployeeID and BtypeID=@BtypeID and isnull(EndTime,'')<>'' and datediff(day,Time,getdate())=0", P("@EmployeeID", model.EmployeeID), P("@BtypeID", model.BtypeId));
        }

        /// <summary>{ 距今天上一次签到的里程, 今天累计里程 } (米)</summary>
        public string[] GetDstance(string DbName, Model.Belrator_Signing model)
        {
            DataTable dt = Table(DbName, "select top 1 longitude,latitude,isnull(DayMileage,'0') DayMileage from Belrator_Signing where EmployeeID=@EmployeeID and datediff(day,Time,getdate())=0 order by Nub desc", P("@EmployeeID", model.EmployeeID));
            if (dt.Rows.Count == 0) return new string[] { "0", "0" };
            double m = Metres(dt.Rows[0]["longitude"].ToString(), dt.Rows[0]["latitude"].ToString(), model.longitude, model.latitude);
            double day;
            double.TryParse(dt.Rows[0]["DayMileage"].ToString(), out day);
            return new string[] { Math.Round(m).ToString(), Math.Round(day + m).ToString() };
        }

        /// <summary>两点间的地面距离 (米); 坐标不是数字时为 0</summary>
        internal static double Metres(string lng1, string lat1, string lng2, string lat2)
        {
            double x1, y1, x2, y2;
            if (!double.TryParse(lng1, out x1) || !double.TryParse(lat1, out y1) || !double.TryParse(lng2, out x2) || !double.TryParse(lat2, out y2)) return 0;
            double r = Math.PI / 180, a = Math.Pow(Math.Sin((y2 - y1) * r / 2), 2) + Math.Cos(y1 * r) * Math.Cos(y2 * r) * Math.Pow(Math.Sin((x2 - x1) * r / 2), 2);
            return 2 * 6371000 * Math.Asin(Math.Sqrt(a));
        }

        /// <summary>业务行程合计: 每人服务时长、在途时长、里程、签到次数</summary>
        public DataTable GetSignTotalDatadal(string btypeid, string DbName, string BeginDate, string EndDate, string LoginID, string UserID)
        {
            return Table(DbName, "select EmployeeID,max(EmployeeName) EmployeeName,sum(case when isnumeric(BetweenTime)=1 then convert(float,BetweenTime) else 0 end) BetweenTime,"
                + " sum(case when isnumeric(LoadTime)=1 then convert(float,LoadTime) else 0 end) LoadTime,sum(case when isnumeric(Mileage)=1 then convert(float,Mileage) else 0 end) Mileage,count(1) SignCount"
                + " from Belrator_Signing where Time>=@BeginDate and Time<=@EndDate and (isnull(@UserID,'')='' or EmployeeID=@UserID) and (isnull(@BtypeID,'')='' or BtypeID=@BtypeID) group by EmployeeID",
                P("@BeginDate", BeginDate), P("@EndDate", EndDate), P("@UserID", UserID), P("@BtypeID", btypeid));
        }

        /// <summary>记下客户最近拜访日期 (Belrator_Customer.obligate6)</summary>
        public bool updateVisitDate(string DbName, string btypeid, string visitDate)
        {
            return Exec(DbName, "update Belrator_Customer set obligate6=@visitDate where TypeID_=@TypeID", P("@visitDate", visitDate), P("@TypeID", btypeid)) > 0;
        }

        /// <summary>最近一次签到; sqlstr 为调用方拼好的 and 条件</summary>
        public DataSet GetBtypeLastSign(string DbName, string sqlstr, string SignType)
        {
            return Set(DbName, "select top 1 s.Type,s.LodeID,s.LoadTime,s.BetweenTime,s.Mileage,s.OnLineType,s.EmployeeID,c.FullName BtypeName,s.DepartmentID,s.DepartmentName,s.Time,s.longitude,s.latitude,s.Address,s.Accuracy,s.Comment,s.EndTime,s.LeaveAddress,s.obligate,s.obligate1,s.obligate3,s.BtypeID"
                + " from Belrator_Signing s left join Belrator_Customer c on c.TypeID_=s.BtypeID where (isnull(@SignType,'')='' or s.Type=@SignType) " + sqlstr + " order by s.Nub desc", P("@SignType", SignType));
        }

        /// <summary>签到照片存为一张拍照单 (单号为该签到编号), 照片存为站点 Images/Sign 下的文件, 单上记其路径; 返回签到编号</summary>
        public string SaveSignImage(string DbName, string Image1, string Image2, string Image3, Model.Belrator_Signing model)
        {
            string nub = Table(DbName, "select isnull(max(Nub),0) from Belrator_Signing where EmployeeID=@EmployeeID", P("@EmployeeID", model.EmployeeID)).Rows[0][0].ToString();
            StringBuilder sql = new StringBuilder("insert into Belrator_UpLoadImage (BillId,Btypeid,ImageTypeID,billdate,GPS,address,etypeid,COMMENT,deleted,isstop) values (@BillId,@Btypeid,'0',@billdate,@GPS,@address,@etypeid,'sign','0','0');");
            List<SqlParameter> ps = new List<SqlParameter> { P("@BillId", nub), P("@Btypeid", model.BtypeId), P("@billdate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), P("@GPS", model.longitude + "," + model.latitude), P("@address", model.Address), P("@etypeid", model.EmployeeID) };
            string[] images = { Image1, Image2, Image3 };
            Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "Sign"));
            for (int i = 0; i < images.Length; i++)
            {
                if (string.IsNullOrEmpty(images[i])) continue;
                string file = "/Images/Sign/" + nub + "_" + (i + 1) + ".jpg";
                File.WriteAllBytes(AppDomain.CurrentDomain.BaseDirectory + file.TrimStart('/'), Convert.FromBase64String(images[i]));
                sql.Append(" insert into Belrator_UpLoadImage_list (BillId,ImageTypeID,Times,ImgIn,DetailRowID,deleted,isstop) values (@BillId,'0'," + (i + 1) + ",@img" + i + "," + (i + 1) + ",'0','0');");
                ps.Add(P("@img" + i, file));
            }
            Exec(DbName, sql.ToString(), ps.ToArray());
            return nub;
        }

        /// <summary>签到完成今日计划中的该客户</summary>
        public bool CompleteVisit(string DbName, string SignID, string LoginID, string BTypeID, string LodeID)
        {
            return Exec(DbName, "update l set State='1',SignID=@SignID from Belrator_EmBaiCusPlan_list l join Belrator_EmBaiCusPlan p on p.BillId=l.BillId where l.Customerid=@BTypeID and p.ETypeid=@LoginID and p.deleted='0' and l.deleted='0'"
                + " and (isnull(@LodeID,'')='' or p.BillId=@LodeID) and datediff(day,p.BillDate,getdate())=0", P("@SignID", SignID), P("@BTypeID", BTypeID), P("@LoginID", LoginID), P("@LodeID", LodeID)) > 0;
        }

        /// <summary>签退: 计划行记下签退的签到编号</summary>
        public bool SigOutVisit(string DbName, string LoginID, string BTypeID, string LodeID)
        {
            return Exec(DbName, "update l set SignID2=(select max(Nub) from Belrator_Signing where EmployeeID=@LoginID and BtypeID=@BTypeID) from Belrator_EmBaiCusPlan_list l join Belrator_EmBaiCusPlan p on p.BillId=l.BillId"
                + " where l.Customerid=@BTypeID and p.ETypeid=@LoginID and p.deleted='0' and (isnull(@LodeID,'')='' or p.BillId=@LodeID) and datediff(day,p.BillDate,getdate())=0", P("@BTypeID", BTypeID), P("@LoginID", LoginID), P("@LodeID", LodeID)) > 0;
        }

        /// <summary>客户还没有坐标时, 以这次签到的位置为客户坐标和地址</summary>
        public void SelectBtypeAddress(string DbName, string BtypeID, string Longitude, string Latitude, string Address)
        {
            Exec(DbName, "if isnull(@btypeid,'')<>'' and not exists(select 1 from Belrator_Latitude where btypeid=@btypeid) begin insert into Belrator_Latitude (longitude,latitude,btypeid) values (@Longitude,@Latitude,@btypeid);"
                + " update Belrator_Customer set Address=@Address where TypeID_=@btypeid and isnull(Address,'')='' end", P("@btypeid", BtypeID), P("@Longitude", Longitude), P("@Latitude", Latitude), P("@Address", Address));
        }

        /// <summary>业务行程: 期间内的签到, 含离客户坐标的距离 (米)</summary>
        public DataTable GetBtypeSignData(string DbName, string starttime, string endtime, string EtypeId, string BtypeId, string loginid)
        {
            DataTable dt = Table(DbName, "select s.Time Date,p.Name LodeName,c.FullName BtypeName,s.EmployeeName LoginName,s.EndTime,s.LeaveAddress,s.Mileage,s.DayMileage,s.BetweenTime,s.LoadTime,s.Address,s.BtypeID BtypeId,s.longitude Longitude,s.latitude Latitude,la.longitude BLongitude,la.latitude BLatitude"
                + " from Belrator_Signing s left join Belrator_Customer c on c.TypeID_=s.BtypeID left join Belrator_EmBaiCusPlan p on p.BillId=s.LodeID left join Belrator_Latitude la on la.btypeid=s.BtypeID"
                + " where s.Time>=@starttime and s.Time<=@endtime and (isnull(@EtypeId,'')='' or s.EmployeeID=@EtypeId) and (isnull(@BtypeId,'')='' or s.BtypeID=@BtypeId) order by s.Nub",
                P("@starttime", starttime), P("@endtime", endtime), P("@EtypeId", EtypeId), P("@BtypeId", BtypeId));
            dt.Columns.Add("Distance");
            foreach (DataRow r in dt.Rows)
            {
                r["Distance"] = Math.Round(Metres(r["Longitude"].ToString(), r["Latitude"].ToString(), r["BLongitude"].ToString(), r["BLatitude"].ToString())).ToString();
            }
            return dt;
        }
        #endregion

        #region 拍照
        /// <summary>拍照列表 (每张照片一行)</summary>
        public DataTable GetPhotoList(string DbName, string bdate, string edate, string imagetype, string userid, string btypeid, string sortid)
        {
            return Table(DbName, "select u.BillId BillNumberID,u.billdate,u.address Address,u.Btypeid BTypeID,c.FullName BTypeName,l.ImageTypeID,t.Typename ImageTypeName,l.Times,u.etypeid userid,e.FullName username,l.ImgIn ImageUrl"
                + " from Belrator_UpLoadImage u join Belrator_UpLoadImage_list l on l.BillId=u.BillId left join Belrator_ImageType t on t.TypelId=l.ImageTypeID left join Belrator_Customer c on c.TypeID_=u.Btypeid left join Belrator_Employee e on e.TypeID_=u.etypeid"
                + " where u.deleted='0' and u.billdate>=@bdate and u.billdate<=@edate and (isnull(@imagetype,'')='' or l.ImageTypeID=@imagetype) and (isnull(@userid,'')='' or u.etypeid=@userid) and (isnull(@btypeid,'')='' or u.Btypeid=@btypeid)"
                + " order by " + (sortid == "1" ? "c.FullName,u.billdate desc" : sortid == "2" ? "l.ImageTypeID,u.billdate desc" : "u.billdate desc"),
                P("@bdate", bdate), P("@edate", edate), P("@imagetype", imagetype), P("@userid", userid), P("@btypeid", btypeid));
        }

        public int UploadImagelistAdd(string DbName, Model.UploadImage_list model)
        {
            return Exec(DbName, "insert into Belrator_UpLoadImage_list (BillId,ImageTypeID,Times,ImgIn,DetailRowID,COMMENT,deleted,isstop) values (@BillId,@ImageTypeID,@Times,@ImgIn,@DetailRowID,@COMMENT,'0','0')",
                P("@BillId", model.BillID), P("@ImageTypeID", model.ImageTypeid), P("@Times", model.Times), P("@ImgIn", model.ImgIn), P("@DetailRowID", model.Detailrowid), P("@COMMENT", model.Comment));
        }

        /// <summary>图片类型; Path 为其保存的子目录</summary>
        public DataTable GetImageTypeById(string DbName, int id)
        {
            return Table(DbName, "select TypelId,Typename,Typeusercode Path from Belrator_ImageType where TypelId=@id and deleted='0'", P("@id", id));
        }

        public bool UploadImageExists(string DbName, string BillNumberID)
        {
            return Any(DbName, "select count(1) from Belrator_UpLoadImage where BillId=@BillId", P("@BillId", BillNumberID));
        }

        public bool UploadImageDelete(string DbName, string BillNumberID)
        {
            return Exec(DbName, "delete from Belrator_UpLoadImage where BillId=@BillId", P("@BillId", BillNumberID)) > 0;
        }

        public bool UpLoadImagelistExists(string DbName, string BillNumberID)
        {
            return Any(DbName, "select count(1) from Belrator_UpLoadImage_list where BillId=@BillId", P("@BillId", BillNumberID));
        }

        public bool UpLoadImagelistDelete(string DbName, string BillNumberID)
        {
            return Exec(DbName, "delete from Belrator_UpLoadImage_list where BillId=@BillId", P("@BillId", BillNumberID)) > 0;
        }

        public int UploadImageAdd(string DbName, Model.UploadImage model)
        {
            return Exec(DbName, "insert into Belrator_UpLoadImage (BillId,Btypeid,ImageTypeID,billdate,DeviceID,GPS,address,etypeid,COMMENT,deleted,isstop) values (@BillId,@Btypeid,'',@billdate,@DeviceID,@GPS,@address,@etypeid,@COMMENT,'0','0')",
                P("@BillId", model.BillID), P("@Btypeid", model.BtypeID), P("@billdate", model.BillDate), P("@DeviceID", model.DeviceID), P("@GPS", model.GPS), P("@address", model.Address), P("@etypeid", model.ETypeID), P("@COMMENT", model.Comment));
        }
        #endregion

        #region 登录、推送设备、客户网、工作日志
        public bool GetLogin(string DbName, string LoginID, string PassWord)
        {
            return Any(DbName, "select count(1) from Belrator_User where LoginID=@LoginID and PassWord=@PassWord and isnull(IsStop,'0')='0' and isnull(Deleted,'0')='0'", P("@LoginID", LoginID), P("@PassWord", PassWord));
        }

        /// <summary>改密码, 旧密码不对时不改; 返回 "true"/"false"</summary>
        public string UpdatePassword(string DbName, string LoginID, string OldPassWord, string NewPassWord)
        {
            return (Exec(DbName, "update Belrator_User set PassWord=@New where LoginID=@LoginID and PassWord=@Old", P("@New", NewPassWord), P("@LoginID", LoginID), P("@Old", OldPassWord)) > 0).ToString().ToLower();
        }

        public bool GetDelarsLogin(string DbName, string UserID, string PassWord)
        {
            return Any(DbName, "select count(1) from Belrator_DealersUser where LoginID=@LoginID and PassWord=@PassWord and isnull(IsStop,'0')='0' and isnull(Deleted,'0')='0'", P("@LoginID", UserID), P("@PassWord", PassWord));
        }

        public string UpdateDelarsPassword(string DbName, string userid, string oldpwd, string newpwd)
        {
            return (Exec(DbName, "update Belrator_DealersUser set PassWord=@New where LoginID=@LoginID and PassWord=@Old", P("@New", newpwd), P("@LoginID", userid), P("@Old", oldpwd)) > 0).ToString().ToLower();
        }

        public bool PigeonExists(string DbName, Model.Pigeon model)
        {
            return Any(DbName, "select count(1) from Belrator_DevicePigeon where IMIE=@IMIE", P("@IMIE", model.IMIE));
        }

        /// <summary>设备重新绑定到登录人</summary>
        public bool PigeonUpdate(string DbName, Model.Pigeon model)
        {
            return Exec(DbName, "update Belrator_DevicePigeon set AccessId=@AccessId,SecretKey=@SecretKey,DeviceToken=@DeviceToken,LoginId=@LoginId,LoginName=@LoginName,TAG=@TAG,Logindate=@Logindate where IMIE=@IMIE",
                P("@AccessId", model.AccessId), P("@SecretKey", model.SecretKey), P("@DeviceToken", model.DeviceToken), P("@LoginId", model.LoginId), P("@LoginName", model.LoginName), P("@TAG", model.TAG), P("@Logindate", model.Logindate), P("@IMIE", model.IMIE)) > 0;
        }

        /// <summary>新设备; deleted='1' 为接收推送</summary>
        public bool AddPigeon(string DbName, Model.Pigeon model)
        {
            return Exec(DbName, "insert into Belrator_DevicePigeon (IMIE,AccessId,SecretKey,DeviceToken,LoginId,LoginName,TAG,Logindate,deleted) values (@IMIE,@AccessId,@SecretKey,@DeviceToken,@LoginId,@LoginName,@TAG,@Logindate,'1')",
                P("@AccessId", model.AccessId), P("@SecretKey", model.SecretKey), P("@DeviceToken", model.DeviceToken), P("@LoginId", model.LoginId), P("@LoginName", model.LoginName), P("@TAG", model.TAG), P("@Logindate", model.Logindate), P("@IMIE", model.IMIE)) > 0;
        }

        public int MyCustomerNetworkAdd(string DbName, Model.MyCustomerNetwork model)
        {
            return Exec(DbName, "insert into Belrator_MyCustomerNetwork (BillNumberID,LoginID,LoginName,CustomID,CustomName,Tel,Person,Typeid,Address,Longitude,Latitude,Comment,Deleted,Isstop) values (@BillNumberID,@LoginID,@LoginName,@CustomID,@CustomName,@Tel,@Person,@Typeid,@Address,@Longitude,@Latitude,@Comment,@Deleted,@Isstop)",
                P("@BillNumberID", model.BillNumberID), P("@LoginID", model.LoginID), P("@LoginName", model.LoginName), P("@CustomID", model.CustomID), P("@CustomName", model.CustomName), P("@Tel", model.Tel), P("@Person", model.Person),
                P("@Typeid", model.TypeName), P("@Address", model.Address), P("@Longitude", model.Longitude), P("@Latitude", model.Latitude), P("@Comment", model.Comment), P("@Deleted", model.Deleted), P("@Isstop", model.Isstop));
        }

        public int MyCustomerCommunicateAdd(string DbName, Model.MyCustomerCommunicate model)
        {
            return Exec(DbName, "insert into Belrator_MyCustomerCommunicate (LoginID,CustomName,Person,Tel,Content,Date) values (@LoginID,@CustomName,@Person,@Tel,@Content,@Date)",
                P("@LoginID", model.LoginID), P("@CustomName", model.CusName), P("@Person", model.Person), P("@Tel", model.Tel), P("@Content", model.Content), P("@Date", model.Date));
        }

        public int PlanAdd(string DbName, Model.Plan model)
        {
            return Exec(DbName, "insert into Belrator_Plan (EmployeeID,EmployeeName,DepartmentID,DepartmentName,Theme,[Time],Content,CustomerID,CustomerName,obligate,obligate1) values (@EmployeeID,@EmployeeName,@DepartmentID,@DepartmentName,@Theme,@Time,@Content,@CustomerID,@CustomerName,@obligate,@obligate1)",
                P("@EmployeeID", model.EmployeeID), P("@EmployeeName", model.EmployeeName), P("@DepartmentID", model.DepartmentID), P("@DepartmentName", model.DepartmentName), P("@Theme", model.Theme),
                P("@Time", model.Time.ToString("yyyy-MM-dd HH:mm:ss")), P("@Content", model.Content), P("@CustomerID", model.CustomerID), P("@CustomerName", model.CustomerName), P("@obligate", model.obligate), P("@obligate1", model.obligate1));
        }

        /// <summary>按调用方给的整条查询取日志</summary>
        public DataSet PlanGetList(string DbName, string strSql)
        {
            return Set(DbName, strSql);
        }
        #endregion

        #region 手机注册、帐套、版本、微信
        /// <summary>
        /// 手机注册: 注册表 (Belrator_Data / Belrator_DealersData) 须在且未停用; 已注册的手机未停用则通过 (IfUpdate="1" 时改登记资料);
        /// 新手机只在在用手机数小于授权人数 RegisterUsercount 时登记. 返回 "已注册"/"试用期", 否则为不通过的原因.
        /// </summary>
        public string PhoneRegister(string DbName, bool Dealers, string Virtual, string IfUpdate, string PhoneNum, string PhoneType, string PhoneTel, string LoginID, string LoginName, string UsePeople)
        {
            string data = Dealers ? "Belrator_DealersData" : "Belrator_Data", users = Dealers ? "Belrator_DealersRegisterUser" : "Belrator_RegisterUser";
            DataTable reg = Table(DbName, "select top 1 isnull(RegisterEndTime,'') RegisterEndTime,isnull(RegisterUsercount,'') RegisterUsercount,isnull(IsStop,'0') IsStop from " + data + " where isnull(Virtual,'')=@Virtual", P("@Virtual", Virtual));
            if (reg.Rows.Count == 0) return "未注册";
            if (reg.Rows[0]["IsStop"].ToString() == "1") return "已停用";
            string state = reg.Rows[0]["RegisterEndTime"].ToString().Trim() == "" ? "试用期" : "已注册";
            SqlParameter[] ps = { P("@Virtual", Virtual), P("@Imie", PhoneNum), P("@Loginid", LoginID), P("@UserName", LoginName), P("@UsePeople", UsePeople), P("@PhoneType", PhoneType), P("@PhoneTel", PhoneTel) };
            DataTable phone = Table(DbName, "select isnull(IsStop,'0') IsStop from " + users + " where Imie=@Imie and isnull(deleted,'0')='0' and isnull(Virtual,'')=@Virtual", ps);
            if (phone.Rows.Count > 0)
            {
                if (phone.Rows[0]["IsStop"].ToString() == "1") return "设备已停用";
                if (IfUpdate == "1")
                {
                    Exec(DbName, "update " + users + " set Loginid=@Loginid,UserName=@UserName,UsePeople=@UsePeople,PhoneType=@PhoneType,PhoneTel=@PhoneTel where Imie=@Imie and isnull(deleted,'0')='0' and isnull(Virtual,'')=@Virtual", Copy(ps));
                }
                return state;
            }
            int seats;
            int.TryParse(reg.Rows[0]["RegisterUsercount"].ToString(), out seats);
            int used = Convert.ToInt32(Table(DbName, "select count(1) from " + users + " where isnull(deleted,'0')='0' and isnull(Virtual,'')=@Virtual", P("@Virtual", Virtual)).Rows[0][0]);
            if (used >= seats) return "用户数已满";
            Exec(DbName, "insert into " + users + " (Guid,Loginid,UserName,UsePeople,Imie,PhoneType,UniqueNum,PhoneTel,IsStop,deleted,Virtual) values (convert(varchar(100),NEWID()),@Loginid,@UserName,@UsePeople,@Imie,@PhoneType,@Imie,@PhoneTel,'0','0',@Virtual)", Copy(ps));
            return state;
        }

        private static SqlParameter[] Copy(SqlParameter[] ps)
        {
            return Array.ConvertAll(ps, p => P(p.ParameterName, p.Value));
        }

        /// <summary>帐套表 (系统库 WltSystemData 的 Belrator_ZT, 在用的), Virtual 为虚拟服务器标识</summary>
        public DataTable GetZTList(string ZTCode, string Virtual)
        {
            return Table("WltSystemData", "select ZTCode,ZTname,EditionType,EditionName,ShowEditionName,SqlDatatBase from Belrator_ZT where State='0' and isnull(Virtual,'')=@Virtual and (@ZTCode is null or ZTCode=@ZTCode) order by Nub",
                P("@Virtual", Virtual), new SqlParameter("@ZTCode", (object)ZTCode ?? DBNull.Value));
        }

        /// <summary>服务器程序的版本 (安装时写入的 SerVer)</summary>
        public string GetServerVersion(string DbName)
        {
            DataTable dt = Table(DbName, "select TypeValues from Belrator_Sysdata where TypeName='SerVer'");
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>验证码须等于帐套唯一值 ZtUnique (只能经校验暗码的 ZtUnique 接口取得)</summary>
        private bool YZMValid(string DbName, string YZM)
        {
            return !string.IsNullOrEmpty(YZM) && YZM == ZtUnique(DbName);
        }

        /// <summary>某类报表权限</summary>
        public DataTable GetListWeChat(string DbName, string UserLimitType, string YZM)
        {
            if (!YZMValid(DbName, YZM)) return new DataTable();
            return Table(DbName, "select Sort,SortName,LimitType,LimitName,LimitValue from Belrator_UserLimitType where LimitType=@LimitType and isnull(Deleted,'0')='0' and isnull(IsUsed,'1')='1' order by SortNum", P("@LimitType", UserLimitType));
        }

        /// <summary>全部报表权限</summary>
        public DataTable GetALLListWeChat(string DbName, string YZM)
        {
            if (!YZMValid(DbName, YZM)) return new DataTable();
            return Table(DbName, "select Sort,SortName,LimitType,LimitName,LimitValue from Belrator_UserLimitType where isnull(Deleted,'0')='0' and isnull(IsUsed,'1')='1' order by Sort,SortNum");
        }

        /// <summary>某一大类 (Sort) 的报表权限</summary>
        public DataTable GetIFListWeChat(string DbName, string UserLimitType, string YZM)
        {
            if (!YZMValid(DbName, YZM)) return new DataTable();
            return Table(DbName, "select Sort,SortName,LimitType,LimitName,LimitValue from Belrator_UserLimitType where Sort=@Sort and isnull(Deleted,'0')='0' and isnull(IsUsed,'1')='1' order by SortNum", P("@Sort", UserLimitType));
        }

        /// <summary>基础资料树的一页 (每页 10 条), 条件为 "列 like @值" 的组合</summary>
        private DataTable BasePage(string DbName, string table, string Parid, string CountNub, string filter, params SqlParameter[] extra)
        {
            int page = Math.Max(1, Convert.ToInt32(CountNub));
            List<SqlParameter> ps = new List<SqlParameter>(extra) { P("@ParID", Parid), P("@begin", (page - 1) * 10), P("@end", page * 10) };
            return Table(DbName, "select * from (select row_number() over (order by UserCode) RowNo,* from " + table + " where (isnull(@ParID,'')='' or ParID=@ParID) and isnull(deleted,'0')='0'" + filter + ") t where RowNo>@begin and RowNo<=@end", ps.ToArray());
        }

        public DataTable WeChatPtypeList(string DbName, string Parid, string UserCode, string FullName, string PY, string Stand, string Type, string CountNub)
        {
            return BasePage(DbName, "(select TypeID_,ParID,Sonnum,UserCode,FullName,NamePy,Standard,Type,Unit1,BarCode,'0' deleted from Belrator_PType) p", Parid, CountNub,
                " and UserCode like @UserCode and FullName like @FullName and NamePy like @PY and isnull(Standard,'') like @Stand and isnull(Type,'') like @Type",
                P("@UserCode", "%" + UserCode + "%"), P("@FullName", "%" + FullName + "%"), P("@PY", "%" + PY + "%"), P("@Stand", "%" + Stand + "%"), P("@Type", "%" + Type + "%"));
        }

        public DataTable WeChatStockList(string DbName, string Parid, string CountNub)
        {
            return BasePage(DbName, "(select TypeID_,ParID,Sonnum,UserCode,FullName,'0' deleted from Belrator_Stock) k", Parid, CountNub, "");
        }

        public DataTable WeChatCustomerList(string DbName, string Parid, string UserCode, string FullName, string Tel, string PY, string CountNub)
        {
            return BasePage(DbName, "(select TypeID_,ParID,Sonnum,UserCode,FullName,NamePy,Address,Tel,Person,'0' deleted from Belrator_Customer) b", Parid, CountNub,
                " and UserCode like @UserCode and FullName like @FullName and isnull(Tel,'') like @Tel and isnull(NamePy,'') like @PY",
                P("@UserCode", "%" + UserCode + "%"), P("@FullName", "%" + FullName + "%"), P("@Tel", "%" + Tel + "%"), P("@PY", "%" + PY + "%"));
        }

        public DataTable WeChatEmployeeList(string DbName, string Parid, string CountNub)
        {
            return BasePage(DbName, "(select TypeID_,ParID,Sonnum,UserCode,FullName,Tel,MoPhone,'0' deleted from Belrator_Employee) e", Parid, CountNub, "");
        }

        public DataTable WeChatDepartmentList(string DbName, string Parid, string CountNub)
        {
            return BasePage(DbName, "(select TypeID TypeID_,ParID,Sonnum,UserCode,FullName,deleted from Department) d", Parid, CountNub, "");
        }

        public DataTable WeChatSTypeList(string DbName, string Parid, string CountNub)
        {
            return BasePage(DbName, "(select TypeID TypeID_,ParID,Sonnum,UserCode,FullName,deleted from SType) s", Parid, CountNub, "");
        }

        public DataTable WeChatBillTypeList(string DbName, string Billtype, string Type, string Typename)
        {
            return Table(DbName, "select BillType,BillTypeID,BillName,Type,TypeName from Belrator_BillName where isnull(Deleted,'0')='0' and (isnull(@BillType,'')='' or BillType=@BillType) and (isnull(@Type,'')='' or Type=@Type) and isnull(TypeName,'') like @TypeName order by BillType",
                P("@BillType", Billtype), P("@Type", Type), P("@TypeName", "%" + Typename + "%"));
        }

        /// <summary>微信号绑定的用户</summary>
        public DataTable WeChatUserList(string DbName, string WechatID)
        {
            return Table(DbName, "select LoginID,LoginName,TypeID_,FullName,ETypeID_,EFullName,STypeID_ from Belrator_User where WeiXinID=@WechatID and isnull(WeiXinIsStop,'0')='0' and isnull(IsStop,'0')='0'", P("@WechatID", WechatID));
        }

        /// <summary>期间内手机上传单据按类型汇总</summary>
        public DataTable WeChatToDayReport(string DbName, string BeginDate, string EndDate)
        {
            return Table(DbName, "select b.BillTypeID,max(b.BillName) BillName,count(1) BillCount,sum(isnull(b.DlySumTotal,0)) Total from Belrator_Billindex b where b.BillDate>=@BeginDate and b.BillDate<=@EndDate group by b.BillTypeID",
                P("@BeginDate", BeginDate), P("@EndDate", EndDate));
        }
        #endregion
    }
}
