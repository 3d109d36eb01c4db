/*
 * Turns daily-sales query results from a version-specific phone interface into lists of
 * string-only model objects for the caller. Each method picks a BasePhoneInterface through
 * PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName), runs one query and copies every row
 * it uses into one of the nested model classes. The product list sums quantity and amount over all
 * returned rows and then keeps a single 20-row page. The customer list takes its rows from an out
 * table and copies grand totals from the first row of the returned table into every item. The user
 * summary copies named columns one to one, and no state is kept between calls.
 */
using System.Collections.Generic;
using System.Data;
using DBUtility.PhoneInterface;
using System;

namespace BLL.Interface
{
    /// <summary>
    /// 获取接口日销售单列表
    /// </summary>
    public class GetDaySaleList
    {
        /// <summary>当日商品销售: the day's sales per product, largest amount (DataType 1: quantity) first, 20 a page</summary>
        public List<DaySalePtypeList> GetPtypeList(string DbName, string EditionName, string STypeID_, string KTypeID_, string BillDate, string DataType, string CountNub, string LoginID)
        {
            // The query, with DataType and LoginID passed through unchanged, is chosen by
            // EditionName; this method only adds totals and paging to its result.
            DataTable dt = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetDaySalePtypeList(DbName, STypeID_, KTypeID_, BillDate, DataType, LoginID);
            List<DaySalePtypeList> list = new List<DaySalePtypeList>();
            double SumQty = 0, SumTotal = 0;
            foreach (DataRow r in dt.Rows) { SumQty += Convert.ToDouble(r["BaseQty"]); SumTotal += Convert.ToDouble(r["Total"]); }
            // Pages are 1-based: a null CountNub converts to 0 and, like any value below 1, is
            // raised to page 1, while non-numeric text throws FormatException.
            int page = Math.Max(Convert.ToInt32(CountNub), 1);
            // Keeps rows 20*(page-1) up to 20*page-1; for example page 3 of a 45-row result gives
            // rows 40 to 44, five items, and a page past the end gives an empty list.
            for (int i = 20 * (page - 1); i < dt.Rows.Count && i < 20 * page; i++)
            {
                DataRow r = dt.Rows[i];
                // Columns are read by name, so a missing column throws ArgumentException, and a
                // DBNull value becomes an empty string; the two sums are formatted with the
                // current culture.
                list.Add(new DaySalePtypeList { PTypeID = r["PTypeID"].ToString(), PTypeCode = r["PTypeCode"].ToString(), PTypeName = r["PTypeName"].ToString(), Standard = r["Standard"].ToString(), Type = r["Type"].ToString(), Area = r["Area"].ToString(), BaseQty = r["BaseQty"].ToString(), sUnitQty = r["sUnitQty"].ToString(), BasePrice = r["BasePrice"].ToString(), Total = r["Total"].ToString(), SumQty = SumQty.ToString(), SumTotal = SumTotal.ToString() });
            }
            return list;
        }

        public GetDaySaleList()
        {

        }

        /// <summary>
        /// 经销商销售统计日销售单
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="STypeID_"></param>
        /// <param name="KTypeID_"></param>
        /// <param name="BillDate"></param>
        /// <param name="CountNub"></param>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        public List<GetDaySaleList.DaySaleBTypeList> GetBTypeList(string DbName, string EditionName, string STypeID_, string KTypeID_, string BillDate, string CountNub, string LoginID)
        {
            // The list is built from dt_all, while dt supplies only the grand totals.
            List<GetDaySaleList.DaySaleBTypeList> list = new List<DaySaleBTypeList>(); //定义实例化集合
            BasePhoneInterface bpi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);//获取接口实例

            DataTable dt = new DataTable();
            DataTable dt_all = new DataTable();
            // Both new DataTable instances above are replaced by the call's return value and out
            // value; CountNub is handed on here instead of being paged in this class.
            dt = bpi.GetDaySaleBTypeList(LoginID,DbName, STypeID_, KTypeID_, BillDate,  CountNub,out dt_all);

            // Columns 0 to 13 are read by position, so this mapping depends on the column order of
            // dt_all; every item reads dt.Rows[0], so an empty dt with a non-empty dt_all throws
            // IndexOutOfRangeException, and an empty dt_all returns an empty list without touching
            // dt.
            foreach (DataRow DateD in dt_all.Rows)
            {
                //向集合中添加对象
                list.Add(new DaySaleBTypeList()
                {
                    BTypeID = DateD[0].ToString(),
                    BTypeCode = DateD[1].ToString(),//客户编号
                    BTypeName = DateD[2].ToString(),//客户名称
                    SaleTotal = DateD[3].ToString(),
                    BackTotal = DateD[4].ToString(),
                    ChangeTotal = DateD[5].ToString(),
                    PreferenceTotal = DateD[6].ToString(),//优惠金额
                    CollectionTotal = DateD[7].ToString(),//应收金额
                    PayTotal = DateD[8].ToString(),//已收金额
                    YATotal = DateD[9].ToString(),//优惠
                    YRTotal = DateD[10].ToString(),//应收
                    ARTotal = DateD[11].ToString(),//已收
                    CostTotal = DateD[12].ToString(),
                    CashTotal = DateD[13].ToString(),
                    SumSaleTotal = dt.Rows[0]["SumSaleTotal"].ToString(),
                    SumBackTotal = dt.Rows[0]["SumBackTotal"].ToString(),
                    SumChangeTotal = dt.Rows[0]["SumChangeTotal"].ToString(),
                    SumPreferenceTotal = dt.Rows[0]["SumPreferenceTotal"].ToString(),//优惠金额(总计)
                    SumCollectionTotal = dt.Rows[0]["SumCollectionTotal"].ToString(),//应收金额(总计)
                    SumPayTotal = dt.Rows[0]["SumPayTotal"].ToString(),//已收金额(总计)
                    SumYATotal = dt.Rows[0]["SumYATotal"].ToString(),//优惠(总计)
                    SumYRTotal = dt.Rows[0]["SumYRTotal"].ToString(),//应收(总计)
                    SumARTotal = dt.Rows[0]["SumARTotal"].ToString(),//已收(总计)
                    SumCostTotal = dt.Rows[0]["SumCostTotal"].ToString(),
                    SumCashTotal = dt.Rows[0]["SumCashTotal"].ToString()//实收总计
                }
                );
            }
            // Sum* values are the same on every item, so the caller can read them from any
            // element.
            return list;

        }

        /// <summary>
        /// 经销商销售统计日销售单
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="STypeID_"></param>
        /// <param name="KTypeID_"></param>
        /// <param name="BillDate"></param>
        /// <param name="LoginID"></param>
        /// <returns></returns>
        public List<GetDaySaleList.DaySaleUserData> GetDaySaleUserData(string DbName, string EditionName, string STypeID_, string KTypeID_, string BillDate, string LoginID)
        {
            List<GetDaySaleList.DaySaleUserData> list = new List<DaySaleUserData>(); //定义实例化集合

            BasePhoneInterface bpi = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);//获取接口实例
            // One query whose columns are read by name below; no paging and no totals are added.
            DataTable dt = dt = bpi.GetDaySaleUserData(DbName, STypeID_, KTypeID_, BillDate, LoginID);

            // One item per returned row; an empty result gives an empty list.
            foreach (DataRow DateD in dt.Rows)
            {
                //向集合中添加对象
                list.Add(new DaySaleUserData()
                {

                    SaleTotal = DateD["SaleTotal"].ToString(),
                    BackTotal = DateD["BackTotal"].ToString(),
                    ChangeTotal = DateD["ChangeTotal"].ToString(),
                    PreferenceTotal = DateD["PreferenceTotal"].ToString(),//优惠金额
                    CollectionTotal = DateD["CollectionTotal"].ToString(),//应收金额
                    PayTotal = DateD["PayTotal"].ToString(),//已收金额
                    YATotal = DateD["YATotal"].ToString(),//优惠
                    YRTotal = DateD["YRTotal"].ToString(),//应收
                    ARTotal = DateD["ARTotal"].ToString(),//已收
                    CostTotal = DateD["CostTotal"].ToString(),
                    CashTotal = DateD["CashTotal"].ToString()
                }
                );
            }
            return list;
        }


        /// <summary>
        /// 销售单商品列表
        /// </summary>
        public class DaySalePtypeList
        {
            /// <summary>
            /// Parameterless constructor so the object initializer in GetPtypeList can fill the
            /// properties.
            /// </summary>
            public DaySalePtypeList()
            { }
            #region Model
            public string PTypeID { get; set; }

            public string PTypeCode { get; set; }

            public string PTypeName { get; set; }
            public string Standard { get; set; }
            public string Type { get; set; }
            public string Area { get; set; }
            /// <summary>
            /// Quantities, prices and totals are kept as the text ToString produced, not as
            /// numbers.
            /// </summary>
            public string BaseQty { get; set; }
            public string sUnitQty { get; set; }
            public string BasePrice { get; set; }
            public string Total { get; set; }
            /// <summary>
            /// SumQty and SumTotal repeat the totals over the whole result, not over the page, on
            /// every item.
            /// </summary>
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            #endregion Model
        }


        ///<summary>
        ///日销售单列表
        ///</summary>
        public class DaySaleBTypeList
        {

            public DaySaleBTypeList()
            { }
            #region Model


            /// <summary>
            /// These fourteen properties are filled from positions 0 to 13 of each dt_all row in
            /// GetBTypeList, in this order.
            /// </summary>
            public string BTypeID { get; set; }

            public string BTypeCode { get; set; }

            public string BTypeName { get; set; }

            public string SaleTotal { get; set; }

            public string BackTotal { get; set; }

            public string ChangeTotal { get; set; }

            public string PreferenceTotal { get; set; }

            public string CollectionTotal { get; set; }

            public string PayTotal { get; set; }

            public string YATotal { get; set; }

            public string YRTotal { get; set; }

            public string ARTotal { get; set; }

            public string CostTotal { get; set; }

            public string CashTotal { get; set; }
            /// <summary>
            /// Sum* properties come from the first row of the returned table in GetBTypeList and
            /// hold the same values on every item.
            /// </summary>
            public string SumSaleTotal { get; set; }
            public string SumBackTotal { get; set; }
            public string SumChangeTotal { get; set; }
            public string SumPreferenceTotal { get; set; }
            public string SumCollectionTotal { get; set; }
            public string SumPayTotal { get; set; }
            public string SumYATotal { get; set; }
            public string SumYRTotal { get; set; }
            public string SumARTotal { get; set; }
            public string SumCostTotal { get; set; }
            public string SumCashTotal { get; set; }
        
            #endregion Model
        }
        /// <summary>
        /// 日销售单列表
        /// </summary>
        public class DaySaleUserData
        {
            /// <summary>
            /// Parameterless constructor used by the object initializer in GetDaySaleUserData.
            /// </summary>
            public DaySaleUserData()
            { }
            #region Model
            /// <summary>
            /// Each property takes the value of the column with the same name in the
            /// GetDaySaleUserData result.
            /// </summary>
            public string SaleTotal { get; set; }

            public string BackTotal { get; set; }

            public string ChangeTotal { get; set; }

            public string PreferenceTotal { get; set; }

            public string CollectionTotal { get; set; }

            public string PayTotal { get; set; }

            public string YATotal { get; set; }

            public string YRTotal { get; set; }

            public string ARTotal { get; set; }

            public string CostTotal { get; set; }

            public string CashTotal { get; set; }
            #endregion Model
        }

      
    }
}
