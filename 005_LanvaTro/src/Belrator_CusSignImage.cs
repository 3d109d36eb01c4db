/*
 * Builds and runs one SQL Server report query that lists customer rows from dbo.btype with their
 * linked route and login user, plus, per customer, the number of sign-in rows in Belrator_Signing
 * and uploaded image list rows in Belrator_UpLoadImage within a date range. GetData first escapes
 * quotes in the id and the two dates. It then picks WHERE fragments from ifs and the edition name.
 * Finally it picks one of three query shapes by edition, because the editions read btype through
 * different column names (btypeId/bFullName versus typeId/FullName). Sign and image rows are
 * rolled up to customers by comparing a fixed-length prefix of their id with the customer id.
 */
using System;
using System.Data;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;

namespace LanvaTro
{
    public class Belrator_CusSignImage
    {
        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, and returns null
        /// for null. Example: O'Brien becomes O''Brien.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        //查询数据
        public DataTable GetData(string editionname, string starttime, string endtime, string btypeid,string ifs)
        {
            DataTable maindatacode = new DataTable();

            // Only these three values are escaped, because editionname and ifs are only compared
            // in C# and never enter the SQL text. btypeid must not be null, because ToString() is
            // called on it below.
            btypeid = SafeSql(btypeid);
            starttime = SafeSql(starttime);
            endtime = SafeSql(endtime);
            
            StringBuilder strcode = new StringBuilder();
            // tj filters the customer subquery wc, tj2 filters the Belrator_Signing rows and tj3
            // filters the Belrator_UpLoadImage rows. Each stays empty when no filter applies.
            string tj = "";
            string tj2 = "";
            string tj3 = "";
            // With ifs "1" the report lists the children of a parent id (b.parid). Any other ifs,
            // null included, filters on the customer id itself in the else branch.
            if (ifs == "1")
            {
                #region 客户签到照片统计和领导拜访终端统计

                // The edition group decides the column name (btypeid or typeid) and the default
                // parent id used when btypeid is empty. An edition outside all groups leaves tj
                // empty, so wc is not filtered.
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

                        // An empty btypeid falls back to parent "00000", so the report lists the
                        // rows under it. The "00000" row itself is excluded by b.btypeid!='00000'.
                        if (btypeid.ToString().Trim() == "")
                        {
                            btypeid = "00000";
                        }
                        tj = " and (b.parid ='" + btypeid + "' ) and ( b.btypeid!='00000')   ";

                     
                        break;
                    case "QFBJII74":
                    case "QFBJII90":
                    case "QFBJII80":
                    case "QFBJII72":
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

                        // The same tj string is built whether or not the "00000" default applied.
                        if (btypeid.ToString().Trim() == "")
                        {
                            btypeid = "00000";
                            tj = " and (b.parid ='" + btypeid + "' ) and ( b.typeid!='00000')   ";
                        }
                        tj = " and (b.parid ='" + btypeid + "' ) and ( b.typeid!='00000')   ";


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
                    case "FoodTop64":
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
                    case "QPTopV40":

                        if (btypeid.ToString().Trim() == "")
                        {
                            // These editions default to "00001" instead. That also makes btypeid2
                            // non-empty later, so the prefix length becomes 10 rather than 5.
                            btypeid = "00001";
                            tj = " and (b.parid ='" + btypeid + "' ) and ( b.typeid!='00000')   ";
                        }
                        tj = " and (b.parid ='" + btypeid + "' ) and ( b.typeid!='00000')   ";

                        break;
                    default:
                        break;
                }



                #endregion
            }
            else
            {
                #region 产品巡视数统计

                // With ifs other than "1" and an empty btypeid, no filter is added: every btype
                // row is listed and all sign and image rows in the range are counted.
                if (btypeid.ToString().Trim() != "")
                {
                    // Restricts wc to the given id as a leaf (sonnum '0'), and tj2 and tj3
                    // restrict sign and image rows to exactly that id. For HH editions this tj is
                    // replaced in the second switch, where the b-prefixed column names are used.
                    tj = " and b.TypeID='" + btypeid + "' and b.sonnum='0' ";
                    tj2 = " and BtypeID='" + btypeid + "' ";
                    tj3 = " and u.btypeid='" + btypeid + "' ";
                }
                #endregion
            }

            // btypeid2 sets the prefix length len(btypeid2)+5 that rolls sign and image ids up to
            // customer ids. Example: "" or "00000" gives length 5, and "00001" gives length 10, so
            // a sign row with BtypeID "000010000300002" is counted under customer "0000100003".
            string btypeid2 = "";
            if (btypeid.ToString().Trim() == "00000")
            {
                btypeid2 = "";
            }
            else
            {
                btypeid2 = btypeid;
            }

            // Every case builds wc (customer, route, user) left joined to qiandao (sign counts)
            // and wimage (image counts). The cases differ in btype column names, and QPTopV40 also
            // keeps only deleted=0 rows and sorts. An edition not listed appends nothing, leaving
            // strcode empty.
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
                    if (btypeid.ToString().Trim() != "")
                    {
                        // Only the filter for ifs other than "1" is rewritten here. The parid
                        // filter built for ifs "1" already uses b.btypeid and is kept.
                        if (ifs != "1")
                        {
                            tj = " and b.btypeid='" + btypeid + "' and b.bSonnum='0' ";
                            tj2 = " and BtypeID='" + btypeid + "' ";
                            tj3 = " and u.btypeid='" + btypeid + "' ";
                        }
                    }

                    // Both counts come from left joins, so isnull reports 0 for customers with no
                    // sign or image rows in the range.
                    strcode.Append("  select wc.BtypeId,wc.BName, wc.LoginName,wc.bSonnum Sonnum,wc.BCode,wc.BLodeId,wc.LName,wc.LCode,isnull( qiandao.signcount,'0') signcount,isnull( wimage.imagecount,'0') imagecount,wc.loginid EmployeeID from ( ");

                    // distinct collapses duplicates from the joins. A customer with no route link
                    // still appears with null route and user columns, and a customer with several
                    // links yields one row per distinct combination.
                    strcode.Append("  SELECT distinct b.btypeId BtypeId, b.bFullName BName,b.bUserCode BCode,c.num BLodeId,c.fullName LName,c.UserCode LCode,MonSignNum,  ");
                    strcode.Append("  d.LoginId,d.LoginName,b.bSonnum,b.ParId FROM dbo.btype b LEFT JOIN dbo.Belrator_BtypeCusLode bc ON bc.Btypeid=b.Btypeid ");
                    strcode.Append(" left join     Belrator_BtypeLode c   on bc.Lodeid=c.num  ");
                    // The user join needs both the link's loginid and the route's ETypeId to equal
                    // LoginId, so LoginName is null unless they agree. WHERE 1=1 lets tj begin
                    // with " and".
                    strcode.Append("    left join Belrator_user d on bc.loginid=d.LoginId AND c.ETypeId=d.LoginID  WHERE 1=1  " + tj + "  )wc  ");

                    strcode.Append("  left join(");
                    strcode.Append("  select qian.BtypeID  BtypeID  , sum(qian.obligate) signcount ");
                    strcode.Append("   from ( ");
                    // Counts sign rows per id prefix and leaves out rows with obligate2 '1'. The
                    // outer query groups by the same key, so signcount is that row count per
                    // prefix.
                    strcode.Append("   select  COUNT(*) obligate, 0 obligate1,subString(BtypeID,1,len('" + btypeid2 + "')+5) BtypeID  from Belrator_Signing  ");
                    // Dates are compared as text on the first ten characters, so starttime and
                    // endtime must use the same fixed-width, sortable layout as the stored time
                    // values.
                    strcode.Append("  where Belrator_Signing.obligate2!='1' and substring(time,1,10)>='" + starttime + "'  ");
                    strcode.Append("  and substring(time,1,10)<='" + endtime + "'  " + tj2 + "");
                    strcode.Append("   group by  subString(BtypeID,1,len('" + btypeid2 + "')+5)  ");
                    strcode.Append("  )qian group by  qian.BtypeID   ");
                    // qiandao.BtypeID is already cut to the prefix length, so this join matches
                    // only customers whose BtypeId is exactly len(btypeid2)+5 characters long.
                    strcode.Append("  )qiandao on  SubString(qiandao.BtypeID,1,len('" + btypeid2 + "')+5)=wc.BtypeId  left JOIN ");
                    strcode.Append("  (");
                    // count(*) runs over the inner join of bill header and list rows, so
                    // imagecount is the number of list rows per id prefix, not the number of
                    // bills.
                    strcode.Append("  select SubString(u.btypeid,1,len('" + btypeid2 + "')+5) btypeid ,count(*) imagecount from Belrator_UpLoadImage u,Belrator_UpLoadImage_list l where  ");
                    // In SQL Server, SUBSTRING(...,0,11) yields the first ten characters, the same
                    // window as substring(time,1,10) in the sign subquery.
                    strcode.Append("  u.billid=l.billid and SUBSTRING(u.billdate,0,11)>='" + starttime + "' and SUBSTRING(u.billdate,0,11)<='" + endtime + "' " + tj3 + " ");
                    strcode.Append("    group by SubString(u.btypeid,1,len('" + btypeid2 + "')+5))wimage on wc.BtypeId=SubString(wimage.btypeid,1,len('" + btypeid2 + "')+5)  ");
                    break;
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "QFBJII72":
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
                case "FoodTop64":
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
                    strcode.Append("  select wc.BtypeId,wc.BName, wc.LoginName,wc.Sonnum,wc.BCode,wc.BLodeId,wc.LName,wc.LCode,isnull( qiandao.signcount,'0') signcount,isnull( wimage.imagecount,'0') imagecount,wc.loginid EmployeeID from ( ");

                    // Same query as the HH case, but these editions read the btype columns as
                    // typeId, FullName, UserCode and Sonnum.
                    strcode.Append("  SELECT distinct b.typeId BtypeId, b.FullName BName,b.UserCode BCode,c.num BLodeId,c.fullName LName,c.UserCode LCode,MonSignNum,  ");
                    strcode.Append("  d.LoginId,d.LoginName,b.Sonnum,b.ParId FROM dbo.btype b LEFT JOIN dbo.Belrator_BtypeCusLode bc ON bc.Btypeid=b.typeId ");
                    strcode.Append(" left join     Belrator_BtypeLode c   on bc.Lodeid=c.num  ");
                    // tj here is either the parid/typeid filter from ifs "1" or the TypeID/sonnum
                    // filter from the else branch, and both match this column layout.
                    strcode.Append("    left join Belrator_user d on bc.loginid=d.LoginId AND c.ETypeId=d.LoginID  WHERE 1=1  " + tj + "  )wc  ");

                    strcode.Append("  left join(");
                    strcode.Append("  select qian.BtypeID  BtypeID  , sum(qian.obligate) signcount ");
                    strcode.Append("   from ( ");
                    strcode.Append("   select  COUNT(*) obligate, 0 obligate1,subString(BtypeID,1,len('" + btypeid2 + "')+5) BtypeID  from Belrator_Signing  ");
                    strcode.Append("  where Belrator_Signing.obligate2!='1' and substring(time,1,10)>='" + starttime + "'  ");
                    strcode.Append("  and substring(time,1,10)<='" + endtime + "'  " + tj2 + "");
                    strcode.Append("   group by  subString(BtypeID,1,len('" + btypeid2 + "')+5)  ");
                    strcode.Append("  )qian group by  qian.BtypeID   ");
                    strcode.Append("  )qiandao on  SubString(qiandao.BtypeID,1,len('" + btypeid2 + "')+5)=wc.BtypeId  left JOIN ");
                    strcode.Append("  (");
                    strcode.Append("  select SubString(u.btypeid,1,len('" + btypeid2 + "')+5) btypeid ,count(*) imagecount from Belrator_UpLoadImage u,Belrator_UpLoadImage_list l where  ");
                    strcode.Append("  u.billid=l.billid and SUBSTRING(u.billdate,0,11)>='" + starttime + "' and SUBSTRING(u.billdate,0,11)<='" + endtime + "' " + tj3 + " ");
                    strcode.Append("    group by SubString(u.btypeid,1,len('" + btypeid2 + "')+5))wimage on wc.BtypeId=SubString(wimage.btypeid,1,len('" + btypeid2 + "')+5)  ");
                    break;
                // QPTopV40 uses the typeId column layout. When ifs is "1", its tj comes from the
                // group that defaults to "00001".
                case "QPTopV40":
                    strcode.Append("  select wc.BtypeId,wc.BName, wc.LoginName,wc.Sonnum,wc.BCode,wc.BLodeId,wc.LName,wc.LCode,isnull( qiandao.signcount,'0') signcount,isnull( wimage.imagecount,'0') imagecount,wc.loginid EmployeeID from ( ");

                    strcode.Append("  SELECT distinct b.typeId BtypeId, b.FullName BName,b.UserCode BCode,c.num BLodeId,c.fullName LName,c.UserCode LCode,MonSignNum,  ");
                    strcode.Append("  d.LoginId,d.LoginName,b.Sonnum,b.ParId FROM dbo.btype b LEFT JOIN dbo.Belrator_BtypeCusLode bc ON bc.Btypeid=b.typeId ");
                    strcode.Append(" left join     Belrator_BtypeLode c   on bc.Lodeid=c.num  ");
                    // Unlike the other cases, this one keeps only btype rows with deleted=0.
                    strcode.Append("    left join Belrator_user d on bc.loginid=d.LoginId AND c.ETypeId=d.LoginID  WHERE b.deleted=0  " + tj + "  )wc  ");

                    strcode.Append("  left join(");
                    strcode.Append("  select qian.BtypeID  BtypeID  , sum(qian.obligate) signcount ");
                    strcode.Append("   from ( ");
                    strcode.Append("   select  COUNT(*) obligate, 0 obligate1,subString(BtypeID,1,len('" + btypeid2 + "')+5) BtypeID  from Belrator_Signing  ");
                    strcode.Append("  where Belrator_Signing.obligate2!='1' and substring(time,1,10)>='" + starttime + "'  ");
                    strcode.Append("  and substring(time,1,10)<='" + endtime + "'  " + tj2 + "");
                    strcode.Append("   group by  subString(BtypeID,1,len('" + btypeid2 + "')+5)  ");
                    strcode.Append("  )qian group by  qian.BtypeID   ");
                    strcode.Append("  )qiandao on  SubString(qiandao.BtypeID,1,len('" + btypeid2 + "')+5)=wc.BtypeId  left JOIN ");
                    strcode.Append("  (");
                    strcode.Append("  select SubString(u.btypeid,1,len('" + btypeid2 + "')+5) btypeid ,count(*) imagecount from Belrator_UpLoadImage u,Belrator_UpLoadImage_list l where  ");
                    strcode.Append("  u.billid=l.billid and SUBSTRING(u.billdate,0,11)>='" + starttime + "' and SUBSTRING(u.billdate,0,11)<='" + endtime + "' " + tj3 + " ");
                    strcode.Append("    group by SubString(u.btypeid,1,len('" + btypeid2 + "')+5))wimage on wc.BtypeId=SubString(wimage.btypeid,1,len('" + btypeid2 + "')+5)  ");
                    // Only QPTopV40 output is ordered, by customer code.
                    strcode.Append("  order by wc.BCode");
                    break;
                default:
                    break;
            }

            // The DataTable created at the start is replaced by the first table of the DataSet
            // that Query returns.
            maindatacode = DbHelperSQL.Query(strcode.ToString()).Tables[0];
            return maindatacode;
        }
    }
}
