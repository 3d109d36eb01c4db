using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using LanvaTro;
using System.Management;

namespace LanvaTro
{
    /// <summary>
    /// Each edition-specific query exists because the editions store bills, bill types and
    /// employees in differently named tables and keys. Every branch aliases back to shared column
    /// names so that callers read one shape.
    /// </summary>
    public class Pigeon
    {
        /// <summary>
        /// 获取单据type数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBillPigeonBytype(string type)
        {
            System.Data.DataTable _dt = new DataTable();
            string strsql = @" SELECT * FROM  Belrator_PigeonConfig where BillType=@type";
            // A null argument is sent as an empty string, not as DBNull. It therefore matches rows
            // whose BillType is '' rather than none.
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql, new SqlParameter("@type", type ?? "")).Tables[0];
            return _dt;
        }
        /// <summary>
        /// 获取单据信息数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBillPigeon()
        {
            System.Data.DataTable _dt = new DataTable();
            string strsql = @" SELECT * FROM  Belrator_PigeonConfig";
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取公告信息数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetNoticeById()
        {
            System.Data.DataTable _dt = new DataTable();
            // The method takes no id. It returns the single notice with the highest num, or an
            // empty table when there are none.
            string strsql = @" SELECT top 1 NoticeTitle,Content, EmployeeID FROM  Belrator_ManageNotice order by num desc ";
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 删除鸽子
        /// </summary>
        /// <param name="nub">设备IMIE</param>
        /// <returns>删除是否成功</returns>
        public bool deleted(string nub)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Writes '0' to the flag for every device with this IMIE. The lookups by user id,
            // login id and employee id select only the rows carrying '1', so the device drops out.
            strSql.Append(@" update Belrator_DevicePigeon set deleted='0' where IMIE=@nub");
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter("@nub", nub ?? ""));
            // True when at least one device row matched. An unknown IMIE gives false.
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 启用鸽子
        /// </summary>
        /// <param name="nub">设备IMIE</param>
        /// <returns>启用是否成功</returns>
        public bool ifdeleted(string nub)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Writes '1' back, so the device is listed again by the user, login and employee id lookups.
            strSql.Append(@" update Belrator_DevicePigeon set deleted='1' where IMIE=@nub");
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter("@nub", nub ?? ""));
            if (rows > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取鸽子数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetPigeon()
        {
            System.Data.DataTable _dt = new DataTable();
            string strsql = @" SELECT * FROM  Belrator_DevicePigeon";
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取鸽子数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetPigeonLoginId(string loginid)
        {
            System.Data.DataTable _dt = new DataTable();
            string strsql = @" SELECT * FROM  Belrator_DevicePigeon where loginid=@loginid ";
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql, new SqlParameter("@loginid", loginid ?? "")).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取鸽子数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetPigeonByid(string eid)
        {
            System.Data.DataTable _dt = new DataTable();
            // The WHERE clause filters on the joined user table, so a device whose loginid has no
            // matching user row never appears. Only devices whose deleted flag is '1' are
            // returned, which is the value ifdeleted() writes and a new device gets.
            string strsql = @" select * from Belrator_DevicePigeon p left join belrator_user  wu on  wu.LoginID=p.loginid where wu.TypeID_=@eid  and P.deleted='1' ";
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql, new SqlParameter("@eid", eid ?? "")).Tables[0];
            return _dt;
        }


        /// <summary>
        /// 获取鸽子数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBillPigeonByid(string lid)
        {
            System.Data.DataTable _dt = new DataTable();
            // As in GetPigeonByid, devices without a matching user row and devices whose flag is
            // not '1' are left out.
            string strsql = @" select * from Belrator_DevicePigeon p left join belrator_user  wu on  wu.LoginID=p.loginid where wu.LoginID=@lid  and P.deleted='1'  ";
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql, new SqlParameter("@lid", lid ?? "")).Tables[0];
            return _dt;
        }
        /// <summary>
        /// 获取鸽子数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBillPigeonByempid(string lid)
        {
            System.Data.DataTable _dt = new DataTable();
            // Matched on the user's ETypeID_ instead of TypeID_ or LoginID, with the same flag
            // filter.
            string strsql = @" select * from Belrator_DevicePigeon p left join belrator_user  wu on  wu.LoginID=p.loginid where wu.ETypeID_=@lid  and P.deleted='1'  ";
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql, new SqlParameter("@lid", lid ?? "")).Tables[0];
            return _dt;
        }
        /// <summary>
        /// 获取订单所有数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetOrderBillInfo(string editionname)
        {
            // Returns at most one row, the newest order by its id in the edition's own tables.
            // Each branch aliases its columns to one shape: Billcode, BillNumberId, btypeid,
            // BillDate, Comment, VchType, vfullname, FullName and zt.
            System.Data.DataTable _dt = new DataTable();
            string strsql = "";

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
                    // In this family the order index has no draft flag read here, so zt is always
                    // '保存'.
                    strsql = " select top 1 OrderIndex.Billcode,OrderIndex.billNumberId,OrderIndex.btypeid,OrderIndex.BillDate,OrderIndex.comment, OrderIndex.BillType VchType,BillName.BillName vfullname,employee.FullName,'保存' zt  from OrderIndex  left join employee on employee.typeId=OrderIndex.checke  left join BillName on BillName.Billtype=OrderIndex.BillType order by BillNumberId desc ";
                    break;
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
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
                    // Only this family reads draft on orders. '1' shows '保存', and any other value,
                    // including NULL, shows '过账'.
                    strsql = "   select top 1 DlyNdxOrder.Number Billcode,DlyNdxOrder.Vchcode BillNumberId,DlyNdxOrder.btypeid,DlyNdxOrder.Date BillDate,DlyNdxOrder.Comment, DlyNdxOrder.VchType,Vchtype.vname vfullname, employee.eFullName FullName,case when draft='1' then '保存' else '过账' end zt  from DlyNdxOrder  left join employee on employee.etypeid=DlyNdxOrder.InputNo left join Vchtype on Vchtype.vchtype=DlyNdxOrder.VchType   order by Vchcode desc  ";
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
                    strsql = " select top 1 DlyndxOrder.Number Billcode,DlyndxOrder.Vchcode BillNumberId,DlyndxOrder.btypeid,DlyndxOrder.Date BillDate,DlyndxOrder.summary Comment,Vchtype. fullname vfullname, DlyndxOrder.VchType,employee.FullName FullName,'保存' zt  from DlyndxOrder  left join employee on employee.typeid=DlyndxOrder.InputNo left join Vchtype on Vchtype.vchtype=DlyndxOrder.VchType  order by Vchcode desc ";
                    break;
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    strsql = "   select top 1 DlyndxOrder.Number Billcode,DlyNdxOrder.Vchcode BillNumberId,DlyNdxOrder.BtypeId,DlyNdxOrder.Date BillDate,DlyNdxOrder.Comment, DlyndxOrder.VchType,Vchtype.Name vfullname, employee.FullName FullName,'保存' zt  from DlyndxOrder  left join employee on employee.typeid=DlyndxOrder.InputNo left join Vchtype on Vchtype.vchtype=DlyndxOrder.VchType   order by Vchcode desc ";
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
                    // btypeid comes from btype.typeId through the brec key, because this index
                    // stores brec rather than a type id.
                    strsql = "  select top 1 OrderIndex.Billcode,OrderIndex.BillID BillNumberId,btype.typeId btypeid,OrderIndex.BillDate,OrderIndex.comment,BillType.billName vfullname, OrderIndex.BillType VchType,employee.FullName,'保存' zt  from OrderIndex  left join employee on employee.typeId=OrderIndex.CheckEID left join BillType on OrderIndex.BillType=BillType.billtype left join btype on btype.rec=OrderIndex.brec  order by BillID desc ";
                    break;
                default:
                    break;
            }

            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 修改选择的鸽子登录信息和save状态
        /// </summary>
        /// <returns>修改是否成功</returns>
        public bool Update(string loginid, string loginname, string imie)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Every device row with this IMIE is rebound to the given login. The return value is
            // true if at least one row changed.
            strSql.Append(@"update Belrator_DevicePigeon set LoginId=@loginid ,LoginName=@loginname ");
            strSql.Append(@" where imie=@imie ");
            int rows = Maticsoft.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),
                new SqlParameter("@loginid", loginid ?? ""),
                new SqlParameter("@loginname", loginname ?? ""),
                new SqlParameter("@imie", imie ?? ""));
            if (rows > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取所有数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBillInfo(string editionname)
        {
            // Same one-row shape as GetOrderBillInfo, but read from the posted-bill index. zt
            // shows '保存' for draft '1' and '过账' otherwise.
            System.Data.DataTable _dt = new DataTable();
            string strsql = "";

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
                    strsql = "  select top 1 BillIndex.Billcode,BillIndex.BillNumberId,BillIndex.btypeid,BillIndex.BillDate,BillIndex.Comment, billindex.BillType VchType,BillName.BillName vfullname, employee.FullName,case when draft='1' then '保存' else '过账' end zt  from BillIndex  left join employee on employee.typeId=billindex.checke left join BillName on BillName.Billtype=BillIndex.BillType  order by BillNumberId desc ";
                    break;
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // The HH family keys employee by etypeid and shows eFullName, while the other
                    // families use typeid and FullName.
                    strsql = "   select top 1 Dlyndx.Number Billcode,Dlyndx.Vchcode BillNumberId,Dlyndx.btypeid,Dlyndx.Date BillDate,Dlyndx.Comment,Vchtype.vname vfullname, Dlyndx.VchType,employee.eFullName FullName,case when draft='1' then '保存' else '过账' end zt  from Dlyndx  left join employee on employee.etypeid=Dlyndx.InputNo left join Vchtype on Vchtype.vchtype=Dlyndx.VchType  order by Vchcode desc   ";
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
                    // The FZ editions share the CMB query for bills, though they have their own
                    // query for orders.
                    strsql = " select top 1 Dlyndx.Number Billcode,Dlyndx.Vchcode BillNumberId,Dlyndx.btypeid,Dlyndx.DATE BillDate,Dlyndx.summary Comment, Vchtype.fullname vfullname, Dlyndx.VchType,employee.FullName FullName,case when draft='1' then '保存' else '过账' end zt  from Dlyndx  left join employee on employee.typeid=Dlyndx.InputNo left join Vchtype on Vchtype.vchtype=Dlyndx.VchType  order by Vchcode desc ";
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
                    strsql = " select top 1 BillIndex.Billcode,BillIndex.BillID BillNumberId,btype.typeId btypeid,BillIndex.billdate,BillIndex.Comment, BillType.billName vfullname, billindex.BillType VchType,employee.FullName,case when draft='1' then '保存' else '过账' end zt  from BillIndex  left join employee on employee.typeId=billindex.checke left join BillType on BillIndex.BillType=BillType.billtype left join btype on btype.rec=billindex.brec  order by BillID desc  ";
                    break;
                default:
                    break;
            }

            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 鸽哨获取指定单据信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetOURBillInfo(string editionname)
        {
            // Reads the newest row of the local Belrator_BillIndex table instead of the edition's
            // own index. Only the bill-type name join differs per family. FullName comes from
            // LoginName, and zt is always '保存'.
            System.Data.DataTable _dt = new DataTable();
            string strsql = "";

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
                    strsql = "  select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,BillName.BillName vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存'  zt   from Belrator_BillIndex  left join BillName on BillName.Billtype =Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc   ";
                    break;
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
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
                    strsql = "   select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,Vchtype.vname vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存' zt   from Belrator_BillIndex  left join Vchtype on Vchtype.vchtype=Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc    ";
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
                    strsql = " select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,vchtype.name vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存' zt   from Belrator_BillIndex  left join Vchtype  on Vchtype.vchtype =Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc   ";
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
                    strsql = " select top 1 Belrator_BillIndex.billcode Billcode,Belrator_BillIndex.Vchcode BillNumberId,BELRATOR_BILLINDEX.BTypeID_ btypeid, Belrator_BillIndex.BillDate  BillDate,Belrator_BillIndex.Comment,BillType.billName vfullname, Belrator_BillIndex.BillTypeID VchType,LoginName FullName,'保存'  zt   from Belrator_BillIndex  left join BillType  on BillType.billtype =Belrator_BillIndex.BillTypeID  order by Belrator_BillIndex.Vchcode desc   ";
                    break;
                default:
                    break;
            }

            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取单据审核
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetShenHe(string editionname, string vchtype)
        {
            System.Data.DataTable _dt = new DataTable();
            string strsql = "";
            switch (editionname)
            {
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // Column names are aliased alike in every branch (InputLevel, ETypeID,
                    // efullname), so callers read one shape whatever the edition.
                    strsql = "select InputLevel,InputLevel.ETypeID,efullname from InputLevel left join employee on employee.etypeid=InputLevel.ETypeID   where VchType=@vchtype order BY InputLevel ";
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
                    // Only the first audit step (AuditingStep = '1') is returned for these
                    // editions. The HH and CMB branches return every level, the same as
                    // GetShenHeAll.
                    strsql = " select AuditingStep InputLevel,ETypeID,FullName efullname from AuditingFlowdetail left join employee on employee.typeId=ETypeID where BillType=@vchtype  AND AuditingStep='1'  order by AuditingStep ";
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
                    // The table name contains a hyphen, so it must stay bracketed.
                    strsql = " select [AuditDetail-E].Leveal InputLevel,ETypeID,FullName efullname from [AuditDetail-E] left join Employee on employee.typeId=EtypeID where Vchtype=@vchtype order by [AuditDetail-E].Leveal ";
                    break;
                default:
                    break;
            }
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql, new SqlParameter("@vchtype", vchtype ?? "")).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取单据审核
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetShenHeAll(string editionname, string vchtype)
        {
            System.Data.DataTable _dt = new DataTable();
            string strsql = "";
            switch (editionname)
            {
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    strsql = "select InputLevel,InputLevel.ETypeID,efullname from InputLevel left join employee on employee.etypeid=InputLevel.ETypeID   where VchType=@vchtype order BY InputLevel ";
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
                    // Unlike GetShenHe, every audit step of the bill type is returned here,
                    // ordered by step.
                    strsql = " select AuditingStep InputLevel,ETypeID,FullName efullname from AuditingFlowdetail left join employee on employee.typeId=ETypeID where BillType=@vchtype   order by AuditingStep ";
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
                    strsql = " select [AuditDetail-E].Leveal InputLevel,ETypeID,FullName efullname from [AuditDetail-E] left join Employee on employee.typeId=EtypeID where Vchtype=@vchtype order by [AuditDetail-E].Leveal ";
                    break;
                default:
                    break;
            }
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql, new SqlParameter("@vchtype", vchtype ?? "")).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 查询的单据状态
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBillState(string editionname, string vchcode, string operatorid)
        {
            // Every branch yields a table with one AudType column. Callers read the text of its
            // first row.
            System.Data.DataTable _dt = new DataTable();
            System.Text.StringBuilder strsql = new System.Text.StringBuilder();
            switch (editionname)
            {
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // The state comes from masking the filled level slots with the slots this bill
                    // type requires. LevelCode is always even for 2 to 5 levels, and StateCode is
                    // always odd, so the result is 1 only when LevelCode is 1. The result is 0
                    // when no required slot is filled, and it equals LevelCode when every required
                    // slot is filled. CASE takes the first match, so WHEN 1 is tested before WHEN
                    // LevelCode.
                    strsql.Append(" select  AudType = (CASE StateCode & LevelCode WHEN 1 THEN '普通单据'  ");
                    strsql.Append("\t WHEN 0         THEN '待审核' ");
                    strsql.Append("\t WHEN LevelCode THEN '审核完成' ");
                    strsql.Append("\t ELSE '审核中' END)  from ( ");
                    // LevelCode sets one bit per audit level beyond the first. 2 levels give 2
                    // (bit 2), 3 give 6 (bits 2+4), 4 give 14 and 5 give 30. Any other InputN
                    // gives 1, which marks a bill without multi-level audit.
                    strsql.Append(" SELECT  LevelCode = (CASE c.InputN WHEN 2 THEN 2 ");
                    strsql.Append("   WHEN 3 THEN 6 ");
                    strsql.Append("  WHEN 4 THEN 14 ");
                    strsql.Append("  WHEN 5 THEN 30 ");
                    strsql.Append("   ELSE 1 END   ), ");
                    // Bit 1 is always set, and each non-empty InputNo2..InputNo5 adds its own bit.
                    // Example: with InputN=3 (LevelCode 6), only InputNo2 filled gives StateCode
                    // 3, and 3 & 6 = 2, which is '审核中'. Filling InputNo3 as well gives 7, and 7 &
                    // 6 = 6, which is '审核完成'. A NULL slot does not equal '' in a simple CASE, so
                    // it takes the ELSE branch and counts as filled.
                    strsql.Append(" StateCode = 1  ");
                    strsql.Append("  + CASE a.InputNo2 WHEN '' THEN 0 ELSE 2 END ");
                    strsql.Append(" + CASE a.InputNo3 WHEN '' THEN 0 ELSE 4 END ");
                    strsql.Append(" + CASE a.InputNo4 WHEN '' THEN 0 ELSE 8 END ");
                    strsql.Append(" + CASE a.InputNo5 WHEN '' THEN 0 ELSE 16 END ");
                    // Only bills that have rows in BakDly and are still drafts (Draft = 1) are
                    // considered. DISTINCT keeps several BakDly rows for one vchcode from
                    // repeating the bill.
                    strsql.Append(" FROM Dlyndx a,(SELECT DISTINCT Vchcode FROM BakDly ) b, Vchtype c    ");
                    strsql.Append(" WHERE a.vchcode = b.vchcode and a.vchtype = c.vchtype \t  ");
                    strsql.Append("AND a.Draft = 1  and   a.Vchcode=@vchcode  ");
                    // A row comes back only when the operator is the input person at some level,
                    // or is configured in InputLevel for this bill type. Otherwise the table is
                    // empty.
                    strsql.Append(" AND (a.InputNo = @operatorid or a.InputNo2 = @operatorid or  a.InputNo3 = @operatorid  " +
                                  " or a.InputNo4 = @operatorid or  a.InputNo5 = @operatorid OR a.VchType IN  " +
                                  " (SELECT DISTINCT VchType FROM InputLevel WHERE ETypeID = @operatorid)) ");
                    strsql.Append(" )b ");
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
                    // A NULL or any IfAudit value other than 0, 1 or -1 falls to ELSE and reads as
                    // '无需审核'.
                    strsql.Append(" select \tCASE ");
                    strsql.Append("\t\tWHEN IfAudit = 0  THEN '待 审 核' ");
                    strsql.Append("\t\tWHEN IfAudit = 1  THEN '审核通过' ");
                    strsql.Append("\t\tWHEN IfAudit = -1 THEN '审核不通过' ");
                    strsql.Append("\t\tELSE '无需审核' END AudType from BillIndex where BillNumberId=@vchcode ");
                    break;
                case "CMBV145":
                case "CMBV148":
                case "CMBV145J":
                case "CMNET148":
                    if (!_dt.Columns.Contains("AudType"))　　//如果不存在列AudType,则添加该列
                    {
                        _dt.Columns.Add("AudType", typeof(string));

                    }
                    // This family derives the state in code from the audit record view instead of
                    // one SQL statement. It returns early, so the shared query at the end is
                    // skipped and operatorid is not used here.
                    string str = "";
                    string strSql = "  select * from V_BillAuditDetailRecord where Vchcode=@vchcode";
                    // dtsql gives the total number of audit records for the bill, and the two
                    // counts below are compared with it.
                    System.Data.DataTable dtsql = Maticsoft.DBUtility.DbHelperSQL.Query(strSql, new SqlParameter("@vchcode", vchcode ?? "")).Tables[0];

                    string strnot = "  select COUNT(*) as count,IsAudit from V_BillAuditDetailRecord where Vchcode=@vchcode and IsAudit='0' group by IsAudit";
                    System.Data.DataTable dtnot = Maticsoft.DBUtility.DbHelperSQL.Query(strnot, new SqlParameter("@vchcode", vchcode ?? "")).Tables[0];

                    string straudit = "  select COUNT(*) as count,IsAudit from V_BillAuditDetailRecord where Vchcode=@vchcode and IsAudit='1' group by IsAudit";
                    System.Data.DataTable dtaudit = Maticsoft.DBUtility.DbHelperSQL.Query(straudit, new SqlParameter("@vchcode", vchcode ?? "")).Tables[0];
                    // When every record is unaudited the state is '未审核'. When only some are, it is
                    // '审核未完成'.
                    if (dtnot.Rows.Count > 0)
                    {
                        if (int.Parse(dtnot.Rows[0]["count"].ToString()) == dtsql.Rows.Count)
                        {
                            str = "未审核";
                        }
                        else
                        {
                            str = "审核未完成";
                        }

                    }
                    // This check runs second, so its result replaces the one above whenever at
                    // least one record is audited. Example: with 3 records, 1 audited and 2 not,
                    // both checks give '审核未完成'. With all 3 audited, the result is '审核完成'.
                    if (dtaudit.Rows.Count > 0)
                    {
                        if (int.Parse(dtaudit.Rows[0]["count"].ToString()) == dtsql.Rows.Count)
                        {
                            str = "审核完成";
                        }
                        else
                        {
                            str = "审核未完成";
                        }
                    }

                    // A bill with no audit records leaves both count tables empty, so the single
                    // row holds an empty string.
                    _dt.Rows.Add(str);
                    return _dt;
                default:
                    break;
            }
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql.ToString(),
                new SqlParameter("@vchcode", vchcode ?? ""),
                new SqlParameter("@operatorid", operatorid ?? "")).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取单据类型数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetVchtype(string editionname)
        {
            // Each row pairs a bill type with its alert config. The left join leaves zt, loginid
            // and loginname NULL for types that have no config row.
            System.Data.DataTable _dt = new DataTable();
            string strSql = "";
            switch (editionname)
            {
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI916":
                case "HHPuJI120":
                    // The HH family uses type codes 7 and 8 where the other families use 300/301
                    // or 150/151 together with 158.
                    strSql = " select vchtype billtype,vname BillName,wb.zt,wb.loginid,wb.loginname  from Vchtype left join Belrator_PigeonConfig wb on wb.BillType=vchtype.vchtype where vchtype!='0' and (vchtype='4' or  vchtype='7'  or  vchtype='8' or  vchtype='11' or  vchtype='34'  or  vchtype='35' or  vchtype='36' ) ";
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
                    strSql = " select BillName.billtype,BillName.BillName ,wb.zt,wb.loginid,wb.loginname from BillName left join Belrator_PigeonConfig wb on wb.BillType=BillName.billtype where BillName.billtype!='0' and (BillName.billtype='4' or BillName.billtype='300' or BillName.billtype='301' or BillName.billtype='11' or BillName.billtype='34'  or BillName.billtype='158' or BillName.billtype='36' or BillName.billtype='35' )";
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
                    // The type filter here sits in the ON clause, not in WHERE. So every BillType
                    // row is returned, and only the listed types can carry config values.
                    strSql = "select billtype,billName ,wb.zt,wb.loginid,wb.loginname from BillType left join Belrator_PigeonConfig wb on wb.BillType=BillType.billtype  and ( BillType.billtype='4' or BillType.billtype='300' or BillType.billtype='301' or BillType.billtype='11' or BillType.billtype='34' or BillType.billtype='158' or BillType.billtype='36' or BillType.billtype='35') ";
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
                    // vchtype is compared with the number 0 here but with the text '0' in the
                    // other branches.
                    strSql = " select vchtype billtype,name billName,wb.zt,wb.loginid,wb.loginname from Vchtype left join Belrator_PigeonConfig wb on wb.BillType=Vchtype.vchtype where vchtype!=0  and ( vchtype='4' or vchtype='150' or vchtype='151' or vchtype='11' or vchtype='34'  or vchtype='158' or vchtype='36' or vchtype='35' )";
                    break;
                default:
                    break;
            }
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strSql).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取单据是否退回
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetBillIfTui(string type, string zt)
        {
            System.Data.DataTable _dt = new DataTable();
            string strsql = "";
            //type单据类型为零售、零售退、盘点单是类型和组合单拆卸
            if (type == "7" || type == "8" || type == "300" || type == "301" || type == "150" || type == "151")
            {
                // For types 7, 8, 300, 301, 150 and 151 the zt state is ignored, and any config
                // row for the type matches. These are the extra type codes that GetVchtype lists
                // per edition family.
                strsql = " select * from Belrator_PigeonCONFIG where billtype=@type   ";
            }
            else //type单据类别。zt状态
            {
                // For all other types the config row must also match the given state.
                strsql = " select * from Belrator_PigeonCONFIG where billtype=@type  and zt=@zt   ";
            }
            // @zt is passed even when the query above does not use it. SQL Server ignores a
            // parameter the statement does not reference.
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strsql,
                new SqlParameter("@type", type ?? ""),
                new SqlParameter("@zt", zt ?? "")).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取单据审核名称
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetShenHeName(string editionname, string etypeid)
        {
            System.Data.DataTable _dt = new DataTable();
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            switch (editionname)
            {
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    strSql.Append(" select efullname from employee where etypeid=@etypeid  ");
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
                    // fullname is aliased to efullname so callers read the same column as in the
                    // HH branch. The HH family keys employee by etypeid, while these editions key
                    // it by typeId.
                    strSql.Append(" select fullname efullname from employee where typeId=@etypeid  ");
                    break;
                default:
                    break;
            }
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strSql.ToString(), new SqlParameter("@etypeid", etypeid ?? "")).Tables[0];
            return _dt;
        }

        /// <summary>
        /// 获取制单人信息
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable GetZhiDanrenId(string editionname, string vchcode)
        {
            System.Data.DataTable _dt = new DataTable();
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            switch (editionname)
            {
                case "HHIIOrTop102":
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                    // A bill may sit in either Dlyndx or Dlyndxorder, so both are searched with
                    // UNION ALL and one row is kept. With no ORDER BY, the query does not fix
                    // which table's row TOP 1 keeps when both hold the code. The inner joins drop
                    // a bill whose creator has no employee row.
                    strSql.Append("select top 1 * from (  select number billcode,InputNo,efullname,Dlyndx.VchType  from Dlyndx,employee where Dlyndx.InputNo=employee.etypeid AND vchcode=@vchcode  ");
                    strSql.Append("    union all select number billcode,InputNo,efullname,Dlyndxorder.VchType  from Dlyndxorder,employee where Dlyndxorder.InputNo=employee.etypeid AND vchcode=@vchcode)gg ");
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
                    // In these editions the creator id comes from checke, aliased to InputNo so
                    // the columns match the other branches. No VchType column is returned here.
                    strSql.Append(" select billcode billcode,checke InputNo,fullname efullname from BillIndex,employee where BillIndex.checke=employee.typeid AND BillNumberId=@vchcode ");
                    break;
                case "CMBV145":
                case "CMBV148":
                case "CMBV145J":
                case "CMNET148":
                    strSql.Append(" select number billcode,InputNo,employee.fullname efullname from Dlyndx,employee where Dlyndx.InputNo=employee.typeid AND vchcode=@vchcode ");
                    break;
                default:
                    break;
            }
            _dt = Maticsoft.DBUtility.DbHelperSQL.Query(strSql.ToString(), new SqlParameter("@vchcode", vchcode ?? "")).Tables[0];
            return _dt;
        }
    }
}
