using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using Maticsoft.DBUtility;


namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:Belrator_Pigeon
    /// </summary>    

    public class Belrator_Pigeon
    {
        /// <summary>
        /// 得到提醒状态
        /// </summary>
        /// <param name="type"></param>
        public DataTable GetBillPigeonBytype(string type)
        {

            DataTable dt = new DataTable();
            string sql = " SELECT * FROM  Belrator_PigeonConfig where BillType='" + SqlText(type) + "'";
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }


        /// <summary>
        /// 得到提醒状态
        /// </summary>
        public DataTable GetBillPigeon()
        {

            DataTable dt = new DataTable();
            string sql = " SELECT * FROM  Belrator_PigeonConfig";
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        /// <summary>
        /// 获取内容、标题
        /// </summary>
        public DataTable GetNoticeById()
        {

            DataTable dt = new DataTable();
            // This takes no id. It returns the notice with the highest num, or an empty table when
            // there is none.
            string sql = " SELECT top 1 NoticeTitle,Content, EmployeeID FROM  Belrator_ManageNotice order by num desc ";
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }

        public bool deleted(string nub)
        {
            StringBuilder strSql = new StringBuilder();
            // Rows with deleted='1' are the ones GetPigeonLoginId, GetPigeonByid and
            // GetBillPigeonByid return, so '0' takes the device out of them. Every row with this
            // IMIE changes, and true means at least one did.
            strSql.Append(" update Belrator_DevicePigeon set deleted='0' where IMIE='" + SqlText(nub) + "'");
            int i = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public bool ifdeleted(string nub)
        {
            StringBuilder strSql = new StringBuilder();
            // Setting '1' puts every device row with this IMIE back in the lists that filter on
            // deleted='1'. Returns false when no row has that IMIE.
            strSql.Append(" update Belrator_DevicePigeon set deleted='1' where IMIE='" + SqlText(nub) + "'");
            int i = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public DataTable GetPigeon()
        {

            DataTable dt = new DataTable();
            // The left joins keep devices that have no registered user or no login, with nulls in
            // UserName, PhoneTel and LoginCode.
            string sql = @"  SELECT wd.*,wr.UsePeople UserName,PhoneTel,logn.LoginCode  FROM  Belrator_DevicePigeon wd LEFT JOIN  Belrator_RegisterUser wr ON wd.IMIE=wr.Imie  left join belrator_user logn on  wd.LoginId=logn.LoginID ";
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }

        public DataTable GetPigeonLoginId(string loginid)
        {
            DataTable dt = new DataTable();
            string sql = " SELECT * FROM  Belrator_DevicePigeon where loginid='" + SqlText(loginid) + "' and deleted='1' ";
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        public DataTable GetPigeonByid(string eid)
        {

            DataTable dt = new DataTable();
            // The WHERE on wu.TypeID_ drops devices whose loginid has no belrator_user row, so the
            // left join behaves as an inner join here.
            string sql = " select * from Belrator_DevicePigeon p left join belrator_user  wu on  wu.LoginID=p.loginid where wu.TypeID_='" + SqlText(eid) + "' and P.deleted='1' ";
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }
        public DataTable GetBillPigeonByid(string lid)
        {

            DataTable dt = new DataTable();
            // The WHERE on wu.LoginID means only devices with a matching belrator_user row come
            // back.
            string sql = " select * from Belrator_DevicePigeon p left join belrator_user  wu on  wu.LoginID=p.loginid where wu.LoginID='" + SqlText(lid) + "' and P.deleted='1' ";
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }



        public DataTable GetOrderBillInfo(string editionname)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981": 
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981": 
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // Every branch aliases its columns to the same names: Billcode, BillNumberId,
                    // btypeid, BillDate, Comment, VchType, vfullname, FullName and zt. Callers can
                    // therefore read any edition alike, and a new branch must keep these names.
                    // top 1 with the descending id returns only the newest order, or an empty
                    // table when there is none.
                    sql = " select top 1 OrderIndex.Billcode,OrderIndex.billNumberId,OrderIndex.btypeid,OrderIndex.BillDate,OrderIndex.comment, OrderIndex.BillType VchType,BillName.BillName vfullname,employee.FullName,'保存' zt  from OrderIndex  left join employee on employee.typeId=OrderIndex.checke  left join BillName on BillName.Billtype=OrderIndex.BillType order by BillNumberId desc ";
                    break;
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // Only this edition family derives zt from draft. The other branches report
                    // every order as 保存.
                    sql = "   select top 1 DlyNdxOrder.Number Billcode,DlyNdxOrder.Vchcode BillNumberId,DlyNdxOrder.btypeid,DlyNdxOrder.Date BillDate,DlyNdxOrder.Comment, DlyNdxOrder.VchType,Vchtype.vname vfullname, employee.eFullName FullName,case when draft='1' then '保存' else '过账' end zt  from DlyNdxOrder  left join employee on employee.etypeid=DlyNdxOrder.InputNo left join Vchtype on Vchtype.vchtype=DlyNdxOrder.VchType   order by Vchcode desc  ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    sql = " select top 1 DlyndxOrder.Number Billcode,DlyndxOrder.Vchcode BillNumberId,DlyndxOrder.btypeid,DlyndxOrder.Date BillDate,DlyndxOrder.summary Comment,Vchtype. fullname vfullname, DlyndxOrder.VchType,employee.FullName FullName,'保存' zt  from DlyndxOrder  left join employee on employee.typeid=DlyndxOrder.InputNo left join Vchtype on Vchtype.vchtype=DlyndxOrder.VchType  order by Vchcode desc ";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    sql = "   select top 1 DlyndxOrder.Number Billcode,DlyNdxOrder.Vchcode BillNumberId,DlyNdxOrder.BtypeId,DlyNdxOrder.Date BillDate,DlyNdxOrder.Comment, DlyndxOrder.VchType,Vchtype.Name vfullname, employee.FullName FullName,'保存' zt  from DlyndxOrder  left join employee on employee.typeid=DlyndxOrder.InputNo left join Vchtype on Vchtype.vchtype=DlyndxOrder.VchType   order by Vchcode desc ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "QFBJII72":
                    // These editions keep a record number (brec) on the bill rather than the type
                    // id, so btypeid is looked up in btype through brec.
                    sql = "  select top 1 OrderIndex.Billcode,OrderIndex.BillID BillNumberId,btype.typeId btypeid,OrderIndex.BillDate,OrderIndex.comment,BillType.billName vfullname, OrderIndex.BillType VchType,employee.FullName,'保存' zt  from OrderIndex  left join employee on employee.typeId=OrderIndex.CheckEID left join BillType on OrderIndex.BillType=BillType.billtype left join btype on btype.rec=OrderIndex.brec  order by BillID desc ";
                    break;

                // An edition not listed leaves sql empty. Each method keeps its own edition list
                // and the lists differ, so a new edition must be added to every method that should
                // support it.
                default:
                    break;
            }
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }


        public bool Deleted(string Nub)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike deleted and ifdeleted, this removes the device rows outright. Returns false
            // when no row had that IMIE.
            strSql.Append(" DELETE FROM  Belrator_DevicePigeon WHERE  imie='" + SqlText(Nub) + "' ");
            int i = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool Update(string loginid, string loginname, string imie)
        {
            StringBuilder strSql = new StringBuilder();
            // Rebinds every device row with this IMIE to the given login. Returns false when no
            // such row exists.
            strSql.Append("update Belrator_DevicePigeon set LoginId='" + SqlText(loginid) + "' ," + "LoginName='" + SqlText(loginname) + "' ");
            strSql.Append(" where imie='" + SqlText(imie) + "' ");
            int i = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (i > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        ///获取单据的Billcode、BillNumberId、btypeid、billdate、btypeid、FullName，用于微联管家监测单据状态
        /// </summary>
        /// <returns></returns>
        public DataTable GetBillInfo(string editionname)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // The columns use the same aliases as GetOrderBillInfo. Here zt is 保存 for
                    // drafts and 过账 for anything else.
                    sql = "  select top 1 BillIndex.Billcode,BillIndex.BillNumberId,BillIndex.btypeid,BillIndex.BillDate,BillIndex.Comment, billindex.BillType VchType,BillName.BillName vfullname, employee.FullName,case when draft='1' then '保存' else '过账' end zt  from BillIndex  left join employee on employee.typeId=billindex.checke left join BillName on BillName.Billtype=BillIndex.BillType  order by BillNumberId desc ";
                    break;
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    sql = "   select top 1 Dlyndx.Number Billcode,Dlyndx.Vchcode BillNumberId,Dlyndx.btypeid,Dlyndx.Date BillDate,Dlyndx.Comment,Vchtype.vname vfullname, Dlyndx.VchType,employee.eFullName FullName,case when draft='1' then '保存' else '过账' end zt  from Dlyndx  left join employee on employee.etypeid=Dlyndx.InputNo left join Vchtype on Vchtype.vchtype=Dlyndx.VchType  order by Vchcode desc   ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    // The FZ editions share this bill query with the CMB family, although
                    // GetOrderBillInfo gives them their own order query.
                    sql = " select top 1 Dlyndx.Number Billcode,Dlyndx.Vchcode BillNumberId,Dlyndx.btypeid,Dlyndx.DATE BillDate,Dlyndx.summary Comment, Vchtype.fullname vfullname, Dlyndx.VchType,employee.FullName FullName,case when draft='1' then '保存' else '过账' end zt  from Dlyndx  left join employee on employee.typeid=Dlyndx.InputNo left join Vchtype on Vchtype.vchtype=Dlyndx.VchType  order by Vchcode desc ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "QFBJII72":
                    sql = " select top 1 BillIndex.Billcode,BillIndex.BillID BillNumberId,btype.typeId btypeid,BillIndex.billdate,BillIndex.Comment, BillType.billName vfullname, billindex.BillType VchType,employee.FullName,case when draft='1' then '保存' else '过账' end zt  from BillIndex  left join employee on employee.typeId=billindex.checke left join BillType on BillIndex.BillType=BillType.billtype left join btype on btype.rec=billindex.brec  order by BillID desc  ";
                    break;                
                default:
                    break;
            }
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }


        /// <summary>
        ///获取工作助手的单据的Billcode、BillNumberId、btypeid、billdate、btypeid、FullName，用于微联管家监测单据状态
        /// </summary>
        /// <returns></returns>
        public DataTable GetOURBillInfo(string editionname)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // All editions read the add-on's own Belrator_BillIndex; only the table that
                    // supplies the bill type name differs. FullName is the login name, and zt is
                    // always 保存.
                    sql = "  select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,BillName.BillName vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存'  zt   from Belrator_BillIndex  left join BillName on BillName.Billtype =Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc   ";
                    break;
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    sql = "   select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,Vchtype.vname vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存' zt   from Belrator_BillIndex  left join Vchtype on Vchtype.vchtype=Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc    ";
                    break;
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    sql = " select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,vchtype.name vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存' zt   from Belrator_BillIndex  left join Vchtype  on Vchtype.vchtype =Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc   ";
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "QFBJII72":
                    sql = " select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,BillType.billName vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存'  zt   from Belrator_BillIndex  left join BillType  on BillType.billtype =Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc   ";
                    break;
                default:
                    break;
            }
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }


        /// <summary>
        ///获取单据的审核人ETypeID，用于微联管家监测单据状态
        /// </summary>
        /// <returns></returns>
        public DataTable GetShenHe(string editionname, string vchtype)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // Every edition returns the steps ordered by level with the same three columns
                    // (InputLevel, ETypeID, efullname), so the first row is the first approver.
                    // The left join keeps a step whose employee is missing, with a null name.
                    sql = "select InputLevel,InputLevel.ETypeID,efullname from InputLevel left join employee on employee.etypeid=InputLevel.ETypeID   where VchType='" + SqlText(vchtype) + "' order BY InputLevel ";
                    break;
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    sql = " select AuditingStep InputLevel,ETypeID,FullName efullname from AuditingFlowdetail left join employee on employee.typeId=ETypeID where BillType='" + SqlText(vchtype) + "' order by AuditingStep ";
                    break;
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    sql = " select [AuditDetail-E].Leveal InputLevel,ETypeID,FullName efullname from [AuditDetail-E] left join Employee on employee.typeId=EtypeID where Vchtype='" + SqlText(vchtype) + "' order by [AuditDetail-E].Leveal ";
                    break;
                default:
                    break;
            }
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }

        public DataTable GetBillState(string editionname, string vchcode, string operatorid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop106":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // AudType comes from StateCode & LevelCode. LevelCode has one bit per approval
                    // level above the first, and StateCode has one bit per filled approver slot
                    // plus the low bit. For example, InputN 3 gives LevelCode 6. With InputNo2
                    // filled and InputNo3 empty, StateCode is 3, and 3 & 6 = 2, which is neither 0
                    // nor 6, so the bill is 审核中. With both filled, 7 & 6 = 6 and the bill is 审核完成.
                    strSql.Append(" select  AudType = (CASE StateCode & LevelCode WHEN 1 THEN '普通单据'  ");
                    strSql.Append("\t WHEN 0         THEN '待审核' ");
                    strSql.Append("\t WHEN LevelCode THEN '审核完成' ");
                    strSql.Append("\t ELSE '审核中' END)  from ( ");
                    // InputN 2, 3, 4 and 5 map to masks 2, 6, 14 and 30, which cover bits 2 up to
                    // 2^(n-1). Any other InputN gives 1, which meets only the always-set low bit
                    // of StateCode and so reads as 普通单据.
                    strSql.Append(" SELECT  LevelCode = (CASE c.InputN WHEN 2 THEN 2 ");
                    strSql.Append("   WHEN 3 THEN 6 ");
                    strSql.Append("  WHEN 4 THEN 14 ");
                    strSql.Append("  WHEN 5 THEN 30 ");
                    strSql.Append("   ELSE 1 END   ), ");
                    strSql.Append(" StateCode = 1  ");
                    // Only an exactly empty slot counts as unfilled. A NULL slot does not match ''
                    // and falls to ELSE, so it adds its bit like a filled one.
                    strSql.Append("  + CASE a.InputNo2 WHEN '' THEN 0 ELSE 2 END ");
                    strSql.Append(" + CASE a.InputNo3 WHEN '' THEN 0 ELSE 4 END ");
                    strSql.Append(" + CASE a.InputNo4 WHEN '' THEN 0 ELSE 8 END ");
                    strSql.Append(" + CASE a.InputNo5 WHEN '' THEN 0 ELSE 16 END ");
                    // The BakDly join keeps only bills that have rows there. Together with Draft =
                    // 1 and the operator filter, this means a posted bill returns no rows instead
                    // of a state. So does a bill the operator did not make, is not an approver of,
                    // and has no approval level for.
                    strSql.Append(" FROM Dlyndx a,(SELECT DISTINCT Vchcode FROM BakDly ) b, Vchtype c    ");
                    strSql.Append(" WHERE a.vchcode = b.vchcode and a.vchtype = c.vchtype \t  ");
                    strSql.Append("AND a.Draft = 1  and   a.Vchcode='" + SqlText(vchcode) + "'  ");
                    strSql.Append(" AND (a.InputNo = '" + SqlText(operatorid) + "' or a.InputNo2 = '" + SqlText(operatorid) + "' or  a.InputNo3 = '" + SqlText(operatorid) + "'  ");
                    strSql.Append(" or a.InputNo4 = '" + SqlText(operatorid) + "' or  a.InputNo5 = '" + SqlText(operatorid) + "' OR a.VchType IN  ");
                    strSql.Append(" (SELECT DISTINCT VchType FROM InputLevel WHERE ETypeID = '" + SqlText(operatorid) + "')) ");
                    strSql.Append(" )b ");
                    break;
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // IfAudit 0, 1 and -1 each have their own label. Any other value, NULL
                    // included, reads as 无需审核.
                    strSql.Append(" select \tCASE ");
                    strSql.Append("\t\tWHEN IfAudit = 0  THEN '待 审 核' ");
                    strSql.Append("\t\tWHEN IfAudit = 1  THEN '审核通过' ");
                    strSql.Append("\t\tWHEN IfAudit = -1 THEN '审核不通过' ");
                    strSql.Append("\t\tELSE '无需审核' END AudType from BillIndex where BillNumberId='" + SqlText(vchcode) + "' ");
                    break;
                case "CMBV145":
                case "CMBV148":
                case "CMBV145J":
                case "CMNET148":
                    // These editions build the state in memory and return early, so the shared
                    // query after the switch never runs for them.
                    if (!dt.Columns.Contains("AudType"))
                    {
                        dt.Columns.Add("AudType", typeof(string));
                    }
                    string AudType = "";

                    string str6 = "  select * from V_BillAuditDetailRecord where Vchcode='" + SqlText(vchcode) + "'";
                    DataTable dtall6 = DbHelperSQL.Query(str6).Tables[0];

                    // Each count is filtered to one IsAudit value and grouped by it, so the result
                    // has either one row or none.
                    string str5 = "  select COUNT(*) as count,IsAudit from V_BillAuditDetailRecord where Vchcode='" + SqlText(vchcode) + "' and IsAudit='0' group by IsAudit";
                    DataTable dt5 = DbHelperSQL.Query(str5).Tables[0];

                    string str4 = "  select COUNT(*) as count,IsAudit from V_BillAuditDetailRecord where Vchcode='" + SqlText(vchcode) + "' and IsAudit='1' group by IsAudit";
                    DataTable dt4 = DbHelperSQL.Query(str4).Tables[0];


                    // Say the view holds n records for the bill. If all n have IsAudit='0', the
                    // state is 未审核. If all n have IsAudit='1', it is 审核完成. Any mix gives 审核未完成. If
                    // the view has no rows for the bill, both counts are empty and one row with an
                    // empty AudType is returned.
                    if (dt5.Rows.Count > 0)
                    {
                        if (int.Parse(dt5.Rows[0]["count"].ToString()) == dtall6.Rows.Count)
                        {
                            AudType = "未审核";
                        }
                        else 
                        {
                            AudType = "审核未完成";                        
                        }                        
                    }
                    if (dt4.Rows.Count > 0)
                    {
                        if (int.Parse(dt4.Rows[0]["count"].ToString()) == dtall6.Rows.Count)
                        {
                            AudType = "审核完成";
                        }
                        else
                        {
                            AudType = "审核未完成";    
                        }                        
                    }
                    // The table has the single AudType column, so the row is filled from this one
                    // value.
                    dt.Rows.Add(AudType);
                    return dt;
                default:
                    break;
            }
            dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
            return dt;
        }

        public DataTable GetVchtype(string editionname)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // Only the listed bill types are offered for reminders. The left join keeps
                    // types that have no config row, with null zt, loginid and loginname.
                    sql = " select vchtype billtype,vname BillName,wb.zt,wb.loginid,wb.loginname  from Vchtype left join Belrator_PigeonConfig wb on wb.BillType=vchtype.vchtype where vchtype!='0' and (vchtype='4' or  vchtype='7'  or  vchtype='8' or  vchtype='11' or  vchtype='34'  or  vchtype='35' or  vchtype='36'  or vchtype='19' or vchtype='152' or vchtype='154' ) ";
                    break;
                case "ERPV341":
                case "ERPV3II60":
                case "ERPV3II63":
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop815":
                case "ERPA8Top82":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    sql = " select BillName.billtype,BillName.BillName ,wb.zt,wb.loginid,wb.loginname from BillName left join Belrator_PigeonConfig wb on wb.BillType=BillName.billtype where BillName.billtype!='0' and (BillName.billtype='4' or BillName.billtype='300' or BillName.billtype='301' or BillName.billtype='11' or BillName.billtype='34'  or BillName.billtype='158' or BillName.billtype='36' or BillName.billtype='35' )";
                    break; 
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "QFBJII72":
                    sql = "select BillType.billtype,BillType.billName ,wb.zt,wb.loginid,wb.loginname from BillType left join Belrator_PigeonConfig wb on wb.BillType=BillType.billtype  where ( BillType.billtype='4' or BillType.billtype='300' or BillType.billtype='301' or BillType.billtype='11' or BillType.billtype='34' or BillType.billtype='158' or BillType.billtype='36' or BillType.billtype='35') ";
                    break;
                case "FZPJV10":
                case "FZSJ20":
                case "FZSJ32":
                case "FZSII452":
                case "FZSII51orTop51":
                case "FZNetII64":
                case "FZNetII66":
                case "FZNetII81":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZSIIV30":
                case "FZBANV30":
                    sql = " select vchtype billtype,name billName,wb.zt,wb.loginid,wb.loginname from Vchtype left join Belrator_PigeonConfig wb on wb.BillType=Vchtype.vchtype where vchtype!=0  and ( vchtype='4' or vchtype='150' or vchtype='151' or vchtype='11' or vchtype='34'  or vchtype='158' or vchtype='36' or vchtype='35'   )";
                    break;
                case "CMBV88":
                case "CMBV111":
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                    sql = " select vchtype billtype,name billName,wb.zt,wb.loginid,wb.loginname from Vchtype left join Belrator_PigeonConfig wb on wb.BillType=Vchtype.vchtype where vchtype!=0  and ( vchtype='4' or vchtype='150' or vchtype='151' or vchtype='11' or vchtype='34'  or vchtype='158' or vchtype='36' or vchtype='35' or vchtype='16'  or vchtype='166'   or vchtype='162'  )";
                    break;
                default:
                    break;
            }
            dt = DbHelperSQL.Query(sql).Tables[0];
            return dt;
        }



        /// <summary>
        ///获取单据监测表
        /// </summary>
        /// <returns></returns>
        public DataTable GetBillIfTui(string type, string zt)
        {
            DataTable dt = new DataTable();
            string sql = "";
            // For these bill types the config row matches on bill type alone and zt is ignored.
            // Every other type must match both bill type and zt.
            if (type == "7" || type == "8" || type == "300" || type == "301" || type == "150" || type == "151")
            {
                sql = " select * from Belrator_PigeonCONFIG where billtype='" + SqlText(type) + "'  ";
            }
            else
            {
                sql = " select * from Belrator_PigeonCONFIG where billtype='" + SqlText(type) + "'  and zt='" + SqlText(zt) + "' ";
            }
            return DbHelperSQL.Query(sql).Tables[0];
        }


        /// <summary>
        /// 获取审核人姓名
        /// </summary>
        /// <returns></returns>
        public DataTable GetShenHeName(string editionname, string etypeid)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHPuJI120":
                case "HHIIOrTop120":
                case "HHPuJI916":
                    // HH editions key employees by etypeid and name the column efullname. The
                    // other editions use typeId and fullname, aliased to efullname so callers read
                    // one column.
                    strSql.Append(" select efullname from employee where etypeid='" + SqlText(etypeid) + "'  ");
                    break;
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "CMBV145":
                case "CMBV148":
                case "CMBV145J":
                case "CMNET148":
                    strSql.Append(" select fullname efullname from employee where typeId='" + SqlText(etypeid) + "'  ");
                    break;
                default:
                    break;
            }
            dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
            return dt;
        }


        /// <summary>
        /// 获取制单人的Etypeid
        /// </summary>
        public DataTable GetZhiDanrenId(string editionname, string vchcode)
        {
            DataTable dt = new DataTable();
            StringBuilder strSql = new StringBuilder();
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop106":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHPuJI120":
                case "HHIIOrTop120":
                case "HHPuJI916":
                    // The comma join drops a bill whose maker has no employee row, so no rows come
                    // back in that case.
                    strSql.Append("  select number billcode,InputNo,efullname  from Dlyndx,employee where Dlyndx.InputNo=employee.etypeid AND vchcode='" + SqlText(vchcode) + "'  ");
                    break;
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // In these editions the maker is read from checke and aliased to InputNo to
                    // match the other branches.
                    strSql.Append(" select billcode billcode,checke InputNo,fullname efullname from BillIndex,employee where BillIndex.checke=employee.typeid AND BillNumberId='" + SqlText(vchcode) + "' ");
                    break;
                case "CMBV145":
                case "CMBV148":
                case "CMBV145J":
                case "CMNET148":
                    // These editions join on typeid instead of etypeid but return the same three
                    // columns as the HH branch.
                    strSql.Append(" select number billcode,InputNo,employee.fullname efullname from Dlyndx,employee where Dlyndx.InputNo=employee.typeid AND vchcode='" + SqlText(vchcode) + "' ");
                    break;
                default:
                    break;
            }
            dt = DbHelperSQL.Query(strSql.ToString()).Tables[0];
            return dt;
        }


        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Each single quote is doubled so the value fits inside the '...' literals these
            // queries build; for example, O'Neil becomes O''Neil. A null input stays null, and
            // concatenating null in C# adds nothing, so the filter then compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

    }

}
