/*
 * Exposes ASMX web methods that each take one JSON string and deserialize it into a request model
 * with Common.JsonHelper.ConvertToT. Each method passes that model's fields to a business-layer
 * object and serializes the result back to a JSON string. Most methods first compare the request's
 * CodeWord with CodeWordCheck.getHardWare for the named database, and return an empty string
 * instead of JSON when the two differ, so callers must treat "" as a refused request rather than
 * an empty result. Several report methods also pick a numeric query variant from
 * Singletons.IntConstants, depending on whether a product ID was supplied. No state is kept
 * between calls: every method builds its own model and business object.
 */
using System.Web;
using System.Web.Services;
using System.Data;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        /// <summary>
        /// Returns the permission list for one user limit type, after choosing the phone-interface
        /// implementation from the edition name.
        /// </summary>
        [WebMethod(Description = "权限功能")]
        public string GetReportPower(string BelratorValue) //总报表权限
        {
            // Edition, database, user limit type and YZM are all read from this one parsed object.
            Model.JsonClass.GetReportPowerObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetReportPowerObject>(BelratorValue);

            string EditionName = model.EditionName;
            // Only an exact empty string falls back to string-table entry 3600; a null EditionName
            // is passed on unchanged.
            if (EditionName == "")
                EditionName = Singletons.StringTable.GetString(3600);

            // The edition name selects which BasePhoneInterface implementation answers, so the
            // same request can yield different lists for different editions.
            global::DBUtility.PhoneInterface.BasePhoneInterface baseOp = global::DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            return Common.JsonHelper.GetJsonString(baseOp.GetListWeChat(model.DbName, model.UserLimitType, model.YZM));
        }


        /// <summary>
        /// Returns the full permission list for the edition and database, with no user limit type
        /// in the query.
        /// </summary>
        [WebMethod(Description = "ALL权限功能")]
        public string GetReportALLPower(string BelratorValue) //总报表权限
        {
            Model.JsonClass.GetReportPowerObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetReportPowerObject>(BelratorValue);

            // Unlike GetReportPower, the edition name goes to WeChatBaseBll as sent, without the
            // empty-string default.
            BLL.Interface.WeChatBaseBll b = new BLL.Interface.WeChatBaseBll();
            return Common.JsonHelper.GetJsonString(b.GetALLListWeChat(model.EditionName, model.DbName, model.YZM));
        }

        /// <summary>
        /// Filtered variant of the permission query: the user limit type is passed along with
        /// edition and database so the business layer can narrow the list.
        /// </summary>
        [WebMethod(Description = "根据条件选择权限功能")]
        public string GetReportIFPower(string BelratorValue) //总报表权限
        {
            Model.JsonClass.GetReportPowerObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetReportPowerObject>(BelratorValue);

            BLL.Interface.WeChatBaseBll b = new BLL.Interface.WeChatBaseBll();
            return Common.JsonHelper.GetJsonString(b.GetIFListWeChat(model.EditionName, model.UserLimitType, model.DbName, model.YZM));
        }

        /// <summary>
        /// Product archive query, narrowed by Condition, ParID and KTypeID, with the row count
        /// taken from CountNub.
        /// </summary>
        [WebMethod(Description = "商品档案查询")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeInfoList(string BelratorValue)
        {
            Model.JsonClass.GetPTypeInfoListObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetPTypeInfoListObject>(BelratorValue);

            // When CodeWord equals string-table entry 1978, the hardware comparison is skipped;
            // any other value must match the hardware code returned for DbName.
            if (model.CodeWord == Singletons.StringTable.GetString(1978))
            { }
            else
            {
                if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
                {
                    // An empty string, not JSON, is the reply for a failed check, so a client
                    // parsing the reply as JSON must handle this case first.
                    return "";
                }
            }

            BLL.Interface.GetPtypeInfoBLL b = new BLL.Interface.GetPtypeInfoBLL();
            return Common.JsonHelper.GetJsonString(b.GetPTypeInfoList(model.EditionName, model.DbName, model.LoginID, model.Condition, model.ParID, model.KTypeID, model.CountNub));
        }

        /// <summary>
        /// Applies the same gate as GetPTypeInfoList, including the 1978 exemption, then returns
        /// the unit records for a single PTypeID.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "商品单位信息查询")]
        public string GetPTypeUnitList(string BelratorValue) 
        {
            Model.JsonClass.GetPTypeUnitListObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetPTypeUnitListObject>(BelratorValue);

            if (model.CodeWord == Singletons.StringTable.GetString(1978))
            { }
            else
            {
                if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
                {
                    return "";
                }
            }

            BLL.Interface.GetPtypeInfoBLL b = new BLL.Interface.GetPtypeInfoBLL();
            return Common.JsonHelper.GetJsonString(b.GetPTypeUnitList(model.EditionName, model.DbName, model.LoginID, model.PTypeID));
        }


        /// <summary>
        /// Sales-order product summary report over the BeginDate..EndDate range and the
        /// JHBeginDate..JHEndDate range, filtered by the underscore-suffixed type IDs.
        /// </summary>
        [WebMethod(Description = "销售订单商品汇总报表 dranevel")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSaleOrderPTypeSumReport(string BelratorValue) 
        {
            Model.JsonClass.GetSaleOrderPTypeReportObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetSaleOrderPTypeReportObject>(BelratorValue);

            // This method has no exemption value: CodeWord must equal the hardware code for
            // DbName, or the call returns "".
            if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
            {
                return "";
            }
            // type_version starts at constant 1312 and changes only when a product ID is given.
            // For example, an empty PTypeID_ is replaced by string-table entry 1993 and keeps
            // 1312's value. A non-empty PTypeID_ is left as sent and switches type_version to
            // 1316's value.
            int type_version = Singletons.IntConstants.GetInt(1312);
            if (model.PTypeID_ == "")
            {
                // Replaces the empty filter, so the business layer never receives "" for the
                // product ID.
                model.PTypeID_ = Singletons.StringTable.GetString(1993);
            }
            else
            {
                type_version = Singletons.IntConstants.GetInt(1316);
            }
            BLL.Interface.GetSaleOrderPTypeReport sProTran = new BLL.Interface.GetSaleOrderPTypeReport();
            // Fifteen arguments are passed by position, with type_version last, carrying the
            // variant chosen above; their order must match GetSaleOrderPTypeSumReportList.
            return Common.JsonHelper.GetJsonString(sProTran.GetSaleOrderPTypeSumReportList(model.EditionName, model.DbName, model.LoginID, model.BeginDate, model.EndDate, model.JHBeginDate, model.JHEndDate, model.STypeID_, model.KTypeID_, model.BTypeID_, model.ETypeID_, model.PTypeID_, model.CountNub, model.NotZero, type_version));
        }

        /// <summary>
        /// Detail counterpart of the summary report: it uses the same model, the same gate and the
        /// same PTypeID_ defaulting, but variant constants 1320 and 1324.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "销售订单商品汇总明细报表 dranevel")]
        public string GetSaleOrderPTypeDetailReport(string BelratorValue)
        {
            Model.JsonClass.GetSaleOrderPTypeReportObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetSaleOrderPTypeReportObject>(BelratorValue);

            if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
            {
                return "";
            }
            int type_version = Singletons.IntConstants.GetInt(1320);
            if (model.PTypeID_ == "")
            {
                model.PTypeID_ = Singletons.StringTable.GetString(1993);
            }
            else
            {
                type_version = Singletons.IntConstants.GetInt(1324);
            }
            BLL.Interface.GetSaleOrderPTypeReport sProTran = new BLL.Interface.GetSaleOrderPTypeReport();
            return Common.JsonHelper.GetJsonString(sProTran.GetSaleOrderPTypeDetailReportList(model.EditionName, model.DbName, model.LoginID, model.BeginDate, model.EndDate, model.JHBeginDate, model.JHEndDate, model.STypeID_, model.KTypeID_, model.BTypeID_, model.ETypeID_, model.PTypeID_, model.CountNub, model.NotZero, type_version));
        }

        /// <summary>
        /// Stock distribution report across STypeID_ and KTypeID_. It uses the same empty-product
        /// default, with variant constant 1328 when no product is given and 1332 when one is.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "服装库存分布接口 dranevel")]
        public string GetFZStockAreaReport(string BelratorValue)
        {
            Model.JsonClass.GetFZStockAreaReportObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetFZStockAreaReportObject>(BelratorValue);

            if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
            {
                return "";
            }
            int type_version = Singletons.IntConstants.GetInt(1328);
            if (model.PTypeID_ == "")
            {
                model.PTypeID_ = Singletons.StringTable.GetString(1993);
            }
            else
            {
                type_version = Singletons.IntConstants.GetInt(1332);
            }
            BLL.Interface.GetFZStockReport sProTran = new BLL.Interface.GetFZStockReport();
            return Common.JsonHelper.GetJsonString(sProTran.GetFZStockAreaReportList(model.EditionName, model.DbName, model.LoginID, model.STypeID_, model.KTypeID_, model.PTypeID_, model.CountNub, type_version));
        }

        /// <summary>
        /// Per-product detail of the stock distribution, adding ColorID and SizeID to the filters;
        /// its variant constants are 1336 and 1340.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "服装库存分布明细接口 dranevel")]
        public string GetFZStockAreaDetailReport(string BelratorValue)
        {
            Model.JsonClass.GetFZStockAreaDetailReportObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetFZStockAreaDetailReportObject>(BelratorValue);

            if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
            {
                return "";
            }
            int type_version = Singletons.IntConstants.GetInt(1336);
            if (model.PTypeID_ == "")
            {
                model.PTypeID_ = Singletons.StringTable.GetString(1993);
            }
            else
            {
                type_version = Singletons.IntConstants.GetInt(1340);
            }
            BLL.Interface.GetFZStockReport sProTran = new BLL.Interface.GetFZStockReport();
            // ColorID and SizeID are passed as sent, with no default applied, unlike PTypeID_.
            return Common.JsonHelper.GetJsonString(sProTran.GetFZStockAreaDetailReportList(model.EditionName, model.DbName, model.LoginID, model.STypeID_, model.KTypeID_, model.PTypeID_, model.ColorID, model.SizeID, model.CountNub, type_version));
        }

        /// <summary>
        /// Member card consumption detail for one bill, identified by BillType and BillID.
        /// </summary>
        [WebMethod(Description = "会员消费明细 dranevel")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetFZVipCardConsumptionDetail(string BelratorValue)
        {
            Model.JsonClass.VipCardFZConsumptionObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.VipCardFZConsumptionObject>(BelratorValue);
            if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
            {
                return "";
            }

            BLL.Interface.GetVipCard intG = new BLL.Interface.GetVipCard();
            // CountNub is passed as its decimal text, so a value of 20 reaches
            // GetFZVipCardConsumptionDetail as "20".
            int totalCount = model.CountNub;
            return Common.JsonHelper.GetJsonString(intG.GetFZVipCardConsumptionDetail(model.DbName, model.EditionName, model.LoginID, model.BillType, model.BillID, totalCount.ToString()));
        }

        /// <summary>
        /// Requests a bill number for a bill type and date; nWork and oldBillCode are forwarded
        /// unchanged to GetGetBillCodeFromGrasp.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "获取单据编号 dranevel")]
        public string GetBillCodeFromGrasp(string BelratorValue)
        {
            Model.JsonClass.GetBillCodeFromGraspObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetBillCodeFromGraspObject>(BelratorValue);
            if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName)) //20120302----验正是否登记机器
            {
                return "";
            }

            // Bill-number generation runs through the same GetVipCard object as the consumption
            // query above, with a new instance built for each call.
            BLL.Interface.GetVipCard intG = new BLL.Interface.GetVipCard();
            return Common.JsonHelper.GetJsonString(intG.GetGetBillCodeFromGrasp(model.DbName, model.EditionName, model.LoginID, model.nWork, model.BillType, model.oldBillCode, model.BillDate));
        }

        /// <summary>
        /// Owner summary report for one STypeID_ over BeginDate..EndDate, scoped by both LoginID
        /// and UserID.
        /// </summary>
        [WebMethod(Description = "老板一张表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBossReportList(string BelratorValue) //老板一张表
        {
            Model.JsonClass.GetBossReportListObject model = Common.JsonHelper.ConvertToT<Model.JsonClass.GetBossReportListObject>(BelratorValue);
            // Uses the same strict CodeWord gate as the report methods, with no exemption value.
            if (model.CodeWord != CodeWordCheck.getHardWare(model.DbName))
            {
                return "";
            }
            BLL.Interface.GetBossReportListBLL b = new BLL.Interface.GetBossReportListBLL();
            return Common.JsonHelper.GetJsonString(b.GetBossReportList(model.EditionName, model.DbName, model.LoginID, model.STypeID_, model.BeginDate, model.EndDate, model.UserID));
        }

        /// <summary>
        /// Nested wrapper with a single string property, ReturnValues, that holds a query result.
        /// </summary>
        public class ReturnValue
         {
             public string ReturnValues { get; set; }//查询结果 
         }

        

    }



}
