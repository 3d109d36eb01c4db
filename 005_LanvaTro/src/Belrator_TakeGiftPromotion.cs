/*
 * Rebuilds a product-unit table and reads gift promotion rules from a SQL Server database through
 * the static DbHelperSQL helper. The edition name picks which host tables and columns each query
 * uses, because the supported host products store products, units, staff, warehouses and customers
 * under different names. InsertPtypeUnits truncates and refills Belrator_PTypeUnits, and for
 * non-HH editions GetAllPromotionPtypeData reads its UnitRate from that table, so the rebuild has
 * to run first for those rates to be current. GetPrmnotionData lists active rules under optional
 * filters, and the other readers each load one part of a single rule by BillNumberID. The class
 * keeps no fields, so each call builds and runs its own SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Maticsoft.DBUtility;

namespace LanvaTro
{
    //促销送赠品规则
    public class Belrator_TakeGiftPromotion
    {
        /// <summary>
        /// Rebuilds Belrator_PTypeUnits from the host system's product unit data, picking source
        /// tables by edition name. Units are linked to Belrator_Units by name, so a unit whose name
        /// has no row in Belrator_Units gets no row here.
        /// </summary>
        public void InsertPtypeUnits(string editionname)
        {
            // Every statement of the chosen branch goes into this one builder and runs as a single
            // batch, so the truncate and the inserts that follow it are sent together.
            StringBuilder sql = new StringBuilder();


            // A C# switch on a string matches exactly and is case-sensitive, so the edition name
            // must match one of these labels character for character. A name that matches no label
            // appends nothing, and the builder stays empty.
            switch (editionname)
            {
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV3IITop96":
                case "ERPV1V10":
                case "QPTopV40":
                    // Each branch starts by truncating, so after a run the table holds only the
                    // rows this edition's inserts produce. Rows from an earlier run, or from
                    // another edition's layout, never mix with them.
                    sql.Append(" TRUNCATE table Belrator_PTypeUnits; ");
                    sql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)  ");
                    sql.Append("   Select A.TypeID as PTypeID_,B.UnitID_,b.Num as UnitNum,B.FullName as UnitName, ");
                    sql.Append("  C.Rate as UnitRate,'0' as RateType,c.IsDefaultUnit as IsDefault ");
                    // The rate comes from PType_Units_Ext and the name from PType_Units, which are
                    // linked through UnitsId. The match to Belrator_Units is on the trimmed name.
                    // RateType is always '0' here.
                    sql.Append("  From PType A,Belrator_Units B, PType_Units_Ext c,PType_Units d  ");
                    sql.Append("   where a.typeId=c.PtypeID and c.UnitsId=d.UnitsId   ");
                    sql.Append("  and  B.FullName=LTrim(RTrim(d.FullName));  ");
                    break;
                // HH editions keep one row per product unit in xw_PtypeUnit. UnitNum is OrdID+1,
                // so a unit with OrdID 0 becomes UnitNum 1. IsDefault comes from IsBase and
                // Comment is copied. RateType is left out of the column list, so it gets whatever
                // the table supplies for a column that is not given.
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
                case "HH366系列92":
                case "HHPuJI916":
                    sql.Append("   TRUNCATE table Belrator_PTypeUnits; ");
                    sql.Append("  Insert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,IsDefault,Comment) ");
                    sql.Append("   Select A.PTypeID as PTypeID_,B.UnitID_,OrdID+1 as UnitNum,B.FullName as UnitName, C.URate as ");
                    sql.Append("   UnitRate,IsBase as IsDefault,C.Comment as Comment From PType A,Belrator_Units ");
                    sql.Append("   B,xw_PtypeUnit C where A.PTypeID = C.PTypeID And B.FullName = LTrim(RTrim(C.Unit1)); ");
                    break;
                // CMB editions read T_Jxc_PtypeUnit with two inserts: the first writes each
                // product's base unit, and the second writes each unit whose rate differs from 1.
                case "CMBV111PLUSPLUS":
                case "CMBV111PLUS":
                case "CMBV111":
                case "CMBV88":
                case "CMBV13":
                case "CMBNETV135":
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
                case "GMBV13":
                case "GMBV148":
                    sql.Append("   TRUNCATE table Belrator_PTypeUnits; ");
                    sql.Append("  InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)   ");
                    sql.Append(" Select A.pTypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,   ");
                    sql.Append("  '1' as UnitRate,'0' as RateType,'1' as IsDefault   ");
                    // The base unit is the row with nUnit '1'. Its rate is written as the literal
                    // '1' and it is marked as the default, whatever UnitRate that row holds.
                    sql.Append("   From T_Jxc_PtypeUnit A,Belrator_Units B where B.FullName=LTrim(RTrim(A.UnitName)) AND a.nUnit='1';   ");
                    sql.Append("       InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)   ");
                    sql.Append("  Select A.pTypeID as PTypeID_,B.UnitID_, a.nUnit as UnitNum,B.FullName as UnitName,   ");
                    sql.Append("   A.UnitRate as UnitRate,'0' as RateType,'0' as IsDefault   ");
                    // Rows with rate '1' are skipped, so a base unit at rate 1 is not inserted a
                    // second time. For example, a unit 'box' with nUnit 2 and UnitRate 12 becomes
                    // UnitNum 2, rate 12, IsDefault '0'. Here the unit name is trimmed before
                    // matching.
                    sql.Append("  From T_Jxc_PtypeUnit A,Belrator_Units B where B.FullName=LTrim(RTrim(A.UnitName))  and  UnitRate<>'1' ; ");
                    break;
                // These editions store up to three units as column slots on PType itself: Unit1 to
                // Unit3. There is one insert per slot, numbered 1, 2 and 3, and a slot holding '0'
                // or an empty string counts as having no unit.
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "FoodTop64":
                    sql.Append("    TRUNCATE table Belrator_PTypeUnits; ");
                    sql.Append("    InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)   ");
                    sql.Append("     Select A.TypeID as PTypeID_,b.UnitID_,1 as UnitNum,A.Unit1 as UnitName,   ");
                    // The base rate is the constant 1.00, turned to text with convert style 120 so
                    // that it fits the text UnitRate column. Unlike the other branches, the slot
                    // name is matched to Belrator_Units.FullName exactly, without trimming, so a
                    // name with stray spaces finds no unit.
                    sql.Append("    convert(varchar(100),1.00,120) as UnitRate,'0' as RateType,'1' as IsDefault  From PType A,Belrator_Units B ");
                    sql.Append("     WHERE a.Unit1=b.FullName AND a.Unit1!='0' AND a.Unit1!=''  ;  ");
                    sql.Append("     InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)   ");
                    // Slot 2 takes its rate from UnitRate1, and slot 3 from UnitRate2. For
                    // example, Unit1 'bottle', Unit2 'case', UnitRate1 12 and Unit3 '0' produce
                    // two rows: (1, bottle, 1.00, default '1') and (2, case, 12, IsDefault ' ').
                    sql.Append("     Select A.TypeID as PTypeID_,b.UnitID_,2 as UnitNum,A.Unit2 as UnitName,  convert(varchar(100),A.UnitRate1,120) as UnitRate,  ");
                    // IsDefault for slots 2 and 3 is a single space rather than '0', so code
                    // reading this column sees three values: '1', '0' from other editions, and '
                    // '.
                    sql.Append("     '0' as RateType,' ' as IsDefault  From PType A,Belrator_Units B  ");
                    sql.Append("     WHERE a.Unit2=b.FullName AND a.Unit2!='0' AND a.Unit2!=''  ;  ");
                    sql.Append("     InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)   ");
                    sql.Append("     Select A.TypeID as PTypeID_,b.UnitID_,3 as UnitNum,A.Unit3 as UnitName,  convert(varchar(100),A.UnitRate2,120) as UnitRate,  ");
                    sql.Append("      '0' as RateType,' ' as IsDefault  From PType A,Belrator_Units B  ");
                    sql.Append("      WHERE a.Unit3=b.FullName AND a.Unit3!='0' AND a.Unit3!=''  ;  ");
                    break;
                // QFBJII editions run the same three slot inserts as the FoodTop branch above,
                // with the same exact-name matching and the same '0' and empty-string rules.
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    sql.Append("  TRUNCATE table Belrator_PTypeUnits;");
                    sql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)  ");
                    sql.Append("    Select A.TypeID as PTypeID_,b.UnitID_,1 as UnitNum,A.Unit1 as UnitName, ");
                    sql.Append("    convert(varchar(100),1.00,120) as UnitRate,'0' as RateType,'1' as IsDefault  From PType A,Belrator_Units B ");
                    sql.Append("     WHERE a.Unit1=b.FullName AND a.Unit1!='0' AND a.Unit1!=''  ; ");
                    sql.Append("     InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)  ");
                    sql.Append("      Select A.TypeID as PTypeID_,b.UnitID_,2 as UnitNum,A.Unit2 as UnitName,  convert(varchar(100),A.UnitRate1,120) as UnitRate, ");
                    sql.Append("       '0' as RateType,' ' as IsDefault  From PType A,Belrator_Units B ");
                    sql.Append("     WHERE a.Unit2=b.FullName AND a.Unit2!='0' AND a.Unit2!=''  ; ");
                    sql.Append("      InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)  ");
                    sql.Append("      Select A.TypeID as PTypeID_,b.UnitID_,3 as UnitNum,A.Unit3 as UnitName,  convert(varchar(100),A.UnitRate2,120) as UnitRate, ");
                    sql.Append("     '0' as RateType,' ' as IsDefault  From PType A,Belrator_Units B ");
                    sql.Append("     WHERE a.Unit3=b.FullName AND a.Unit3!='0' AND a.Unit3!=''  ;  ");
                    break;
                // FZNet editions use only the first two PType slots, match on trimmed names, and
                // give the base unit the literal rate '1' as the default.
                case "FZNetII64":
                case "FZNetII66":
                case "FZNetII81":
                case "FZNetII90":
                case "FZNetII93":
                    sql.Append("    TRUNCATE table Belrator_PTypeUnits;");
                    sql.Append(" InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
                    sql.Append("   Select A.TypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,");
                    sql.Append("    '1' as UnitRate,'0' as RateType,'1' as IsDefault");
                    sql.Append("   From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit1));");
                    sql.Append("    InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
                    sql.Append(" Select A.TypeID as PTypeID_,B.UnitID_,2 as UnitNum,B.FullName as UnitName,");
                    sql.Append("   A.UnitRate1 as UnitRate,'0' as RateType,'0' as IsDefault");
                    // The second unit is added only when UnitRate1 is greater than 1. For example,
                    // Unit1 'piece', Unit2 'case' and UnitRate1 24 give rows (1, piece, '1',
                    // default) and (2, case, 24, not default). With UnitRate1 equal to 1 or 0,
                    // only the piece row is written.
                    sql.Append("  From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit2)) and UnitRate1>1; ");
                    break;
                // FZS and FZBAN editions build the same two inserts as the FZNet branch, with the
                // same UnitRate1>1 rule for the second unit.
                case "FZSIIV54":
                case "FZPJ55":
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                    sql.Append("       TRUNCATE table Belrator_PTypeUnits;");
                    sql.Append("     InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
                    sql.Append("     Select A.TypeID as PTypeID_,B.UnitID_,1 as UnitNum,B.FullName as UnitName,");
                    sql.Append("     '1' as UnitRate,'0' as RateType,'1' as IsDefault");
                    sql.Append("      From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit1));");
                    sql.Append("      InSert Into Belrator_PTypeUnits(PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault)");
                    sql.Append("     Select A.TypeID as PTypeID_,B.UnitID_,2 as UnitNum,B.FullName as UnitName,");
                    sql.Append("     A.UnitRate1 as UnitRate,'0' as RateType,'0' as IsDefault");
                    sql.Append("     From PType A,Belrator_Units B where B.FullName=LTrim(RTrim(A.Unit2)) and UnitRate1>1; ");
                    break;
            }
            // The whole batch runs in one call. For non-HH editions, the rates that
            // GetAllPromotionPtypeData returns afterwards come from what this call wrote.
            DbHelperSQL.ExecuteSql(sql.ToString());

        }

        /// <summary>
        /// Lists active promotion rules, adding one condition and one SqlParameter per filter that
        /// is given. An empty string means no filter for that argument. Filter values travel only
        /// as parameters and are never pasted into the SQL text, and the parameter names match the
        /// placeholders in the appended clauses.
        /// </summary>
        public DataTable GetPrmnotionData(string comment, string cusid, string eid, string sid, string pid, string ludanstartdate, string ludanenddate, string starttime, string endtime)
        {
            DataTable dt = new DataTable();
            List<SqlParameter> parameters = new List<SqlParameter>();
            //主表的条件
            string swhere = "", sBtypejoin = "", sstockjoin = "", sEtypejoin = "", scommentwhere = "";
            // The trim is used only to test for emptiness, and the untrimmed value is the one
            // sent. A null comment throws NullReferenceException here. The value sits between two
            // % signs, so it matches anywhere in Commet: 'gift' matches 'free gift pack'. Any % or
            // _ inside the value also act as LIKE wildcards.
            if (comment.Trim() != "")
            {
                scommentwhere = " and data.commet like '%' + @comment + '%' ";
                parameters.Add(new SqlParameter("@comment", comment));
            }
            // The date arguments are passed as strings, and SQL Server converts them when
            // comparing against CreateDate. The start bound uses >= and the end bound uses <=, so
            // both ends are inclusive.
            if (ludanstartdate != "")
            {
                swhere += " and data.CreateDate>=@ludanstartdate ";
                parameters.Add(new SqlParameter("@ludanstartdate", ludanstartdate));
            }
            if (ludanenddate != "")
            {
                swhere += " and data.CreateDate<=@ludanenddate ";
                parameters.Add(new SqlParameter("@ludanenddate", ludanenddate));
            }
            // These two bounds test different columns: StartDate must be on or after starttime,
            // and EndDate on or before endtime. A rule therefore matches only when its whole
            // validity window lies inside the given range.
            if (starttime != "")
            {
                swhere += " and data.StartDate>=@starttime ";
                parameters.Add(new SqlParameter("@starttime", starttime));
            }
            if (endtime != "")
            {
                swhere += " and data.EndDate<=@endtime ";
                parameters.Add(new SqlParameter("@endtime", endtime));
            }
            //促销对方范围的条件
            sBtypejoin = " left join Belrator_PromoBtype pb on pb.BillNumberID=data.BillNumberID  ";
            // The customer join is always added, so rules that have no customer rows still appear
            // when cusid is empty. Once cusid is given, the condition on pb.BtypeID is false for
            // the null-extended rows, and only rules having that customer remain.
            if (cusid != "")
            {
                swhere += " and pb.BtypeID=@cusid ";
                parameters.Add(new SqlParameter("@cusid", cusid));
            }
            //促销职员范围的条件
            sEtypejoin = " left JOIN Belrator_Promoetype pe  on pe.BillNumberID=data.BillNumberID  ";
            // The staff filter works the same way: without eid every rule is kept, and with eid
            // only rules that have a Belrator_Promoetype row for that employee survive.
            if (eid != "")
            {
                swhere += " and pe.EtypeID=@eid ";
                parameters.Add(new SqlParameter("@eid", eid));
            }
            //促销仓库范围的条件
            sstockjoin = " left join Belrator_PromoStock ps on ps.BillNumberID=data.BillNumberID  ";
            // The warehouse filter works the same way on Belrator_PromoStock.KtypeID.
            if (sid != "")
            {
                swhere += " and ps.KtypeID=@sid ";
                parameters.Add(new SqlParameter("@sid", sid));
            }
            // The product alias pp belongs to the left join on Belrator_PromoPtype that is written
            // directly into the main SQL below, so this filter needs no join string of its own.
            if (pid != "")
            {
                swhere += " and pp.PtypeID=@pid ";
                parameters.Add(new SqlParameter("@pid", pid));
            }
            // The GROUP BY has to list every column of the data subquery plus
            // Belrator_User.FullName. If a column is added to the subquery but not here, SQL
            // Server rejects the query. Grouping folds the extra rows from the list, product,
            // customer, staff and warehouse joins, so each rule comes back once. The inner join to
            // Belrator_PromoRule_list drops any rule that has no list row. Deleted rules, stopped
            // rules and PromoType '0' rules are left out.
            string sql = "select data.*,Belrator_User.FullName from  (select p.BillNumberID,p.BillCode,p.PromoName,p.PromoType,p.Loginid,p.CreateDate,p.StartDate,p.EndDate,p.PromoDays,p.PromoDayDetail,p.StartTime,p.EndTime,p.PromoPtypeQty,p.Commet from Belrator_PromoRule p,Belrator_PromoRule_list list  where p.BillNumberID=list.BillNumberID and p.deleted!='1' and p.isstop!='1' and PromoType!='0')  data left join Belrator_PromoPtype  pp on pp.BillNumberID=data.BillNumberID   "
                + sBtypejoin + sEtypejoin + sstockjoin
                + " left join belrator_user on Belrator_User.LoginID=data.Loginid  where 1=1  "
                + swhere + scommentwhere
                + " GROUP by   data.BillNumberID,data.BillCode,data.PromoName,data.PromoType,data.Loginid,   data.CreateDate,data.StartDate,data.EndDate,data.PromoDays,Belrator_User.FullName,  data.PromoDayDetail,data.StartTime,data.EndTime,data.PromoPtypeQty,data.Commet order by billcode ";

            // The query returns one result set, and its first table is returned. With no rule
            // matching, the result is an empty table with the listed columns.
            dt = DbHelperSQL.Query(sql, parameters.ToArray()).Tables[0];
            return dt;

        }

        /// <summary>
        /// Loads the header of one rule, including the PConfig, EConfig, SConfig and BConfig
        /// columns that the list query leaves out. The table is empty when the id is unknown or
        /// when the rule is deleted, stopped or has PromoType '0'. It differs from
        /// GetAllPromotionDatabyid only in not selecting SumQty.
        /// </summary>
        public DataTable GetAllPromotionData(string billnumberid)
        {
            DataTable dt = new DataTable();
            string sql = " select p.BillNumberID,p.BillCode,p.PromoName,p.PromoType,p.Loginid,p.PConfig,p.EConfig,p.SConfig,p.BConfig, "
           + "p.CreateDate,p.StartDate,p.EndDate,p.PromoDays,p.PromoDayDetail,p.StartTime,p.EndTime,p.PromoPtypeQty,p.Commet from "
           + " Belrator_PromoRule p  where  "
           + " p.deleted!='1' and p.isstop!='1' and p.BillNumberID=@billnumberid and p.PromoType!='0' ";
            dt = DbHelperSQL.Query(sql, new SqlParameter("@billnumberid", billnumberid)).Tables[0];
            return dt;

        }
        /// <summary>
        /// Loads a rule's staff scope, joined to the host employee table. The two branches alias
        /// their columns to the same names (usercode, fullname, sonnum, comment), so callers read
        /// one column shape whatever the edition.
        /// </summary>
        public DataTable GetAllPromotionEtypeData(string editionname, string billnumberid)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPV3IITop82":
                case "ERPA8Top82":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "SYLSV90":
                case "FoodTop64":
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
                case "FZNetII90":
                case "FZNetII93":
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                case "CMBV88":
                    // Non-HH editions key employees on typeid and use the plain column names. Rows
                    // whose type is 1 are left out.
                    sql = " select pe.BillNumberID,pe.EtypeID,usercode usercode,fullname fullname,sonnum sonnum ,Parid,comment comment from Belrator_PromoEtype pe,employee where pe.EtypeID=employee.typeid and pe.BillNumberID=@billnumberid and type !=1";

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
                case "HHPuJI916":
                case "HHPuJI120":

                case "HH366系列92":
                    // HH editions key employees on etypeid, and their columns carry an e prefix,
                    // which the aliases strip to match the other branch. The same type != 1
                    // condition applies.
                    sql = " select pe.BillNumberID,pe.EtypeID, eusercode usercode,efullname fullname,esonnum sonnum ,Parid,ecomment comment from Belrator_PromoEtype pe,employee where pe.EtypeID=employee.etypeid AND pe.BillNumberID=@billnumberid and type !=1";


                    break;
            }
            dt = DbHelperSQL.Query(sql, new SqlParameter("@billnumberid", billnumberid)).Tables[0];
            return dt;

        }
        /// <summary>
        /// Loads a rule's warehouse scope, joined to the host Stock table. Both branches return
        /// BillNumberID, typeid, sonnum, fullname, usercode and parid.
        /// </summary>
        public DataTable GetAllPromotionStypeData(string editionname, string billnumberid)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHPuJI916":
                case "HHPuJI120":
                case "HHIIOrTop110":
                case "HHIIOrTop120":

                case "HH366系列92":
                    // HH editions key Stock on ktypeid with k-prefixed columns, which are aliased
                    // back to the shared names. Rows with PS.type 1 are excluded.
                    sql = " SELECT PS.BillNumberID,PS.KtypeID typeid,ksonnum sonnum,kfullname fullname ,kusercode usercode,parid  FROM Belrator_PromoStock PS,Stock WHERE PS.KtypeID=STOCK.ktypeid AND PS.BillNumberID=@billnumberid  and PS.type !=1";

                    break;
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPV3IITop82":
                case "ERPA8Top82":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "SYLSV90":
                case "FoodTop64":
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
                case "FZNetII90":
                case "FZNetII93":
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                case "CMBV88":
                    // Non-HH editions key Stock on typeid, and their column names already match
                    // the shared shape.
                    sql = " SELECT PS.BillNumberID,PS.KtypeID typeid,sonnum,fullname,usercode,parid  FROM Belrator_PromoStock PS,Stock WHERE PS.KtypeID=STOCK.typeid AND PS.BillNumberID=@billnumberid and PS.type !=1";

                    break;

            }
            dt = DbHelperSQL.Query(sql, new SqlParameter("@billnumberid", billnumberid)).Tables[0];
            return dt;

        }

        /// <summary>
        /// Loads a rule's customer scope, joined to the host Btype table, as BillNumberID, BtypeID,
        /// UserCode and FullName in every branch.
        /// </summary>
        public DataTable GetAllPromotionbtypeData(string editionname, string billnumberid)
        {
            DataTable dt = new DataTable();
            string sql = "";
            switch (editionname)
            {
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTopOnline100":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                case "HH366系列92":
                    // HH editions key Btype on btypeId with b-prefixed code and name columns, and
                    // the aliases strip the prefix.
                    sql = "  select pb.BillNumberID,pb.BtypeID,bUserCode UserCode,bFullName FullName from Belrator_PromoBtype pb,Btype where pb.BtypeID=btype.btypeId  and pb.BillNumberID=@billnumberid  and type !=1";


                    break;
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPV3IITop82":
                case "ERPA8Top82":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "SYLSV90":
                case "FoodTop64":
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
                case "FZNetII90":
                case "FZNetII93":
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                case "CMBV88":
                    // Non-HH editions key Btype on typeId, and their columns need no aliasing.
                    sql = "  select pb.BillNumberID,pb.BtypeID,UserCode,FullName from Belrator_PromoBtype pb,Btype where pb.BtypeID=btype.typeId  and pb.BillNumberID=@billnumberid and type !=1";

                    break;

            }
            dt = DbHelperSQL.Query(sql, new SqlParameter("@billnumberid", billnumberid)).Tables[0];
            return dt;

        }
        /// <summary>
        /// HH editions work out unit rates inline from xw_PtypeUnit, using the same joins as the HH
        /// branch of InsertPtypeUnits. The other editions read Belrator_PTypeUnits, so their
        /// UnitRate depends on the last InsertPtypeUnits run. The left joins keep every promotion
        /// product row, and UnitRate is null when no unit row matches.
        /// </summary>
        public DataTable GetAllPromotionPtypeData(string editionname, string billnumberid)
        {
            // The result lists one row per product line of the rule, ordered by the product's user
            // code.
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
                case "HHPuJI916":
                case "HHPuJI120":
                case "HH366系列92":
                    // The inline subquery repeats the HH select of InsertPtypeUnits, with RateType
                    // fixed at '0'. The join needs both the product id and the promotion's unit
                    // id, so only the rate of that exact unit is attached. A product missing from
                    // PType still returns, with a null code and name.
                    sql = " select pp.BillNumberID,pp.PtypeID,PType.pUserCode UserCode,PType.pFullName FullName,pp.comment comment,pp .unitname,pp.unitid,pp.qty,unit.UnitRate  from Belrator_PromoPtype pp left join PType on PType.PtypeID=pp.PtypeID "
                       + " left join (Select A.PTypeID as PTypeID_,B.UnitID_,OrdID+1 as UnitNum, B.FullName as UnitName, C.URate as UnitRate,'0' as RateType,IsBase as IsDefault,C.Comment as Comment From "
                       + "PType A,Belrator_Units B,xw_PtypeUnit C where A.PTypeID = C.PTypeID And B.FullName = LTrim(RTrim(C.Unit1)) "
                       + ")unit on unit.PTypeID_ =pp.PtypeID and pp.unitid=unit.UnitID_  where pp.BillNumberid=@billnumberid order by pUserCode ";


                    break;
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "ERPV1V10":
                case "QPTopV40":
                case "ERPV3IITop96":
                case "ERPV3IITop82":
                case "ERPA8Top82":
                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                case "SYLSV90":
                case "FoodTop64":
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
                case "FZNetII90":
                case "FZNetII93":
                case "FZSIIV30":
                case "FZSIIV80":
                case "FZBANV30":
                case "CMBV88":
                    // Every unit row of Belrator_PTypeUnits is joined, so UnitRate is the rate
                    // of the promotion's unit, default or not.
                    sql = "  select pp.BillNumberID,pp.unitid, pp.PtypeID,PType.UserCode,PType.FullName  ,pp.comment,pp .unitname,pp.unitid ,pp.qty,unit.UnitRate from Belrator_PromoPtype pp left join PType on typeId=pp.PtypeID  left join (Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,"
                        + " Comment From Belrator_PTypeUnits)unit on unit.PTypeID_ =typeId and pp.unitid=unit.UnitID_ where pp.BillNumberid=@billnumberid order by UserCode ";


                    break;

            }
            dt = DbHelperSQL.Query(sql, new SqlParameter("@billnumberid", billnumberid)).Tables[0];
            return dt;

        }

        /// <summary>
        /// Returns every list row of the rule: promotion price, buying-condition quantity, gift
        /// product, gift quantity, and the gift's unit and rate. This query does not check the
        /// deleted, isstop or PromoType columns, so it returns rows for any BillNumberID that has
        /// them.
        /// </summary>
        public DataTable GetAllPromotionGiftData(string billnumberid)
        {
            DataTable dt = new DataTable();
            string sql = " select BillNumberID,PromoPrice,BuyCoditionQty,GiftId,GiftUsercode,GiftFullname,GiftQty,Commet,unitid ,unitname,UnitRate  from Belrator_PromoRule_list where BillNumberID=@billnumberid ";

            dt = DbHelperSQL.Query(sql, new SqlParameter("@billnumberid", billnumberid)).Tables[0];
            return dt;

        }

        //按单据编号读取促销方案
        public DataTable GetAllPromotionDatabyid(string billnumberid)
        {
            // Uses the same filters as GetAllPromotionData: the rule must not be deleted or
            // stopped, and its PromoType must not be '0'. It also selects SumQty, so callers that
            // need that column use this method.
            DataTable dt = new DataTable();
            string sql = " select p.BillNumberID,p.BillCode,p.PromoName,p.PromoType,p.Loginid,p.PConfig,p.EConfig,p.SConfig,p.BConfig, "
           + "p.CreateDate,p.StartDate,p.EndDate,p.PromoDays,p.PromoDayDetail,p.StartTime,p.EndTime,p.PromoPtypeQty,p.Commet,p.SumQty from "
           + " Belrator_PromoRule p  where  "
           + " p.deleted!='1' and p.isstop!='1' and p.BillNumberID=@billnumberid and p.PromoType!='0' ";

            dt = DbHelperSQL.Query(sql, new SqlParameter("@billnumberid", billnumberid)).Tables[0];
            return dt;

        }
    }
}
