/*
 * Installs database scripts and records version data for this application's own tables, as part of
 * the partial Install class. InstallProcedureUpdateSysData first writes the version and edition
 * rows. It then runs a fixed series of GB2312 script files from the SqlProcedure folder under the
 * application base directory, an edition-specific set from a subfolder named after the edition,
 * and a restore script. It ends by calling pr_Belrator_Updateunitsprice. Each script sits in its
 * own try block, so a missing file or a failing batch is passed over and later scripts still run.
 * UpdateDataEdition stamps UserEditionType for the edition; when the user count check passes, it
 * seeds users and their permission rows in one batch, then calls InstallBase.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using Maticsoft.DBUtility;//请先添加引用
using System.Collections.Generic;

namespace LanvaTro
{
    public partial class Install
    {
        /// <summary>
        /// 安装系统数据库脚本 及更新系统数据
        /// </summary>
        /// <param name="SerVer">程序标识</param>
        /// <param name="SerEdition">程序版本</param>
        /// <param name="EditionName">数据库版本</param>
        public bool InstallProcedureUpdateSysData(string SerVer, string SerEdition, string EditionName)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Holds the path of the script currently being read. Each section overwrites it before
            // opening its reader.
            string aPath = null;
            try
            {
                #region 程序创建系统版本信息

                // Reused as the SQL text for every step. Each section assigns it from its own file
                // before anything is executed.
                string strDBSql_Str = "";
                // Receives the message of any exception thrown inside the edition loop, so the
                // loop can move on to the next slot instead of leaving the method.
                string tString = "";
                //1:先安装相关配置
                strDBSql_Str = " Update Belrator_Sysdata set xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', TypeValues='" + SerVer.Trim().Replace("'", "''") + "' where TypeName='SqlProcedureVer'; Update Belrator_Sysdata set xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', TypeValues='" + SerEdition.Trim().Replace("'", "''") + "' where TypeName='SqlProcedureEdition';";
                // Records the procedure version and edition in Belrator_Sysdata, stamping
                // xiwamaxtime with local time as yyyy-MM-dd HH:mm:ss. Single quotes are doubled,
                // so A'B is written as A''B and stays inside the literal. A null SerVer or
                // SerEdition throws on Trim, and the method returns false before any script runs.
                DbHelperSQL.ExecuteSql(strDBSql_Str);

                #endregion


                #region //安装 开单库存显示函数
                // tLine holds the last line read. It starts as "" rather than null so that each
                // while loop makes its first pass; tStr collects the kept lines.
                string tLine = "";
                string tStr = "";
                // Each script section has its own try with an empty catch. A missing file, a
                // decoding problem or a failing batch is ignored and control falls through to the
                // next section, so none of these failures alone makes the method return false.
                try
                {
                    // BaseDirectory normally ends with a separator, so the joined path contains a
                    // doubled backslash, which Windows path handling accepts. The file must sit in
                    // a SqlProcedure folder beside the application.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"BillCheckPTypeSum.DB";
                    // The file is decoded as GB2312, so Chinese names or literals inside the
                    // script come through correctly only if the file was saved in that code page.
                    StreamReader OBJCreateOrder = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    // Reads until ReadLine returns null at end of file. Lines that are exactly
                    // empty are dropped and each kept line gets CRLF. For the lines "CREATE PROC
                    // A", "" and "AS", the text becomes "CREATE PROC A\r\nAS\r\n". Lines holding
                    // only spaces are kept.
                    while (tLine != null)
                    {
                        tLine = OBJCreateOrder.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    // The reader is closed before the database call, so the file is no longer held
                    // while the batch runs.
                    OBJCreateOrder.Close();
                    strDBSql_Str = tStr.ToString();
                    // A file with only empty or blank lines leaves whitespace at most, and the
                    // Trim check then skips the call, so no empty batch is sent.
                    if (!string.IsNullOrEmpty(strDBSql_Str.Trim()))
                    {
                        // The whole file is passed as a single command text, so all of its
                        // statements go to the database in one ExecuteSql call.
                        DbHelperSQL.ExecuteSql(strDBSql_Str);
                    }
                }
                catch
                {

                }

                #endregion

                #region //安装系统编码配置函数

                try
                {
                    strDBSql_Str = "";
                    // Same read-and-run pattern as the section above, for the bill code script.
                    // Its failure does not stop the sections that follow.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"Belrator_GetBillCode.DB";
                    StreamReader OBJGetBillCode = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    tLine = "";
                    tStr = "";
                    while (tLine != null)
                    {
                        tLine = OBJGetBillCode.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    strDBSql_Str = tStr.ToString();
                    OBJGetBillCode.Close();
                    if (!string.IsNullOrEmpty(strDBSql_Str.Trim()))
                    {
                        DbHelperSQL.ExecuteSql(strDBSql_Str);
                    }
                }
                catch
                {

                }

                #endregion

                #region //安装系统权限配置函数

                try
                {
                    strDBSql_Str = "";
                    // Base permission script, handled in the same way; the blank check and the
                    // empty catch behave exactly as in the first section.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"Belrator_SetBaseRight.DB";
                    StreamReader OBJBelrator_SetBaseRight = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    tLine = "";
                    tStr = "";
                    while (tLine != null)
                    {
                        tLine = OBJBelrator_SetBaseRight.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    strDBSql_Str = tStr.ToString();
                    OBJBelrator_SetBaseRight.Close();
                    if (!string.IsNullOrEmpty(strDBSql_Str.Trim()))
                    {
                        DbHelperSQL.ExecuteSql(strDBSql_Str);
                    }
                }
                catch
                {

                }

                #endregion

                #region //安装企业端系统权限配置函数

                try
                {
                    strDBSql_Str = "";
                    // Dealer-side permission script. The reader variable name repeats the previous
                    // block's, but each block declares its own, so they do not clash.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"Belrator_DealersSetBaseRight.DB";
                    StreamReader OBJBelrator_SetBaseRight = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    tLine = "";
                    tStr = "";
                    while (tLine != null)
                    {
                        tLine = OBJBelrator_SetBaseRight.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    strDBSql_Str = tStr.ToString();
                    OBJBelrator_SetBaseRight.Close();
                    if (!string.IsNullOrEmpty(strDBSql_Str.Trim()))
                    {
                        DbHelperSQL.ExecuteSql(strDBSql_Str);
                    }
                }
                catch
                {

                }

                #endregion
                #region //安装图片分组
                try
                {
                    strDBSql_Str = "";
                    // Image group script, read and run with the same empty-line filtering and
                    // blank-text check.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"FN_UpLoadImageGroup.DB";
                    StreamReader OBJBelrator_SetBaseRight = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    tLine = "";
                    tStr = "";
                    while (tLine != null)
                    {
                        tLine = OBJBelrator_SetBaseRight.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    strDBSql_Str = tStr.ToString();
                    OBJBelrator_SetBaseRight.Close();
                    if (!string.IsNullOrEmpty(strDBSql_Str.Trim()))
                    {
                        DbHelperSQL.ExecuteSql(strDBSql_Str);
                    }
                }
                catch
                {

                }
                #endregion
                #region //安装单据明细统计函数

                try
                {
                    strDBSql_Str = "";
                    // Bill detail summary script. Like the others, it runs only if the file exists
                    // and contains non-blank text.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"PR_BelratorBillCheckPTypeSumm.DB";
                    StreamReader OBJPTypeSumm = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    tLine = "";
                    tStr = "";
                    while (tLine != null)
                    {
                        tLine = OBJPTypeSumm.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    strDBSql_Str = tStr.ToString();
                    OBJPTypeSumm.Close();
                    if (!string.IsNullOrEmpty(strDBSql_Str.Trim()))
                    {
                        DbHelperSQL.ExecuteSql(strDBSql_Str);
                    }
                }
                catch
                {

                }

                #endregion

                #region  //安装单据保存数据库函数

                try
                {
                    strDBSql_Str = "";
                    // Bill saving script; the last of the shared scripts, which run before any
                    // edition-specific file.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"PR_BelratorColligateBill.DB";
                    StreamReader OBJCreateOrder = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    tLine = "";
                    tStr = "";
                    while (tLine != null)
                    {
                        tLine = OBJCreateOrder.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    strDBSql_Str = tStr.ToString();
                    OBJCreateOrder.Close();
                    if (!string.IsNullOrEmpty(strDBSql_Str.Trim()))
                    {
                        DbHelperSQL.ExecuteSql(strDBSql_Str);
                    }
                }
                catch
                {

                }

                #endregion

                #region //安装数据库函数

                // Slots 1 to 47 are filled for every edition. Slot 48 is filled only for the
                // editions matched below. Slots 0 and 49 stay null, and slot 0 is never read
                // because the loop starts at 1. The order of the entries is the order in which
                // their scripts run.
                string[] procedureArray = new string[50];
                //已经安装的函数
                procedureArray[1] = "FN_PTypeSerial";
                procedureArray[2] = "PR_BillIndex";
                procedureArray[3] = "PR_StockCheck";
                procedureArray[4] = "PR_BillCheck";
                procedureArray[5] = "PR_GetPriceTrack";
                procedureArray[6] = "PR_BelratorQueryMeAuditingBill";
                procedureArray[7] = "PR_BelratorBillAuditingDeal";
                procedureArray[8] = "PR_BelratorUnCheckBill";
                procedureArray[9] = "PR_BelratorQueryDraft";
                procedureArray[10] = "PR_BelratorAuditingBillDetail";
                procedureArray[11] = "PR_BelratorAuditingBillDetails";
                procedureArray[12] = "PR_BelratorAddDataToAuditingBill";
                procedureArray[13] = "pr_TodaySaleInfo";
                procedureArray[14] = "pr_MonthSaleInfo";
                procedureArray[15] = "PR_Belrator_PTypeSerial";
                procedureArray[16] = "PR_Belrator_QueryStockDistributingList";
                procedureArray[17] = "PR_Belrator_StockDetail";
                procedureArray[18] = "PR_Audit_Buy";
                procedureArray[19] = "PR_Audit_BuyBack";
                procedureArray[20] = "PR_Audit_BuyOrder";
                procedureArray[21] = "Pr_Audit_Gathering";
                procedureArray[22] = "PR_Audit_Payment";
                procedureArray[23] = "PR_Audit_Sale";
                procedureArray[24] = "PR_Audit_SaleBack";
                procedureArray[25] = "PR_Audit_SaleOrder";
                procedureArray[26] = "PR_CMQuery";
                procedureArray[27] = "PR_CMAuditing";
                procedureArray[28] = "PR_CMUnAuditing";
                procedureArray[29] = "PR_BelratorBillAudtingCheckReason";
                procedureArray[30] = "PR_BillIndexCus";
                procedureArray[31] = "FN_Belrator_PTypePrice";
                procedureArray[32] = "pr_Belrator_Updateunitsprice";
                procedureArray[33] = "pr_belratorGetAuditingBillDetail";
                procedureArray[34] = "PR_BelratorAddDataToAuditingBillorder";
                procedureArray[35] = "PR_Belrator_DateTest";
                procedureArray[36] = "PR_belratorBillCheck";
                procedureArray[37] = "FN_Belrator_BillSerial";
                procedureArray[38] = "FN_Belrator_StypePTypePrice";
                procedureArray[39] = "pr_Belrator_StypeUpdateunitsprice";
                procedureArray[40] = "PR_Audit_OtherGathering";
                procedureArray[41] = "PR_Audit_OtherPayment";
                procedureArray[42] = "WTL_DlyAccount";
                procedureArray[43] = "PR_BelratorVirtualStockStatus";
                procedureArray[44] = "Belrator_GetOnePFenBu";
                procedureArray[45] = "FN_Belrator_PTypeSerial";
                procedureArray[46] = "PR_BelratorSaveAccessoryBill";
                procedureArray[47] = "PR_Belrator_StockSerial";

                //每个版本 专用的函数
                if (EditionName.Contains("CMBV165") || EditionName.Contains("CMBV170"))
                {
                    // EditionName.Contains is case-sensitive: "CMBV165" and "CMBV170" match, as
                    // would any longer name containing them. A null EditionName throws at this
                    // test, which sends control to the outer catch and a false result after the
                    // shared scripts have already run.
                    procedureArray[48] = "PR_BelratorInit";//初始化函数		
                }
                // This test runs after the first one. A name matching both would therefore end
                // with PR_Belrator_BossReport in slot 48. For example, "HHIIOrTop120" contains
                // "HH" and "ERPV1V10" contains "ERPV1", so both get the report procedure.
                if (EditionName.Contains("HH") || EditionName.Contains("ERPA8") || EditionName.Contains("ERPV3") || EditionName.Contains("ERPV1"))
                {
                    //HH、ERP 专用的
                    procedureArray[48] = "PR_Belrator_BossReport";//BOSS 报表函数
                }

                //所有产品安装

                StreamReader OBJ = null;
                // Visits the slots in index order starting at 1. In a slot with no name, the null
                // contributes empty text to the file name, because C# string concatenation treats
                // null as empty.
                for (int I = 1; I <= procedureArray.Length; I++)
                {
                    try
                    {
                        strDBSql_Str = "";
                        // Worked example: EditionName "ERPA8Top95" with slot 2 gives
                        // SqlProcedure\ERPA8Top95\ERPA8Top95PR_BillIndex.DB. Each edition
                        // therefore keeps its own copy of every script, prefixed with the edition
                        // name. An edition that lacks the file for a slot just reaches the catch
                        // below.
                        aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + EditionName + @"\" + EditionName + procedureArray[I] + @".DB";
                        OBJ = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                        tLine = "";
                        tStr = "";
                        while (tLine != null)
                        {
                            tLine = OBJ.ReadLine();
                            if (tLine != null && !tLine.Equals(""))
                                tStr = tStr + tLine + "\r\n";
                        }
                        strDBSql_Str = tStr.ToString();
                        OBJ = null;

                        // Same blank-text rule as in the shared sections. Non-blank text runs as
                        // one batch.
                        if (strDBSql_Str.Trim() != "")
                        {
                            DbHelperSQL.ExecuteSql(strDBSql_Str);
                        }
                    }
                    catch (Exception err)
                    {
                        // Only the message is kept, so a failing slot never reaches the outer
                        // catch. The loop continues, and the method can still return true.
                        tString = err.Message;
                    }
                }
                #endregion

                #region  安装还原数据库函数
                //执行 还原数据库函数
                string tSqlStr = "";
                // PR_BelratorRestore is dropped before its script runs, so the script can create
                // it again on every install. The drop runs outside the inner try, so an exception
                // there ends the method with false.
                tSqlStr = "Drop procedure [dbo].[PR_BelratorRestore];";
                DbHelperSQL.sqltoname(tSqlStr, 0);
                try
                {
                    strDBSql_Str = "";
                    // The restore script sits in the shared SqlProcedure folder, not in the
                    // edition subfolder.
                    aPath = AppDomain.CurrentDomain.BaseDirectory + @"\SqlProcedure\" + @"BelratorRestore.DB";
                    StreamReader OBJBelratorRestore = new StreamReader(aPath, System.Text.Encoding.GetEncoding("GB2312"));
                    tLine = "";
                    tStr = "";
                    while (tLine != null)
                    {
                        tLine = OBJBelratorRestore.ReadLine();
                        if (tLine != null && !tLine.Equals(""))
                            tStr = tStr + tLine + "\r\n";
                    }
                    OBJBelratorRestore.Close();

                    strDBSql_Str = "";
                    strDBSql_Str = tStr.ToString();
                    // Unlike the other sections, there is no blank-text check here, so an empty
                    // restore file still leads to an ExecuteSql call with empty text. Any error
                    // from that call is swallowed by the empty catch below.
                    DbHelperSQL.ExecuteSql(strDBSql_Str);
                }
                catch
                {

                }
                #endregion
                #region 程序创建单位信息及 选型数据保存数据到数据库中

                // Matches exact, case-sensitive names only. These editions pass @XiWaMaxNum "0" in
                // addition to @SysType "0". Any other name, such as "ERPA8Top94" (which still gets
                // the boss report slot through Contains above), passes only @SysType. Both
                // parameter values are given as strings.
                if (EditionName == "HHIIOrTop110" || EditionName == "HHIIOrTop120" || EditionName == "HHIIOrTop125" || EditionName == "HHIIOrTop126" || EditionName == "HHPuJI120" ||
                     EditionName == "ERPA8Top95" || EditionName == "ERPA8Top96" || EditionName == "ERPA8Top97" || EditionName == "ERPA8Top98" ||
                     EditionName == "ERPA8Top981" || EditionName == "ERPV3IITop95" || EditionName == "ERPV3IITop96" || EditionName == "ERPV3IITop97" ||
                     EditionName == "ERPV3IITop98" || EditionName == "ERPV3IITop981" || EditionName == "ERPV1V10")
                {
                    //创建系统数据
                    SqlParameter[] parameters = {
			            new SqlParameter("@SysType", "0"),
                        new SqlParameter("@XiWaMaxNum", "0")
			        };
                    Dictionary<string, object> htpara = new Dictionary<string, object>();
                    // pr_Belrator_Updateunitsprice is installed by the loop above (slot 32), so
                    // this call must stay after the loop. If it throws, the outer catch makes the
                    // method return false.
                    DbHelperSQL.IsRunProcedure("pr_Belrator_Updateunitsprice", parameters);
                }
                else
                {
                    //创建系统数据
                    SqlParameter[] parameters = {
			            new SqlParameter("@SysType", "0")		
			        };
                    Dictionary<string, object> htpara = new Dictionary<string, object>();
                    // Same procedure with @SysType only. Its result is not checked here; only an
                    // exception changes what the method returns.
                    DbHelperSQL.IsRunProcedure("pr_Belrator_Updateunitsprice", parameters);
                }
                #endregion

            }
            catch
            {
                // Reached when an exception escapes the inner blocks: from the version update, the
                // drop call, a null EditionName at the Contains test, or the final procedure call.
                // Steps that already ran are not undone by this method.
                return false;
            }
            // A true result only means that none of the outer steps threw. Scripts skipped inside
            // the inner catches still yield true.
            return true;
        }

        /// <summary>
        /// 更新系统数据库数据  主要用于创建操作
        /// </summary>
        /// <param name="EditionName">数据库版本</param>
        public bool UpdateDataEdition(string EditionName)
        {
            // Sets UserEditionType in both Belrator_DealersSysdata and Belrator_Sysdata. Users and
            // permissions are seeded only under the count condition below. Each edition name has
            // to be listed separately here, in the user switch, and in the install lists, because
            // each keeps its own list. A name not listed here is stored as 'Normal'.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Starts false and takes the result of the edition update. If the seeding branch runs,
            // it is replaced by that batch's result, so the first update's outcome is no longer
            // reflected.
            bool bl =false;
            // String case labels are compared exactly and case-sensitively. A null EditionName
            // matches no case and takes the default branch, which writes 'Normal'.
            switch (EditionName)
            {
                #region 笔记版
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
                    // Both tables get the same value in one two-statement batch. The timestamp is
                    // local time formatted as yyyy-MM-dd HH:mm:ss and is taken separately for each
                    // statement.
                    strSql.Append("Update Belrator_DealersSysdata Set TypeValues='GraspFZ',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    strSql.Append("Update Belrator_Sysdata Set TypeValues='GraspFZ',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    break;
                #endregion
                #region  ERP 版本
                // ERP, food, SYLS and three QFBJ names all share the value 'GraspERP'.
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
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    strSql.Append("Update Belrator_DealersSysdata Set TypeValues='GraspERP' ,xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    strSql.Append("Update Belrator_Sysdata Set TypeValues='GraspERP' ,xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    break;
                #endregion
                #region 采购版本
                // Both CMB and GMB purchasing names are stored as 'GraspCGMB'.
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
                    strSql.Append("Update Belrator_DealersSysdata Set TypeValues='GraspCGMB',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    strSql.Append("Update Belrator_Sysdata Set TypeValues='GraspCGMB',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    break;
                #endregion
                #region 区分 版本
                // Only QFBJII72 gets 'GraspQFBJ'. QFBJII74, QFBJII80 and QFBJII90 above get
                // 'GraspERP'.
                case "QFBJII72"://被合并去 为了兼容 
                    strSql.Append("Update Belrator_DealersSysdata Set TypeValues='GraspQFBJ',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    strSql.Append("Update Belrator_Sysdata Set TypeValues='GraspQFBJ',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    break;
                #endregion
                #region 帆邑 版本
                case "FYERP65":
                    strSql.Append("Update Belrator_DealersSysdata Set TypeValues='FYERP',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    strSql.Append("Update Belrator_Sysdata Set TypeValues='FYERP',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    break;
                #endregion
                #region 非 上述版本
                // Every unlisted name lands here and is stored as 'Normal'. This includes all HH
                // names such as HH2008V31 and HHIIOrTop120, as well as FZSIIV53 and ERPV1V10.
                default:
                    strSql.Append("Update Belrator_DealersSysdata Set TypeValues='Normal',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    strSql.Append("Update Belrator_Sysdata Set TypeValues='Normal',xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TypeName='UserEditionType';");
                    break;
                #endregion
            }
                // The helper's return value is compared with -1, so any value of 0 or more sets bl
                // to true.
                bl =DbHelperSQL.ExecuteSql(strSql.ToString()) > -1 ? true : false;
            //因为更新工具经常没有初始化 存在数据库表没有用户 所以加上 用户的初始化
            string numberStr = "-1";
            // Counts every row of Belrator_User; the rows are not filtered by type or state.
            string tSqlStr = "Select COUNT(*) From Belrator_User;";
            // Holds the text returned for the count query; the initial "-1" is always overwritten
            // here.
            numberStr = DbHelperSQL.sqltoname(tSqlStr, 0);
            // The comparison is with the exact text "1". Any other returned text skips the user
            // inserts, the permission inserts and InstallBase, and bl keeps the edition update's
            // result.
            if (numberStr == "1")
            {
                System.Text.StringBuilder Str = new System.Text.StringBuilder();
                #region  用户初始化
                // This switch keeps its own list, which differs from the one above. Names such as
                // FZPJ55, FZSIIV54 or ERPV1V10 are not listed here, so they get only the super
                // user row from the default case.
                switch (EditionName)
                {
                    #region 合并的
                    //HH 和 SPB 使用一样的用户表
                    case "HH2008V31":
                    case "HH2008V60":
                        // Each group first writes a super user row with SysType '1', then copies
                        // employees in with SysType '0': the column aliased soncount fills SysType
                        // by position. The two INSERT statements are joined without a separator,
                        // which T-SQL accepts.
                        Str.Append("  Insert Into Belrator_User(SysType,LoginID,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values ");
                        Str.Append(" ('1','00000','超级用户','00000','超级用户','','','0','1') ");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset)  ");
                        Str.Append(" select '0' as soncount ,em.usercode,em.fullname,em.typeid,em.fullname,'',comment,'0','1' from employee em,  ");
                        // The HH2008 editions copy only non-deleted employees whose Parid is not
                        // '0' and who have a loginuser row with the same type ID.
                        Str.Append("  loginuser lu where em.typeid=lu.etypeid and Parid!='0' AND em.deleted!='1'  ; ");
                        break;
                    #endregion
                    #region 旧系统中存在的版本
                    case "HH2005":
                    case "HH2005J45":
                        Str.Append("  Insert Into Belrator_User(SysType,LoginID,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values ");
                        Str.Append(" ('1','00000','超级用户','00000','超级用户','','','0','1') ");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset)  ");
                        Str.Append(" select '0' as soncount ,em.usercode,em.fullname,em.typeid,em.fullname,'',comment,'0','1' from employee em,  ");
                        // The HH2005 editions use the same statement without the Parid filter, so
                        // every non-deleted employee with a loginuser row is copied.
                        Str.Append("  loginuser lu where em.typeid=lu.etypeid  AND em.deleted!='1'  ; ");
                        break;
                    case "SPBV60":
                    case "HH366系列81":
                    case "HH366系列92":
                    case "HHPuJI916":
                    case "HHII系列OrTop1001":
                    case "HHIIOrTop101":
                    case "HHIIOrTop125":
                    case "HHIIOrTop126":
                    case "HHIIOrTop102":
                    case "HHIIOrTop103":
                    case "HHIIOrTop105":
                    case "HHIIOrTop106":
                    case "HHIIOrTopOnline103":
                    case "HHIIOrTop107":
                    case "HHIIOrTop110":
                    case "HHIIOrTop120":
                    case "HHPuJI120":
                    case "HHIIOrTopOnline100":
                        // These editions also fill LoginCode and read the e-prefixed employee
                        // columns. LoginID and TypeID_ both come from em.etypeid.
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values");
                        Str.Append(" ('1','00000','00000','超级用户','00000','超级用户','','','0','1')");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) ");
                        Str.Append(" select '0' as soncount ,em.etypeid ,em.eusercode,em.efullname,em.etypeid,em.efullname,'',ecomment,'0','1' from employee em, ");
                        Str.Append(" loginuser lu where em.etypeid=lu.etypeid and Parid!='0' AND em.deleted!='1' ; ");
                        break;
                    case "FZSJ20":
                    case "FZSJ32":
                    case "FZSII452":
                    case "FZPJV10":
                    case "FZSII51orTop51":
                    case "FZSIIV53":
                    case "FZNetII64":
                    case "FZNetII66":
                    case "FZNetII81":
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values");
                        Str.Append(" ('1','00000','00000','超级用户','00000','超级用户','','','0','1')");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) ");
                        // For FZ editions, LoginID and TypeID_ come from the employee typeid and
                        // LoginCode from usercode.
                        Str.Append(" select '0' as soncount,em.typeid,usercode,fullname,typeid,fullname,'',comment,'0','1' from employee em,loginuser lu  ");
                        // The login with EtypeId '00000' is excluded, which is the ID the super
                        // user row above already uses.
                        Str.Append(" where lu.EtypeId=em.TypeId and lu.EtypeId!='00000' AND em.deleted!='1'  ");
                        break;
                    #endregion
                    #region ERP 版本
                    case "ERPV341":
                    case "ERPV3II60":
                    case "ERPV3II63":
                    case "ERPV3IITop82":
                    case "ERPV3IITop815":
                    case "ERPA8Top82":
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
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values");
                        // In the ERP group, the super user row uses '00001' for LoginID, LoginCode
                        // and TypeID_ instead of '00000'.
                        Str.Append(" ('1','00001','00001','超级用户','00001','超级用户','','','0','1')");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) ");
                        Str.Append("  select '0' as soncount,em.typeid,usercode,FullName,typeid,FullName,'',comment,'0','1' from employee em,loginuser lu  ");
                        // Employees with typeid '00000', or with a FullName equal to the super
                        // user name, are left out, which keeps an existing super user employee out
                        // of the copy.
                        Str.Append("    where em.typeId=lu.etypeid and typeid<>'00000' and FullName!='超级用户' AND em.deleted!='1'  ");
                        break;
                    case "FoodTop64":
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values");
                        // FoodTop64 mixes IDs: LoginID and LoginCode are '00000' but TypeID_ is
                        // '00001'. The employee filter matches the ERP group.
                        Str.Append(" ('1','00000','00000','超级用户','00001','超级用户','','','0','1')");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) ");
                        Str.Append(" select '0' as soncount,em.typeid,usercode,FullName,typeid,FullName,'',comment,'0','1' from employee em,loginuser lu   ");
                        Str.Append("   where em.typeId=lu.etypeid and typeid<>'00000' and FullName!='超级用户' AND em.deleted!='1'  ");
                        break;
                    case "FoodTopV81":
                    case "FoodTopV82":
                    case "FoodTopV85":
                    case "FoodTopV94":
                    case "SYLSV90":
                    case "QFBJII74":
                    case "QFBJII90":
                    case "QFBJII80":
                    case "QFBJII72":
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values");
                        Str.Append(" ('1','00000','00000','超级用户','00001','超级用户','','','0','1')");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) ");
                        Str.Append(" select '0' as soncount,em.typeid,usercode,FullName,typeid,FullName,'',comment,'0','1' from employee em,loginuser lu   ");
                        // This group joins employee to loginuser on em.REC = lu.ERec rather than
                        // on the type ID. It also checks deleted without a table prefix.
                        Str.Append("   where em.REC=lu.ERec and typeid<>'00000' and FullName!='超级用户'  AND deleted!='1' ");
                        break;
                    #endregion
                    #region 进销存版本
                    case "CMBV88":
                    case "GMBV11":
                    case "CMBV111":
                    case "CMBV111PLUSPLUS":
                    case "CMBV111PLUS":
                    case "CMBV12":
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
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values");
                        Str.Append(" ('1','00001','00001','超级用户','00001','超级用户','','','0','1')");
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) ");
                        // Purchasing editions read T_GBL_LoginUser instead of loginuser and keep
                        // only rows with soncount '0'.
                        Str.Append(" select '0' as soncount,em.typeid,usercode,FullName,typeid,FullName,'',comment,'0','1' from employee em,T_GBL_LoginUser t ");
                        // typeId '00001' is excluded, which matches the ID these editions give
                        // their super user row.
                        Str.Append(" where t.etypeid=em.typeId and soncount='0' and typeId<>'00001' AND em.deleted!='1'  ;");
                        break;
                    #endregion
                    // Unlisted names, including null, get only the super user row with ID '00000'.
                    // The permission inserts below still run for it.
                    default:
                        Str.Append(" Insert Into Belrator_User(SysType,LoginID,LoginCode,LoginName,TypeID_,FullName,PassWord,Comment,WeiXinIsStop,loginset) Values");
                        Str.Append(" ('1','00000','00000','超级用户','00000','超级用户','','','0','1')");
                        break;
                }

                //为超级用户设置权限  便于极端情况下处理数据  
                Str.Append(" Insert Into Belrator_UserLimit(TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment)");
                // The super user gets LimitValue '1' on every row of Belrator_UserLimitType
                // through the cross join; with 40 limit types that is 40 granted rows. These
                // inserts come after the user inserts in the same batch, so users added a moment
                // earlier are covered. Rows with TypeID_ 'Admin', deleted or stopped users, and
                // SysType '8' are left out.
                Str.Append(" Select Distinct A.LoginID,B.Sort,B.SortName,B.LimitType,B.LimitName,'1',B.Comment");
                // The eligibility filter reads deleted, isstop and SysType from Belrator_User.
                // None of the user inserts above set deleted or isstop, so their values on new
                // rows come from the table definition. Employee rows copied with SysType '0' pass
                // the SysType test.
                Str.Append(" From Belrator_User A,Belrator_UserLimitType B where   A.TypeID_<>'Admin'  and A.deleted='0' AND A.isstop='0' and a.SysType!='8' and a.LoginName='超级用户' ;");

                //为其他用户设置权限  
                Str.Append(" Insert Into Belrator_UserLimit(TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment)");
                // Every other eligible user gets one row per limit type with LimitValue '0'. For
                // example, 3 such users and 40 limit types give 120 rows. These inserts cover all
                // users in the table, not only the ones added in this batch.
                Str.Append(" Select Distinct A.LoginID,B.Sort,B.SortName,B.LimitType,B.LimitName,'0',B.Comment");
                // The super user is told apart by LoginName alone, so any user stored with that
                // name is treated as the super user by the insert above.
                Str.Append(" From Belrator_User A,Belrator_UserLimitType B where  A.TypeID_<>'Admin'  and A.deleted='0' AND A.isstop='0' and a.SysType!='8' and a.LoginName!='超级用户' ;");
                #endregion

                //操作数据库
                bl = DbHelperSQL.ExecuteSql(Str.ToString()) > -1 ? true : false;
                // Runs only in this branch, after the seeding batch. bl comes from the batch, not
                // from this call.
                InstallBase(EditionName);
            }
            // This method has no try/catch, so an exception from the helper calls or from
            // InstallBase reaches the caller instead of producing false.
            return bl;
        }
    }
}
