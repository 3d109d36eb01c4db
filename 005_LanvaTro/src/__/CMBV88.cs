using Maticsoft.DBUtility;
using System;
using System.Text;

namespace LanvaTro.财贸
{
    /// <summary>
    /// 财贸CMBV88版本
    /// </summary>
    public class CMBV88
    {
        /// <summary>
        /// 記錄Belrator_PriceType
        /// </summary>
        public static bool Belrator_PriceType_CMBV88()
        {
            int result = -1;
            bool boolResult = false;
            StringBuilder sb = new StringBuilder();
            sb.Append(" Delete From Belrator_PriceType;");
            for (int i = 1; i < 6; i++)
            {
                sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                sb.Append(" Select '0000" + i + "','TradePrice" + i + "','Sale','批发价" + i + "';");
            }
            sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            sb.Append(" Select '88888','RetailPrice','Sale','参考零售价';");
            sb.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            sb.Append(" Select '88881','MinSalePrice','Sale','最低售价';");
            result = DbHelperSQL.ExecuteSql(sb.ToString());
            if (result < 0)
            {
                return boolResult;
            }
            sb.Length = 0;
            sb.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            result = DbHelperSQL.ExecuteSql(sb.ToString());
            if (result < 0)
            {
                return boolResult;
            }
            return true;
        }
    }
}
