/*
 * Brings an existing SQL Server database up to the table layout and seed data this code expects,
 * all from the single method SQLTableInstallData. It first calls the pr_Belrator_Updateunitsprice
 * procedure with one or two parameters, depending on the edition. It then adds missing columns to
 * business and configuration tables, mostly behind syscolumns or sysobjects checks, and inserts
 * guide, configuration-template, bill-type, workbench and price-priority rows. Finally it copies
 * the template rows in Belrator_SysdataType and Belrator_DealersSysdataType into the live
 * Belrator_Sysdata and Belrator_DealersSysdata tables and refreshes them from there, so the column
 * steps must run before the copy. Each step is its own ExecuteSql call on the static DbHelperSQL
 * helper, no transaction is opened here, caller strings reach SQL literals through EscapeSqlText,
 * and the bool returned reflects only the price-priority batch.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using Maticsoft.DBUtility;
using System.Data;
using System.Data.OleDb;
namespace LanvaTro
{
    /// <summary>
    /// Install
    /// </summary>
    public partial class Install
    {
        /// <summary>
        /// 用于安装完成后的数据处理
        /// </summary>
        /// <param name="SqlDbs"></param>
        /// <param name="SerVer"></param>
        /// <param name="SerEdition"></param>
        /// <param name="EditionName"></param>
        /// <returns></returns>
        public bool SQLTableInstallData(string SqlDbs, string SerVer, string SerEdition, string EditionName)
        {
            #region 处理存储过程
            // Every schema change in the next section checks syscolumns or sysobjects first,
            // except the column type changes on Belrator_Billindex_List, so those steps can run
            // again; most seed inserts further down have no such check. Edition names here are
            // compared exactly and case-sensitively, so a new edition must be listed to get the
            // two-parameter call.
            if (EditionName == "HHIIOrTop110" || EditionName == "HHIIOrTop120" || EditionName == "HHIIOrTop125" || EditionName == "HHIIOrTop126" || EditionName == "HHPuJI120" ||
                EditionName == "ERPA8Top95" || EditionName == "ERPA8Top96" || EditionName == "ERPA8Top97" || EditionName == "ERPA8Top98" || EditionName == "ERPA8Top981" ||
                 EditionName == "ERPV3IITop95" || EditionName == "ERPV3IITop96" || EditionName == "ERPV3IITop97" || EditionName == "ERPV3IITop98" || EditionName == "ERPV3IITop981" || EditionName == "ERPV1V10")
            {
                // Both branches pass @SysType as the string "0". SqlParameter's (name, value)
                // constructor infers the parameter type from that value, so it is sent as text,
                // not as an int. This branch also adds @XiWaMaxNum, again "0", and that is the
                // only difference from the other branch. The result of IsRunProcedure is not
                // stored, so nothing about the procedure call reaches blnSave or the method's
                // return value.
                IDataParameter[] param = new IDataParameter[2];
                param[0] = new SqlParameter("@SysType", "0");
                param[1] = new SqlParameter("@XiWaMaxNum", "0");
                var outDic = new Dictionary<string, object>();
                DbHelperSQL.IsRunProcedure("pr_Belrator_Updateunitsprice", param);
            }
            else
            {
                // Editions not in the list land here and send only @SysType. A null EditionName
                // also lands here, because == against a string literal is simply false for null.
                IDataParameter[] param = new IDataParameter[1];
                param[0] = new SqlParameter("@SysType", "0");
                var outDic = new Dictionary<string, object>();
                DbHelperSQL.IsRunProcedure("pr_Belrator_Updateunitsprice", param);
            }
            #endregion
            #region 1.更新业务数据表结构；
            // strSql is replaced with a fresh StringBuilder before most steps, so each ExecuteSql
            // call sends only its own batch. blnSave is overwritten by almost every step, so only
            // the last assignment survives to the return. strTrains is a fixed display name
            // spliced into the seeded guide and configuration texts. It contains no single quote,
            // so it goes into SQL literals without escaping.
            StringBuilder strSql = new StringBuilder();
            Boolean blnSave = false;
            string strTrains = "物联管家";
            #region 2016年12月29日修改
            strSql = new StringBuilder();
            // The guard looks the column up by object_id of the table. If the table itself is
            // missing, object_id yields NULL and the guard finds nothing. The ALTER then runs
            // against a table that does not exist and fails.
            strSql.Append("IF NOT EXISTS(SELECT * FROM syscolumns where id=object_id('Belrator_EmBaiCusPlan_list') and name='NotVisitDate') ");
            strSql.Append("BEGIN ");
            strSql.Append("ALTER TABLE Belrator_EmBaiCusPlan_list ADD NotVisitDate [nvarchar] (150) DEFAULT '';");
            strSql.Append("END; ");
            // The ternary turns the int from ExecuteSql into a bool with a threshold of more than
            // 1. A result of 2 gives true, while 1, 0 or a negative value gives false. The same
            // pattern follows nearly every batch below, and each one overwrites the previous
            // value.
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            strSql = new StringBuilder();
            // SQL Server adds a nullable column with a DEFAULT without filling rows that already
            // exist, so those rows hold NULL; this pass turns them into ''. Rows that are already
            // '' match the second condition and are rewritten with the same value, so every rerun
            // touches them again without changing any data.
            strSql.Append("UPDATE Belrator_EmBaiCusPlan_list SET NotVisitDate='' where  NotVisitDate IS NULL OR NotVisitDate=''; ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 会计结算
            strSql = new StringBuilder();
            // Each of the two columns has its own guard inside one batch, so a database that
            // already has JsTotal but not JsState still gets JsState. Joining sysobjects and
            // requiring xtype 'U' limits the match to a user table named Belrator_Billindex. The
            // defaults are written as the string '0', which SQL Server converts to 0 for the
            // numeric(20,8) and int columns.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_Billindex' And a.xtype='U' and b.name='JsTotal')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_Billindex add JsTotal [numeric] (20,8)  default '0';");
            strSql.Append(" End ");
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_Billindex' And a.xtype='U' and b.name='JsState')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_Billindex add JsState [int]  default '0';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 2016年11月9日
            //开单类型权限更新
            if (EditionName.Contains("HH"))
            {
                // This runs only for edition names that contain the capital letters HH, matched
                // case-sensitively by String.Contains, such as HHIIOrTop110 or HHPuJI120. A null
                // EditionName gets past the list test above but throws NullReferenceException at
                // this Contains call, so every later step is skipped. Rows already rewritten no
                // longer match PriceType '0103', so a second run changes nothing.
                strSql = new StringBuilder();
                strSql.Append("  UPDATE Belrator_UserPriceLimit SET PriceType='88881' WHERE PriceType='0103'");
                blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            }
            #endregion
            #region 2016-06-28 适配存量上报。
            strSql = new StringBuilder();
            // StockQty on the bill detail table is numeric(20,8): up to 12 digits before the point
            // and 8 after. No UPDATE follows this ALTER, so detail rows that existed before it
            // keep NULL rather than the 0 default.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_Billindex_List' And a.xtype='U' and b.name='StockQty')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_Billindex_List add StockQty [numeric] (20,8)  default '0';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion

            #region 第二期计划拜访1：拜访场景;
            // strSql is not renewed before this step, so the batch sent below also carries the
            // StockQty block built just above; that block's own guard keeps the column from being
            // added twice. The single guard here tests only State. A database that has State but
            // lacks SignID, SignID2 or SignOutState gets none of them. The two indexes are created
            // only in the same pass that adds the columns.
            strSql.Append("IF NOT EXISTS(SELECT * FROM syscolumns where id=object_id('Belrator_EmBaiCusPlan_list') and name='State') ");
            strSql.Append("BEGIN ");
            strSql.Append("ALTER TABLE Belrator_EmBaiCusPlan_list ADD [State] INT  DEFAULT 0; ");
            strSql.Append("ALTER TABLE Belrator_EmBaiCusPlan_list ADD SignID [nvarchar] (150) DEFAULT ''; ");
            strSql.Append("ALTER TABLE Belrator_EmBaiCusPlan_list ADD SignID2 [nvarchar] (150) DEFAULT ''; ");
            strSql.Append("ALTER TABLE Belrator_EmBaiCusPlan_list ADD[SignOutState] INT DEFAULT 0;");
            strSql.Append("CREATE INDEX Belrator_EmBaiCusPlan_list_SignID ON Belrator_EmBaiCusPlan_list(SignID); ");
            strSql.Append("CREATE INDEX Belrator_EmBaiCusPlan_list_SignID2 ON Belrator_EmBaiCusPlan_list(SignID2); ");
            strSql.Append("END ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 2016年11月3日
            strSql = new StringBuilder();
            // LodeTemplate is added only if it is missing. As with the other columns added here,
            // rows that existed before keep NULL rather than the '' default, because no UPDATE
            // follows.
            strSql.Append(" IF NOT EXISTS(SELECT * FROM syscolumns where id=object_id('Belrator_BtypeLode') and name='LodeTemplate') ");
            strSql.Append("BEGIN ");
            strSql.Append("ALTER TABLE Belrator_BtypeLode ADD [LodeTemplate] [nvarchar] (100) DEFAULT ''; ");
            strSql.Append("END ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion

            #region 新增客户 允许客户经理选择客户等级
            strSql = new StringBuilder();
            // LevelID is varchar(100) on the customer-update table. The sysobjects join again
            // restricts the check to a user table of that name.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_UpdateCustomer' And a.xtype='U' and b.name='LevelID')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_UpdateCustomer add LevelID [varchar] (100) DEFAULT '';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 拍照上传添加地址
            strSql = new StringBuilder();
            // The column name address is bracketed in the ALTER. The default is written in
            // parentheses, which SQL Server treats the same as a bare ''.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
            strSql.Append(" a.name='Belrator_UpLoadImage' And a.xtype='U' and b.name='address') ");
            strSql.Append(" Begin  ");
            strSql.Append(" Alter Table Belrator_UpLoadImage add [address] [nvarchar] (150) DEFAULT (''); ");
            strSql.Append(" End  ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 单据明细字段类型调整 2016-11-1
            strSql = new StringBuilder();
            // These four ALTER COLUMN statements have no guard and run on every install.
            // numeric(28,8) allows 20 digits before the point and 8 after, so a price such as
            // 123456.12345678 fits. The call's result is discarded, so these type changes never
            // feed blnSave.
            strSql.Append(" Alter Table Belrator_Billindex_List ALTER COLUMN PDAPrice numeric(28, 8); ");
            strSql.Append(" Alter Table Belrator_Billindex_List ALTER COLUMN PDADistPrice numeric(28, 8);  ");
            strSql.Append(" Alter Table Belrator_Billindex_List ALTER COLUMN UnitPrice numeric(28, 8);  ");
            strSql.Append(" Alter Table Belrator_Billindex_List ALTER COLUMN PTypeName VARCHAR(1000);  ");
            
            DbHelperSQL.ExecuteSql(strSql.ToString());
            #endregion

            #region 2016年08月15日 用户表增加 LoginCode 登录编码（只可输入数字），登录身份优先选择；

            // The LoginCode column is added before the update below reads it; that UPDATE depends
            // on this column already being there.
            strSql = new StringBuilder();
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_User' And a.xtype='U' and b.name='LoginCode')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_User add LoginCode [varchar] (120) default '';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            //历史数据更新
            strSql = new StringBuilder();
            // Copies LoginID into LoginCode wherever LoginCode is blank or NULL, which covers
            // every row that existed when the column was just added. Rows that already have a
            // LoginCode of their own are left alone, so reruns keep values set later. Example: a
            // user with LoginID '1001' and a NULL LoginCode ends up with LoginCode '1001'.
            strSql.Append(" UPDATE Belrator_User SET LoginCode=LoginID WHERE (LoginCode='' or LoginCode is NULL)");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;

            #endregion
            #region 2016年6月22日 -供应商授权控制更新；SqlServer2000
            strSql = new StringBuilder();
            // TypeClass, ValueType and FullName are all added under the single TypeClass guard. If
            // TypeClass already exists, the other two columns are not checked at all. The copy
            // from Belrator_SysdataType into Belrator_Sysdata further down names TypeClass and
            // ValueType, and the refresh sets FullName, so this step must come before them.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_Sysdata' And a.xtype='U' and b.name='TypeClass')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_Sysdata add TypeClass [varchar] (120) default '';");
            strSql.Append(" Alter table Belrator_Sysdata  add ValueType varchar(200)  default '';");//字段类型：IfNot：表示是否类型 From：表示从哪显示获取 Char：表示自定义内容
            strSql.Append(" Alter table Belrator_Sysdata  add FullName varchar(200)  default '';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 2016年419日-新增系统配置备注说明 2016年7月26日-新增SqlServer2000
            strSql = new StringBuilder();
            // Comment and Say are added together under the Comment guard. The refresh of
            // Belrator_Sysdata further down writes both Comment and Say, so that statement depends
            // on this step having run.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_Sysdata' And a.xtype='U' and b.name='Comment')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_Sysdata add Comment [varchar] (500) default '';");
            strSql.Append(" Alter Table Belrator_Sysdata add Say [varchar] (500) default '';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region Belrator_Sysdata新增SortNum 字段
            strSql = new StringBuilder();
            // SortNum goes onto the template table first, because the template inserts below list
            // SortNum among their columns. It is varchar(50), so it compares as text: '10' sorts
            // before '2'. These SortNum and TypeImage steps discard ExecuteSql's result, so
            // nothing records whether they ran.
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_SysdataType') and name='SortNum') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_SysdataType  add SortNum   varchar(50) default ('')");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSql(strSql.ToString());

            strSql = new StringBuilder();
            // The live table needs SortNum too, because the copy from the template and both
            // refresh updates below set it.
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Sysdata') and name='SortNum') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_Sysdata  add SortNum   varchar(50) default ('')");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSql(strSql.ToString());
            #endregion
            #region 增加TypeImage字段
            strSql = new StringBuilder();
            // TypeImage is an image column on the template table. Neither the copy nor the refresh
            // statements below list it, so images stored here are not carried into
            // Belrator_Sysdata.
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_SysdataType') and name='TypeImage') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_SysdataType  add TypeImage   image");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSql(strSql.ToString());
            #endregion
            #region 增加TypeImage字段
            strSql = new StringBuilder();
            // The live table gets its TypeImage under its own guard, so it is created even if the
            // template column already existed.
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Sysdata') and name='TypeImage') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_Sysdata  add TypeImage   image");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSql(strSql.ToString());
            #endregion
            #region  Belrator_UserLimitType新增SortNum 字段
            strSql = new StringBuilder();
            // Adds SortNum to the permission type table and, in the next step, to the permission
            // table. Nothing later in this method fills or reads these two columns.
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_UserLimitType') and name='SortNum') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_UserLimitType  add SortNum   varchar(50) default ('')");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSql(strSql.ToString());

            strSql = new StringBuilder();
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_UserLimit') and name='SortNum') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_UserLimit  add SortNum   varchar(50) default ('')");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSql(strSql.ToString());
            #endregion


            #region 2016-4月19日-Belrator_DealersSysdata新增 TypeClass，ValueType，FullName
            strSql = new StringBuilder();
            // The dealer live table gets the same three columns as Belrator_Sysdata, under one
            // TypeClass guard. The copy from Belrator_DealersSysdataType further down inserts into
            // TypeClass and ValueType, and the refresh sets FullName, so this step must run first.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_DealersSysdata' And a.xtype='U' and b.name='TypeClass')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_DealersSysdata add TypeClass [varchar] (120) default '';");
            strSql.Append(" Alter table Belrator_DealersSysdata  add ValueType varchar(200)  default '';");//字段类型：IfNot：表示是否类型 From：表示从哪显示获取 Char：表示自定义内容
            strSql.Append(" Alter table Belrator_DealersSysdata  add FullName varchar(200)  default '';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion

            #region 2016年4月1日 Belrator_DealersSysdata 表 新增 TypeImage字段
            strSql = new StringBuilder();
            // TypeImage on the dealer table is checked separately from the other dealer columns,
            // so it is added even where TypeClass already existed.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_DealersSysdata' And a.xtype='U' and b.name='TypeImage')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_DealersSysdata add TypeImage image ;");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion


            #region 2016-3月20日-Belrator_DealersSysdata 表 新增Comment Say字段
            strSql = new StringBuilder();
            // Comment and Say share the Comment guard. The dealer refresh below writes both
            // columns.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_DealersSysdata' And a.xtype='U' and b.name='Comment')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_DealersSysdata add Comment [varchar] (500) default '';");
            strSql.Append(" Alter Table Belrator_DealersSysdata add Say [varchar] (500) default '';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 2016年4月5日-Belrator_DealersSysdata表新增xiwamaxtime字段保存最新时间  ;
            strSql = new StringBuilder();
            // xiwamaxtime is varchar(500). The copy and refresh statements below fill it with the
            // install time as a "yyyy-MM-dd HH:mm:ss" string, not as a datetime value.
            strSql.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and ");
            strSql.Append(" a.name='Belrator_DealersSysdata' And a.xtype='U' and b.name='xiwamaxtime')");
            strSql.Append(" Begin ");
            strSql.Append(" Alter Table Belrator_DealersSysdata add xiwamaxtime [varchar] (500) default '';");
            strSql.Append(" End ");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion


            #region Promo新增促销主信息


            strSql = new StringBuilder();
            // All five Promo tables are altered in one batch. Each block is guarded only by
            // TypeUseruuID, so if that column exists but InsertTime or BillType does not, the
            // missing ones are not added. InsertTime is varchar, not a date type. The three ALTERs
            // inside a block have no separators, which T-SQL accepts.
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('PromoBtype') and name='TypeUseruuID')  ");
            strSql.Append("Begin   ");
            strSql.Append("alter table PromoBtype add TypeUseruuID varchar(200) default ('') ");
            strSql.Append("alter table PromoBtype add InsertTime varchar(200) default ('') ");
            strSql.Append("alter table PromoBtype add BillType varchar(200) default ('') ");
            strSql.Append("End  ; ");



            strSql.Append("if not exists(select 1 from syscolumns  where id=object_id('PromoEtype') and name='TypeUseruuID')  ");
            strSql.Append("Begin   ");
            strSql.Append("alter table PromoEtype add TypeUseruuID varchar(200) default ('') ");
            strSql.Append("alter table PromoEtype add InsertTime varchar(200) default ('') ");
            strSql.Append("alter table PromoEtype add BillType varchar(200) default ('') ");
            strSql.Append("End  ; ");

            strSql.Append("if not exists(select 1 from syscolumns  where id=object_id('PromoPtype') and name='TypeUseruuID')  ");
            strSql.Append("Begin   ");
            strSql.Append("alter table PromoPtype add TypeUseruuID varchar(200) default ('') ");
            strSql.Append("alter table PromoPtype add InsertTime varchar(200) default ('') ");
            strSql.Append("alter table PromoPtype add BillType varchar(200) default ('') ");
            strSql.Append("End   ;");

            strSql.Append("if not exists(select 1 from syscolumns  where id=object_id('PromoPtype_List') and name='TypeUseruuID')  ");
            strSql.Append("Begin   ");
            strSql.Append("alter table PromoPtype_List add TypeUseruuID varchar(200) default ('') ");
            strSql.Append("alter table PromoPtype_List add InsertTime varchar(200) default ('') ");
            strSql.Append("alter table PromoPtype_List add BillType varchar(200) default ('') ");
            strSql.Append("End ;  ");

            strSql.Append("if not exists(select 1 from syscolumns  where id=object_id('PromoStock') and name='TypeUseruuID')  ");
            strSql.Append("Begin   ");
            strSql.Append("alter table PromoStock add TypeUseruuID varchar(200) default ('') ");
            strSql.Append("alter table PromoStock add InsertTime varchar(200) default ('') ");
            strSql.Append("alter table PromoStock add BillType varchar(200) default ('') ");
            strSql.Append("End  ; ");
            // One ExecuteSql call covers all five tables, so blnSave takes a single result for the
            // whole group.
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion

            #endregion

            #region 2、更新或插入系统数据信息；
            #region 1)物流数据启用引导表初始化；

            strSql = new StringBuilder();

            // Each INSERT ... SELECT of constants with no FROM adds exactly one row. Nothing here
            // checks whether a guide row with the same Sort or TypeClass already exists, so a
            // rerun adds another copy unless the table's own keys reject it. The Sort codes are
            // strings that order as text: A01, then A03, then G09.
            strSql.Append(" Insert Into Belrator_SysGuide (Sort,TypeClass,TypeName,FullName,Say,Comment)   ");
            strSql.Append("Select 'A01','SysUserCfg','" + strTrains + @"系统配置',");
            strSql.Append("'" + strTrains + "系统配置:公司名称、功能开关、用户默认配置。'   ,'配置PDA设备显示的公司名称；用户全局默认配置；功能启用开关配置；打印功能配置等。','';");

            strSql.Append(" Insert Into Belrator_SysGuide (Sort,TypeClass,TypeName,FullName,Say,Comment)  ");
            strSql.Append("Select 'A03','Belrator_User','用户权限管理','" + strTrains + "用户、权限管理'  ,'配置使用" + strTrains + "系统的操作员，并对操作员设备" + strTrains + "系统、PDA系统功能权限。',");
            strSql.Append("'';");

            strSql.Append(" Insert Into Belrator_SysGuide (Sort,TypeClass,TypeName,FullName,Say,Comment)  ");
            strSql.Append("Select 'G09','DataCenter','" + strTrains + @"数据中心',");
            strSql.Append("'" + strTrains + "数据中心，生成数据包，将数据上传至PDA设备。'  ,'用户选择数据类型，生成数据包，最终上传至PDA设备，完成PDA数据初始化。PDA设备就可以正常使用了。','';");



            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 2)经销商系统配置和服务器隐藏配置---插入或更新
            #region 更改具体公司对应的逻辑
            string strClassType = "B系统功能控制";
            strSql = new StringBuilder();
            // Seeds the dealer configuration template, with no existence check on any row.
            // SysValues is '1' for the hidden server rows and for the two image rows, and '0' for
            // the rest. DefaultStype stores a code and a label joined by a comma; the
            // DefaultPriceWay correction further down writes its value in the same code,label
            // form.
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','UserPower','启用基本信息授权控制','否','','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','DefaultStock','默认仓库','','全局默认配置','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','DefaultStype','默认分支机构','00001,默认分支机构','全局默认配置','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','DefaultPriceWay','设置全局价格方式','','全局默认配置','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','Defaultpriceset','设置全局价格','','默认售价','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','B系统功能控制','Char','UploadMainImage','首页图片上传','','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','B系统功能控制','Char','UploadMainLog','LOGO图片','','');");
            // TypeValues here is MD5Encrypt applied to the trimmed GetPCMACaddress text with a
            // fixed key. It is computed at install time on the machine running this code, and the
            // same value is written again into the Belrator_SysdataType template below.
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','A服务器隐藏配置','Char','RegisterHardWareInfo','电脑唯一值','" + MD5Encrypt(GetPCMACaddress().ToString().Trim(), "RHardWar") + @"','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','A服务器隐藏配置','Char','DbDateTimer','数据包生成时间','','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','UpdateDBInterval','全新升级生成数据包最高间隔分钟','10','','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','UpdateDBTimer','最后生成数据包时间','','','');");
            // SerVer and SerEdition come from the caller and pass through EscapeSqlText. A quote
            // in the version text is therefore doubled instead of ending the literal, and a null
            // value becomes an empty string.
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','A服务器隐藏配置','Char','SerVer','服务器程序的版本','" + EscapeSqlText(SerVer) + "','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','A服务器隐藏配置','Char','SerEdition','服务器程序的版本号日期','" + EscapeSqlText(SerEdition) + "','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','IfNewDataUpdate','是否允许手机端下载数据使用全新升级','是','控制手机端进行全新升级数据','');");

            // The verbatim @ prefix only changes C# escaping; each quote still reaches SQL as ''
            // through EscapeSqlText. SqlDbs and EditionName are stored here and again in
            // Belrator_SysdataType. The five-key refresh below pushes the template value into the
            // live row on every run.
            strSql.Append(@" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','A服务器隐藏配置','Char','SqlDbs','" + strTrains + "对接SQL数据库名','" + EscapeSqlText(SqlDbs) + @"','');");
            strSql.Append(@" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('1','A服务器隐藏配置','Char','EditionType','" + strTrains + "对软件版本','" + EscapeSqlText(EditionName) + @"','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('0','B系统功能控制','IfNot','UsePriceTrack','启用经销商实时价格跟踪','是','');");
            // Sends the first dealer batch. The two settings that follow go in a second, separate
            // batch.
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;

            strSql = new StringBuilder();
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','StockStandards','启用商品选择，库存量有货、无货显示','否','','');");
            strSql.Append(" insert into Belrator_DealersSysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('0','B系统功能控制','IfNot','IsDefaultPrice','看图开单展示的价格是客户的预设售价','否','','');");
            // Sends the second dealer batch: StockStandards and IsDefaultPrice, both seeded with
            // the value '否'.
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;

            #endregion
            #region 从服务器配置模板表添加
            strClassType = "服务器隐藏配置";
            strSql = new StringBuilder();
            // ZtUnique takes its TypeValues from NEWID(), which SQL Server evaluates, so each run
            // of this insert adds a row with a fresh identifier. ZtUnique is one of the five keys
            // whose live TypeValues is overwritten from the template further down. When the
            // template holds more than one ZtUnique row, UPDATE ... FROM takes one of them, and
            // which one is not defined.
            strSql.Append(@" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','ZtUnique','" + strTrains + @"帐套唯一值',NEWID(),'PDA提交单据,帐套一致性判断');");
            strSql.Append(@" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','ZtUnique_Restore','" + strTrains + @"帐套唯一值Restore','','系统重建前赋值的帐套唯一ID');");
            // The FullName of BelratorTimesTamp starts with MD5Encrypt of today's date in
            // yyyy-MM-dd form, so rows inserted on different days carry different prefixes. The
            // refresh further down copies FullName into Belrator_Sysdata for the matching
            // TypeName.
            strSql.Append(@" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','BelratorTimesTamp','" + MD5Encrypt(System.DateTime.Now.ToString("yyyy-MM-dd"), "ztsavete") + @"帐套时间戳','','');");

            // SysValues '19' groups all hidden server settings in this batch; the SqlDbs,
            // EditionType, SerVer and SerEdition values again pass through EscapeSqlText.
            strSql.Append(@" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','SqlDbs','" + strTrains + "对接SQL数据库名','" + EscapeSqlText(SqlDbs) + @"','');");
            strSql.Append(@" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','EditionType','" + strTrains + "对软件版本','" + EscapeSqlText(EditionName) + @"','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','SerVer','服务器程序的版本','" + EscapeSqlText(SerVer) + "','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','SerEdition','服务器程序的版本号日期','" + EscapeSqlText(SerEdition) + "','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','SqlProcedureVer','服务器存储过程版本','','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','SqlProcedureEdition','服务器存储过程版本号','','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','IfNot','CopyRightShow','" + strTrains + @"是否显示版权信息','是','');");
            // LastTime is seeded as the text '08:00' and TimeSpanSign as '5'. Every setting in
            // these tables is stored as a string, whatever it represents.
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','LastTime','巡店通迟到时间','08:00','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','UserEditionType','版本类型','Normal','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','zhekou','单据折扣','','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','DbDateTimer','数据包生成时间','','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','UploadMainImage','首页图片上传','','');");
            // This is the same machine-derived value that was written into the dealer template
            // above.
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment)  Values('19','A服务器隐藏配置','Char','RegisterHardWareInfo','电脑唯一值','" + MD5Encrypt(GetPCMACaddress().ToString().Trim(), "RHardWar") + @"','');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say)  Values('19','A服务器隐藏配置','Char','TimeSpanSign','开启自动签到时间间隔','5','','');");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 从服务器配置模板表添加---客户端所有的配置名称；
            strClassType = "B系统功能控制";
            strSql = new StringBuilder();
            #region 1)经销商系统配置父类：全局配置--经销商公司名称,经销商咨询电话,是否允许从服务端下载系统资料(允许则是全新升级，不允许则是模糊比较升级),自动产生数据库时间；
            // Seeds the client-visible configuration template. SysValues and SortNum together
            // group and order the entries: '0' is global, '1' billing entry, '2' field work and
            // '3' ticket printing, followed later by '10' to '15'. SortNum restarts at '1' in each
            // group.
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','UserPowerSale','经销商公司名称','物联通服务商','用于在手机端登录界面显示经销商名称','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','UserPowerSaleTel','经销商咨询电话','4000000000','','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','IfNewDataUpdate','允许手机端下载数据使用全新升级','是','','','3');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','AutoUpdate','服务器设置自动产生的数据包时间','','通过设置好的时间点进行自动生成数据包','','4');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','UserPower','启用基本信息授权控制','否','启用后，系统默认全部用户拥有全部基本信息查看权限：如需调整权限范围，请到【用户权限】功能中单独设置。','','5');");

            // Adds SetMeeting only for edition names that contain CMB. Each of the three edition
            // conditions here adds a row with SortNum '6', so a name matching two of them ends up
            // with two rows that share '6'.
            if (EditionName.Contains("CMB"))
            {
                strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','SetMeeting','设置会计准则','2012会计准则','','','6');");
            }
            // This is an exact match on three names only, so ERPV3IITop97 and similar names do not
            // get UseSTypePrice. The FullName literal begins with a space, which is stored as it
            // is.
            if (EditionName == "ERPA8Top97" || EditionName == "ERPA8Top98" || EditionName == "ERPA8Top981")
            {
                strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','UseSTypePrice',' 启用商品分支机构独立价格','否','','','6');");
            }
            // QFBJII editions also get an extra bill type, InstantStockCheck, in the bill name
            // section below.
            if (EditionName.Contains("QFBJII"))
            {
                strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('0','全局配置','IfNot','UserCargo','启用货位管理','否','','','6');");
            }
            #endregion
            #region 3)业务录单配置
            // Settings in this group mostly default to '否' or '是'. Numeric settings such as
            // QtyPoint '2' and PricePoint '4' are stored as text.
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','ReceiptPattern','单据编号格式','按日','手机端单据编号按月或按日递增','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','MultStock','开单时启用多仓库出入库','否','','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','StockPermissionsFailure','调拨单据中仓库权限范围失效','是','选择是：表示出入库仓库都不受基本信息授权控制； 选择否；表示出入库仓库都受基本信息授权控制','','3');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','GNumberPDate','启用出入库中批号、生产日期应用','否','','使用非移动加权成本算法版本支持，目前支持：管家婆分销6.3、8.2','4');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','UniqueIsUsed','启用商品序列号应用','否','', '当前支持：物联管家通用版！','5');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','DefaultBillType','存量上报中自动补货生成单据默认为','销售单','','','6');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','SaleOrderThanStockQtySale','销售订单允许超库存量开单','是','','','7');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','QtyPoint','数量小数位','2','','','8');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','PricePoint','单价小数位','4','','','9');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','DiscountPoint','折扣小数位','4','','','10');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','TotalPoint','金额小数位','4','','','11');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','QrCodeAlipay','支付宝收款二维码','','','','12');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('1','业务录单配置','IfNot','QrCodeWeChat','微信收款二维码','','','','13');");
            #endregion
            #region 4)外勤配置界面
            // Field-work settings. RangeDifference is seeded empty, and its Comment text ties an
            // empty value to switching the distance check off.
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','UnLineQian','启用离线签到功能','否','服务器无法连接时，手机端依然可以签到(适用于安卓端)','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','isHighModle','客户拜访启动高级模式','是','客户拜访规划按日进行','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','isSortModle','客户拜访按顺序进行拜访','否','客户拜访中按设置的顺序拜访','','3');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','SubmitAutoSign','启用提交单据后自动签到','否','','','4');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','PhotoBillSubmitAutoSign','启用提交照片后自动签到','否','','','5');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','SignMessage','定点签到时无需选择客户','是','','','6');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','RangeDifference','手动签到时，允许距离差在指定范围内 米','','单位(米)由于定位存在偏差 建议设定不低于300米(为空时则表示不启用签到距离控制)','','7');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','SaleReportPriceSet','客户销售价格变动报表价格设置','BillChangePriceByBTypePrice','','','8');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','SaleReportPriceType','客户销售价格变动报表价格类型','','','','9');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','UpdateBtypeIfPhoto','修改客户信息时需要拍摄门头照','否','在客户新增、修改中拍照控制','','10');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('2','外勤业务配置','IfNot','ModifyBTypeAudit','修改客户是否需要审核','是','如果为否，那么手机端点修改客户，后台的记录中直接为已审核已提交','','11');");
            #endregion
            #region 5)蓝牙小票打印配置界面
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('3','蓝牙小票打印配置','IfNot','Printbillindex','小票打印抬头','','','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('3','蓝牙小票打印配置','IfNot','PrintComment1','小票打印备注1','','','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('3','蓝牙小票打印配置','IfNot','PrintComment2','小票打印备注2','','','','3');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('3','蓝牙小票打印配置','IfNot','PrintComment3','小票打印备注3','','','','4');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('3','蓝牙小票打印配置','IfNot','PrintComment4','小票打印备注4','','','','5');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('3','蓝牙小票打印配置','IfNot','PrintComment5','小票打印备注5','','','','6');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('3','蓝牙小票打印配置','IfNot','UploadImageSeals','上传打印小票显示的图片','','','打印小票时显示公司公章或二维码(建议尺寸:300*300)','7');");
            // The global, billing, field-work and printing rows go out as one batch. A fresh
            // builder then starts the batch for groups '10' to '15'.
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            strSql = new StringBuilder();
            #endregion

            #region 销售开单
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('10','开单默认配置','IfNot','DefPriceID','默认开单销售价','','','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('10','开单默认配置','IfNot','PayMoneyisBillTota','收款金额默认单据金额','否','','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('10','开单默认配置','IfNot','billcount','开单默认数量为1','否','','','3');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('10','开单默认配置','IfNot','bigdanwei','开单默认大单位','否','','','4');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('10','开单默认配置','IfNot','GetBTypeETypeID','开单时经手人读取客户默认经手人','否','开单时经手人默认往来单位中的经手人 ','','5');");

            #endregion
            #region 开单-库存-价格-
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('11','价格库存配置','IfNot','immediateprice','获取实时价格跟踪','否','','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('11','价格库存配置','IfNot','SubmitGetPriceTrack','提交后取价格跟踪','否','','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('11','价格库存配置','IfNot','btypeprice','客户适用价格跟踪','否','','','3');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('11','价格库存配置','IfNot','immediatecount','获取实时库存数量','否','','','4');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('11','价格库存配置','IfNot','virtualstock','开单时显示虚拟库存数量','否','','','5');");


            #endregion
            #region 销售开单录入
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','ClickToNewBill','录单快速进入开单界面','否','单据图标可以进入录单界面','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','samehint','录单时相同商品提示不显示','否','录单时相同商品时不提示','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','countprice','选择商品时，立即录入数量','否','开单选择商品后直接编辑数量与单价','','3');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','keepselect','添加商品保存后继续选择','否','开单选择商品保存后继续选择','','4');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','orderbydesc','添加商品后以倒序展示','否','','','5');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','qiehuanunit','开单商品切换单位,单价按换算率转换','否','','','6');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','ScanPTypeEdit','扫描条码后，立即编辑商品','否','勾选：扫描后，直接跳出录入数量、单价界面','','7');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('12','开单录入配置','IfNot','ScanQuickQty','扫描条码后，快速输入数量','否','勾选：扫描后，直接虚拟键盘窗口，方便录入数量等信息','','8');");
            #endregion
            #region 其它
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('13','其它配置','IfNot','CarStockSubmit','车载库存只计算已提交单据','否','不勾选：已提交和未提交的数据都加减统计后展示数据','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('13','其它配置','IfNot','lastnum','检索条码时至少输入条码的后几位','','','','2');");
            #endregion
            #region 看图开单
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('14','看图开单配置','IfNot','picturebilltype','看图开单默认单据类型','无','','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('14','看图开单配置','IfNot','picturebilllande','看图开单横屏应用','否','','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('14','看图开单配置','IfNot','picturebilllinenums','看图开单横屏后每行图片数量','3','','','3');");
            #endregion
            #region 平板配置
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('15','安卓PDA版配置','IfNot','checksameFrist','验货扫描条码商品重复自动取第一个','否','适用于安卓手持PDA版','','1');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('15','安卓PDA版配置','IfNot','billcheckonline','验货源单在线选取','否','适用于安卓手持PDA版','','2');");
            strSql.Append(" insert into Belrator_SysdataType(SysValues,TypeClass,ValueType,TypeName,FullName,TypeValues,Comment,Say,SortNum)  Values('15','安卓PDA版配置','IfNot','keyboardshow','数量单价等默认不弹出软键盘','否','适用于安卓手持PDA版','','3');");
            #endregion
            // Sends the second template batch. After it, the template holds every key that the
            // copy below spreads into Belrator_Sysdata.
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 将服务器样式表新增到客户端表中样式表中
            
            strSql = new StringBuilder();
            // Copies each template row whose TypeName has no counted live row. A live row counts
            // only when deleted != '1'; a row with Deleted '1' or NULL does not, since NULL != '1'
            // is unknown, so that key gets a new live row. If any counted live row has a NULL
            // TypeName, NOT IN matches nothing and nothing is copied. The template inserts are
            // unguarded, so a key missing from live with two template rows gets both copied. Each
            // DateTime.Now call is separate, so statements here can stamp times a second apart.
            strSql.Append(" insert into Belrator_Sysdata(SysValues,TypeClass,ValueType,Deleted,TypeName,FullName,TypeValues,Comment,SortNum,xiwamaxtime)   Select SysValues,TypeClass,ValueType,Deleted,TypeName,FullName,TypeValues,Comment,SortNum,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' From Belrator_SysdataType   Where TypeName Not IN (Select TypeName From Belrator_Sysdata where deleted!='1');");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            strSql = new StringBuilder();
            // Performs the same copy for the dealer tables, with the same NOT IN and Deleted
            // rules.
            strSql.Append(" insert into Belrator_DealersSysdata(SysValues,TypeClass,ValueType,Deleted,TypeName,FullName,TypeValues,Comment,xiwamaxtime)   Select SysValues,TypeClass,ValueType,Deleted,TypeName,FullName,TypeValues,Comment,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' From Belrator_DealersSysdataType   Where TypeName Not IN (Select TypeName From Belrator_DealersSysdata where deleted!='1');");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;

            //系统配置页数从新进行排序，在服务器端不更新的值是进行PDA端更新的值。
            strSql = new StringBuilder();
            // For the five install-time keys, the live TypeValues is replaced by the template's,
            // so the database name, edition, versions and ZtUnique follow the latest install. For
            // every other key, TypeValues stays as it is in Belrator_Sysdata, which keeps values
            // changed after install.
            strSql.Append(" Update Belrator_Sysdata Set TypeValues=B.TypeValues,SortNum=B.SortNum,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' From Belrator_SysdataType B   where B.TypeName=Belrator_Sysdata.TypeName and Belrator_Sysdata.TypeName in ('ZtUnique','SqlDbs','EditionType','SerVer','SerEdition');");

            // Every live row whose TypeName matches the template gets the template's class, value
            // type, labels, comment, Say, SortNum and SysValues, but not TypeValues. Example: if
            // the template gives a setting a new FullName, the live row picks up the new text
            // while its chosen value stays.
            strSql.Append(" Update Belrator_Sysdata Set SysValues=B.SysValues,SortNum=B.SortNum,TypeClass=B.TypeClass,ValueType=B.ValueType,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"',   FullName=B.FullName,Comment=B.Comment,Say=B.Say From Belrator_SysdataType B where B.TypeName=Belrator_Sysdata.TypeName;");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;

            strSql = new StringBuilder();
            // Mirrors the live refresh for the dealer tables but leaves SortNum alone, since
            // Belrator_DealersSysdata is copied without one.
            strSql.Append(" Update Belrator_DealersSysdata Set TypeValues=B.TypeValues,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' From Belrator_DealersSysdataType B   where B.TypeName=Belrator_DealersSysdata.TypeName and Belrator_DealersSysdata.TypeName in ('ZtUnique','SqlDbs','EditionType','SerVer','SerEdition');");

            // Refreshes the descriptive fields on every matching dealer row, again without
            // TypeValues. As a result, only the five install keys and the forced DefaultPriceWay
            // value below change dealer values.
            strSql.Append(" Update Belrator_DealersSysdata Set SysValues=B.SysValues,TypeClass=B.TypeClass,ValueType=B.ValueType,xiwamaxtime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"',   FullName=B.FullName,Comment=B.Comment,Say=B.Say From Belrator_DealersSysdataType B where B.TypeName=Belrator_DealersSysdata.TypeName;");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;


            strSql = new StringBuilder();
            strSql.Append(" Update Belrator_Sysdata Set SortNum=B.SortNum From Belrator_SysdataType B   where B.TypeName=Belrator_Sysdata.TypeName ;");
            // Deletes live keys that no longer exist in the template. Removing a key from the
            // inserts above therefore drops it from Belrator_Sysdata on the next run, together
            // with any value set for it. If the template holds a row with a NULL TypeName, NOT IN
            // matches nothing and no row is deleted.
            strSql.Append(" DELETE FROM  belrator_sysdata  WHERE TypeName NOT IN ( SELECT TypeName FROM  belrator_sysdataType);");

            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;

            #endregion
            #region  价格方式配置更正
            strSql = new StringBuilder();
            // Overwrites DefaultPriceWay on every run with a fixed code-and-label value whose code
            // is 2, whatever was set before. The dealer refresh above leaves TypeValues alone for
            // this key, so this is the only statement here that sets it after the copy.
            strSql.Append(" Update Belrator_DealersSysdata Set TypeValues='2,启用客户价格类型跟踪' where  TypeName='DefaultPriceWay' ;");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #endregion

            #region 3)配置模板表 表头数据
            strSql = new StringBuilder();
            // Inserts the header row for the PDA configuration template on every run, without any
            // check.
            strSql.Append(" insert into Belrator_PDAInFo(Sys,FullName,RegID,Comment) Values('1','PDA配置模板','888888','');");
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region  4)插入或更新单据类型

            strSql = new StringBuilder();
            // BillTypeID is text. The check variants reuse the base bill's id with a C suffix:
            // SaleOrder '8' and SaleOrderCheck '8C', Sale '11' and SaleCheck '11C'. Type is a code
            // paired with TypeName: 0 orders, 1 purchase, 2 sales, 3 storage, 4 distribution, 5
            // inspection, 6 money, 9 repair. InOutType is 'In', 'Out' or 'Nothing'.
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('BuyOrder','7','进货订单','JHDD_WLT','0','订单类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SaleOrder','8','销售订单','XSDD_WLT','0','订单类','Out','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('Buy','34','进货入库','JHD_WLT','1','进货类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('BuyBack','6','进货退货','JHTD_WLT','1','进货类','Out','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('StoreOrder','701','门店要货','MDYHD_WLT','4','配货类','In','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('Sale','11','销售出库','XSD_WLT','2','销售类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SaleBack','45','销售退货','XSTD_WLT','2','销售类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SaleBackChange','24','销售换货','XSTHD_WLT','2','销售类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('Largess','139','赠送单','ZSD_WLT','2','销售类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('Retail','12','零售单','LSD_WLT','2','销售类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('PosRetail','13','Pos零售单','POSD_WLT','2','销售类','Out','');");


            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('CZDBill','40','拆装单','CZD_WLT','2','销售类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SCZZBill','41','生产组装','SCZZ_WLT','2','销售类','Out','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SameMove','17','仓库调拨','DBD_WLT','3','仓储类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('DistinctMove','18','变价调拨','BJDBD_WLT','3','仓储类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('StockCheck','202','存货盘点','PDD_WLT','3','仓储类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('CargoCheck','8883','货位盘点','HWPD_WLT','3','仓储类','In','');");
            // Adds edition-dependent bill types. QFBJII adds InstantStockCheck, and any name
            // containing ERP adds AccountCredence; the ERPA8, ERPV3II and ERPV1V10 names from the
            // procedure list above all contain ERP.
            if (EditionName.Contains("QFBJII"))
            {
                // InstantStockCheck shares BillHead 'QTOut#' with OtherOutBill, so BillHead alone
                // does not identify a bill type.
                strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('InstantStockCheck','8889','实时盘点','QTOut#','3','仓储类','Out','');");
            }
            if (EditionName.Contains("ERP"))
            {
                strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('AccountCredence','159','业务凭证','YWPX_WLT','6','钱流类','Nothing','');");
            }

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('StockCheckJoin','203','加盟店盘点','JMDPD_WLT','3','仓储类','In','');");


            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('OtherInBill','141','其它入库','QTIn#','3','仓储类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('OtherOutBill','145','其它出库','QTOut#','3','仓储类','Out','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SamePick','218','自营店配货单','ZYDPH_WLT','4','配货类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SamePickBack','215','自营店退货单','ZYDTH_WLT','4','配货类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('DistinctPick','222','加盟店配货单','JMDPH_WLT','4','配货类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('DistinctPickBack','224','加盟店退货单','JMDTH_WLT','4','配货类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('CusStockQty','520','库存上报','KCLSB_WLT','4','配货类','In','');");


            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SaleOrderCheck','8C','销售订单验货','XSDD_Y_WLT','5','验货类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('BuyOrderCheck','7C','进货订单验货','JHDD_Y_WLT','5','验货类','In','');");


            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SaleCheck','11C','销售单验货','XSD_Y_WLT','5','验货类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SaleBackCheck','45C','销售退货验货','XSTD_Y_WLT','5','验货类','In','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('BuyCheck','34C','进货单验货','JHD_Y_WLT','5','验货类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('BuyBackCheck','6C','进货退货验货','JHTD_Y_WLT','5','验货类','Out','');");

            // The two transfer inspection rows use BillHead 'JHTD_Y_WLT', the same as
            // BuyBackCheck.
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('SameMoveCheck','17C','同价调拨验货','JHTD_Y_WLT','5','验货类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('DistinctMoveCheck','18C','变价调拨验货','JHTD_Y_WLT','5','验货类','Out','');");


            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('CollectionBill','4','收款单','SKD_WLT','6','钱流类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('PayBill','66','付款单','FKD_WLT','6','钱流类','Out','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('MoneyBill','36','一般费用','YBFYD_WLT','6','钱流类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('CashBill','35','现金费用','XJFYD_WLT','6','钱流类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('CustomerBill','521','客户卡单','KHKD_WLT','4','配货类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('YufuPayBill','190','预付款单','YFKD_WLT','6','钱流类','Out','');");

            // QtsrBill and OtherCollectionBill both use BillTypeID '93', just as MoneyBill and
            // OtherPayBill both use '36'. BillType is the field that tells these pairs apart.
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('QtsrBill','93','其他收入','QTSR_WLT','6','钱流类','In','');");

            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('OtherCollectionBill','93','其它收款','OCB_WLT','6','钱流类','In','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('OtherPayBill','36','其它付款','OPB_WLT','6','钱流类','Out','');");
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Comment) Values('MaintainBill','178','美容快修单','MRKX_WLT','9','汽配维修类','Nothing','');");
            // These last two inserts set Deleted to 0 explicitly, and YuCollectionBill also sets
            // Say. The other rows leave those columns to their defaults.
            strSql.Append(" Insert Into Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Deleted,Say,Comment) VALUES  ('YuCollectionBill','189', '预收款单','YSKD_WLT', '6', '钱流类', 'Nothing', 0, '', '');");

            strSql.Append(" INSERT INTO Belrator_BillName(BillType,BillTypeID,BillName,BillHead,Type,TypeName,InOutType,Deleted) VALUES('ColligateSale','9999','综合开单','ZHKD_WLT','2','销售类','Out',0);");

            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 5)插入或更新工作台单据功能

            strSql = new StringBuilder();
            // The guarded inserts below select TOP 1 from Belrator_WorkBenchBill itself, so each
            // one yields a row only when the table already holds at least one row. This Sort 0 row
            // supplies that source row on an empty table, and it is deleted again at the end of
            // the batch.
            strSql.Append("  Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) Values(0,'','',0,''); ");
            // Drops rows whose num is above 28 before the guarded inserts run. If that removes
            // every row, including the seed row just added, the inserts that follow have no source
            // row and add nothing.
            strSql.Append(" delete from Belrator_WorkBenchBill where num>28;");

            // Each insert adds its BillName only when COUNT(*) for that name is 0, so reruns keep
            // existing entries along with their isHide settings. The Sort values in the literals
            // run from 1 to 30; an entry that is already present keeps its old Sort.
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  1,'SaleOrder','销售订单',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='SaleOrder')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  2,'Sale','销售开单',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='Sale')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  3,'SaleBack','销售退货',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='SaleBack')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  4,'CollectionBill','收款单',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='CollectionBill')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  5,'Promotion','拍照上传',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='Promotion')=0");

            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  6,'CusStockQty','库存上报',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='CusStockQty')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  7,'CustomerBill','客户卡单',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='CustomerBill')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  8,'InsertCustomer','新增客户',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='InsertCustomer')=0");

            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  9,'UpdateCustomer','修改客户',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='UpdateCustomer')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  10,'LookPeiHuo','配货协议',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='LookPeiHuo')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  11,'MyDaily','我的日程',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='MyDaily')=0");


            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  12,'QtyStock','车载库存',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='QtyStock')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  13,'Memo','备忘录',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='Memo')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  14,'MoneyBill','一般费用',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='MoneyBill')=0");

            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  15,'CashBill','现金费用',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='CashBill')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  16,'SameMove','仓库调拨',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='SameMove')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  17,'OtherOutBill','其它出库',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='OtherOutBill')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  18,'OtherInBill','其它入库',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='OtherInBill')=0");

            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  19,'PTypeStock','库存状况',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='PTypeStock')=0");

            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  20,'VirtualStock','虚拟库存',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='VirtualStock')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  21,'WltCollection','收藏商品',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='WltCollection')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  22,'WltCusinfoo','商机客户',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='WltCusinfoo')=0");


            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  23,'CustomerLayout','客户分布',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='CustomerLayout')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  24,'CustomerInfo','客户信息',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='CustomerInfo')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  25,'TodayBtypeSale','当日客户',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='TodayBtypeSale')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  26,'TodayPtypeSale','当日商品',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='TodayPtypeSale')=0");


            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  27,'PTypeInfo','商品信息',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='PTypeInfo')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  28,'SaleBackChange','销售换货单',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='SaleBackChange')=0");
            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  29,'PictureOrder','看图开单',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='PictureOrder')=0");


            strSql.Append(" Insert Into Belrator_WorkBenchBill(Sort,BillName,FullName,isHide,Comment) SELECT  TOP 1  30,'ColligateSale','综合开单',0,'' FROM   Belrator_WorkBenchBill WHERE   ( SELECT COUNT(*) count FROM Belrator_WorkBenchBill WHERE  BillName='ColligateSale')=0");
            // Removes the seed row, and with it any other row whose Sort is 0.
            strSql.Append(" delete from Belrator_WorkBenchBill where Sort=0;");


            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 6)插入或更新价格优先级   从服务器表中将数据插入到客户端表中.
            strSql = new StringBuilder();
            // Lists the price sources in order, from Sort '1' (promotion price) to '4' (default
            // price). These inserts have no guard.
            strSql.Append(" insert into Belrator_PricePriority(PriceKey,PriceName,Sort,Comment)  Values('PromoPrice','促销价','1','');");
            strSql.Append(" insert into Belrator_PricePriority(PriceKey,PriceName,Sort,Comment)  Values('PriceTrack','价格跟踪','2','');");
            strSql.Append(" insert into Belrator_PricePriority(PriceKey,PriceName,Sort,Comment)  Values('BTypePrice','客户适用价','3','');");
            strSql.Append(" insert into Belrator_PricePriority(PriceKey,PriceName,Sort,Comment)  Values('DefaultPrice','默认开单价','4','');");

            // This is the last assignment to blnSave, so its result alone becomes the method's
            // return value. If ExecuteSql returns 4 for this batch, the method returns true; if it
            // returns 1 or 0, it returns false.
            blnSave = DbHelperSQL.ExecuteSql(strSql.ToString()) > 1 ? true : false;
            #endregion
            #region 7)将配置中初始化不允许显示记账功能
            strSql = new StringBuilder();

            // Removes the BillPosting key from the live table and leaves the template alone. If
            // the template has a BillPosting row, the copy above re-adds it on each run and this
            // delete removes it again. The result is not assigned, so it has no effect on the
            // return.
            strSql.Append("   DELETE FROM  belrator_sysdata WHERE TypeName='BillPosting' ");
            DbHelperSQL.ExecuteSql(strSql.ToString());

            #endregion
            #endregion

            // Callers get true or false from the price-priority batch only. Counts and outcomes
            // from all the earlier steps are not reflected here.
            return blnSave;
        }

        /// <summary>
        /// 写入SQL文本前转义单引号
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // Doubles every single quote so the value stays one SQL string literal: O'Neil becomes
            // O''Neil, which SQL Server reads back as O'Neil. A null input yields an empty string,
            // so a null SqlDbs, SerVer or SerEdition is stored as ''.
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
