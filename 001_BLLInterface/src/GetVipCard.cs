/*
 * Turns membership card queries into lists of flat string models for a phone-facing interface, and
 * passes card top-ups straight through. Every public method first asks PhoneInterfaceManger for
 * the BasePhoneInterface that matches EditionName, then calls the matching data method with DbName
 * and the caller's filters, and most read the DataTable it returns. Five of the list methods cut
 * one page of up to 200 rows out of that table, chosen by the CountNub string, and copy each row's
 * columns into a nested model class through ToString, so every model property is a string. Bill
 * type names and ids are translated through Billtype using the same edition name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DBUtility;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// Has no fields, so each call builds its own data access object and its own result list, and
    /// calls share nothing through this class.
    /// </summary>
    public class GetVipCard
    {
        //获取会员卡信息
        public List<VipCard> GetList(string DbName, string EditionName, string VipCardCode, string VipCardName, string VipCardPhone, string BeginDate, string EndDate, string STypeID_, string CardType, string CardZT, string CountNub)
        {
            // GetList returns one page of card records matching the filters; the list starts empty
            // and is returned as is when the requested page begins past the last row.
            List<VipCard> sp = new List<VipCard>();
            // EditionName selects which BasePhoneInterface implementation answers; the filter
            // strings go to it unchanged, and this method does no filtering of its own.
            BasePhoneInterface db = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = db.GetVipCard(DbName, VipCardCode, VipCardName, VipCardPhone, BeginDate, EndDate, STypeID_, CardType, CardZT);
            // The row count is taken here, and the paging block below compares the page bounds
            // with it.
            int zcount = dt.Rows.Count;
            if (dt.Columns.Contains("Zhuzhi") == true)
            {
                dt.Columns.Add("IFZhuzhi", typeof(string));
            }
            // Each of these blocks sets a column's DataType to string only if that column is
            // present, so a table lacking one of them skips that step; the row copy below still
            // reads every one of these columns by name.
            if (dt.Columns.Contains("CardActivateDate") == true)
            {
                dt.Columns["CardActivateDate"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("VipCardPhone") == true)
            {
                dt.Columns["VipCardPhone"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("Birthday") == true)
            {
                dt.Columns["Birthday"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("Discount") == true)
            {
                dt.Columns["Discount"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("STypeID_") == true)
            {
                dt.Columns["STypeID_"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("STypeName") == true)
            {
                dt.Columns["STypeName"].DataType = typeof(string);
            }
            // startNub is the first row index to copy and endNub is one past the last. CountNub is
            // a 1-based page number of 200 rows, with 0 meaning the whole table capped at 9999
            // rows.
            int startNub;
            int endNub;
            try
            {  
                // Convert.ToInt32 turns a null string into 0, so a missing CountNub behaves like
                // 0; text that is not a whole number, or is outside the int range, throws and
                // lands in the catch below.
                int intCount = Convert.ToInt32(CountNub);
                if (intCount == 0)
                {
                    startNub = 0;
                    endNub = 9999;
                }
                else
                {
                    // Page n covers indices 200*(n-1) up to but not including 200*n. For example,
                    // CountNub "3" gives 400 to 600; with 450 rows the end is clipped to 450
                    // below, so rows 400 to 449 are returned.
                    startNub = 200 * (intCount - 1);
                    endNub = 200 * intCount;
                }
                // A start exactly equal to the row count passes this test, but the loop then runs
                // zero times, so both cases end with an empty list; with 400 rows, page 3 starts
                // at 400 and returns nothing.
                if (startNub > zcount)
                {
                    return sp;
                }          
                // Clipping keeps the loop inside the table. With CountNub 0 and 120 rows, 9999
                // becomes 120, while a table of more than 9999 rows still yields only its first
                // 9999.
                if (endNub > zcount)
                {
                    endNub = zcount;
                }
            }
            catch
            {
                // Any parse failure returns the whole table, with neither the 200-row page size
                // nor the 9999-row cap applied.
                startNub = 0;
                endNub = dt.Rows.Count;
            }
            // Declared outside the loop and assigned from each row's CardState; only the codes 0,
            // 11, 12 and 13 assign it a display name.
            string CardStateName = "";
            // Copies indices startNub through endNub - 1 in table order, which is whatever order
            // the edition's query returned.
            for (int i = startNub; i < endNub; i++)
            {
                // CardState is compared as text after ToString, so a code matches only if its text
                // is exactly "0", "11", "12" or "13", with no spaces or leading zeros.
                if (dt.Rows[i]["CardState"].ToString() == "0")
                {
                    CardStateName="启用";
                }
                else if (dt.Rows[i]["CardState"].ToString() == "11")
                {
                    CardStateName = "停用";
                }
                else if (dt.Rows[i]["CardState"].ToString() == "12")
                {
                    CardStateName = "登记";
                }
                else if (dt.Rows[i]["CardState"].ToString() == "13")
                {
                    CardStateName = "开卡";
                }
                // Every column named here must exist in the table, because DataRow's string
                // indexer throws for an unknown column; DBNull values become empty strings through
                // ToString. IFZhuzhi is "0" only when Zhuzhi reads exactly "0", and "1" for any
                // other value, including an empty or null cell.
                sp.Add(
                    new VipCard()
                    {
                        VipCardCode = dt.Rows[i]["VipCardCode"].ToString(),
                        TypeName = dt.Rows[i]["TypeName"].ToString(),
                        BName = dt.Rows[i]["BName"].ToString(),
                        Deleted = dt.Rows[i]["Deleted"].ToString(),
                        FullName = dt.Rows[i]["FullName"].ToString(),
                        LjTotal = dt.Rows[i]["LjTotal"].ToString(),
                        LjJf = dt.Rows[i]["LjJf"].ToString(),
                        Comment = dt.Rows[i]["Comment"].ToString(),
                        BeginMoney = dt.Rows[i]["BeginMoney"].ToString(),
                        CardState = dt.Rows[i]["CardState"].ToString(),
                        CardStateName = CardStateName,
                        BeginCent = dt.Rows[i]["BeginCent"].ToString(),
                        Jf = dt.Rows[i]["Jf"].ToString(),
                        Total = dt.Rows[i]["Total"].ToString(),
                        CardID = dt.Rows[i]["CardID"].ToString(),
                        Graph = dt.Rows[i]["Graph"].ToString(),
                        IFZhuzhi = dt.Rows[i]["Zhuzhi"].ToString() == "0" ? "0" : "1",
                        CardActivateDate = dt.Rows[i]["CardActivateDate"].ToString(),
                        VipCardPhone = dt.Rows[i]["VipCardPhone"].ToString(),
                        Birthday = dt.Rows[i]["Birthday"].ToString(),
                        Discount = dt.Rows[i]["Discount"].ToString(),
                        STypeID_ = dt.Rows[i]["STypeID_"].ToString(),
                        STypeName = dt.Rows[i]["STypeName"].ToString()                        
                    }
                );
            }
            return sp;
        }
        //卡充值
        public string VipCardRecharge(string DbName, string EditionName, string CardNO, string ETypeID_, string STypeID_, string PayAtypeID_, string PayMoney, string Preferential, string Comment, string LoginID, string BillCode)
        {
            // VipCardRecharge adds no checks or conversion: the edition's interface performs the
            // top-up, its string result is returned unchanged, and any exception from it passes on
            // to the caller.
            BasePhoneInterface db = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            return db.VipCardRecharge(DbName, CardNO, ETypeID_, STypeID_, PayAtypeID_, PayMoney, Preferential, Comment, LoginID, BillCode); 
        }

        //获取卡充值信息
        public List<GetVipCardRechargeModel> GetVipCardRecharge(string DbName, string EditionName, string VipCardCode, string LoginId, string StratDate, string EndDate, string CountNub)
        {
            // GetVipCardRecharge pages recharge records using the same CountNub rule as GetList
            // and copies six columns per row.
            List<GetVipCardRechargeModel> sp = new List<GetVipCardRechargeModel>();
            BasePhoneInterface db = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // Unlike GetList, no column types are changed here, so each value is copied as
            // ToString renders it from its stored type.
            DataTable dt = db.GetVipCardRecharge(DbName, VipCardCode, LoginId, StratDate, EndDate);
            int zcount = dt.Rows.Count;
            int startNub;
            int endNub;
            // Same paging as GetList: CountNub 0 or null gives rows 0 to at most 9999, page n
            // gives 200*(n-1) to 200*n clipped to the row count, and unparsable text gives the
            // whole table.
            try
            {
                int intCount = Convert.ToInt32(CountNub);
                if (intCount == 0)
                {
                    startNub = 0;
                    endNub = 9999;
                }
                else
                {
                    startNub = 200 * (intCount - 1);
                    endNub = 200 * intCount;
                }
                if (startNub > zcount)
                {
                    return sp;
                }
                if (endNub > zcount)
                {
                    endNub = zcount;
                }
            }
            catch
            {
                startNub = 0;
                endNub = dt.Rows.Count;
            }
            for (int i = startNub; i < endNub; i++)
            {
                // The column names here are mostly lower case; DataTable looks up a column name
                // case-insensitively when no exact-case match exists, so a differently cased
                // column still resolves.
                sp.Add(new GetVipCardRechargeModel() 
                { 
                    cardno = dt.Rows[i]["cardno"].ToString(),
                    CardType = dt.Rows[i]["CardType"].ToString(),
                    billdate = dt.Rows[i]["billdate"].ToString(),
                    cztotal = dt.Rows[i]["cztotal"].ToString(),
                    total = dt.Rows[i]["total"].ToString(),
                    comment = dt.Rows[i]["comment"].ToString()
                });
            }
            return sp;
        }

        //获取卡消费信息
        public List<GetVipCardConsumptionModel> GetVipCardConsumption(string DbName, string EditionName, string VipCardCode, string LoginId, string StratDate, string EndDate, string CardType, string VipCardName, string VipCardPhone, string CountNub)
        {
            // GetVipCardConsumption pages consumption records and copies fourteen columns per row.
            List<GetVipCardConsumptionModel> sp = new List<GetVipCardConsumptionModel>();
            BasePhoneInterface db = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = db.GetVipCardConsumption(DbName, VipCardCode, LoginId, StratDate, EndDate, CardType, VipCardName, VipCardPhone);
            // The table returned by Billtype.GetBillTypeName replaces dt, so the column checks,
            // the row count and every row read below work on that returned table, not on the raw
            // query result.
            dt = Billtype.GetBillTypeName(EditionName, dt);
            // Here the DataType changes run before the row count is taken, while
            // GetVipCardBirthday runs its changes after paging; the order does not affect which
            // rows are picked, because setting DataType adds or removes no rows.
            if (dt.Columns.Contains("VipCardName") == true)
            {
                dt.Columns["VipCardName"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("CardTypeName") == true)
            {
                dt.Columns["CardTypeName"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("CZTotal") == true)
            {
                dt.Columns["CZTotal"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("SumTotal") == true)
            {
                dt.Columns["SumTotal"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("comment") == true)
            {
                dt.Columns["comment"].DataType = typeof(string);
            }
            // Counted after the Billtype step, so the page bounds match the table that the rows
            // are read from.
            int zcount = dt.Rows.Count;
            int startNub;
            int endNub;
            // Same CountNub paging as the other list methods; for example, CountNub "1" with 30
            // rows gives indices 0 to 29.
            try
            {
                int intCount = Convert.ToInt32(CountNub);
                if (intCount == 0)
                {
                    startNub = 0;
                    endNub = 9999;
                }
                else
                {
                    startNub = 200 * (intCount - 1);
                    endNub = 200 * intCount;
                }
                if (startNub > zcount)
                {
                    return sp;
                }
                if (endNub > zcount)
                {
                    endNub = zcount;
                }
            }
            catch
            {
                startNub = 0;
                endNub = dt.Rows.Count;
            }
            for (int i = startNub; i < endNub; i++)
            {
                // BillType is read from the table after the Billtype step, so its value is
                // whatever that step left in the column.
                sp.Add(new GetVipCardConsumptionModel()
                {
                    BillID = dt.Rows[i]["BillID"].ToString(),
                    BillType = dt.Rows[i]["BillType"].ToString(),
                    cardno = dt.Rows[i]["cardno"].ToString(),
                    CardType = dt.Rows[i]["CardType"].ToString(),
                    billdate = dt.Rows[i]["billdate"].ToString(),
                    billname = dt.Rows[i]["billname"].ToString(),
                    billcode = dt.Rows[i]["billcode"].ToString(),
                    qty = dt.Rows[i]["qty"].ToString(),
                    total = dt.Rows[i]["total"].ToString(),
                    VipCardName = dt.Rows[i]["VipCardName"].ToString(),
                    CZTotal = dt.Rows[i]["CZTotal"].ToString(),
                    SumTotal = dt.Rows[i]["SumTotal"].ToString(),
                    CardTypeName = dt.Rows[i]["CardTypeName"].ToString(),
                    comment = dt.Rows[i]["comment"].ToString()
                }); ;
            }
            return sp;
        }

        //获取生日会员
        public List<GetVipCardBirthdayModel> GetVipCardBirthday(string DbName, string EditionName, string STypeID_, string BeginDate, string EndDate, string CountNub)
        { 
            // GetVipCardBirthday pages members by store type and date range and fills eleven
            // properties per row: ten read from columns, plus CardStateName derived as in GetList.
            List<GetVipCardBirthdayModel> sp=new List<GetVipCardBirthdayModel>();
            BasePhoneInterface db = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // The date strings are passed through unparsed, so their format is whatever the
            // edition's query accepts.
            DataTable dt = db.GetVipCardBirthday(DbName, STypeID_, BeginDate, EndDate);
            int zcount = dt.Rows.Count;
            int startNub;
            int endNub;
            // Same CountNub paging as GetList, including the empty list for a page that starts at
            // or past the row count.
            try
            {
                int intCount = Convert.ToInt32(CountNub);
                if (intCount == 0)
                {
                    startNub = 0;
                    endNub = 9999;
                }
                else
                {
                    startNub = 200 * (intCount - 1);
                    endNub = 200 * intCount;
                }
                if (startNub > zcount)
                {
                    return sp;
                }
                if (endNub > zcount)
                {
                    endNub = zcount;
                }
            }
            catch
            {
                startNub = 0;
                endNub = dt.Rows.Count;
            }
            // These DataType changes run after the bounds are set; the bounds depend only on the
            // row count, which the changes leave as it is.
            if (dt.Columns.Contains("CardActivateDate") == true)
            {
                dt.Columns["CardActivateDate"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("CardholderAddress") == true)
            {
                dt.Columns["CardholderAddress"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("VipCardPhone") == true)
            {
                dt.Columns["VipCardPhone"].DataType = typeof(string);
            }
            string CardStateName = "";
            for (int i = startNub; i < endNub; i++)
            {
                // Same state-code-to-name mapping as GetList, compared as text.
                if (dt.Rows[i]["CardState"].ToString() == "0")
                {
                    CardStateName="启用";
                }
                else if (dt.Rows[i]["CardState"].ToString() == "11")
                {
                    CardStateName = "停用";
                }
                else if (dt.Rows[i]["CardState"].ToString() == "12")
                {
                    CardStateName = "登记";
                }
                else if (dt.Rows[i]["CardState"].ToString() == "13")
                {
                    CardStateName = "开卡";
                }
                sp.Add(
                new GetVipCardBirthdayModel() 
                {
                    VipCardCode = dt.Rows[i]["VipCardCode"].ToString(),
                    CardActivateDate = dt.Rows[i]["CardActivateDate"].ToString(),
                    VipCardName = dt.Rows[i]["VipCardName"].ToString(),
                    VipCardPhone = dt.Rows[i]["VipCardPhone"].ToString(),
                    CardType = dt.Rows[i]["CardType"].ToString(),
                    CardState = dt.Rows[i]["CardState"].ToString(),
                    CardStateName = CardStateName,
                    CardholderAddress = dt.Rows[i]["CardholderAddress"].ToString(),
                    CardholderID = dt.Rows[i]["CardholderID"].ToString(),
                    Birthday = dt.Rows[i]["Birthday"].ToString(),
                    CardholderOrganization = dt.Rows[i]["CardholderOrganization"].ToString()
                }
                );
            }
            return sp;
        }

        //获取辅助卡快速查看消费信息详情
        public List<GetFZVipCardConsumptionModel> GetFZVipCardConsumptionDetail(string DbName, string EditionName, string LoginID, string BillType, string BillID, string CountNub)
        {
            // GetFZVipCardConsumptionDetail lists the item lines of one bill, identified by
            // BillType and BillID, using the same 200-row paging.
            List<GetFZVipCardConsumptionModel> sp = new List<GetFZVipCardConsumptionModel>();
            BasePhoneInterface db = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // Billtype.GetBillTypeid turns the caller's BillType into the id form passed to the
            // edition's query; its arguments are BillType then EditionName, the reverse of
            // GetBillTypeName's order.
            string BillIDType = Billtype.GetBillTypeid(BillType, EditionName);
            DataTable dt = db.GetFZVipCardConsumptionDetail(DbName, LoginID, BillIDType, BillID);
            // Unit, ColorID, ColorName, SizeID and Qty are set to string type when present;
            // SizeName, Price and Total are read in their stored types.
            if (dt.Columns.Contains("Unit") == true)
            {
                dt.Columns["Unit"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("ColorID") == true)
            {
                dt.Columns["ColorID"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("ColorName") == true)
            {
                dt.Columns["ColorName"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("SizeID") == true)
            {
                dt.Columns["SizeID"].DataType = typeof(string);
            }
            if (dt.Columns.Contains("Qty") == true)
            {
                dt.Columns["Qty"].DataType = typeof(string);
            }
            int zcount = dt.Rows.Count;
            int startNub;
            int endNub;
            // Same CountNub paging: 0 or null gives all rows up to 9999, n gives the nth block of
            // 200, and unparsable text gives all rows.
            try
            {
                int intCount = Convert.ToInt32(CountNub);
                if (intCount == 0)
                {
                    startNub = 0;
                    endNub = 9999;
                }
                else
                {
                    startNub = 200 * (intCount - 1);
                    endNub = 200 * intCount;
                }
                if (startNub > zcount)
                {
                    return sp;
                }
                if (endNub > zcount)
                {
                    endNub = zcount;
                }
            }
            catch
            {
                startNub = 0;
                endNub = dt.Rows.Count;
            }
            for (int i = startNub; i < endNub; i++)
            {
                // Sixteen properties per line are copied by column name, and each of those columns
                // must exist in the returned table.
                sp.Add(new GetFZVipCardConsumptionModel()
                {
                    BillID = dt.Rows[i]["BillID"].ToString(),
                    BillType = dt.Rows[i]["BillType"].ToString(),
                    BillDate = dt.Rows[i]["BillDate"].ToString(),
                    VipCardCode = dt.Rows[i]["VipCardCode"].ToString(),
                    CardHolder = dt.Rows[i]["CardHolder"].ToString(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString(),
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString(),
                    Unit = dt.Rows[i]["Unit"].ToString(),
                    ColorID = dt.Rows[i]["ColorID"].ToString(),
                    ColorName = dt.Rows[i]["ColorName"].ToString(),
                    SizeID = dt.Rows[i]["SizeID"].ToString(),
                    SizeName = dt.Rows[i]["SizeName"].ToString(),
                    Qty = dt.Rows[i]["Qty"].ToString(),
                    Price = dt.Rows[i]["Price"].ToString(),
                    Total = dt.Rows[i]["Total"].ToString()
                });
            }
            return sp;
        }

        //从存根生成单据编号
        public List<GetGetBillCode> GetGetBillCodeFromGrasp(string DbName, string EditionName, string LoginID, string nWork, string BillType, string oldBillCode, string BillDate)
        {
            // GetGetBillCodeFromGrasp has no paging: every row of the result becomes one entry,
            // and a failed call becomes a single entry carrying the error.
            List<GetGetBillCode> sp = new List<GetGetBillCode>();
            BasePhoneInterface db = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // Converted with the same Billtype helper as the detail query, but before the try
            // block, so an exception from GetBillTypeid is not caught here.
            string BillIDType = Billtype.GetBillTypeid(BillType, EditionName);
            // This empty table stays in place when the data access call throws. The catch then
            // returns one model that carries the error text.
            DataTable dt = new DataTable();
            // Stays empty on success, so every entry built from rows carries an empty ReturnMsg;
            // it holds text only after a failure, when there are no rows.
            string MsgNub = "";
            try
            {
                dt = db.GetGetBillCodeFromGrasp(DbName, LoginID, nWork, BillIDType, oldBillCode, BillDate);
            }
            catch (Exception exc)
            {
                // The exception is caught rather than rethrown, so a failed bill-code request does
                // not throw out of this method; its message reaches the caller in ReturnMsg.
                MsgNub = exc.Message;
                sp.Add(new GetGetBillCode() { ReturnType = "", ReturnValue = "", ReturnMsg = MsgNub });
            }  
            // Reads columns by position: column 0 feeds ReturnType and column 1 feeds ReturnValue
            // whatever their names, so the result table needs at least two columns.
            for (int i = 0; i < dt.Rows.Count; i += 1)
            {
                sp.Add(new GetGetBillCode()
                {
                    ReturnType = dt.Rows[i][0].ToString(),
                    ReturnValue = dt.Rows[i][1].ToString(),
                    ReturnMsg = MsgNub
                });
            }
            // Returns either the single error entry or one entry per row, never both, because
            // after a failure dt is still the empty table.
            return sp;
        }
        #region 获取卡基本信息模型
        /// <summary> 
        /// 获取卡基本信息模型 
        /// </summary> 
        public class VipCard
        {
            /// <summary>
            /// VipCard is the row shape that GetList fills; its values are strings taken from the
            /// table, except CardStateName and IFZhuzhi, which GetList derives instead of reading
            /// them straight from a column.
            /// </summary>
            public VipCard()
            {
            }
            /// <summary>
            /// 卡号
            /// </summary>
            public string CardID
            {
                get;
                set;
            }
            /// <summary>
            /// 会员卡号
            /// </summary>
            public string VipCardCode
            {
                get;
                set;
            }

            /// <summary>
            /// 会员卡类型
            /// </summary>
            public string TypeName
            {
                get;
                set;
            }

            /// <summary>
            /// 分店
            /// </summary>
            public string BName
            {
                get;
                set;
            }

            /// <summary>
            /// 是否停用
            /// </summary>
            public string Deleted
            {
                get;
                set;
            }

            /// <summary>
            /// 持卡人姓名
            /// </summary>
            public string FullName
            {
                get;
                set;
            }

            /// <summary>
            /// 累计消费
            /// </summary>
            public string LjTotal
            {
                get;
                set;
            }

            /// <summary>
            /// 累计积分
            /// </summary>
            public string LjJf
            {
                get;
                set;
            }

            /// <summary>
            /// 卡备注
            /// </summary>
            public string Comment
            {
                get;
                set;
            }

            /// <summary>
            /// 期初余额
            /// </summary>
            public string BeginMoney
            {
                get;
                set;
            }

            /// <summary>
            /// 期初积分
            /// </summary>
            public string BeginCent
            {
                get;
                set;
            }

            /// <summary>
            /// 积分
            /// </summary>
            public string Jf
            {
                get;
                set;
            }

            /// <summary>
            /// 余额
            /// </summary>
            public string Total
            {
                get;
                set;
            }

            /// <summary>
            ///  卡状态
            /// </summary>
            public string CardState
            {
                get;
                set;
            }

            /// <summary>
            /// 卡状态名称
            /// </summary>
            public string CardStateName
            {
                // Assigned from CardState in GetList; the codes 0, 11, 12 and 13 each map to a
                // fixed display name.
                get;
                set;
            }

            /// <summary> 
            /// 开卡时间 
            /// </summary> 
            public string CardActivateDate
            {
                get;
                set;
            }

            /// <summary> 
            /// 手机号码 
            /// </summary> 
            public string VipCardPhone
            {
                get;
                set;
            }

            /// <summary> 
            ///  生日
            /// </summary> 
            public string Birthday
            {
                get;
                set;
            }

            /// <summary> 
            ///  折扣
            /// </summary> 
            public string Discount
            {
                get;
                set;
            }

            /// <summary> 
            /// 商铺类型
            /// </summary> 
            public string STypeID_
            {
                get;
                set;
            }

            /// <summary> 
            /// 商铺类型
            /// </summary> 
            public string STypeName
            {
                get;
                set;
            }

            /// <summary> 
            /// 图片
            /// </summary> 
            public string Graph
            {
                get;
                set;
            }

            /// <summary> 
            ///  是否有照片
            /// </summary> 
            public string IFZhuzhi
            {
                // GetList sets this to "0" when the Zhuzhi column reads exactly "0", and to "1"
                // otherwise.
                get;
                set;
            }
        }
        #endregion
        #region 获取生日会员信息模型
        /// <summary> 
        /// 获取生日会员信息模型 
        /// </summary> 
        public class GetVipCardBirthdayModel
        {
            /// <summary>
            /// Filled only by GetVipCardBirthday, one instance per row of the requested page.
            /// </summary>
            public GetVipCardBirthdayModel()
            {
            }

            /// <summary>
            /// 会员卡号
            /// </summary>
            public string VipCardCode
            {
                get;
                set;
            }

            /// <summary>
            /// 开卡日期
            /// </summary>
            public string CardActivateDate
            {
                get;
                set;
            }

            /// <summary>
            /// 会员卡姓名
            /// </summary>
            public string VipCardName
            {
                get;
                set;
            }

            /// <summary>
            /// 会员卡手机号
            /// </summary>
            public string VipCardPhone
            {
                get;
                set;
            }

            /// <summary>
            /// 会员卡类型
            /// </summary>
            public string CardType
            {
                get;
                set;
            }

            /// <summary>
            /// 卡状态
            /// </summary>
            public string CardState
            {
                get;
                set;
            }

            /// <summary>
            /// 卡状态名称
            /// </summary>
            public string CardStateName
            {
                get;
                set;
            }


            /// <summary>
            /// 持卡人地址
            /// </summary>
            public string CardholderAddress
            {
                get;
                set;
            }

            /// <summary>
            /// 持卡人身份证号
            /// </summary>
            public string CardholderID
            {
                get;
                set;
            }

            /// <summary>
            /// 生日
            /// </summary>
            public string Birthday
            {
                get;
                set;
            }

            /// <summary>
            ///  归属机构名称
            /// </summary>
            public string CardholderOrganization
            {
                get;
                set;
            }
        }
        #endregion

        #region 获取卡充值信息
        /// <summary> 
        /// 获取卡充值信息
        /// </summary> 
        public class GetVipCardRechargeModel 
        {
            /// <summary>
            /// Filled by GetVipCardRecharge, one instance per row of the page, with each value
            /// copied through ToString.
            /// </summary>
            public GetVipCardRechargeModel()
            {
            }
            /// <summary>
            /// 会员卡号
            /// </summary>
            public string cardno
            {
                get;
                set;
            }

            /// <summary>
            /// 卡类型
            /// </summary>
            public string CardType
            {
                get;
                set;
            }

            /// <summary>
            /// 充值金额
            /// </summary>
            public string cztotal
            {
                get;
                set;
            }

            /// <summary>
            /// 实充金额
            /// </summary>
            public string total
            {
                get;
                set;
            }

            /// <summary>
            /// 备注
            /// </summary>
            public string comment
            {
                get;
                set;
            }

            /// <summary>
            /// 单据名
            /// </summary>
            public string billname
            {
                get;
                set;
            }

            /// <summary>
            /// 单据日期
            /// </summary>
            public string billdate
            {
                get;
                set;
            }
        }
        #endregion
        #region 获取卡消费信息
        /// <summary> 
        /// 获取卡消费信息
        /// </summary> 
        public class GetVipCardConsumptionModel
        {
            /// <summary>
            /// Filled by GetVipCardConsumption from the table after bill type names have been
            /// resolved through Billtype.
            /// </summary>
            public GetVipCardConsumptionModel()
            {
            }

            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID
            {
                get;
                set;
            }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType
            {
                get;
                set;
            }

            /// <summary>
            /// 卡号
            /// </summary>
            public string cardno
            {
                get;
                set;
            }

            /// <summary>
            /// 卡类型
            /// </summary>
            public string CardType
            {
                get;
                set;
            }

            /// <summary>
            /// 单据日期
            /// </summary>
            public string billdate
            {
                get;
                set;
            }

            /// <summary>
            /// 单据名
            /// </summary>
            public string billname
            {
                get;
                set;
            }

            /// <summary>
            /// 单据编号
            /// </summary>
            public string billcode
            {
                get;
                set;
            }

            /// <summary>
            /// 数量
            /// </summary>
            public string qty
            {
                get;
                set;
            }

            /// <summary>
            /// 发生金额
            /// </summary>
            public string total
            {
                get;
                set;
            }

            /// <summary>
            /// 备注
            /// </summary>
            public string comment
            {
                get;
                set;
            }

            /// <summary>
            /// 姓名
            /// </summary>
            public string VipCardName
            {
                get;
                set;
            }

            /// <summary>
            /// 余额
            /// </summary>
            public string CZTotal
            {
                get;
                set;
            }

            /// <summary>
            /// 累计消费
            /// </summary>
            public string SumTotal
            {
                get;
                set;
            }

            /// <summary>
            /// 卡类型名
            /// </summary>
            public string CardTypeName
            {
                get;
                set;
            }
        }
        #endregion
        #region 从存根生成单据编号
        /// <summary> 
        /// 从存根生成单据编号
        /// </summary> 
        public class GetGetBillCode 
        {
            /// <summary>
            /// Used only by GetGetBillCodeFromGrasp. On success, ReturnType and ReturnValue hold
            /// the first two columns of a row and ReturnMsg is empty; on failure, both are empty
            /// and ReturnMsg holds the exception message.
            /// </summary>
            public GetGetBillCode()
            {
            }
            /// <summary>
            /// 返回类型
            /// </summary>
            public string ReturnType
            {
                get;
                set;
            }

            /// <summary>
            /// 返回值
            /// </summary>
            public string ReturnValue
            {
                get;
                set;
            }

            /// <summary>
            /// 返回信息
            /// </summary>
            public string ReturnMsg
            {
                get;
                set;
            }
        }
        #endregion
        #region 获取辅助卡快速查看消费信息详情
        /// <summary> 
        /// 获取辅助卡快速查看消费信息详情
        /// </summary> 
        public class GetFZVipCardConsumptionModel 
        {
            /// <summary>
            /// Filled by GetFZVipCardConsumptionDetail, one instance per bill item line in the
            /// requested page.
            /// </summary>
            public GetFZVipCardConsumptionModel()
            {
            }

            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillID
            {
                get;
                set;
            }

            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillType
            {
                get;
                set;
            }

            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate
            {
                get;
                set;
            }

            /// <summary>
            /// 会员卡卡号
            /// </summary>
            public string VipCardCode
            {
                get;
                set;
            }

            /// <summary>
            /// 持卡人
            /// </summary>
            public string CardHolder
            {
                get;
                set;
            }

            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID_
            {
                get;
                set;
            }

            /// <summary>
            /// 商品编号
            /// </summary>
            public string PTypeCode
            {
                get;
                set;
            }

            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName
            {
                get;
                set;
            }

            /// <summary>
            /// 商品单位
            /// </summary>
            public string Unit
            {
                get;
                set;
            }

            /// <summary>
            /// 商品颜色ID
            /// </summary>
            public string ColorID
            {
                get;
                set;
            }

            /// <summary>
            /// 商品颜色
            /// </summary>
            public string ColorName
            {
                get;
                set;
            }

            /// <summary>
            /// 商品尺码ID
            /// </summary>
            public string SizeID
            {
                get;
                set;
            }

            /// <summary>
            /// 商品尺码名称
            /// </summary>
            public string SizeName
            {
                get;
                set;
            }

            /// <summary>
            /// 商品数量
            /// </summary>
            public string Qty
            {
                get;
                set;
            }

            /// <summary>
            /// 商品价格
            /// </summary>
            public string Price
            {
                get;
                set;
            }

            /// <summary>
            /// 商品总额
            /// </summary>
            public string Total
            {
                get;
                set;
            }
        }
        #endregion
    }
}
