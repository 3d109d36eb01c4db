/*
 * Rebuilds Belrator_PriceType in three separate calls. It deletes every row, inserts three preset
 * prices and a retail price, then copies PriceType into PriceTypeID. The first negative result
 * returns false. The steps already run stay applied, so a failure after the delete can leave the
 * table empty.
 */
using System;
using System.Text;
using Maticsoft.DBUtility;//Please add references

namespace LanvaTro.辉煌
{
    /// <summary>
    /// 辉煌II/Top版本（HHIIOrTop系列）
    /// </summary>
    public class HHIITOPJ1011
    {
        /// <summary>
        /// 生成价格类型
        /// </summary>
        public static bool Belrator_PriceType_HHIIOrTop101()
        {
            int Result = -1;
            bool ReturnValue = false;
            StringBuilder StrSql = new StringBuilder();
            StrSql.Append(" Delete From Belrator_PriceType;");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }
            StrSql.Length = 0;
            // i runs 1 to 3, giving '00001' to '00003'. The retail price then takes '00004', the
            // next free code.
            for (int i = 1; i < 4; i++)
            {
                StrSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
                StrSql.Append(" Select '0000" + i + "','PrePrice" + i + "','Sale','预售售价" + i + "';");
            }
            StrSql.Append(" Insert Into Belrator_PriceType(PriceType,PriceName,SaleOrBuy,FullName)");
            StrSql.Append(" Select '00004','RetailPrice','Sale','零售价';");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }
            StrSql.Length = 0;
            // Runs after the inserts so that every new row gets a PriceTypeID.
            StrSql.Append(" Update Belrator_PriceType Set PriceTypeID=PriceType;");
            Result = DbHelperSQL.ExecuteSql(StrSql.ToString());
            if (Result < 0)
            {
                return ReturnValue;
            }
            return true;
        }
    }
}
