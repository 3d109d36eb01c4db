/*
 * Each web method takes one JSON string, deserializes it into a request object for that method,
 * and passes the object's fields to a business or data class whose result is serialized back to
 * JSON as the reply. Most methods first compare the request's CodeWord with the value
 * CodeWordCheck.getHardWare returns for the request's DbName, and reject the request on a
 * mismatch. The WeChat lookups at the end do not run that comparison. No state is shared between
 * calls, because every call builds a new service object, so the methods need no particular call
 * order.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using System.ComponentModel;
using System.Data;
using Model;
using Model.JsonClass;
using Newtonsoft.Json;
using BLL.Interface;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        #region 数据统计

        #region 采购明细报表-毛利表
        /// <summary>
        /// 采购明细报表-毛利表
        /// </summary>   
        /// <param name="BelratorValue">通用的Json字符串</param>
        /// <returns></returns>
        [WebMethod(Description = "采购明细报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetProcurementDetailStat(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GetProcurementDetailObject)JsonConvert.DeserializeObject<GetProcurementDetailObject>(BelratorValue);
            // CodeWord must be present in the JSON. If it is null, the Equals call on it throws
            // instead of returning the empty reply, and a body of "null" leaves model itself null.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                // This reply is a plain empty string, which is not a JSON document. Clients have
                // to test for it before they try to parse the reply.
                return "";
            }
            else
            {
                // Arguments are passed by position, so a new request field must go into the slot
                // that matches the callee's parameter order. Whatever GetProcurementDetailStat
                // returns is serialized whole, with no reshaping done here.
                return JsonConvert.SerializeObject(new BLL.Interface.GetBusinessBillListReport().GetProcurementDetailStat(model.EditionName, model.DbName, model.SortID, model.STypeID_, model.BeginDate, model.EndDate, model.KTypeID_, model.PTypeID_, model.ETypeID_, model.BTypeID_, model.CountNub, model.LoginID,model.NotZero,model.DTypeID_));
            }
        }
        #endregion
        #endregion

        #region 图片管理
        /// <summary>
        /// 手机端查看业务员拍照情况，时间、业务员、客户、类型过滤，照片展示以类型，时间，客户
        /// </summary>
        /// <param name="BelratorValue">通用的Json字符串</param>
        [WebMethod(Description = "手机端查看业务员拍照情况，时间、业务员、客户、类型过滤，照片展示以类型，时间，客户")]
        public string GetPhotoList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GetPhotoListObject)JsonConvert.DeserializeObject<GetPhotoListObject>(BelratorValue);
            // The service object is created before the CodeWord comparison, so it exists even for
            // requests that are then rejected.
            BLL.Interface.UploadImage dal = new BLL.Interface.UploadImage();
            // A mismatch in this method and in GetSignTotalData returns a serialized string rather
            // than an empty string.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
                return JsonConvert.SerializeObject("2267");
            // The date range, image type, user, customer, sort and count fields all go straight to
            // GetPhotoList, which does all of the filtering.
            return JsonConvert.SerializeObject(dal.GetPhotoList(model.EditionName, model.DbName,model.BeginDate,model.EndDate, model.ImageTypeID, model.UserID,model.BTypeID_,model.SortID,model.CountNub));
        }
        #endregion

        #region 在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数
        /// <summary>
        /// 在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数
        /// </summary>
        /// <param name="BelratorValue">通用的Json字符串</param>
        [WebMethod(Description = "在轨迹中加入里程数，总里程；业务行程表加入合计服务时间、合计在途时间、合计里程数")]
        public string GetSignTotalData(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GetSignTotalDataObject)JsonConvert.DeserializeObject<GetSignTotalDataObject>(BelratorValue);
            // Here too the data object is built before the check, so rejected requests still
            // construct it.
            BLL.Interface.Belrator_Signing dal = new BLL.Interface.Belrator_Signing();
            // Same comparison as above. On a mismatch the quoted "2267" JSON string comes back.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
                return JsonConvert.SerializeObject("2267");
            // The argument order here starts with btypeID_, then DbName, then EditionName, which
            // differs from the neighbouring calls. Keep it aligned with GetSignTotalDatadal's
            // parameters when editing.
            return JsonConvert.SerializeObject(dal.GetSignTotalDatadal(model.btypeID_, model.DbName, model.EditionName, model.BeginDate, model.EndDate, model.LoginID, model.UserID));
        }
        #endregion

        #region 经销商公告
        /// <summary>
        /// 获取经销商公告的接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取经销商公告的接口")]
         [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDealersNotice(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GetDealersNoticeObject)JsonConvert.DeserializeObject<GetDealersNoticeObject>(BelratorValue);
            // Only a matching CodeWord reaches the data call. Otherwise an empty string is
            // returned.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // The global:: prefix makes DBUtility resolve from the root namespace, so a nested
                // namespace of the same name cannot shadow it. This method calls the data layer
                // directly instead of going through BLL.Interface.
                global::DBUtility.PhoneInterface.Belrator_DealersNotice dal = new global::DBUtility.PhoneInterface.Belrator_DealersNotice();
                // The login field on this request type is LoginID_, with an underscore, unlike the
                // LoginID used elsewhere.
                return JsonConvert.SerializeObject(dal.GetDealersNotice(model.LoginID_, model.BeginDate, model.EndDate, model.DbName));
            }
        }

        #endregion

        #region 生产任务单查询一览
        /// <summary>
        /// 生产任务单查询
        /// </summary>
        /// <param name="BelratorValue">通用的Json字符串</param>
        /// <returns></returns>
        [WebMethod(Description = "生产任务单查询")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetProductionBillList(string BelratorValue)
        {

            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GetProductionBillListObject)JsonConvert.DeserializeObject<GetProductionBillListObject>(BelratorValue);
            // A mismatch yields an empty string. Otherwise the production bill query runs.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // The list comes from GetWeiBTypeVisitListBll on GetProductionBill. Bill code, two
                // type IDs, scanned barcode and comment are passed as filters along with the date
                // range and CountNub.
                return JsonConvert.SerializeObject(new GetProductionBill().GetWeiBTypeVisitListBll(model.DbName, model.EditionName, model.CountNub, model.LoginID, model.BeginDate, model.EndDate, model.BillCode, model.WTypeID_, model.PTypeID_, model.ScanBar, model.Comment));
            }
        }

        #endregion

        #region 生产任务单明细
        /// <summary>
        /// 生产任务单明细
        /// </summary>
        /// <param name="BelratorValue">通用的Json字符串</param>
        /// <returns></returns>
        [WebMethod(Description = "生产任务单明细")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetProductionBillDetail(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GetProductionBillDetailObject)JsonConvert.DeserializeObject<GetProductionBillDetailObject>(BelratorValue);
            // Detail requests go through the same CodeWord comparison before any lookup.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // BillID selects the single bill whose lines are returned. EditionName and LoginID
                // are forwarded with it.
                return JsonConvert.SerializeObject(new GetProductionBill().GetProductionBillDetailBll(model.DbName, model.EditionName, model.LoginID, model.BillID));
            }
        }
        #endregion

        #region 文档管理
        /// <summary>
        /// 获取文档列表的接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取文档列表的接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDocuments(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (Model.JsonClass.GetDocuments)JsonConvert.DeserializeObject<Model.JsonClass.GetDocuments>(BelratorValue);
            // The request type is written fully qualified because a BLL.Interface class shares the
            // name GetDocuments.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // ClassID limits the list to one document class, Condition is passed as the search
                // text, and CountNub goes through unchanged.
                return JsonConvert.SerializeObject(new BLL.Interface.GetDocuments().GetDocumentsList(model.DbName, model.EditionName, model.ClassID, model.Condition, model.CountNub));
            }
        }

        /// <summary>
        /// 获取文档分类接口
        /// </summary>
        /// <param name="BelratorValue">通用的Json字符串</param>
        /// <returns></returns>
        [WebMethod(Description = "获取文档分类接口")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDocumentClass(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (Model.JsonClass.GetDocumentClass)JsonConvert.DeserializeObject<Model.JsonClass.GetDocumentClass>(BelratorValue);
            // On a mismatch no class data is read and the reply is empty.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // ParID is the parent whose child classes are requested, so clients can walk the
                // class tree one level per call.
                return JsonConvert.SerializeObject(new BLL.Interface.GetDocuments().GetDocumentsClass(model.DbName, model.EditionName, model.ParID, model.LoginID));
            }
        }
        #endregion

        #region 订单、草稿、经营历程，附件

        #region 获取单据附件列表
        /// <summary>
        /// 订单、草稿、经营历程,获取单据附件列表
        /// </summary>
        /// <param name="BelratorValue">参数BelratorValue</param>
        /// <returns></returns>
        [WebMethod(Description = "订单、草稿、经营历程,获取单据附件列表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGraspBillFileList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GraspBillFileList)JsonConvert.DeserializeObject<GraspBillFileList>(BelratorValue);
            // The attachment list is read only after the CodeWord comparison succeeds.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // IsBusiness, BillType and BillTypeID together with BillID identify which bill's
                // attachments to list. The same set is reused by the single-file download below.
                return JsonConvert.SerializeObject(new GetGraspBillFiles().GetBillFileList(model.EditionName, model.DbName, model.IsBusiness, model.LoginID, model.BillID, model.BillType, model.BillTypeID));
            }


        }
        #endregion

        #region 下载单据附件
        /// <summary>
        /// 下载单据单个附件
        /// </summary>
        /// <param name="BelratorValue">参数BelratorValue</param>
        /// <returns></returns> 
        [WebMethod(Description = "下载单据单个附件")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetGraspBillFile(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GraspBillFile)JsonConvert.DeserializeObject<GraspBillFile>(BelratorValue);
            // An empty string is returned for a mismatch, the same as for the list call.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // The same bill-identifying fields as the list call, plus FileID, pick one
                // attachment. Whatever form the callee returns for the file is carried inside the
                // JSON reply.
                return JsonConvert.SerializeObject(new GetGraspBillFiles().GetGraspBillFile(model.EditionName, model.DbName, model.IsBusiness, model.LoginID, model.BillID, model.BillType, model.BillTypeID, model.FileID));
            }

        }
        #endregion

        #endregion

        #region 图片评论

        #region 提交照片评论数据
        /// <summary>
        ///  提交照片评论数据
        /// </summary> 
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交照片评论数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitPhotoReply(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PhotoReply)JsonConvert.DeserializeObject<PhotoReply>(BelratorValue);
            // This method writes data. The comparison is the only gate before the comment is
            // stored.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // The author's ID and name, the reply text, an extra comment and the image type
                // are stored against the photo identified by BillID.
                return JsonConvert.SerializeObject(new Belrator_UpLoadImage_Reply().SubmitPhotoReply(model.DbName, model.BillID, model.LoginID, model.LoginName, model.Content, model.Comment,model.ImageTypeID));
            }

        }
        #endregion

        #region 获取照片的评论数据
        /// <summary>
        /// 获取照片的评论数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取照片的评论数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetPhotoReplyList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PhotoReplyList)JsonConvert.DeserializeObject<PhotoReplyList>(BelratorValue);
            // Reading comments uses the same gate as submitting them.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // BillID and ImageTypeID have to match the values used in SubmitPhotoReply for the
                // stored comments to be found.
                return JsonConvert.SerializeObject(new Belrator_UpLoadImage_Reply().GetPhotoReplyList(model.DbName, model.BillID, model.LoginID, model.ImageTypeID));
            }

        }

        #endregion

        #endregion

        #region 当日商品、客户、业务员销售数据
        /// <summary>
        ///  获取当日商品销售数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取当日商品销售数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDaySalePTypeList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (Model.JsonClass.GetDaySalePTypeList)JsonConvert.DeserializeObject<Model.JsonClass.GetDaySalePTypeList>(BelratorValue);
            // A failed comparison yields an empty string.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // DataType is passed only in this product version of the daily sales calls.
                // Branch, stock and BillDate define the day's scope.
                return JsonConvert.SerializeObject(new GetDaySaleList().GetPtypeList(model.DbName, model.EditionName, model.STypeID_, model.KTypeID_, model.BillDate, model.DataType, model.CountNub, model.LoginID));
            }
        }
        /// <summary>
        ///  获取当日客户销售数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取当日客户销售数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDaySaleBTypeList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (Model.JsonClass.GetDaySaleBTypeList)JsonConvert.DeserializeObject<Model.JsonClass.GetDaySaleBTypeList>(BelratorValue);
            // When CodeWord equals this exact literal, the hardware comparison is skipped and
            // execution falls through to the query.
            if (model.CodeWord == "EVTAVIASaas")
            {
            }
            else
            {
                // Any other CodeWord must match getHardWare's value for DbName, or the method
                // returns early with an empty string.
                if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
                {
                    return "";
                }
            }

            // Both the literal path and a successful comparison reach this call, which lists the
            // day's sales per customer.
            return JsonConvert.SerializeObject(new GetDaySaleList().GetBTypeList(model.DbName, model.EditionName, model.STypeID_, model.KTypeID_, model.BillDate, model.CountNub, model.LoginID));
        }
        /// <summary>
        /// 获取当日业务员销售数据
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取当日业务员销售数据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDaySaleUserData(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (Model.JsonClass.GetDaySaleBTypeList)JsonConvert.DeserializeObject<Model.JsonClass.GetDaySaleBTypeList>(BelratorValue);
            // This method reuses the GetDaySaleBTypeList request type, so it accepts the same JSON
            // as the customer method but does not read CountNub.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // Per-salesperson figures are returned for BillDate within the given branch and
                // stock.
                return JsonConvert.SerializeObject(new GetDaySaleList().GetDaySaleUserData(model.DbName, model.EditionName, model.STypeID_, model.KTypeID_, model.BillDate, model.LoginID));
            }
        }
        #endregion

        #region 获取服务器当前时间
        /// <summary>
        ///  获取服务器当前时间
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取服务器当前时间")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDateTime(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (Model.JsonClass.GetDateTime)JsonConvert.DeserializeObject<Model.JsonClass.GetDateTime>(BelratorValue);
            // The request is deserialized only so that CodeWord and DbName can be checked. Nothing
            // else from it is used.
            if (!model.CodeWord.Equals(CodeWordCheck.getHardWare(model.DbName)))
            {
                return "";
            }
            else
            {
                // DateTime.Now is the server's local clock, not UTC, so clients in other zones
                // receive server-local time.
                DateTime date = DateTime.Now;
                // The format is 24-hour with seconds, so a time of 2:05:09 PM is written as
                // 14:05:09 after the date part.
                var dd = date.ToString("yyyy-MM-dd HH:mm:ss");
                // Wrapping the text in ServerTime makes the reply a JSON object with a DateTime
                // property rather than a bare string.
                string json = JsonConvert.SerializeObject(new ServerTime { DateTime= dd });
                return json;
            }

        }
        #endregion

        #region wechat相关的webservice接口
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns>返回分页数据</returns>
        [WebMethod(Description = "获取商品信息")]
        public string GetPtypeList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PBSGetObject)JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            // None of the WeChat methods compares CodeWord. The request goes straight to
            // WeChatBaseBll.
            WeChatBaseBll dal = new WeChatBaseBll();
            // Parid selects the category level. UserCode, FullName, PY, Stand and Type act as
            // filters, and CountNub is forwarded as given.
            return JsonConvert.SerializeObject(dal.GetPtypeList(model.DbName, model.LoginID, model.EditionName, model.Parid, model.UserCode, model.FullName, model.PY, model.Stand, model.Type, model.CountNub));
        }
        /// <summary>
        /// 获取仓库信息
        /// </summary>
        [WebMethod(Description = "获取仓库信息")]
        public string GetStockList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PBSGetObject)JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll dal = new WeChatBaseBll();
            // Stock lookups use only Parid and CountNub besides the database and login fields.
            return JsonConvert.SerializeObject(dal.GetStockList(model.DbName, model.LoginID, model.EditionName, model.Parid, model.CountNub));
        }
        /// <summary>
        /// 获取往来单位信息
        /// </summary>
        [WebMethod(Description = "获取往来单位信息")]
        public string GetBtypeList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PBSGetObject)JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll dal = new WeChatBaseBll();
            // Customer lookups add Tel to the code, name and PY filters and are served by
            // GetCustomerWx.
            return JsonConvert.SerializeObject(dal.GetCustomerWx(model.DbName, model.LoginID, model.EditionName, model.Parid, model.UserCode, model.FullName, model.Tel, model.PY, model.CountNub));
        }
        /// <summary>
        /// 获取经手人信息
        /// </summary>
        [WebMethod(Description = "获取经手人信息")]
        public string GetEmployeeList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PBSGetObject)JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll dal = new WeChatBaseBll();
            // Employee lookups follow the same Parid and CountNub pattern as stocks.
            return JsonConvert.SerializeObject(dal.GetEmployeeList(model.DbName, model.LoginID, model.EditionName, model.Parid, model.CountNub));
        }
        /// <summary>
        /// 获取门部信息
        /// </summary>
        [WebMethod(Description = "获取门部信息")]
        public string GetDepartmentList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PBSGetObject)JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll dal = new WeChatBaseBll();
            // Department lookups use the same shape, so one PBSGetObject JSON form serves all of
            // these list methods.
            return JsonConvert.SerializeObject(dal.GetDepartmentList(model.DbName, model.LoginID, model.EditionName, model.Parid, model.CountNub));
        }
        /// <summary>
        /// 获取单据类型信息
        /// </summary>
        [WebMethod(Description = "获取单据类型信息")]
        public string GetBillTypeList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (GetBillTypeObject)JsonConvert.DeserializeObject<GetBillTypeObject>(BelratorValue);
            WeChatBaseBll dal = new WeChatBaseBll();
            // Bill types need their own request type, GetBillTypeObject, which carries Billtype,
            // Type and Typename and no paging field.
            return JsonConvert.SerializeObject(dal.GetBillTypeList(model.DbName, model.LoginID, model.EditionName, model.Billtype, model.Type, model.Typename));
        }
        /// <summary>
        /// 获取分支机构信息
        /// </summary>
        [WebMethod(Description = "获取分支机构信息")]
        public string GetSTypeList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (PBSGetObject)JsonConvert.DeserializeObject<PBSGetObject>(BelratorValue);
            WeChatBaseBll dal = new WeChatBaseBll();
            // Branch lookups again use PBSGetObject with Parid and CountNub.
            return JsonConvert.SerializeObject(dal.GetSTypeList(model.DbName, model.LoginID, model.EditionName, model.Parid, model.CountNub));
        }

        /// <summary>
        /// 根据微信号取得用户id信息
        /// </summary>
        [WebMethod(Description = "根据微信号取得用户id信息")]
        public string GetUserInfoList(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (Belrator_UserObject)JsonConvert.DeserializeObject<Belrator_UserObject>(BelratorValue);
            WeChatBaseBll dal = new WeChatBaseBll();
            // WechatID is the key used to find matching user records.
            return JsonConvert.SerializeObject(dal.GetUserList(model.EditionName, model.DbName, model.WechatID));
        }
        /// <summary>
        /// 今日抄单汇总数据
        /// </summary>
        [WebMethod(Description = "今日抄单汇总数据")]
        public string GetReportDaySumMary(string BelratorValue)
        {
            //将传递过来的字符串转为Json格式，然后解析赋值给Json参数类的model对象
            var model = (ReportDaySumObject)JsonConvert.DeserializeObject<ReportDaySumObject>(BelratorValue);
            // The summary takes only the edition, database and date range, with no login or paging
            // field.
            WeChatBaseBll bll = new WeChatBaseBll();
            // GetToDayReport's result is serialized as returned, so its shape defines the reply.
            return JsonConvert.SerializeObject(bll.GetToDayReport(model.EditionName, model.DbName, model.BeginDate,model.EndDate));
        }
        #endregion

    }
}
