/*
 * Exposes stock, sales, balance, visit and receivable reports to a client as JSON web methods.
 * Each method takes one JSON string, BelratorValue, and deserializes it with Newtonsoft into a
 * request object. Most methods then compare the trimmed CodeWord with
 * CodeWordCheck.getHardWare(DbName) and return an empty string on a mismatch. They then create a
 * fresh report object, pass it request fields in that object's own argument order, and serialize
 * its result back to JSON. The methods share no state between calls; several turn an empty id into
 * "0" and derive a CheckNumber before calling the report.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using Model;
using Model.JsonClass;
using BLL.Interface;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 数据上传客户端B卡
        /// <summary>
        /// 数据上传客户端B卡
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "下载客户单")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpLoadBtyBcard(string BelratorValue)
        {
            // This list is only filled and returned on the failure path; a successful call returns
            // the report result instead.
            List<ReturnValue> returnValue = new List<ReturnValue>();
            try
            {
                // A null BelratorValue, malformed JSON or a JSON null that leaves UploadRootObject
                // null all end in the catch below rather than in a report call.
                UpLoadBtyBcardRootObject UploadRootObject = (UpLoadBtyBcardRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(UpLoadBtyBcardRootObject));
                var belratorOSD = new BLL.Interface.Belrator_BillIndex();


                // Unlike most methods here, there is no CodeWord comparison before the query, so
                // DbName and BTypeID_ go straight to GetBtypecard and whatever it returns is
                // serialized.
                return JsonConvert.SerializeObject(belratorOSD.GetBtypecard(UploadRootObject.DbName, UploadRootObject.BTypeID_));
            }
            catch (Exception ex)
            {
                // Concatenating the enum member with "" calls its ToString, so the client gets a
                // one-element JSON array whose ReturnValues holds the member's name rather than
                // its number.
                returnValue.Add(new ReturnValue { ReturnValues = OMS.Enum.OfflineReturnEnumCode.下载异常单据 + "" });
                return JsonConvert.SerializeObject(returnValue);
            }
        }
        #endregion
        #region 余额报表
        /// <summary>
        /// 余额报表
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "余额数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockARTotalReport(string BelratorValue)
        {
            try
            {
                // A missing CodeWord makes Trim throw, which the catch turns into "". Only
                // CodeWord is trimmed, and the comparison is exact and case-sensitive, so a value
                // that differs only in letter case is rejected.
                GetStockARTotalReport RootObject = (GetStockARTotalReport)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockARTotalReport));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    // An empty string is not valid JSON; the client has to test for it before
                    // parsing.
                    return "";
                }
                GetStockReport stockreport = new GetStockReport();
                // The arguments go as edition, database, STypeID_, KTypeID_, LoginID; swapping the
                // two id strings would still compile because all are passed positionally.
                return JsonConvert.SerializeObject(stockreport.GetStockARTotalReport(RootObject.EditionName, RootObject.DbName, RootObject.STypeID_, RootObject.KTypeID_, RootObject.LoginID));
            }
            catch (Exception ex)
            {
                // Any exception yields the same empty string as a rejected code word, so the
                // client cannot tell the two outcomes apart.
                return "";
            }
        }
        #endregion
        #region 销售数据报表
        /// <summary>
        /// 销售数据
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "销售数据")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSaleTotalReport(string BelratorValue)
        {
            try
            {
                // Reuses the balance request type but reads BeginDate and EndDate instead of
                // KTypeID_ and LoginID.
                GetStockARTotalReport RootObject = (GetStockARTotalReport)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockARTotalReport));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                GetStockReport stockreport = new GetStockReport();
                return JsonConvert.SerializeObject(stockreport.GetSaleTotalReport(RootObject.EditionName, RootObject.DbName, RootObject.STypeID_, RootObject.BeginDate, RootObject.EndDate));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region   库存报表
        /// <summary>
        /// 库存
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "库存状况报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockReport(string BelratorValue)
        {
            try
            {
                GetStockReportRootObject RootObject = (GetStockReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                int CheckNumber = 0;
                // An empty PTypeID_ becomes "0" with CheckNumber 2; any other value is kept with
                // CheckNumber 1. For example "" gives ("0", 2) and "00012" gives ("00012", 1). A
                // null PTypeID_ is not equal to "", so it takes the else branch and is passed on
                // as null.
                if (RootObject.PTypeID_ == "")
                {
                    RootObject.PTypeID_ = "0";
                    CheckNumber = 2;
                }
                else
                {
                    CheckNumber = 1;
                }
                GetStockReport stockreport = new GetStockReport();

                // DbName is the second argument here, while the linear variant below passes it
                // ninth; the two GetStockReport methods differ in argument order.
                return JsonConvert.SerializeObject(stockreport.GetList(RootObject.EditionName, RootObject.DbName, RootObject.SortID, RootObject.KTypeID_, RootObject.PTypeID_, RootObject.STypeID_, CheckNumber, RootObject.LoginID, RootObject.CountNub, RootObject.NotZero, RootObject.classLinear));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion 
        #region 库存明细
        /// <summary>
        /// 库存查询明细
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "库存状况明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockMXReport(string BelratorValue)
        {
            try
            {
                // Uses its own request type, which carries ColorID and SizeID, and a separate
                // GetStockMXReport object instead of GetStockReport.
                GetStockFZReportRootObject RootObject = (GetStockFZReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockFZReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                int CheckNumber = 0;
                // Same normalization as the stock report: "" becomes "0" with CheckNumber 2,
                // anything else gives 1.
                if (RootObject.PTypeID_ == "")
                {
                    RootObject.PTypeID_ = "0";
                    CheckNumber = 2;
                }
                else
                {
                    CheckNumber = 1;
                }
                GetStockMXReport stockreport = new GetStockMXReport();
                // The two literal "0" arguments are fixed on every call, and CountNub comes before
                // LoginID here, the reverse of GetStockReport.GetList.
                return JsonConvert.SerializeObject(stockreport.GetList(RootObject.EditionName, RootObject.DbName, RootObject.KTypeID_, RootObject.PTypeID_, RootObject.ColorID, RootObject.SizeID, CheckNumber, RootObject.CountNub, RootObject.LoginID, "0", "0", RootObject.NotZero, RootObject.STypeID_));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region   库存报表(线性)
        /// <summary>
        /// 库存状况线性报表
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "库存状况线性报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockLinearReport(string BelratorValue)
        {
            try
            {
                GetStockReportRootObject RootObject = (GetStockReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                int CheckNumber = 0;
                // Same empty-id rule as the non-linear report, so both variants send the same
                // PTypeID_ and CheckNumber for the same input.
                if (RootObject.PTypeID_ == "")
                {
                    RootObject.PTypeID_ = "0";
                    CheckNumber = 2;
                }
                else
                {
                    CheckNumber = 1;
                }
                GetStockReport stockreport = new GetStockReport();

                // DbName is passed ninth and classLinear is not passed, unlike the non-linear
                // GetList call.
                return JsonConvert.SerializeObject(stockreport.GetLinearList(RootObject.EditionName, RootObject.SortID, RootObject.KTypeID_, RootObject.PTypeID_, RootObject.STypeID_, CheckNumber, RootObject.CountNub, RootObject.LoginID, RootObject.DbName, RootObject.NotZero));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion 
        #region 库存明细
        /// <summary>
        /// 库存查询明细
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockDetailReport(string BelratorValue)
        {
            try
            {
                // PTypeID_ is passed exactly as received, with no empty-to-"0" rewrite and no
                // CheckNumber.
                GetStockDetailReportRootObject RootObject = (GetStockDetailReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockDetailReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }

                GetStockReport stockreport = new GetStockReport();
                // The call passes twelve positional arguments: the date range and the BTypeID_ and
                // ETypeID_ filters come between SortID and KTypeID_.
                return JsonConvert.SerializeObject(stockreport.GetStockDetailReport(RootObject.EditionName,
                    RootObject.DbName, RootObject.SortID, RootObject.BeginDate, RootObject.EndDate, RootObject.PTypeID_, RootObject.BTypeID_, RootObject.ETypeID_, RootObject.KTypeID_, RootObject.STypeID_, RootObject.CountNub, RootObject.LoginID));

            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion 


        #region 库存当前货位报表
        /// <summary>
        /// 货位库存报表
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "货位库存报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockCargoReport(string BelratorValue)
        {
            try
            {
                // Reads the same request type as the area reports, but only KTypeID_, CountNub,
                // LoginID and CargoID reach the query, so a SortID or PTypeID_ in the JSON has no
                // effect here.
                GetStockAreaReportRootObject RootObject = (GetStockAreaReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockAreaReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                GetStockReport stockreport = new GetStockReport();
                return JsonConvert.SerializeObject(stockreport.GetStockCargoReport(RootObject.EditionName, RootObject.DbName, RootObject.KTypeID_, RootObject.CountNub, RootObject.LoginID, RootObject.CargoID));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region   库存分布
        /// <summary>
        /// 库存分布
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "库存分布表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockAreaReport(string BelratorValue)
        {
            try
            {
                GetStockAreaReportRootObject RootObject = (GetStockAreaReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockAreaReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                GetStockReport stockreport = new GetStockReport();

                // Passes CargoID and NotZero in addition to the fields the dealer variant sends.
                return JsonConvert.SerializeObject(stockreport.GetStockAreaReport(RootObject.EditionName, RootObject.SortID, RootObject.KTypeID_, RootObject.PTypeID_, RootObject.STypeID_, RootObject.CountNub, RootObject.LoginID, RootObject.DbName, RootObject.CargoID, RootObject.NotZero));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region   库存分布(经销商版)
        /// <summary>
        /// 库存分布
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "库存分布表 经销商版")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DelarsGetStockAreaReport(string BelratorValue)
        {
            try
            {
                GetStockAreaReportRootObject RootObject = (GetStockAreaReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetStockAreaReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                GetStockReport stockreport = new GetStockReport();

                // Takes the same request as GetStockAreaReport but calls GetDelarsList without
                // CargoID or NotZero, so those JSON fields are ignored.
                return JsonConvert.SerializeObject(stockreport.GetDelarsList(RootObject.EditionName, RootObject.SortID, RootObject.KTypeID_, RootObject.PTypeID_, RootObject.STypeID_, RootObject.CountNub, RootObject.LoginID, RootObject.DbName));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region 虚库库存
        /// <summary>
        /// 虚拟库存状况报表
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "虚拟库存状况报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetXNStockReport(string BelratorValue)
        {
            try
            {
                GetXNStockReportRootObject RootObject = (GetXNStockReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetXNStockReportRootObject));
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                int CheckNumber = 0;
                // Unlike the other reports, a non-empty id sets CheckNumber to its length plus
                // one.
                if (RootObject.PTypeID_ == "")
                {
                    RootObject.PTypeID_ = "0";
                    CheckNumber = 2;
                }
                else
                {
                    // For example "00012" gives 6 and "5" gives 2. So a one-character id and an
                    // empty id both yield 2, differing only in the id sent ("5" versus "0").
                    CheckNumber = RootObject.PTypeID_.Length + 1;
                }
                GetStockReport stockreport = new GetStockReport();
                return JsonConvert.SerializeObject(stockreport.GetXNStockReport(RootObject.EditionName, RootObject.DbName, RootObject.SortID, RootObject.STypeID_, RootObject.KTypeID_, RootObject.PTypeID_, CheckNumber, RootObject.CountNub, RootObject.LoginID, RootObject.NotZero));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion
        #region   虚拟库存分布
        /// <summary>
        /// 虚拟库存分布
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "虚拟库存分布表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetXNStockAreaReport(string BelratorValue)
        {
            try
            {
                GetXNStockReportRootObject RootObject = (GetXNStockReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetXNStockReportRootObject));

                // Same code-word gate as the other reports; a mismatch returns "" before any
                // report object is created.
                if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
                {
                    return "";
                }
                GetStockReport stockreport = new GetStockReport();

                // No normalization is done here, so an empty PTypeID_ reaches GetXNStockAreaReport
                // as "" rather than "0".
                return JsonConvert.SerializeObject(stockreport.GetXNStockAreaReport(RootObject.EditionName, RootObject.SortID, RootObject.STypeID_, RootObject.KTypeID_, RootObject.PTypeID_, RootObject.CountNub, RootObject.LoginID, RootObject.DbName, RootObject.NotZero));
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        #endregion

        #region 统计拜访数
        /// <summary>
        /// 统计拜访数
        /// </summary>
        /// <returns></returns>
        [WebMethod(Description = "统计拜访数")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string BaiFangCount(string BelratorValue)
        {
            // There is neither a try block nor a CodeWord comparison in this method. A
            // deserialization error, or a JSON null that leaves RootObject null, throws out of the
            // web method instead of returning "".
            BaiFangCountRootObject RootObject = (BaiFangCountRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(BaiFangCountRootObject));
            // Only the exact string "1" selects GetXuyifang; any other ZT, including null or "01",
            // selects GetWeifang with the same arguments.
            if (RootObject.ZT == "1")
            {
                return JsonConvert.SerializeObject(new GetStockReport().GetXuyifang(RootObject.EditionName, RootObject.LoginID, RootObject.Date, RootObject.CountNub, RootObject.DbName));
            }
            else
            {
                return JsonConvert.SerializeObject(new GetStockReport().GetWeifang(RootObject.EditionName, RootObject.LoginID, RootObject.Date, RootObject.CountNub, RootObject.DbName));
            }
        }
        #endregion
        #region  应收应付报表
        /// <summary>
        /// Without a try block, exceptions from deserialization, the CodeWord comparison or the
        /// report call leave this web method unhandled rather than becoming "".
        /// </summary>
        [WebMethod(Description = "应收应付报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeAPTotalReport(string BelratorValue)
        {
            GetBTypeAPTotalReportRootObject RootObject = (GetBTypeAPTotalReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetBTypeAPTotalReportRootObject));
            if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
            {
                return "";
            }
            // The fixed string "0.00" is passed as the seventh argument on every call; the request
            // has no field that changes it.
            string minus = "0.00";
            int CheckNumber = 0;
            // Same rule as the stock reports, applied to BTypeID_: "" becomes "0" with CheckNumber
            // 2, otherwise CheckNumber is 1.
            if (RootObject.BTypeID_ == "")
            {
                RootObject.BTypeID_ = "0";
                CheckNumber = 2;
            }
            else
            {
                CheckNumber = 1;
            }

            return JsonConvert.SerializeObject(new GetStockReport().GetBTypeAPTotalReport(RootObject.EditionName, RootObject.STypeID_, RootObject.BTypeID_, CheckNumber, RootObject.CountNub, RootObject.LoginID, minus, RootObject.DbName));
        }
        #endregion


        #region  应收应付报表线性报表
        [WebMethod(Description = "应收应付报线性表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeAPTotalLinearReport(string BelratorValue)
        {
            // The linear variant reads its own request type and passes no minus string; its else
            // block runs only after the code word matches.
            GetBTypeAPTotalLinearReportRootObject RootObject = (GetBTypeAPTotalLinearReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetBTypeAPTotalLinearReportRootObject));
            if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
            {
                return "";
            }
            else
            {
                int CheckNumber = 0;
                // The empty-id rule matches GetBTypeAPTotalReport, so both variants filter the
                // same way for the same input.
                if (RootObject.BTypeID_ == "")
                {
                    RootObject.BTypeID_ = "0";
                    CheckNumber = 2;
                }
                else
                {
                    CheckNumber = 1;
                }

                // The report method is spelled GetBTypeAPTotalLinerReport, and DbName is passed
                // last, after LoginID.
                return JsonConvert.SerializeObject(new GetStockReport().GetBTypeAPTotalLinerReport(RootObject.EditionName, RootObject.STypeID_, RootObject.BTypeID_, CheckNumber, RootObject.CountNub, RootObject.LoginID, RootObject.DbName));
            }

        }
        #endregion

        #region  应收明细报表
        [WebMethod(Description = "应收明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetReceivableListReport(string BelratorValue)
        {
            // Exceptions are not caught here either. BTypeID_ and the dates are passed as
            // received, with no empty-id rewrite.
            GetReceivableListReportRootObject RootObject = (GetReceivableListReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetReceivableListReportRootObject));
            if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
            {
                return "";
            }

            // LoginID is not passed to GetReceivableList, so the result depends only on edition,
            // STypeID_, the date range, BTypeID_, CountNub and DbName.
            return JsonConvert.SerializeObject(new GetStockReport().GetReceivableList(RootObject.EditionName, RootObject.STypeID_, RootObject.BeginDate, RootObject.EndDate, RootObject.BTypeID_, RootObject.CountNub, RootObject.DbName));
        }
        /// <summary>
        /// Takes the same request type and arguments as GetReceivableListReport and differs only in
        /// calling GetReceivableListfz.
        /// </summary>
        [WebMethod(Description = " 服装应收明细报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetReceivableListReportfz(string BelratorValue)
        {
            GetReceivableListReportRootObject RootObject = (GetReceivableListReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetReceivableListReportRootObject));
            if (RootObject.CodeWord.Trim() != CodeWordCheck.getHardWare(RootObject.DbName))
            {
                return "";
            } 
            // Argument order matches the non-fz call, so a change to one signature usually has to
            // be mirrored in the other.
            return JsonConvert.SerializeObject(new GetStockReport().GetReceivableListfz(RootObject.EditionName, RootObject.STypeID_, RootObject.BeginDate, RootObject.EndDate, RootObject.BTypeID_, RootObject.CountNub, RootObject.DbName));
        }
        #endregion
    }
}
