using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;

namespace LanvaTro
{
    /// <summary>
    /// Sets up the default administrator's rights in the company database during installation. It
    /// holds no state. Each call builds its own SQL script and runs it.
    /// </summary>
    public partial class Install
    {
        /// <summary>
        /// EditionName selects both the account id and the set of tables. An edition not listed
        /// below leaves the database untouched and raises nothing; a null one does the same,
        /// because a switch on a null string matches no case. Every listed edition deletes the
        /// account's rows in a table before inserting them again, so a rerun gives the same rows
        /// instead of duplicates.
        /// </summary>
        public void InstallBase(string EditionName)
        {
            string empid = string.Empty;
            StringBuilder sbNew = new StringBuilder();

            // There are five groups built on one pattern. The first group also clears login
            // '00001' in Belrator_UserRight and orders price types by PriceType instead of
            // PriceTypeID. The third group alone rebuilds Belrator_SRight. The third and fifth
            // groups use account '00001'; the others use '00000'.
            switch (EditionName)
            {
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
                case "HHPuJI916":
                case "HHIIOrTopOnline100":
                    // This id also appears as the literal '00000' in the last Belrator_UserRight
                    // delete and insert of this branch. Change both together.
                    empid="00000";
                    sbNew.Length=0;
                    // The fragments are joined with no separator. They rely on their leading and
                    // trailing spaces or semicolons to keep keywords from running together.
                    sbNew.Append("delete from Belrator_BRight WHERE Etypeid='" + empid + "'; ");
                    sbNew.Append("delete from Belrator_KRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_PRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_ARight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_UserPriceLimit WHERE LoginId='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserPriceLimit(LoginId,PriceType,FullName )  ");
                    // Adds one price limit row per price type. If Belrator_PriceType is empty, the
                    // account gets none.
                    sbNew.Append("  select '" + empid + "', PriceType,FullName from Belrator_PriceType  order by PriceType     ");
                    // This also removes every row of login '00001'. Nothing in this branch
                    // re-creates them, so '00001' ends with no rows in Belrator_UserRight.
                    sbNew.Append("delete from Belrator_UserRight WHERE (LoginID='" + empid + "' or LoginID='00001' )  ");
                    sbNew.Append("  INSERT INTO Belrator_UserRight(LoginID,RightID )  ");
                    // Skips the account itself, plus deleted and stopped users.
                    sbNew.Append("  select '" + empid + "',LOGINID from Belrator_user   where  Deleted='0' AND IsStop='0' AND LOGINID!='" + empid + "'  ");
                    // Each rights table gets a single row with RightID '00000' and RState '2'. The
                    // earlier delete on the same table keeps that row single across reruns.
                    sbNew.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("delete from Belrator_eRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("INSERT INTO Belrator_eRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    // This also removes the rows the earlier Belrator_UserRight insert just added.
                    // The account's final user list therefore comes only from the next statement:
                    // every user except itself whose SysType is not 8, with no Deleted or IsStop
                    // filter.
                    sbNew.Append("delete from  Belrator_UserRight WHERE LoginID='00000';  ");
                    // The time is read once, from the local clock, when the string is built, so
                    // every row gets the same value. It is sent as text in 24-hour yyyy-MM-dd
                    // HH:mm:ss form.
                    sbNew.Append(" insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) SELECT '00000',LoginID,'"+DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")+"' FROM BELRATOR_USER WHERE LoginID !='00000' AND SysType<>8 ; ");
                    // The try covers only appending text. The dealer statements execute with the
                    // rest inside ExecuteSql, and any database error they cause comes from that
                    // call.
                    try
                    {
                        sbNew.Append("delete from Belrator_DealersARight WHERE Etypeid='" + empid + "'; ");
                        sbNew.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + empid + "';  ");
                        sbNew.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                        sbNew.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    }
                    catch { }
                    // The whole script goes to the database in one call, after every statement has
                    // been appended.
                    DbHelperSQL.ExecuteSql(sbNew.ToString());
                    break;
                // Same steps as the first group. The differences: only the account's own
                // Belrator_UserRight rows are cleared, and price types are ordered by PriceTypeID.
                case "FZSIIV54":
                case "FZPJ55":
                case "FZNetII66":
                case "FZNetII81":
                case "FoodTop64":
                    empid="00000";
                    sbNew.Length=0;
                    sbNew.Append("delete from Belrator_BRight WHERE Etypeid='" + empid + "'; ");
                    sbNew.Append("delete from Belrator_KRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_PRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_ARight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_UserPriceLimit WHERE LoginId='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserPriceLimit(LoginId,PriceType,FullName )  ");
                    sbNew.Append("    select '" + empid + "', PriceType,FullName from Belrator_PriceType  order by PriceTypeID     ");
                    sbNew.Append("delete from Belrator_UserRight WHERE LoginID='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserRight(LoginID,RightID )  ");
                    sbNew.Append("  select '" + empid + "',LOGINID from Belrator_user   where  Deleted='0' AND IsStop='0' AND LOGINID!='" + empid + "'  ");
                    sbNew.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("delete from Belrator_eRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("INSERT INTO Belrator_eRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    // This also removes the rows inserted by the earlier Belrator_UserRight
                    // insert. The final list is every user except '00000' whose SysType is not 8.
                    sbNew.Append("delete from  Belrator_UserRight WHERE LoginID='00000';  ");
                    sbNew.Append(" insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) SELECT '00000',LoginID,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' FROM BELRATOR_USER WHERE LoginID !='00000' AND SysType<>8 ; ");
                    try
                    {
                        sbNew.Append("delete from Belrator_DealersARight WHERE Etypeid='" + empid + "'; ");
                        sbNew.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + empid + "';  ");
                        sbNew.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                        sbNew.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    }
                    catch { }
                    DbHelperSQL.ExecuteSql(sbNew.ToString());
                    break;
                // Account '00001'. Besides the tables of the other groups, this group also clears
                // and refills Belrator_SRight.
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    // The last Belrator_UserRight delete and insert of this branch hard-code
                    // '00001'. They must match this value.
                    empid = "00001";
                    sbNew.Length = 0;
                    sbNew.Append("delete from Belrator_SRight WHERE Etypeid='" + empid + "'; ");
                    sbNew.Append("delete from Belrator_BRight WHERE Etypeid='" + empid + "'; ");
                    sbNew.Append("delete from Belrator_KRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_PRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_ARight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_UserPriceLimit WHERE LoginId='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserPriceLimit(LoginId,PriceType,FullName )  ");
                    sbNew.Append("    select '" + empid + "', PriceType,FullName from Belrator_PriceType  order by PriceTypeID     ");
                    sbNew.Append("delete from Belrator_UserRight WHERE LoginID='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserRight(LoginID,RightID )  ");
                    sbNew.Append("  select '" + empid + "',LOGINID from Belrator_user   where  Deleted='0' AND IsStop='0' AND LOGINID!='" + empid + "'  ");
                    sbNew.Append("delete from Belrator_eRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("INSERT INTO Belrator_eRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_SRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    // This also removes the rows inserted by the earlier Belrator_UserRight
                    // insert. The final list is every user except '00001' whose SysType is not 8.
                    sbNew.Append("delete from  Belrator_UserRight WHERE LoginID='00001';  ");
                    sbNew.Append(" insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) SELECT '00001',LoginID,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' FROM BELRATOR_USER WHERE LoginID !='00001' AND SysType<>8 ; ");
                    try
                    {
                        sbNew.Append("delete from Belrator_DealersARight WHERE Etypeid='" + empid + "'; ");
                        sbNew.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + empid + "';  ");
                        sbNew.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                        sbNew.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    }
                    catch { }
                    DbHelperSQL.ExecuteSql(sbNew.ToString());
                    break;
                // Same statements as the FZ group, with the eRight pair placed earlier. Moving it
                // is harmless, since each table's delete still precedes its own insert and touches
                // only the account's rows.
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    empid = "00000";
                    sbNew.Length = 0;
                    sbNew.Append("delete from Belrator_BRight WHERE Etypeid='" + empid + "'; ");
                    sbNew.Append("delete from Belrator_KRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_PRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_ARight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_UserPriceLimit WHERE LoginId='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserPriceLimit(LoginId,PriceType,FullName )  ");
                    sbNew.Append("    select '" + empid + "', PriceType,FullName from Belrator_PriceType  order by PriceTypeID     ");
                    sbNew.Append("delete from Belrator_UserRight WHERE LoginID='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserRight(LoginID,RightID )  ");
                    sbNew.Append("  select '" + empid + "',LOGINID from Belrator_user   where  Deleted='0' AND IsStop='0' AND LOGINID!='" + empid + "'  ");
                    sbNew.Append("delete from Belrator_eRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("INSERT INTO Belrator_eRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    // This also removes the rows inserted by the earlier Belrator_UserRight
                    // insert. The final list is every user except '00000' whose SysType is not 8.
                    sbNew.Append("delete from  Belrator_UserRight WHERE LoginID='00000';  ");
                    sbNew.Append(" insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) SELECT '00000',LoginID,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' FROM BELRATOR_USER WHERE LoginID !='00000' AND SysType<>8 ; ");
                    try
                    {
                        sbNew.Append("delete from Belrator_DealersARight WHERE Etypeid='" + empid + "'; ");
                        sbNew.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + empid + "';  ");
                        sbNew.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                        sbNew.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    }
                    catch { }
                    DbHelperSQL.ExecuteSql(sbNew.ToString());
                    break;
                // Account '00001' without Belrator_SRight. The eRight pair runs first, with the
                // same effect as in the other groups.
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPV3IITop90":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
                case "GMBV148":
                case "CMBV145":
                case "CMBV145J":
                case "CMNET148":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                    // The last Belrator_UserRight delete and insert of this branch hard-code
                    // '00001'. They must match this value.
                    empid = "00001";
                    sbNew.Length = 0;
                    sbNew.Append("delete from Belrator_eRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("INSERT INTO Belrator_eRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("delete from Belrator_BRight WHERE Etypeid='" + empid + "'; ");
                    sbNew.Append("delete from Belrator_KRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_PRight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_ARight WHERE Etypeid='" + empid + "';  ");
                    sbNew.Append("delete from Belrator_UserPriceLimit WHERE LoginId='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserPriceLimit(LoginId,PriceType,FullName )  ");
                    sbNew.Append("    select '" + empid + "', PriceType,FullName from Belrator_PriceType  order by PriceTypeID     ");
                    sbNew.Append("delete from Belrator_UserRight WHERE LoginID='" + empid + "';  ");
                    sbNew.Append("  INSERT INTO Belrator_UserRight(LoginID,RightID )  ");
                    sbNew.Append("  select '" + empid + "',LOGINID from Belrator_user   where  Deleted='0' AND IsStop='0' AND LOGINID!='" + empid + "'  ");
                    sbNew.Append("INSERT INTO Belrator_BRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_KRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_PRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    sbNew.Append("INSERT INTO Belrator_ARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    // This also removes the rows inserted by the earlier Belrator_UserRight
                    // insert. The final list is every user except '00001' whose SysType is not 8.
                    sbNew.Append("delete from  Belrator_UserRight WHERE LoginID='00001';  ");
                    sbNew.Append(" insert into Belrator_UserRight(LoginID,RightID,xiwamaxtime) SELECT '00001',LoginID,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' FROM BELRATOR_USER WHERE LoginID !='00001' AND SysType<>8 ; ");
                    try
                    {
                        sbNew.Append("delete from Belrator_DealersARight WHERE Etypeid='" + empid + "'; ");
                        sbNew.Append("delete from Belrator_DealersPRight WHERE Etypeid='" + empid + "';  ");
                        sbNew.Append("INSERT INTO Belrator_DealersARight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                        sbNew.Append("INSERT INTO Belrator_DealersPRight(Etypeid,RightID,RState) Values('" + empid + "','00000','2'); ");
                    }
                    catch { }
                    DbHelperSQL.ExecuteSql(sbNew.ToString());
                    break;
            }
        }
    }
}
