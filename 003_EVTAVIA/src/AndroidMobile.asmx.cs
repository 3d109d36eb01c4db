/*
 * Exposes ASMX web methods for a mobile client. Each one takes a single JSON string, deserializes
 * it with Newtonsoft.Json into a request type, passes its fields in a fixed order to a BLL object
 * created for that call, and returns the BLL result serialized back to JSON. Several methods gate
 * the call on CodeWord first. The bill-course queries return an empty string unless CodeWord
 * matches CodeWordCheck.getHardWare for the request's DbName, and the difference download returns
 * empty when CodeWord equals Dictionary.SupplierID. The three package-update methods skip the BLL
 * when the client Version equals InterFaceVersion.Number or CodeWord equals Dictionary.SupplierID;
 * either way they reply with a one-element Successs list. The methods keep no fields of their own
 * between requests.
 */
using System;
using System.Collections.Generic;
using System.Web.Services;
using Model.JsonClass;
using System.Web.Configuration;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 服装查询门店要货单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "服装查询门店要货单")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string FZSearchFZGetBillCourse(string BelratorValue)
        {
              //反序列化对象
            FZSearchFZGetBillCourseRootObject fZGetBillManageRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<FZSearchFZGetBillCourseRootObject>(BelratorValue);
            // The request is served only when CodeWord equals the value CodeWordCheck.getHardWare
            // computes for the same DbName, so a client must send the code that matches the
            // database it names. If BelratorValue is the JSON literal null, the root is null and
            // this property access throws.
            if (fZGetBillManageRoot.CodeWord != CodeWordCheck.getHardWare(fZGetBillManageRoot.DbName))
            {
                // A rejected code word yields an empty string, not JSON, so callers see a refusal
                // as an empty body rather than as a serialized result.
                return "";
            }
            // A fresh BLL object is created for each call, so no query state carries over from one
            // request to the next.
            BLL.Interface.GetSaleDetailReport getSaleDetailReport = new BLL.Interface.GetSaleDetailReport();
            // The fifteen fields are passed by position, so their order must follow the parameter
            // list of GetFZFZGetBillCourse. If two of them share a type, such as BeginDate and
            // SaveBeginDate, swapping them compiles but queries the wrong values. Whatever the BLL
            // returns is serialized as is.
            return Newtonsoft.Json.JsonConvert.SerializeObject(getSaleDetailReport.GetFZFZGetBillCourse(
                 fZGetBillManageRoot.EditionName, fZGetBillManageRoot.BeginDate,
                 fZGetBillManageRoot.EndDate, fZGetBillManageRoot.State,
                 fZGetBillManageRoot.EtypeID_, fZGetBillManageRoot.BillCode,
                 fZGetBillManageRoot.KtypeID_, fZGetBillManageRoot.KtypeID2_,
                 fZGetBillManageRoot.PtypeID_, fZGetBillManageRoot.SaveBeginDate,
                 fZGetBillManageRoot.SaveEnddate, fZGetBillManageRoot.CountNub,
                 fZGetBillManageRoot.LoginID, fZGetBillManageRoot.StypeID_,
                 fZGetBillManageRoot.DbName));
        }
       
        /// <summary>
        /// 服装查询配货单验收查询明细接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "服装查询配货单验收查询明细接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string FZSearchFZGetBillCourseDetail(string BelratorValue)
        {
            //反序列化对象
            GetFZFZGetBillCourseDetailRootObject fZGetBillManageRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<GetFZFZGetBillCourseDetailRootObject>(BelratorValue);
            // This uses the same code-word gate as the bill-course query: only a CodeWord equal to
            // CodeWordCheck.getHardWare(DbName) reaches the detail lookup.
            if (fZGetBillManageRoot.CodeWord != CodeWordCheck.getHardWare(fZGetBillManageRoot.DbName))
            {
                return "";
            }
            BLL.Interface.GetSaleDetailReport getSaleDetailReport = new BLL.Interface.GetSaleDetailReport();
            // The detail rows are selected by Vchcode, with EditionName, CountNub and DbName
            // passed through unchanged.
            return Newtonsoft.Json.JsonConvert.SerializeObject(getSaleDetailReport.GetFZFZGetBillCourseDetail(
                     fZGetBillManageRoot.EditionName, fZGetBillManageRoot.Vchcode,                    
                     fZGetBillManageRoot.CountNub, fZGetBillManageRoot.DbName));
        }

        /// <summary>
        /// 经营历程状况报表OR业务草稿报表 第一部分--查询相关所有订单
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// 
        /// 点击"所有订单"或者"所有报表"出来的接口
        /// <returns></returns>
        [WebMethod(Description = "经营历程状况报表OR业务草稿报表 第一部分--查询相关所有订单")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBusinessInReport(string BelratorValue)
        {
            //反序列化对象
            GetBusinessInReportRootObject businessInRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<GetBusinessInReportRootObject>(BelratorValue);
            //创建具体方法所在的对象
            BLL.Interface.GetBusinessInReport getBusiness = new BLL.Interface.GetBusinessInReport();
            // Unlike the bill-course methods, this report entry makes no CodeWord comparison
            // before calling the BLL. Its twenty-three request fields, including two date ranges
            // (BeginDate/EndDate and JHBeginDate/JHEndDate), go to GetList by position, so their
            // order must track that method's signature.
            return Newtonsoft.Json.JsonConvert.SerializeObject(getBusiness.GetList(
                businessInRoot.EditionName, businessInRoot.SortID,
                businessInRoot.STypeID_, businessInRoot.IsBusiness,
                businessInRoot.BTypeID_, businessInRoot.ETypeID_,
                businessInRoot.ETypeID2_, businessInRoot.KTypeID_,
                businessInRoot.DTypeID_, businessInRoot.BillCode,
                businessInRoot.BillType, businessInRoot.Comment,
                businessInRoot.BeginDate, businessInRoot.EndDate,
                businessInRoot.JHBeginDate, businessInRoot.JHEndDate,
                businessInRoot.ZT, businessInRoot.DJTQ,
                businessInRoot.CountNub, businessInRoot.LoginID,
                businessInRoot.PTypeID_, businessInRoot.DbName,
                businessInRoot.DispatchState));
        }

        /// <summary>
        /// 经营历程状况报表OR业务草稿报表 第二部分--根据类型ID和单据ID查表头
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// 
        /// 点击"业务单据"或者(所有订单查询里面打开的任意订单/所有报表查询里面打开的任意报表)出来的接口
        /// <returns></returns>
        [WebMethod(Description = "经营历程状况报表OR业务草稿报表 第二部分--根据类型ID和单据ID查表头")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBusinessBillReport(string BelratorValue)
        {
            //反序列化对象
            GetBusinessBillReportRootObject businessRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<GetBusinessBillReportRootObject>(BelratorValue);
            //创建具体方法所在的对象
            BLL.Interface.GetBusinessBillReport getBusiness = new BLL.Interface.GetBusinessBillReport();
            // No code-word check happens here either. BillTypeID and BillNumberID name the bill
            // whose header is returned, and SortID and IsBusiness are passed alongside them.
            return Newtonsoft.Json.JsonConvert.SerializeObject(getBusiness.GetList(
                businessRoot.EditionName, businessRoot.SortID,
                businessRoot.IsBusiness,businessRoot.BillTypeID,
                businessRoot.BillNumberID, businessRoot.DbName));
        }

        /// <summary>
        /// 经营历程状况报表OR业务草稿报表 第三部分---------根据类型ID和单据ID查表身
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// 
        /// 点击"打开查看--仓"出来的接口
        /// <returns></returns>
        [WebMethod(Description = "经营历程状况报表OR业务草稿报表 第三部分---------根据类型ID和单据ID查表身")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBusinessBillListReport(string BelratorValue)
        {
            //反序列化对象
            GetBusinessBillListReportRootObject businessRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<GetBusinessBillListReportRootObject>(BelratorValue);
            //创建具体方法所在的对象
            BLL.Interface.GetBusinessBillListReport getBusiness = new BLL.Interface.GetBusinessBillListReport();
            // This fetches the body rows for a bill named by BillTypeID and BillNumberID. UsedType
            // is added after SortID and CountNub before DbName, and no code-word check comes
            // before the call.
            return Newtonsoft.Json.JsonConvert.SerializeObject(
                getBusiness.GetList(businessRoot.EditionName, businessRoot.SortID,
                businessRoot.UsedType,businessRoot.IsBusiness,
                businessRoot.BillTypeID,businessRoot.BillNumberID, businessRoot.CountNub, businessRoot.DbName));
        }

        /// <summary>
        /// WLT_Data图片数据包更新接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "商品图片数据包更新接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpdateWltPicDatabase(string BelratorValue)
        {
            //反序列化对象
            UpdateWltDatabaseRootObject updateRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWltDatabaseRootObject>(BelratorValue);
            // Each of the three returns below serializes this list after adding exactly one
            // Successs, so a completed call yields a one-element JSON array.
            List<Successs> successs = new List<Successs>();

            string i = "";
            // When the client's Version equals InterFaceVersion.Number, the update is skipped and
            // the reply carries Dictionary.YunXuFuWuQiUpdate instead of a BLL result.
            if (updateRoot.Version==InterFaceVersion.Number)
            {
                i = Dictionary.YunXuFuWuQiUpdate;
                successs.Add(new Model.JsonClass.Successs() { Success = i });
                return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
            }
            // A CodeWord equal to Dictionary.SupplierID also skips the update with the same reply.
            // The BLL runs only when both comparisons fail.
            if (updateRoot.CodeWord==Dictionary.SupplierID)
            {
                i=Dictionary.YunXuFuWuQiUpdate;
                successs.Add(new Model.JsonClass.Successs() { Success = i });
                return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
            }
            //创建具体方法所在的对象
            BLL.Interface.UpdateWltDatabase getBusiness = new BLL.Interface.UpdateWltDatabase();
            string j = Dictionary.YunXuFuWuQiUpdate;
            // The string returned by the BLL replaces the preset value and becomes the Success
            // text. Only DbName and EditionName are passed for the picture package.
            j = getBusiness.UpdateWltPicDatabases(updateRoot.DbName, updateRoot.EditionName);
            successs.Add(new Model.JsonClass.Successs() { Success = j });
            return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
        }


        /// <summary>
        /// 数据包更新接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "数据包更新接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpdateWltDatabase(string BelratorValue)
        {
            //反序列化对象
            UpdateWltDatabaseRootObject updateRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWltDatabaseRootObject>(BelratorValue);
            List<Successs> successs = new List<Successs>();

            string i = "";
            // This has the same two short-circuits as the picture update: a matching Version, or a
            // CodeWord equal to Dictionary.SupplierID, returns Dictionary.YunXuFuWuQiUpdate
            // without touching the BLL.
            if (updateRoot.Version == InterFaceVersion.Number)
            {
                i = Dictionary.YunXuFuWuQiUpdate;
                successs.Add(new Model.JsonClass.Successs() { Success = i });
                return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
            }
            if (updateRoot.CodeWord == Dictionary.SupplierID)
            {
                i = Dictionary.YunXuFuWuQiUpdate;
                successs.Add(new Model.JsonClass.Successs() { Success = i });
                return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
            }
            //创建具体方法所在的对象
            BLL.Interface.UpdateWltDatabase getBusiness = new BLL.Interface.UpdateWltDatabase();
            string j = Dictionary.YunXuFuWuQiUpdate;
            // This variant also passes ZTCode, unlike the picture package call, and the returned
            // string becomes the single Success entry.
            j = getBusiness.UpdateWltDatabases(updateRoot.DbName, updateRoot.EditionName,updateRoot.ZTCode);
            successs.Add(new Model.JsonClass.Successs() { Success = j });
            return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
        }

        /// <summary>
        /// 经销商数据包更新接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "经销商数据包更新接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpdateWltDatabaseDealers(string BelratorValue)
        {
            //反序列化对象
            UpdateWltDatabaseRootObject updateRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWltDatabaseRootObject>(BelratorValue);
            List<Successs> successs = new List<Successs>();

            string i = "";
            // Dealer packages follow the same gate and reply shape as UpdateWltDatabase; only the
            // BLL method called at the end differs.
            if (updateRoot.Version == InterFaceVersion.Number)
            {
                i = Dictionary.YunXuFuWuQiUpdate;
                successs.Add(new Model.JsonClass.Successs() { Success = i });
                return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
            }
            if (updateRoot.CodeWord == Dictionary.SupplierID)
            {
                i = Dictionary.YunXuFuWuQiUpdate;
                successs.Add(new Model.JsonClass.Successs() { Success = i });
                return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
            }
            //创建具体方法所在的对象
            BLL.Interface.UpdateWltDatabase getBusiness = new BLL.Interface.UpdateWltDatabase();
            string j = Dictionary.YunXuFuWuQiUpdate;
            // UpdateWltDatabaseDealers receives the same three fields as UpdateWltDatabases,
            // DbName, EditionName and ZTCode, in that order.
            j = getBusiness.UpdateWltDatabaseDealers(updateRoot.DbName, updateRoot.EditionName, updateRoot.ZTCode);
            successs.Add(new Model.JsonClass.Successs() { Success = j });
            return Newtonsoft.Json.JsonConvert.SerializeObject(successs);
        }

        /// <summary>
        /// 数据差异化下载
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "数据差异化下载")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpdateWltCYDatabase(string BelratorValue)
        {
            //反序列化对象
            UpdateWltCYDatabaseRootObject updateRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWltCYDatabaseRootObject>(BelratorValue);
            // Here a CodeWord equal to Dictionary.SupplierID rejects the download, whereas in the
            // package updates the same match produces a reply list. There is no Version check on
            // this path.
            if (updateRoot.CodeWord == Dictionary.SupplierID)
            {
                // Rejection here is an empty string, not the one-element Successs list that the
                // update methods return.
                return "";
            }
            //序列化对象
            BLL.Interface.UpdateWltDatabase getBusiness = new BLL.Interface.UpdateWltDatabase();
            // XiwamaxTime, XiwamaxNumber, Table and LoginID go to GetWltCYDatabase together with
            // EditionName and DbName, and its result is serialized directly.
            return Newtonsoft.Json.JsonConvert.SerializeObject(getBusiness.GetWltCYDatabase(
                updateRoot.EditionName,updateRoot.XiwamaxTime,updateRoot.XiwamaxNumber,
                updateRoot.Table,updateRoot.DbName,updateRoot.LoginID));
        }


        /// <summary>
        /// 增加获取某个商品图片的接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "增加获取某个商品图片的接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPTypeImage(string BelratorValue)
        {
            //反序列化对象
            GetPTypeImageRootObject getRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<GetPTypeImageRootObject>(BelratorValue);
            // The empty return needs CodeWord to equal both Dictionary.SupplierID and
            // CodeWordCheck.getHardWare(DbName). When either comparison fails, execution falls
            // through to the image lookup.
            if (getRoot.CodeWord == Dictionary.SupplierID)
            {
                if (getRoot.CodeWord == CodeWordCheck.getHardWare(getRoot.DbName))
                {
                    return "";
                }
            }
            //创建具体方法所在的对象
            BLL.Interface.UpdateWltDatabase getBusiness = new BLL.Interface.UpdateWltDatabase();
            // The argument order here starts with DbName, then EditionName, PtypeID_ and NubCount,
            // unlike the report calls above that lead with EditionName.
            return Newtonsoft.Json.JsonConvert.SerializeObject(getBusiness.GetPTypeImage(getRoot.DbName, getRoot.EditionName, getRoot.PtypeID_, getRoot.NubCount));
        }


        /// <summary>
        /// 获取图片
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取图片")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetImages(string BelratorValue)
        {
            //反序列化对象
            GetImagesRootObject updateRoot = Newtonsoft.Json.JsonConvert.DeserializeObject<GetImagesRootObject>(BelratorValue);
            //创建具体方法所在的对象
            BLL.Interface.UpdateWltDatabase getBusiness = new BLL.Interface.UpdateWltDatabase();
            // No code-word check comes before this call. EditionName, DbName and PtypeID_ go to
            // images in that order, and the result is serialized as returned.
            return Newtonsoft.Json.JsonConvert.SerializeObject(getBusiness.images(
                updateRoot.EditionName, updateRoot.DbName,
                updateRoot.PtypeID_));
        }
    }
}
