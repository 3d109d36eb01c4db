/*
 * Builds one page of an item-level sales report. GetList gets an edition-specific interface object
 * chosen by EditionName and first runs GetDepartmentData to seed default rows in the DbName
 * database. It then asks that object for the full report table and adds any columns the table
 * lacks. It sums quantity, total, MTotal and CStandard across every row, then turns at most ten
 * rows of the requested page into DTypeSaleReport items, each carrying the same grand totals. Both
 * methods reach the database through helpers fetched by DbName, so seeding and reporting act on
 * the same database.
 */
using System.Linq;
using System.Text;
using System.Data;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Newtonsoft.Json;

namespace BLL.Interface
{
    /// <summary>
    /// 接口调用：单品销售统计报表
    /// </summary>
    public class GetDTypeSaleReport
    {
        #region//获取单品销售统计报表列表
        /// <summary>
        /// 获取单品销售统计报表列表
        /// </summary>
        /// <param name="EditionName">版本名</param>
        /// <param name="sortid">品牌</param>
        /// <param name="STypeID_">供应商ID</param>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="KTypeID_">仓库编号</param>
        /// <param name="PTypeID_">商品编号ID</param>
        /// <param name="ETypeID">data</param>
        /// <param name="BTypeID_">往来单位</param>
        /// <param name="j">second</param>
        /// <param name="CountNub">页码</param>
        /// <param name="UserId">UserId</param>
        /// <param name="PNum">PNum</param>
        /// <param name="BNum">BNum</param>
        /// <param name="DTypeID_">DTypeID</param>
        /// <param name="ENum">ENum</param>
        /// <returns></returns>
        public List<DTypeSaleReport> GetList(string EditionName, string sortid
            , string STypeID_, string BeginDate
            , string EndDate, string KTypeID_
            , string PTypeID_, string ETypeID
            , string BTypeID_, int j
            , string CountNub, string UserId
            , string PNum, string BNum
            , string DTypeID_, string ENum, string DbName, int NotZero)
        {
            //根据版本名称判断引用的DLL
            DBUtility.PhoneInterface.BasePhoneInterface cls = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            //初始化一个List对象
            List<DTypeSaleReport> listData = new List<DTypeSaleReport>();
            // The empty table is replaced by the edition object's result below, and
            // GetDepartmentData runs on the same DbName before that report query is issued.
            DataTable dtable = new DataTable();

            //初始化默认数据
            this.GetDepartmentData(DbName, EditionName);

            //调用主方向BLL
            dtable = cls.GetDTypeSaleReport(DbName, sortid, STypeID_, BeginDate
                , EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, j, UserId, "", "", DTypeID_, "", NotZero);


            // num counts every row the query returned. The paging bounds and the zero-row check
            // below are measured against it.
            int num = dtable.Rows.Count;

            //补齐缺失的列
            if (!dtable.Columns.Contains("HK"))
            {
                // Columns the edition's query did not return are added as string columns. Later
                // lookups by name then resolve instead of throwing, and the new cells hold DBNull,
                // which reads as empty text in the items and is skipped in the sums.
                DataColumn column = dtable.Columns.Add("HK", typeof(string));
            }

            if (!dtable.Columns.Contains("Counts"))
            {
                DataColumn column = dtable.Columns.Add("Counts", typeof(string));
            }

            if (!dtable.Columns.Contains("PStandard"))
            {
                DataColumn column = dtable.Columns.Add("PStandard", typeof(string));
            }

            if (!dtable.Columns.Contains("PType"))
            {
                DataColumn column = dtable.Columns.Add("PType", typeof(string));
            }

            // MTotal and CStandard feed SumMTotal and SumMlRate, so when the query lacks them
            // those two sums stay 0.
            if (!dtable.Columns.Contains("MTotal"))
            {
                DataColumn column = dtable.Columns.Add("MTotal", typeof(string));
            }

            if (!dtable.Columns.Contains("CStandard"))
            {
                DataColumn column = dtable.Columns.Add("CStandard", typeof(string));
            }

            //获取页数
            int page = Convert.ToInt32(CountNub);
            int beginIndex;
            int endIndex;
            // Pages hold ten rows. Page 1 maps to rows 0 through 9 and page n to rows 10(n-1)
            // through 10n-1, so this branch yields the same bounds the general formula would.
            // CountNub must parse as an integer, or Convert.ToInt32 throws.
            if (page == 1)
            {
                beginIndex = 0;
                endIndex = 10;
            }
            else
            {
                beginIndex = 10 * (page - 1);
                endIndex = 10 * page;
            }

            // A page that starts past the last row returns an empty list. When beginIndex equals
            // num the check passes but the loop adds nothing; for example, 20 rows and page 3
            // gives bounds 20 to 20.
            if (beginIndex > num)
            {
                return listData;
            }

            // The last page is clamped. With 25 rows, page 3 computes 20 to 30, which is trimmed
            // to 20 to 25 and yields five items.
            if (endIndex > num)
            {
                endIndex = num;
            }
            // Grand totals are accumulated over all rows, not only the current page, and every
            // item of the page receives the same values as text.
            double SumQty = 0;
            double SumTotal = 0;
            double SumMTotal = 0;
            double SumMlRate = 0;
            if (num > 0)
            {
                for (int i = 0; i < dtable.Rows.Count; i++)
                {
                    if (!string.IsNullOrEmpty(dtable.Rows[i]["Total"].ToString().Trim()))
                    {
                        SumTotal = SumTotal + Convert.ToDouble(dtable.Rows[i]["Total"].ToString().Trim());
                    }
                    if (!string.IsNullOrEmpty(dtable.Rows[i]["Qty"].ToString().Trim()))
                    {
                        SumQty = SumQty + Convert.ToDouble(dtable.Rows[i]["Qty"].ToString().Trim());
                    }
                    if (!string.IsNullOrEmpty(dtable.Rows[i]["MTotal"].ToString().Trim()))
                    {
                        SumMTotal = SumMTotal + Convert.ToDouble(dtable.Rows[i]["MTotal"].ToString().Trim());
                    }
                    // The margin total is built from the CStandard column, the same column that
                    // supplies each item's MlRate.
                    if (!string.IsNullOrEmpty(dtable.Rows[i]["CStandard"].ToString().Trim()))
                    {
                        SumMlRate = SumMlRate + Convert.ToDouble(dtable.Rows[i]["CStandard"].ToString().Trim());
                    }
                }
            }
            // Rows beginIndex to endIndex-1 become items. Each column named here must exist in the
            // returned table, or the row indexer throws. DBNull cells map to empty text.
            for (int i = beginIndex; i < endIndex; i++)
            {
                listData.Add(
                                new DTypeSaleReport()
                                {
                                    DTypeID_ = dtable.Rows[i]["DTypeID"] == DBNull.Value ? "" : dtable.Rows[i]["DTypeID"].ToString(),
                                    ParID_ = dtable.Rows[i]["ParID"] == DBNull.Value ? "" : dtable.Rows[i]["ParID"].ToString(),
                                    Sonnum = dtable.Rows[i]["Sonnum"] == DBNull.Value ? "" : dtable.Rows[i]["Sonnum"].ToString(),
                                    DTypeCode = dtable.Rows[i]["DTypeCode"] == DBNull.Value ? "" : dtable.Rows[i]["DTypeCode"].ToString(),
                                    DTypeName = dtable.Rows[i]["DTypeName"] == DBNull.Value ? "" : dtable.Rows[i]["DTypeName"].ToString(),
                                    Unit = dtable.Rows[i]["Unit"] == DBNull.Value ? "" : dtable.Rows[i]["Unit"].ToString(),
                                    Qty = dtable.Rows[i]["Qty"] == DBNull.Value ? "" : dtable.Rows[i]["Qty"].ToString(),
                                    Price = dtable.Rows[i]["Price"] == DBNull.Value ? "" : dtable.Rows[i]["Price"].ToString(),
                                    Total = dtable.Rows[i]["Total"] == DBNull.Value ? "" : dtable.Rows[i]["Total"].ToString(),
                                    MTotal = dtable.Rows[i]["MTotal"] == DBNull.Value ? "" : dtable.Rows[i]["MTotal"].ToString(),
                                    HK = dtable.Rows[i]["HK"] == DBNull.Value ? "" : dtable.Rows[i]["HK"].ToString(),
                                    Counts = dtable.Rows[i]["Counts"] == DBNull.Value ? "" : dtable.Rows[i]["Counts"].ToString(),
                                    MlRate = dtable.Rows[i]["CStandard"] == DBNull.Value ? "" : dtable.Rows[i]["CStandard"].ToString(),
                                    SumQty = SumQty.ToString(),
                                    SumTotal = SumTotal.ToString(),
                                    SumMTotal = SumMTotal.ToString(),
                                    SumMlRate = SumMlRate.ToString(),
                                });
            }
            return listData;
        }
        #endregion


        #region 初始化默认数据
        /// <summary>
        /// 初始化默认部门类别及版本相关数据
        /// </summary>
        /// <param name="DbName"></param>
        private void GetDepartmentData(string DbName, string EditionName)
        {
            StringBuilder str1 = new StringBuilder();
            string sql = "";
            StringBuilder str2 = new StringBuilder();
            // AND binds tighter than OR, so this counts rows where PPType is 1009 or 1010, plus
            // any row whose ParentID is 0. Only rows with a non-null ParID are counted.
            str2.Append(@"SELECT COUNT(a.ParID) FROM NGponstypen a
                        WHERE(1=1) AND (a.PPType=1009 OR a.PPType=1010) OR ParentID = 0");
            // The scalar result comes back as a string, so the check below compares it with the
            // text 0 rather than a number.
            sql = DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).sqltoname(str2.ToString(), 0);

            // When nothing matches, a default category row is inserted with PType 1009 and
            // ParentID 0. All of its date and time parts are taken from getdate() at insert time,
            // and IsStop is 0.
            if (sql == "0")
            {
                str1 = new StringBuilder();
                str1.Append(@"Insert INTO NGponstypen(PType,ParentID,Name,Code,Comm,DateTime
            ,Years,Month,Days,Hour,Min,Sec,DateWeek,IsStop) VALUES(1009,0,'部门类别','0001','部门类别'
            ,getdate(),Year(getdate()),month(getdate()),day(getdate()),hour(getdate()),Minute(getdate())
            ,second(getdate()),DATENAME(weekday,getdate()),0)");
                DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).ExecuteSql(str1.ToString());
            }

            // Only the 中檀 edition creates BorrowPTPServer and inserts the NGposBoyatype record,
            // and the table creation runs on every call for that edition, while the record is
            // inserted only when no row with its BoyaCode exists yet.
            if (EditionName == "中檀")
            {
                str1 = new StringBuilder();
                str1.Append(@"CREATE TABLE BorrowPTPServer ( BorrowPTPServerID int identity(1, 1) primary key not null
                            , BorrowPTPID varchar(50), BTypeID varchar(50) , PTypeID varchar(50)
                            ,Quantity numeric(32, 8))");
                // The CREATE TABLE text contains no existence check of its own.
                DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).ExecuteSql(str1.ToString());

                str1 = new StringBuilder();
                // The existence check is part of the SQL text itself, so the check and the insert
                // reach the server as one batch through ExcueNoQuery.
                str1.Append(@"IF NOT EXISTS (SELECT 1 FROM NGposBoyatype WHERE BoyaCode = '波1') Insert INTO NGposBoyatype(BoyaCode,BoyaName,Odds,Center,Remark,DateTime,Years
                            ,Month, Days, Hour, Min, Sec, DateWeek, IsStop) VALUES('波1', '诧别'
                            , 1, '饭碗中心', '波1诧别', getdate(), Year(getdate()), month(getdate())
                            , day(getdate()), hour(getdate()), Minute(getdate()), second(getdate()), DATENAME(weekday, getdate()), 0)");
                DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).ExcueNoQuery(str1.ToString());
            }
            else
            {
                str1 = new StringBuilder();
                str1.Append(@"");
                DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).ExecuteSql(str1.ToString());

                str1 = new StringBuilder();
                str1.Append(@"");
                DBUtility.DBManager.SQLDBManger.getDbHelper(DbName).ExcueNoQuery(str1.ToString());
            }
        }
        #endregion

        #region 部门最终类
        /// <summary>
        /// Flat result row for the report, with every value stored as text. GetList fills the
        /// columns it reads with empty text wherever the cell is DBNull. The four Sum properties
        /// hold grand totals that are repeated identically on every item of a page.
        /// </summary>
        public class DTypeSaleReport
        {
            public DTypeSaleReport() { }

            /// <summary>
            /// 商品编号ID
            /// </summary>
            public string DTypeID_
            {
                get;
                set;
            }

            /// <summary>
            /// 父ID
            /// </summary>
            public string ParID_
            {
                get;
                set;
            }

            /// <summary>
            /// 序号
            /// </summary>
            public string Sonnum
            {
                get;
                set;
            }

            /// <summary>
            /// 商品编号
            /// </summary>
            public string DTypeCode
            {
                get;
                set;
            }

            /// <summary>
            /// 商品名称
            /// </summary>
            public string DTypeName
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
            /// 数量
            /// </summary>
            public string Qty
            {
                get;
                set;
            }

            /// <summary>
            /// 销售价格
            /// </summary>
            public string Price
            {
                get;
                set;
            }

            /// <summary>
            /// 销售总额
            /// </summary>
            public string Total
            {
                get;
                set;
            }

            /// <summary>
            /// 捡货额
            /// </summary>
            public string MTotal
            {
                // Summed over all rows into SumMTotal. When the query returns no MTotal column,
                // GetList leaves this as empty text.
                get;
                set;
            }

            /// <summary>
            /// 是否关注库存
            /// </summary>
            public string PStandard
            {
                get;
                set;
            }

            /// <summary>
            /// 是否聘用维修师
            /// </summary>
            public string PType
            {
                get;
                set;
            }

            /// <summary>
            /// 红卡
            /// </summary>
            public string HK
            {
                get;
                set;
            }

            /// <summary>
            /// 交易笔数
            /// </summary>
            public string Counts
            {
                get;
                set;
            }

            /// <summary>
            ///   毛利润
            /// </summary>
            public string MlRate
            {
                get;
                // Filled from the CStandard column of the report table, not from a column of this
                // name.
                set;
            }


            /// <summary>
            /// 交易总数量
            /// </summary>
            public string SumQty
            {
                // Sum of Qty over every row, formatted by double.ToString under the current
                // culture.
                get;
                set;
            }

            /// <summary>
            /// 销售总额
            /// </summary>
            public string SumTotal
            {
                // Sum of Total over every row, not just the current page.
                get;
                set;
            }

            /// <summary>
            /// 捡货额
            /// </summary>
            public string SumMTotal
            {
                get;
                set;
            }


            /// <summary>
            /// 毛利润
            /// </summary>
            public string SumMlRate
            {
                // A plain sum of CStandard over all rows, not an average. With three rows holding
                // 0.2, 0.3 and 0.5, every item on the page carries 1.
                get;
                set;
            }

        }
        #endregion
    }
}
