/*
 * Serves sales, payable and cash/bank reports as web methods that return JSON text. Each method
 * turns one JSON request string into a request model and compares its CodeWord with the value
 * CodeWordCheck.getHardWare gives for the request's DbName. On a mismatch it returns an empty
 * string. Otherwise several reports first replace an empty ID filter with "ITEM-00000002" and
 * choose a numeric ModelIndex from that filter. The method then passes the model's fields, plus
 * fixed "00000" arguments, to a BLL.Interface report object and serializes that object's result
 * with JsonHelper. None of these methods reads or writes a field, so each request is handled
 * entirely on its own.
 */
using System;
using System.Web;
using BLL;
using Newtonsoft;
using Newtonsoft.Json;
using System.Web.Security;
using System.Runtime.Serialization.Json;
using EVTAVIA;
using Newtonsoft.Json.Linq;
using System.Xml.Serialization;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Services;
using BLL.Interface;
using Model.JsonClass;
using DBUtility;
/****
 功能：安卓Web服务文件
 *****/
namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 报表
        #region 往来统计表
        /// <summary>
        /// 应付明细报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "应付明细报表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetPayableListReport(string BelratorValue)
        {
            // The whole request, including the code word and the database name, arrives as one
            // JSON string in BelratorValue and is parsed before anything else.
            GetReceivableListReportRootObject usermodel = JsonHelper.deserialize<GetReceivableListReportRootObject>(BelratorValue);
            /*权限验证*/
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            {
                // A rejected check returns an empty string rather than JSON, so a client must
                // treat "" as a refusal and not as a report with no rows.
                return "";
            }
            // The payable report reads its filters from the receivable request model: STypeID_,
            // the date range, BTypeID_ and CountNub. The arguments are positional, so their order
            // must match GetPayableListReport's parameter list.
            return JsonHelper.serializer(new BLL.Interface.GetStockReport().GetPayableListReport(usermodel.EditionName, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.BTypeID_, usermodel.CountNub, usermodel.DbName));

        }
        /// <summary>
        /// 服装应付明细报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = " 服装应付明细报表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetPayableListReportfz(string BelratorValue)
        {
            // Uses the same request model and code-word check as GetPayableListReport and forwards
            // the same arguments in the same order; only the BLL method called differs.
            GetReceivableListReportRootObject usermodel = JsonHelper.deserialize<GetReceivableListReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            { return ""; }
            return JsonHelper.serializer(new BLL.Interface.GetStockReport().GetPayableListfz(usermodel.EditionName, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.BTypeID_, usermodel.CountNub, usermodel.DbName));

        }
        #endregion
        #region  现金银行统计表
        /// <summary>
        /// 现金银行余额接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "现金银行余额报表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetATypeTotalReport(string BelratorValue)
        {
            GetATypeTotalReportRootObject usermodel = JsonHelper.deserialize<GetATypeTotalReportRootObject>(BelratorValue);
            /*权限验证*/
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            {
                return "";
            }
            // Only an exact empty string is replaced, so an ATypeID_ of "" is sent as
            // "ITEM-00000002", while any other value, such as "ITEM-0005", is passed through
            // unchanged.
            if (usermodel.ATypeID_ == "")
            {
                usermodel.ATypeID_ = "ITEM-00000002";//默认值
            }
            BLL.Interface.GetATypeTotalReport GetList = new BLL.Interface.GetATypeTotalReport();
            // The fixed "00000" sits between CountNub and LoginID in the argument list, and
            // HasDraft is forwarded as the request sent it.
            return JsonHelper.serializer(GetList.GetList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.ATypeID_, usermodel.CountNub, "00000", usermodel.LoginID, usermodel.DbName, usermodel.HasDraft));

        }

        /// <summary>
        /// 银行帐户明细帐功能
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "银行帐户明细帐功能")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetATypeDetailTotalReport(string BelratorValue)
        {
            // The detail report has its own request model, which adds BeginDate and EndDate to the
            // account filter.
            GetATypeTotalDetailReportRootObject usermodel = JsonHelper.deserialize<GetATypeTotalDetailReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            {return ""; }
            // This applies the same empty-account default as GetATypeTotalReport, so the summary
            // and the detail report query the same account when no filter is given.
            if (usermodel.ATypeID_ == "")
            {
                usermodel.ATypeID_ = "ITEM-00000002";//默认值
            }
            BLL.Interface.GetATypeTotalReport GetList = new BLL.Interface.GetATypeTotalReport();
            // The arguments follow GetDetailList's order, in which CountNub comes between
            // BeginDate and EndDate; putting the dates together would move every later value into
            // the wrong parameter.
            return JsonHelper.serializer(GetList.GetDetailList(usermodel.EditionName, usermodel.BeginDate, usermodel.CountNub, usermodel.EndDate, usermodel.STypeID_, usermodel.ATypeID_, "00000", usermodel.LoginID, usermodel.DbName, usermodel.HasDraft));

        }

        #endregion

        #region 商品销售统计表
        /// <summary>
        /// 商品销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetPTypeSaleReport(string BelratorValue)
        {
            GetPTypeSaleReportRootObject usermodel = JsonHelper.deserialize<GetPTypeSaleReportRootObject>(BelratorValue);
            /*权限验证*/
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            {
                return "";
            }
            // ModelIndex depends on the product filter. For example, a PTypeID_ of "" becomes
            // "ITEM-00000002" with index 480, while "P1" keeps its value and gets index 484.
            int ModelIndex = 480;//商品资料
            if (usermodel.PTypeID_ == "")
            {
                usermodel.PTypeID_ = "ITEM-00000002";//默认值
            }
            else
            {
                ModelIndex = 484;//仓库资料
            }
            BLL.Interface.GetPTypeSaleReport GetList = new BLL.Interface.GetPTypeSaleReport();
            // ModelIndex goes right after BTypeID_, and DTypeID_ sits between the fixed "00000"
            // values. NotZero and ClassLinear are the last two arguments.
            return JsonHelper.serializer(GetList.GetList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, ModelIndex, usermodel.CountNub, usermodel.LoginID, "00000", "00000", usermodel.DTypeID_, "00000", usermodel.DbName, usermodel.NotZero,usermodel.ClassLinear));
        }
        #endregion

        #region 客户销售统计表
        /// <summary>
        /// 客户销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "客户销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetBTypeSaleReport(string BelratorValue)
        {
            // The customer report reuses the product report's request model, but BTypeID_ is the
            // filter that decides the default and the index here.
            GetPTypeSaleReportRootObject usermodel = JsonHelper.deserialize<GetPTypeSaleReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            {return ""; }
            // An empty BTypeID_ is set to "ITEM-00000002" and keeps index 488; any given customer
            // ID switches the index to 492.
            int ModelIndex = 488;//客户基础资料
            if (usermodel.BTypeID_ == "")
            {
                usermodel.BTypeID_ = "ITEM-00000002";//默认值
            }
            else
            {
                ModelIndex = 492;//往来单位统计表
            }
            BLL.Interface.GetBTypeSaleReport GetList = new BLL.Interface.GetBTypeSaleReport();
            return JsonHelper.serializer(GetList.GetList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, ModelIndex, usermodel.CountNub, usermodel.LoginID, "00000", "00000", usermodel.DTypeID_, "00000", usermodel.DbName, usermodel.NotZero,usermodel.ClassLinear));
        }
        #endregion

        #region 职员销售统计表
        /// <summary>
        /// 职员销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "职员销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetEmployeeSaleReport(string BelratorValue)
        {
            // The employee report has three cases rather than two.
            GetEmployeeSaleReportRootObject usermodel = JsonHelper.deserialize<GetEmployeeSaleReportRootObject>(BelratorValue);
            /*权限验证*/
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            {
                return "";
            }
            int ModelIndex = 496;//职员基础资料
            // An empty ETypeID_ becomes "ITEM-00000002" with index 500. A client that sends
            // "ITEM-00000002" itself gets index 504, and any other ID gets 508. So an empty filter
            // and an explicit "ITEM-00000002" send the same ID to the BLL but with different
            // indexes.
            if (usermodel.ETypeID_ == "")
            {
                usermodel.ETypeID_ = "ITEM-00000002";//默认值
                ModelIndex = 500;//按部门分组统计
            }
            else if (usermodel.ETypeID_ == "ITEM-00000002")
            {
                ModelIndex = 504;//部门统计
            }
            else
            {
                ModelIndex = 508;//商品统计
            }
            BLL.Interface.GetEmployeeSale GetList = new BLL.Interface.GetEmployeeSale();
            // In this call ModelIndex follows LoginID rather than BTypeID_, four fixed "00000"
            // values follow it, and DTypeID_ comes last after NotZero. The order must match
            // GetEmployeeSale.GetList.
            return JsonHelper.serializer(GetList.GetList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, usermodel.KTypeID_, usermodel.CountNub, usermodel.LoginID, ModelIndex, "00000", "00000", "00000", "00000", usermodel.DbName, usermodel.NotZero, usermodel.DTypeID_));
        }
        #endregion

        #region 仓库销售统计表
        /// <summary>
        /// 仓库销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "仓库销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetStockSaleReport(string BelratorValue)
        {
            // The warehouse report also uses the product request model, with KTypeID_ as the
            // filter that decides the default and the index.
            GetPTypeSaleReportRootObject usermodel = JsonHelper.deserialize<GetPTypeSaleReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            { return ""; }
            // An empty KTypeID_ is defaulted and keeps index 512; a given warehouse ID switches
            // the index to 516.
            int ModelIndex = 512;//仓库基础资料
            if (usermodel.KTypeID_ == "")
            {
                usermodel.KTypeID_ = "ITEM-00000002";//默认值
            }
            else
            {
                ModelIndex = 516;
            }
            BLL.Interface.GetPTypeSaleReport GetList = new BLL.Interface.GetPTypeSaleReport();
            // This calls GetStockList on the product sale report class. It has no ClassLinear
            // argument, places DTypeID_ between two pairs of "00000", and ends with DbName and
            // NotZero.
            return JsonHelper.serializer(GetList.GetStockList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, ModelIndex, usermodel.CountNub, usermodel.LoginID, "00000", "00000", usermodel.DTypeID_, "00000", "00000", usermodel.DbName, usermodel.NotZero));
        }
        #endregion

        #region 部门销售统计表
        /// <summary>
        /// 部门销售统计表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "部门销售统计表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetDTypeSaleReport(string BelratorValue)
        {
            // The department report reads DTypeID_ from the shared product request model.
            GetPTypeSaleReportRootObject usermodel = JsonHelper.deserialize<GetPTypeSaleReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            { return ""; }
            // An empty DTypeID_ becomes "ITEM-00000002" with index 520; a given department ID
            // gives index 524.
            int ModelIndex = 520;//部门基础资料
            if (usermodel.DTypeID_ == "")
            {
                usermodel.DTypeID_ = "ITEM-00000002";//默认值
            }
            else
            {
                ModelIndex = 524;
            }
            BLL.Interface.GetDTypeSaleReport GetList = new BLL.Interface.GetDTypeSaleReport();
            // The DTypeID_ passed here is the value after defaulting, so an empty filter reaches
            // the BLL as "ITEM-00000002".
            return JsonHelper.serializer(GetList.GetList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, ModelIndex, usermodel.CountNub, usermodel.LoginID, "00000", "00000", usermodel.DTypeID_, "00000", usermodel.DbName, usermodel.NotZero));
        }
        #endregion

        #region 销售明细报表
        /// <summary>
        /// 销售明细报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "销售明细报表")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetSaleDetailReport(string BelratorValue)
        {
            // The sales detail report defaults no filter and chooses no ModelIndex, so empty IDs
            // reach GetSaleDetailReport exactly as the client sent them.
            GetSaleDetailReportRootObject usermodel = JsonHelper.deserialize<GetSaleDetailReportRootObject>(BelratorValue);
            /*权限验证*/
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            {
                return "";
            }
            BLL.Interface.GetSaleDetailReport GetList = new BLL.Interface.GetSaleDetailReport();
            // Three fixed "00000" values follow LoginID, and DTypeID_ comes last after DbName and
            // NotZero.
            return JsonHelper.serializer(GetList.GetList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, usermodel.CountNub, usermodel.LoginID, "00000", "00000", "00000", usermodel.DbName, usermodel.NotZero, usermodel.DTypeID_));
        }

        /// <summary>
        /// 历销
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "历销")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetSaleReport(string BelratorValue)
        {
            // Uses the same request model and check as GetSaleDetailReport, but GetlxList takes a
            // shorter argument list.
            GetSaleDetailReportRootObject usermodel = JsonHelper.deserialize<GetSaleDetailReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            { return ""; }
            BLL.Interface.GetSaleDetailReport GetList = new BLL.Interface.GetSaleDetailReport();
            // GetlxList takes two fixed "00000" values and no NotZero or DTypeID_, so those
            // request fields are ignored for this report.
            return JsonHelper.serializer(GetList.GetlxList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, usermodel.CountNub, usermodel.LoginID, "00000", "00000", usermodel.DbName));
        }

        /// <summary>
        /// 服装商品销售数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "服装商品销售数据")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetFZSaleDetailReport(string BelratorValue)
        {
            // The clothing sales detail report reads the same request model as the general detail
            // report.
            GetSaleDetailReportRootObject usermodel = JsonHelper.deserialize<GetSaleDetailReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            { return ""; }
            BLL.Interface.GetSaleDetailReport GetList = new BLL.Interface.GetSaleDetailReport();
            // GetFZList takes three fixed "00000" values and ends at DbName; NotZero and DTypeID_
            // from the request are not forwarded.
            return JsonHelper.serializer(GetList.GetFZList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, usermodel.CountNub, usermodel.LoginID, "00000", "00000", "00000", usermodel.DbName));

        }

        /// <summary>
        /// 服装--历销
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "服装--历销")]
        [ScriptMethod(UseHttpGet = false, ResponseFormat = ResponseFormat.Json)]
        public string GetFZlxSaleDetailReport(string BelratorValue)
        {
            // The clothing version of the report also reuses the sales detail request model and
            // the same code-word check.
            GetSaleDetailReportRootObject usermodel = JsonHelper.deserialize<GetSaleDetailReportRootObject>(BelratorValue);
            if (!CodeWordCheck.getHardWare(usermodel.DbName).Equals(usermodel.CodeWord))
            { return ""; }
            BLL.Interface.GetSaleDetailReport GetList = new BLL.Interface.GetSaleDetailReport();
            // GetFZlxList takes the same arguments as GetFZList, so both clothing reports read the
            // same request fields and differ only in the BLL method called.
            return JsonHelper.serializer(GetList.GetFZlxList(usermodel.EditionName, usermodel.SortID, usermodel.STypeID_, usermodel.BeginDate, usermodel.EndDate, usermodel.KTypeID_, usermodel.PTypeID_, usermodel.ETypeID_, usermodel.BTypeID_, usermodel.CountNub, usermodel.LoginID, "00000", "00000", "00000", usermodel.DbName));

        }
        #endregion

        #endregion
    }
}
