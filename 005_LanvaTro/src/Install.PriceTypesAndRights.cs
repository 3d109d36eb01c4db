/*
 * Prepares price-type limits and looks up right rows during an install. Belrator_PriceType sends
 * the edition name to an edition-specific price-type writer. It then maps the same name to a
 * LoginId of '00000' or '00001', or leaves it empty for names in neither list, and makes sure
 * Belrator_UserPriceLimit holds every row of Belrator_PriceType for that LoginId. UpdateCusLode
 * copies qualifying customer links into Belrator_BtypeCusLode, once per TypeID_. The remaining
 * lookups read Belrator_BRight, PRight, KRight and ARight in pairs: one lists every Etypeid entry
 * for a RightID, and the other fetches the rows for one Etypeid and RightID pair, with both
 * arguments quoted through SqlText.
 */
using System;
using System.Data;
using Maticsoft.DBUtility;//Please add references
using LanvaTro.辉煌;
using LanvaTro.财贸;
using LanvaTro.分销;
namespace LanvaTro
{
	/// <summary>
	/// 数据访问类:Install
	/// </summary>
	public partial class Install
	{

        Boolean IsNewDBName = false;

        /// <summary>
        /// 写入价格类型
        /// </summary>
        /// <returns></returns>
        public bool Belrator_PriceType(string EditionName)
        {
            // b stays false when EditionName matches no case, for example "FoodTop64" or an
            // unknown name, and no writer runs. The Belrator_UserPriceLimit statements further
            // down still run in that case.
            Boolean b = false;
            // Several editions share one writer. Only the CMBV145, ERPV3II90 and ERPV3II95 writers
            // also receive EditionName, so they can tell the editions of their group apart.
            switch (EditionName)
            {
                //HHIIOrTop版本取价格类型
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
                    // Thirteen HH edition names share this writer, which takes no argument.
                    b = 辉煌.HHIITOPJ1011.Belrator_PriceType_HHIIOrTop101();
                    break;
                //FZSIIV54版本取价格类型
                case "FZSIIV54":
                case "FZPJ55":
                case "FZSIIV30":
                case "FZBANV30":
                    b = 服装.FZSIIV54.Belrator_PriceType_FZSIIV54();
                    break;
                //FZNetII66版本取价格类型
                //NetII66版本取价格类型
                case "FZNetII66":
                case "FZNetII64":
                case "FZNetII81":
                    b = 服装.FZNetII66.Belrator_PriceType_FZNetII66();
                    break;
                //CMBV111PLUSPLUS版本取价格类型
                case "CMBV111PLUSPLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                    b = 财贸.CMBV111PLUSPLUS.Belrator_PriceType_CMBV111();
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
                case "GMBV148":
                    // This writer receives EditionName, so the twelve CMBV1xx, GMBV and CMNET148
                    // names can still be told apart inside it.
                    b = 财贸.CMBV145.Belrator_PriceType_CMBV145(EditionName);
                    break;
                //CMBV88版本取价格类型
                case "CMBV88":
                    b = 财贸.CMBV88.Belrator_PriceType_CMBV88();
                    break;
                //CMBV111版本取价格类型
                case "CMBV111":
                case "CMBV111PLUS":
                    b = 财贸.CMBV111.Belrator_PriceType_CMBV111();
                    break;
                //ERPV3II60版本取价格类型
                case "ERPV3II60":
                    b = 分销.ERPV3II60.Belrator_PriceType_ERPV3II60();
                    break;

                //ERPV3II82版本取价格类型
                case "ERPV3IITop815":
                case "ERPV3IITop82":
                    b = 分销.ERPV3II82.Belrator_PriceType_ERPV3II82();
                    break;


                //ERPV3II90版本取价格类型
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top94":
                    b = 分销.ERPV3II90.Belrator_PriceType_ERPV3II90(EditionName);
                    break;
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    b = 食品.FoodTopV81.Belrator_PriceType_FoodTopV81();
                    break;

                //ERPV3II95版本取价格类型
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                    // ERPV3II90 also serves this ERPA8, ERPV3II and QPTopV40 group, through its
                    // separate ERPV3II95 method.
                    b = 分销.ERPV3II90.Belrator_PriceType_ERPV3II95(EditionName);
                    break;
                //HH2005J45版本取价格类型
                case "HH2005J45":
                    b = 辉煌.HH2005J45.Belrator_PriceType_HH2005J45();
                    break;
                //HH366系列81版本取价格类型
                case "HH366系列81":
                    b = 辉煌.HH366系列81.Belrator_PriceType_HH366系列81();
                    break;


                //HH366系列92版本取价格类型
                case "HH366系列92":
                case "HHPuJI916":
                    b = 辉煌.HH366系列92.Belrator_PriceType_HH366系列92();
                    break;
                //HH2008V60版本取价格类型
                case "HH2008V60":
                    b = 辉煌.HH2008V60.Belrator_PriceType_HH2008V60();
                    break;
                //ERPA8Top82版本取价格类型
                case "ERPA8Top82":
                    b = 分销.ERPA8Top82.Belrator_PriceType_ERPV3II82();
                    break;
                //ERPA8Top90版本取价格类型
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    b = 分销.ERPA8Top90.Belrator_PriceType_ERPV3II90();
                    break;
            }

            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // LoginId keys the Belrator_UserPriceLimit rows below. Names such as CMBV88, CMBV111,
            // HH2005J45, HH2008V60 or FZSIIV30 appear in neither list below, so their limit rows
            // are read and written under an empty LoginId.
            string LoginId = "";
            if (EditionName == "HHIIOrTop101" || EditionName == "HHIIOrTop125" || EditionName == "HHIIOrTop126" || EditionName == "HHIIOrTop102" || EditionName == "HHIIOrTop103" || EditionName == "HHIIOrTop105" || EditionName == "HHIIOrTop106"
             || EditionName == "HHIIOrTopOnline103" || EditionName == "HHIIOrTop107" || EditionName == "HHIIOrTop110" || EditionName == "HHIIOrTop120" || EditionName == "HHPuJI120"
             || EditionName == "HHPuJI916" || EditionName == "HHIIOrTopOnline100" || EditionName == "FZSIIV54" || EditionName == "FZPJ55" || EditionName == "FZNetII66" || EditionName == "FZNetII64" || EditionName == "FZNetII81" || EditionName == "FoodTop64" || EditionName == "FoodTopV81"
                 || EditionName == "FoodTopV82" || EditionName == "FoodTopV85" || EditionName == "FoodTopV94" || EditionName == "SYLSV90" || EditionName == "QFBJII74" || EditionName == "QFBJII90" || EditionName == "QFBJII80")
            {
                LoginId = "00000";
            }
            else if (EditionName == "ERPV3II60" || EditionName == "ERPV3IITop815" || EditionName == "ERPV3IITop82" || EditionName == "ERPV3IITop91" || EditionName == "ERPV3IITop92" || EditionName == "ERPV3IITop94" || EditionName == "ERPV3IITop95"
                 || EditionName == "ERPV3IITop97" || EditionName == "ERPV3IITop98" || EditionName == "ERPV3IITop981" || EditionName == "QPTopV40" || EditionName == "ERPV3IITop96" || EditionName == "ERPA8Top94" || EditionName == "ERPA8Top95" || EditionName == "ERPA8Top96" || EditionName == "ERPA8Top97" || EditionName == "ERPA8Top98" || EditionName == "ERPA8Top981"
                  || EditionName == "ERPV3IITop90" || EditionName == "ERPA8Top90" || EditionName == "ERPA8Top91" || EditionName == "ERPA8Top92" || EditionName == "CMBV13" || EditionName == "CMBNETV135" || EditionName == "GMBV13" || EditionName == "GMBV148"  || EditionName == "CMBV145" || EditionName == "CMBV148" || EditionName == "CMBV151" || EditionName == "CMBV155" || EditionName == "CMBV158" || EditionName == "CMBV160"
                  || EditionName == "CMBV165" || EditionName == "CMBV170" || EditionName == "GMBV165" || EditionName == "CMBV145J" || EditionName == "CMNET148")
            {
                LoginId = "00001";
            }
            // Seeding happens only when this LoginId has no limit rows yet. It then copies every
            // row of Belrator_PriceType in one batch.
            string strsql = " select * from  Belrator_UserPriceLimit   WHERE LoginId='" + LoginId + "';";
            DataTable LimitPriceDT = DbHelperSQL.Query(strsql).Tables[0];
            // Zero rows means this LoginId has never been seeded. If even one row exists, this
            // branch is skipped and only the top-up further down adds missing types.
            if (LimitPriceDT.Rows.Count <= 0)
            {
                strSql = new System.Text.StringBuilder();
                // The delete runs in the same batch as the insert, so the seed always starts from
                // no rows for this LoginId.
                strSql.Append(" delete from Belrator_UserPriceLimit WHERE LoginId='" + LoginId + "';  ");
                strSql.Append(" INSERT INTO Belrator_UserPriceLimit(LoginId,PriceType,FullName,xiwamaxtime )    ");
                // DateTime.Now is formatted once into the SQL text, so every seeded row gets the
                // same xiwamaxtime, for example '2024-01-31 09:05:00'.
                strSql.Append(" select '" + LoginId + "', PriceType,FullName,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from Belrator_PriceType  order by PriceType  ");
                DbHelperSQL.ExecuteSql(strSql.ToString());
            }

            // If the seeding branch ran, strSql still holds its delete and insert, so the batch
            // sent below repeats them before this update. The PriceType rename always targets the
            // '00000' rows, whichever LoginId was chosen above.
            strSql.Append("update Belrator_UserPriceLimit set PriceType='88881' where loginid='00000' AND PriceType='0103' ");

            //批量更新，应以管理员所操作的版本的价格类型为准
            strSql.Append("insert into Belrator_UserPriceLimit (LoginId,PriceType,FullName,xiwamaxtime )   ");
            // Top-up step: only price types that have no row yet for this LoginId are inserted.
            // For example, with types A, B and C in Belrator_PriceType and rows for A and B
            // already present, only C is added, stamped with the current time.
            strSql.Append(" Select '" + LoginId + "',PriceType,FullName,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'  From Belrator_PriceType where  PriceType not in (select PriceType FROM Belrator_UserPriceLimit  WHERE loginid='" + LoginId + "'  ");
            strSql.Append(" GROUP BY PriceType ) ");
            // The update and the insert go to the server as a single command text. Its row count
            // is not checked.
            DbHelperSQL.ExecuteSql(strSql.ToString());



            // The result reflects only the edition writer from the switch, not the
            // Belrator_UserPriceLimit statements.
            return b;
        }

        //*** 查询 下限表Belrator_Customer中符合CusLode限定条件 Sonnum='0' and BtypeLode!='' 并且不在Belrator_BtypeCusLode中上限的
        //*** 以此最为依据写入Belrator_BtypeCusLode表中
        //*** Btypeid --对应下限数据TypeId_
        //*** Lodeid --上级客户数据BtypeLode
        //*** loginid-- 客户所属部门
        //*** Deleted --删除状态 0正常
        /// <summary>
        /// 批量手工更新
        /// </summary>
        /// <returns></returns>
        public bool UpdateCusLode()
        {
            // Inserts one Belrator_BtypeCusLode row for each Belrator_Customer row that has Sonnum
            // '0' and a non-empty BtypeLode, and whose TypeID_ is not yet stored as a Btypeid.
            // ETypeID_ goes into loginid, and Deleted is set to '0'.
            Boolean b = false;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append(" insert into Belrator_BtypeCusLode(Btypeid,Lodeid,loginid,Deleted) ");
            strSql.Append(" select TypeID_,BtypeLode,ETypeID_,'0' from Belrator_Customer where Sonnum='0' and BtypeLode!='' ");
            strSql.Append("  and TypeID_ not in (select Btypeid from Belrator_BtypeCusLode) ");
            // Returns true only when at least one row was inserted. A second call with nothing new
            // to copy therefore returns false, even though nothing failed.
            b = (DbHelperSQL.ExecuteSql(strSql.ToString()) > 0) ? true : false;
            return b;
        }


        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetBtypeZT(string ptypeid)
        {
            DataTable dt = new DataTable();
            // Returns every Etypeid holding this RightID, with its RState. An empty table means no
            // entry exists for that id.
            string sqlstr = " select Etypeid,RightID,RState from Belrator_BRight where RightID='" + SqlText(ptypeid) + "'   ";
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }
        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetIfWltBtype(string etypeid, string Btypeid)
        {
            DataTable dt = new DataTable();
            // Looks up one Etypeid and RightID pair. Callers can test Rows.Count to see whether
            // that pair already has an entry.
            string sqlstr = " select * from Belrator_BRight where  Etypeid='" + SqlText(etypeid) + "' and RightID='" + SqlText(Btypeid) + "' ";
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }

        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetPtypeZT(string ptypeid)
        {
            // Same lookups as the Belrator_BRight pair, here against Belrator_PRight.
            DataTable dt = new DataTable();
            string sqlstr = " select Etypeid,RightID,RState from Belrator_PRight where RightID='" + SqlText(ptypeid) + "'   ";
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }

        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetIfWltPtype(string etypeid, string ptypeid)
        {
            DataTable dt = new DataTable();
            // Same pair test as GetIfWltBtype, run against Belrator_PRight.
            string sqlstr = " select * from Belrator_PRight where  Etypeid='" + SqlText(etypeid) + "' and RightID='" + SqlText(ptypeid) + "' ";
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }
        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetKtypeZT(string Ktypeid)
        {
            // Same lookups against Belrator_KRight.
            DataTable dt = new DataTable();
            string sqlstr = " select Etypeid,RightID,RState from Belrator_KRight where RightID='" + SqlText(Ktypeid) + "'   ";
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }
        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetIfWltKtype(string etypeid, string Ktypeid)
        {
            DataTable dt = new DataTable();
            string sqlstr = " select * from Belrator_KRight where  Etypeid='" + SqlText(etypeid) + "' and RightID='" + SqlText(Ktypeid) + "' ";
            // Same pair test, run against Belrator_KRight.
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }

        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetAtypeZT(string Ktypeid)
        {
            // Same lookups against Belrator_ARight. The parameter name Ktypeid is reused here.
            DataTable dt = new DataTable();
            string sqlstr = " select Etypeid,RightID,RState from Belrator_ARight where RightID='" + SqlText(Ktypeid) + "'   ";
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }
        /// <summary>
        /// 数据完整性首次接入
        /// </summary>
        /// <returns></returns>
        public DataTable GetIfWltAtype(string etypeid, string Ktypeid)
        {
            DataTable dt = new DataTable();
            // Same pair test, run against Belrator_ARight.
            string sqlstr = " select * from Belrator_ARight where  Etypeid='" + SqlText(etypeid) + "' and RightID='" + SqlText(Ktypeid) + "' ";
            dt = DbHelperSQL.Query(sqlstr).Tables[0];
            return dt;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubles each single quote so a value stays inside its quoted SQL literal; for
            // example, O'Neil becomes O''Neil. A null input returns null, and string concatenation
            // in C# turns that into an empty literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
