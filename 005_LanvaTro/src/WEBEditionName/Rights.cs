using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Newtonsoft.Json.Linq;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.WEBEditionName
{
    public partial class BaseWEBEditionName
    {
        #region 系统设置与权限
        /// <summary>The settings of Belrator_Sysdata: code szff (class SysValues "." place SortNum, as 2.1, 4.8), value szz.</summary>
        public DataTable GetUserConfiguration(string DBName)
        {
            return Table(DBName, "select cast(SysValues as varchar(20)) + '.' + SortNum szff, TypeValues szz from Belrator_Sysdata where Deleted = 0");
        }

        /// <summary>The back-office user LoginId (Belrator_User): LoginID, LoginName, Num, SysType (8 the administrator).</summary>
        public DataTable GetLoginUser(string LoginId, string DBName)
        {
            return Table(DBName, "select LoginID, LoginName, Num, SysType from Belrator_User where LoginID = @id and Deleted = 0", P("@id", LoginId));
        }

        /// <summary>The price types in use (Belrator_PriceType).</summary>
        public DataTable GetDefPriceID(string DBName)
        {
            return Table(DBName, "select PriceTypeID, PriceType, PriceName from Belrator_PriceType where IsUsed = '1'");
        }

        /// <summary>Switches off a WLT user (mast_WLTUser); the master user cannot switch off himself.</summary>
        public int DeleteUserRights(string UserUTID, int MasterUID, string DBName)
        {
            return Execute(DBName, "update mast_WLTUser set UserStatus = 0 where UserUTID = @user and UserUTID <> @master", P("@user", UserUTID), P("@master", MasterUID.ToString()));
        }

        public DataTable GetFastSetRightsGroup(string DBName)
        {
            return Table(DBName, "select FastSetGroupUID, GroupName, VDExamineUTID from mast_WLTFastSetGroup order by FastSetGroupUID");
        }

        /// <summary>The statement that renames a rights group and sets its examiner (values escaped: the statements run as one batch).</summary>
        public string AddFastSetRightsGroup(string FastSetGroupUID, string GroupName, string VDExamineUTID)
        {
            return string.Format(" update mast_WLTFastSetGroup set GroupName = '{1}', VDExamineUTID = '{2}' where FastSetGroupUID = '{0}';", Text(FastSetGroupUID), Text(GroupName), Text(VDExamineUTID));
        }

        /// <summary>The statement that gives a group's products one module right.</summary>
        public string AddFastSetRightsGroup(int RightsGroupID, string Jurisdiction)
        {
            return string.Format(" update t_WLTCommodityRights set Jurisdiction = '{1}' where RightsGroupID = '{0}';", RightsGroupID, Text(Jurisdiction));
        }

        static string Text(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>Runs the statements built by AddFastSetRightsGroup.</summary>
        public int UpdateFastSetRightsGroup(string sql, string DBName)
        {
            return Execute(DBName, sql);
        }

        /// <summary>The module rights (Jurisdiction) of a rights group.</summary>
        public DataTable GetRightsByRightsGroupId(int RightsGroupID, string DBName)
        {
            return Table(DBName, "select distinct Jurisdiction from t_WLTCommodityRights where RightsGroupID = @id and isnull(Jurisdiction, '') <> ''", P("@id", RightsGroupID.ToString()));
        }

        /// <summary>Every price type, with IsRight 1 where the rights group may see it (Belrator_UserPriceLimit).</summary>
        public DataTable GetWLTPriceRightsList(int RightsGroupID, string DBName)
        {
            return Table(DBName, "select p.PriceType, p.PriceName, case when l.pricetype is null then 0 else 1 end IsRight from Belrator_PriceType p"
                + " left join Belrator_UserPriceLimit l on l.pricetype = p.PriceType and l.loginid = @id", P("@id", RightsGroupID.ToString()));
        }

        /// <summary>Gives ("1") or takes (anything else) one price type to a rights group.</summary>
        public int UpdateWLTPriceRights(int RightsGroupID, string PriceType, string Value, string LoginName, string DBName)
        {
            return Execute(DBName, "delete from Belrator_UserPriceLimit where loginid = @id and pricetype = @pricetype;"
                + " if @value = '1' insert into Belrator_UserPriceLimit (loginid, pricetype, fullname) select @id, PriceType, PriceName from Belrator_PriceType where PriceType = @pricetype",
                P("@id", RightsGroupID.ToString()), P("@pricetype", PriceType), P("@value", Value));
        }

        /// <summary>Copies the price rights of fromId to toId.</summary>
        public int UpdateWLTPriceRights(string toId, string fromId, string DBName)
        {
            return Execute(DBName, "delete from Belrator_UserPriceLimit where loginid = @to;"
                + " insert into Belrator_UserPriceLimit (loginid, pricetype, fullname) select @to, pricetype, fullname from Belrator_UserPriceLimit where loginid = @from",
                P("@to", toId), P("@from", fromId));
        }

        public int DeleteWLTRights(string toId, string fromId, string DBName)
        {
            return Execute(DBName, "delete from Belrator_UserRight where LoginID = @to", P("@to", toId));
        }

        /// <summary>Copies the rights of fromId to toId.</summary>
        public int CopyWLTBasicRights(string toId, string fromId, string DBName)
        {
            return Execute(DBName, "insert into Belrator_UserRight (LoginID, RightID) select @to, RightID from Belrator_UserRight where LoginID = @from", P("@to", toId), P("@from", fromId));
        }

        /// <summary>The organisations (department o) matching the caller's condition on o.OrgType and o.OrgNo.</summary>
        public DataTable GetWLTCopyRightsList(string strWhere, string DBName)
        {
            return Table(DBName, "select o.* from department o where " + strWhere);
        }

        /// <summary>The products with no group right yet (t_WLTCommodityRights).</summary>
        public DataTable GetFastCommodities(string DBName)
        {
            return Table(DBName, "select CommoditiesID, RightsGroupID from t_WLTCommodityRights where isnull(RightsGroupID, '') = ''");
        }

        public DataTable GetCommoditiesByGroup(string RightsGroupID, string DBName)
        {
            return Table(DBName, "select CommoditiesID from t_WLTCommodityRights where RightsGroupID = @id", P("@id", RightsGroupID));
        }

        public int UpdateWLTCommoditiesRights(string EditionName, string CommoditiesID, string RightsType, string OrgNo, string DBName)
        {
            return Execute(DBName, "update t_WLTCommodityRights set RightsType = @type, OrgNo = @org where CommoditiesID = @id", P("@type", RightsType), P("@org", OrgNo), P("@id", CommoditiesID));
        }

        /// <summary>The bank accounts (atype) for the bank picker.</summary>
        public DataTable GetWLTBankRights(string Distribution, string LoginName, string Clothing, string Where, string DBName)
        {
            return Table(DBName, "select TypeID, ParID, UserCode, FullName from atype where Deleted = 0 and Sonnum = 0 order by TypeID");
        }
        #endregion

        #region Touch.net 推送接口
        /// <summary>
        /// Applies statement to each record of json (an array of objects, or one object), each
        /// property passed as @name. Returns the records that failed (Index, Error); none when all were applied.
        /// </summary>
        static DataTable Apply(string json, string statement, string DBName)
        {
            DataTable errors = new DataTable();
            errors.Columns.Add("Index", typeof(int));
            errors.Columns.Add("Error");
            JToken token = JToken.Parse(json);
            IEnumerable<JToken> records = token is JArray ? (IEnumerable<JToken>)token : new[] { token };
            int index = 0;
            foreach (JToken record in records)
            {
                List<SqlParameter> ps = new List<SqlParameter>();
                foreach (JProperty property in ((JObject)record).Properties()) ps.Add(P("@" + property.Name, ((JValue)property.Value).Value));
                try
                {
                    if (Execute(DBName, statement, ps.ToArray()) == 0) errors.Rows.Add(index, "no row");
                }
                catch (Exception e)
                {
                    errors.Rows.Add(index, e.Message);
                }
                index++;
            }
            return errors;
        }

        const string BillNote = "update BillIndex set Comment = @Comment where BillNumberId = @BillNumberId";
        const string BillCheck = "update BillIndex set checke = @checke where BillNumberId = @BillNumberId";
        const string BtypeStop = "update btype set isstop = @isstop where TypeID = @TypeID";

        public DataTable UpdateBtypeModify(string json, string DBName) { return Apply(json, "update btype set FullName = @FullName, UserCode = @UserCode where TypeID = @TypeID", DBName); }
        public DataTable DeleteBill(string json, string DBName) { return Apply(json, "delete from BillIndex where BillNumberId = @BillNumberId", DBName); }
        public DataTable BillAbandon(string json, string DBName) { return Apply(json, BillNote, DBName); }
        public DataTable BTypeAuditOrDeny(string json, string DBName) { return Apply(json, BtypeStop, DBName); }
        public DataTable BTypeFinanceReportLoss(string json, string DBName) { return Apply(json, "update btype set comment = @comment where TypeID = @TypeID", DBName); }
        public DataTable UpdateSaleTerminalGradeAndClosed(string json, string DBName) { return Apply(json, "update btype set AreaTypeID = @AreaTypeID, isstop = @isstop where TypeID = @TypeID", DBName); }
        public DataTable UpdateBsType(string json, string DBName) { return Apply(json, "update btype set FullName = @FullName, Person = @Person, TelAndAddress = @TelAndAddress where TypeID = @TypeID", DBName); }
        public DataTable EmergencyToAuditAndRecordAcc(string json, string DBName) { return Apply(json, BillCheck, DBName); }
        public DataTable UpdateOrd(string json, string DBName) { return Apply(json, "update BillIndex set BillDate = @BillDate, Comment = @Comment where BillNumberId = @BillNumberId", DBName); }
        public DataTable UpdateSt(string json, string DBName) { return Apply(json, BillCheck, DBName); }
        public DataTable UpdateSpo(string json, string DBName) { return Apply(json, BillNote, DBName); }
        public DataTable UpdateIcPackNum(string json, string DBName) { return Apply(json, "update ptype set UserCode = @UserCode where TypeID = @TypeID", DBName); }
        public DataTable UpdateBTypeAuditStateForBStateChar(string json, string DBName) { return Apply(json, BtypeStop, DBName); }
        #endregion
    }
}
