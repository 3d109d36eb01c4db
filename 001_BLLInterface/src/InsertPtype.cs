/*
 * Adds or updates a product from a JSON object string: each method parses BelratorValue with
 * JObject.Parse, reads the fields through F and sends them to the phone interface picked by the
 * JSON's EditionName. The database comes from the DbName argument, not from the JSON. Text that is
 * not a JSON object throws during the parse.
 */
using System.Data;
using DBUtility.PhoneInterface;
using Newtonsoft.Json.Linq;

namespace BLL.Interface
{
    /// <summary>
    /// 新增、修改商品信息; BelratorValue 为商品的 JSON (EditionName, PTypeID, ParID, UserCode, FullName, Standard, Type, Area, NamePy, Unit, BarCode, Comment)
    /// </summary>
    public class InsertPtype
    {
        /// <summary>
        /// A missing field or a JSON null comes back as "", so the interface never receives null; a
        /// nested object or array under that name makes the cast throw.
        /// </summary>
        private static string F(JObject o, string name)
        {
            return (string)o[name] ?? "";
        }

        /// <summary>新增商品, 返回含新商品 TypeID 的表</summary>
        public DataTable GetList(string DbName, string BelratorValue)
        {
            JObject o = JObject.Parse(BelratorValue);
            return PhoneInterfaceManger.getPhoneInterfaceVersion(F(o, "EditionName")).AddPtype(DbName, F(o, "ParID"), F(o, "UserCode"), F(o, "FullName"), F(o, "Standard"), F(o, "Type"),
                F(o, "Area"), F(o, "NamePy"), F(o, "Unit"), F(o, "BarCode"), F(o, "Comment"));
        }

        /// <summary>修改商品</summary>
        public bool UpdatePtype(string DbName, string BelratorValue)
        {
            JObject o = JObject.Parse(BelratorValue);
            // Sends PTypeID in the place where GetList sends ParID, and sends no Unit.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(F(o, "EditionName")).UpdatePtype(DbName, F(o, "PTypeID"), F(o, "UserCode"), F(o, "FullName"), F(o, "Standard"), F(o, "Type"),
                F(o, "Area"), F(o, "NamePy"), F(o, "BarCode"), F(o, "Comment"));
        }

        /// <summary>修改商品(服装版: 商品档案同为 ptype)</summary>
        public bool UpdatePtypeFZ(string DbName, string BelratorValue)
        {
            return UpdatePtype(DbName, BelratorValue);
        }
    }
}
