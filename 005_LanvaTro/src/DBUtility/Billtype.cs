/*
 * Converts between the phone's bill-type codes and the ERP's bill-type ids using one static table,
 * adjusting the two order ids by the prefix of the edition name. GetBillTypeid goes from code to
 * id. GetBillType goes from id or bill name back to code, and GetBillTypeCM tries an index id
 * before a name. GetBillTypeName rewrites a whole table's BillType column. Every lookup scans the
 * table in order and stops at the first hit, so row order settles ties.
 */
using System.Data;

namespace DBUtility
{
    /// <summary>
    /// 单据类型：手机端的单据类型码（Belrator_BillName.BillType，如 Sale）与各版本 ERP 的单据类型号（BillTypeID，如 11）互换
    /// </summary>
    public class Billtype
    {
        /// <summary>
        /// 单据类型码、单据类型号、单据名称：Install 写入 Belrator_BillName 的单据（同一号有两种单据时，按号查取前一个）
        /// </summary>
        private static readonly string[,] Bills =
        {
            { "BuyOrder", "7", "进货订单" }, { "SaleOrder", "8", "销售订单" }, { "Buy", "34", "进货入库" }, { "BuyBack", "6", "进货退货" },
            { "StoreOrder", "701", "门店要货" }, { "Sale", "11", "销售出库" }, { "SaleBack", "45", "销售退货" }, { "SaleBackChange", "24", "销售换货" },
            { "Largess", "139", "赠送单" }, { "Retail", "12", "零售单" }, { "PosRetail", "13", "Pos零售单" }, { "CZDBill", "40", "拆装单" },
            { "SCZZBill", "41", "生产组装" }, { "SameMove", "17", "仓库调拨" }, { "DistinctMove", "18", "变价调拨" }, { "StockCheck", "202", "存货盘点" },
            { "CargoCheck", "8883", "货位盘点" }, { "InstantStockCheck", "8889", "实时盘点" }, { "AccountCredence", "159", "业务凭证" },
            { "StockCheckJoin", "203", "加盟店盘点" }, { "OtherInBill", "141", "其它入库" }, { "OtherOutBill", "145", "其它出库" },
            { "SamePick", "218", "自营店配货单" }, { "SamePickBack", "215", "自营店退货单" }, { "DistinctPick", "222", "加盟店配货单" },
            { "DistinctPickBack", "224", "加盟店退货单" }, { "CusStockQty", "520", "库存上报" }, { "SaleOrderCheck", "8C", "销售订单验货" },
            { "BuyOrderCheck", "7C", "进货订单验货" }, { "SaleCheck", "11C", "销售单验货" }, { "SaleBackCheck", "45C", "销售退货验货" },
            { "BuyCheck", "34C", "进货单验货" }, { "BuyBackCheck", "6C", "进货退货验货" }, { "SameMoveCheck", "17C", "同价调拨验货" },
            { "DistinctMoveCheck", "18C", "变价调拨验货" }, { "CollectionBill", "4", "收款单" }, { "PayBill", "66", "付款单" },
            { "MoneyBill", "36", "一般费用" }, { "CashBill", "35", "现金费用" }, { "CustomerBill", "521", "客户卡单" }, { "YufuPayBill", "190", "预付款单" },
            { "QtsrBill", "93", "其他收入" }, { "OtherCollectionBill", "93", "其它收款" }, { "OtherPayBill", "36", "其它付款" },
            { "MaintainBill", "178", "美容快修单" }, { "YuCollectionBill", "189", "预收款单" }, { "ColligateSale", "9999", "综合开单" }
        };

        /// <summary>
        /// 版本中单据的类型号：订单在分销、食品系列是 300/301，在服装、财贸系列是 150/151（Belrator_Pigeon 各系列单据表中代替 7/8 的号），其余同上表
        /// </summary>
        private static string EditionId(string EditionName, int i)
        {
            string id = Bills[i, 1];
            // Only ids 7 and 8 vary by edition. A null EditionName keeps the table id, so
            // GetBillTypeid("BuyOrder", null) gives "7".
            if (id != "7" && id != "8" || EditionName == null)
            {
                return id;
            }
            // This list is checked first. For example, EditionName "Food2" maps BuyOrder to "300"
            // and SaleOrder to "301".
            foreach (string family in new[] { "ERP", "QP", "Food", "SYLS", "QFB" })
            {
                if (EditionName.StartsWith(family)) return id == "7" ? "300" : "301";
            }
            // For example, "CMNET" maps 7 to "150" and 8 to "151". A name that matches neither
            // list, such as "ABC", keeps 7 and 8.
            foreach (string family in new[] { "FZ", "CMB", "GMB", "CMNET" })
            {
                if (EditionName.StartsWith(family)) return id == "7" ? "150" : "151";
            }
            return id;
        }

        /// <summary>
        /// 单据类型码在版本中的类型号；不认识的码为空串
        /// </summary>
        public static string GetBillTypeid(string BillType, string EditionName)
        {
            for (int i = 0; i < Bills.GetLength(0); i++)
            {
                // Codes match by exact, case-sensitive equality, so "sale" finds nothing and gives
                // "".
                if (Bills[i, 0] == BillType) return EditionId(EditionName, i);
            }
            return "";
        }

        /// <summary>
        /// 版本中类型号（或单据名称）对应的单据类型码；不认识的为空串
        /// </summary>
        public static string GetBillType(string EditionName, string BillTypeID)
        {
            for (int i = 0; i < Bills.GetLength(0); i++)
            {
                // The input may match either the edition id or the name in the third column.
                // Duplicate ids resolve to the earlier row: "93" gives QtsrBill, never
                // OtherCollectionBill, and "36" gives MoneyBill. Under an edition that maps 7 to
                // 300, the input "7" no longer finds BuyOrder.
                if (EditionId(EditionName, i) == BillTypeID || Bills[i, 2] == BillTypeID) return Bills[i, 0];
            }
            return "";
        }

        /// <summary>
        /// 财贸版：类型号在 BillIndexType 中，BillTypeID 中是单据名称
        /// </summary>
        public static string GetBillTypeCM(string EditionName, string BillTypeID, string BillIndexType)
        {
            string billType = GetBillType(EditionName, BillIndexType);
            // The index id wins. Only when it is unknown is the name in BillTypeID looked up, so
            // index "11" gives Sale whatever the name.
            return billType != "" ? billType : GetBillType(EditionName, BillTypeID);
        }

        /// <summary>
        /// 返回 dt 的副本：BillType 列的版本类型号换成单据类型码（不认识的保留原值），并填 BillTypeName 列（单据名称）
        /// </summary>
        public static DataTable GetBillTypeName(string EditionName, DataTable dt)
        {
            // Clone copies the columns but not the rows. Changing BillType's DataType succeeds
            // only because the clone is still empty, and it lets the column hold codes such as
            // "Sale". dt must have a BillType column.
            DataTable result = dt.Clone();
            result.Columns["BillType"].DataType = typeof(string);
            // An existing BillTypeName column is reused; otherwise one is appended.
            if (!result.Columns.Contains("BillTypeName"))
            {
                result.Columns.Add("BillTypeName", typeof(string));
            }
            foreach (DataRow row in dt.Rows)
            {
                result.ImportRow(row);
                // ImportRow appends at the end, so the last row is the copy just made.
                DataRow newRow = result.Rows[result.Rows.Count - 1];
                string id = newRow["BillType"].ToString();
                for (int i = 0; i < Bills.GetLength(0); i++)
                {
                    // Matches by edition id only, not by name. An unmatched id such as "999" keeps
                    // its value, and BillTypeName stays as imported, or null.
                    if (EditionId(EditionName, i) == id)
                    {
                        newRow["BillType"] = Bills[i, 0];
                        newRow["BillTypeName"] = Bills[i, 2];
                        // Stopping at the first hit makes a duplicate id like "36" take the
                        // earlier code, MoneyBill.
                        break;
                    }
                }
            }
            return result;
        }
    }
}
