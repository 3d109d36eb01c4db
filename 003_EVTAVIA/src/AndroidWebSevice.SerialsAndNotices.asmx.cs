/*
 * Exposes JSON-in, JSON-out web methods for an Android client: sign-in lookup, price tracking,
 * serial numbers, notices, member cards and batches. Each method deserializes the BelratorValue
 * string into a request object and hands its fields to a query class. It usually wraps that
 * class's result with JsonHelper.ReturnToone. Most methods first compare the request's CodeWord
 * with CodeWordCheck.getHardWare(DbName), but the serial-number methods and GetGoodsNumberTrack
 * skip this check. On a mismatch or error the methods reply in different ways: a wrapped
 * SSR_ERROR7, a raw SSR_ERROR7 or an empty string. AppSendNotice is the only method that writes:
 * it stores a notice and then pushes it to each recipient found for the new notice id.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI.WebControls;
using Newtonsoft.Json;
using System.Data;
using DBUtility;
using DBUtility.SqlHelpers;
using Model.JsonClass;
using BLL.Interface;
using Model;
using System.Web.UI.HtmlControls;
namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region Android签到

        /// <summary>
        /// 查询某个客户的最近一次签到数据记录
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询某个客户的最近一次签到数据记录")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBTypeLastBaiduSign(string BelratorValue)
        {
            // There is no try block in this method, so a malformed or null payload throws out of
            // JsonConvert or the CodeWord access to the web service layer, instead of returning an
            // error string.
            GetBtypeLastSign GetBtypeLastSign = JsonConvert.DeserializeObject<GetBtypeLastSign>(BelratorValue);
            BLL.Interface.Belrator_Signing sign = new BLL.Interface.Belrator_Signing();
            string Where = string.Empty;
            // The client's CodeWord must equal the value getHardWare derives from DbName. On a
            // mismatch the error constant is wrapped as JSON and nothing is queried.
            if (GetBtypeLastSign.CodeWord != CodeWordCheck.getHardWare(GetBtypeLastSign.DbName))
            {
                return JsonHelper.ReturnToone(Constant.SSR_ERROR7);
            }
            else
            {
                // The filter fragments are plain string concatenation. Where ends up empty,
                // holding one fragment or holding both, depending on which of the two comparisons
                // pass.
                if (GetBtypeLastSign.LoginID > Constant.Pigeon_UserID)
                {
                    Where += Constant.SSR_ERROR171 + GetBtypeLastSign.LoginID + Constant.SSR_ERROR175;
                }
                // This fragment is added independently of the login filter above, so setting both
                // IDs narrows the query by login and by customer together.
                if (GetBtypeLastSign.BtypeID > Constant.Btypeid_YK)
                {
                    Where += Constant.BTYPE_FILTER + GetBtypeLastSign.BtypeID + Constant.SSR_ERROR175;
                }
                
                // Unlike the other query calls in this class, EditionName comes before DbName
                // here. Keep this order if the signature changes.
                return JsonHelper.ReturnToone(sign.GetBtypeLastSign(GetBtypeLastSign.EditionName, GetBtypeLastSign.DbName, Where,GetBtypeLastSign.SignType));
            }
        }
        #endregion





        #region Android 价格跟踪接口

        /// <summary>
        ///价格跟踪
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "价格跟踪")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPriceTrackOnLine(string BelratorValue)
        {
            GetPriceTrackOnLineRootObject GetPriceTrackOnLine = JsonConvert.DeserializeObject<GetPriceTrackOnLineRootObject>(BelratorValue);
            // On a code-word mismatch this method returns an empty string, not an error constant.
            // Clients must treat an empty reply as rejection.
            if (GetPriceTrackOnLine.CodeWord != CodeWordCheck.getHardWare(GetPriceTrackOnLine.DbName))
            {
                return "";
            }
            else
            {
                GetPriceTrack getGoodsBatchTrack = new GetPriceTrack();
                // CountNub is forwarded unchanged and goes with the product, customer and STypeID_
                // filters to the price-track query.
                return JsonHelper.ReturnToone(getGoodsBatchTrack.GetPriceTrackOnLine(GetPriceTrackOnLine.DbName, GetPriceTrackOnLine.EditionName, GetPriceTrackOnLine.PTypeID_, GetPriceTrackOnLine.BTypeID_, GetPriceTrackOnLine.STypeID_, GetPriceTrackOnLine.CountNub));
            }

        }


        #endregion


        #region Android 序列号、序列号单据、序列号跟踪、序列号库存 接口


        /// <summary>
        ///序列号查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "序列号查询接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSerial(string BelratorValue)
        {
            // No code-word check is made before querying. Any deserialized DbName and EditionName
            // go straight to GetSerialTrack.
            GetSerialRootObject GetSerial = JsonConvert.DeserializeObject<GetSerialRootObject>(BelratorValue);
            GetSerialTrack getSerial = new GetSerialTrack();
            return JsonHelper.ReturnToone(getSerial.GetSerial(GetSerial.DbName, GetSerial.EditionName, GetSerial.STypeID_, GetSerial.KTypeID_, GetSerial.Serial));
        }

        /// <summary>
        /// 获取序列号跟踪
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "获取序列号跟踪")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSerialTrackOnLine(string BelratorValue)
        {
            // This also has no code-word check. It traces a single serial number (PTypeSerial) for
            // the given STypeID_.
            GetSerialTrackOnLineRootObject GetSerialTrackOnLine = JsonConvert.DeserializeObject<GetSerialTrackOnLineRootObject>(BelratorValue);
            GetSerialTrack getSerialTrack = new GetSerialTrack();
            return JsonHelper.ReturnToone(getSerialTrack.GetSerialTrackOnLine(GetSerialTrackOnLine.DbName, GetSerialTrackOnLine.EditionName, GetSerialTrackOnLine.STypeID_, GetSerialTrackOnLine.PTypeSerial));
        }

        /// <summary>
        /// 序列号库存状况查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "序列号库存状况查询接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSerialStock(string BelratorValue)
        {
            // This also has no code-word check. The stock status is filtered by STypeID_, KTypeID_
            // and PTypeID_.
            GetSerialStockRootObject GetSerialStock = JsonConvert.DeserializeObject<GetSerialStockRootObject>(BelratorValue);
            GetSerialTrack getSerialTrack = new GetSerialTrack();
            return JsonHelper.ReturnToone(getSerialTrack.GetSerialStock(GetSerialStock.DbName, GetSerialStock.EditionName, GetSerialStock.STypeID_, GetSerialStock.KTypeID_, GetSerialStock.PTypeID_));
        }


        /// <summary>
        /// 单据（草稿 经营历程）序列号查询接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "单据（草稿 经营历程）序列号查询接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSerialBill(string BelratorValue)
        {
            // This also has no code-word check. BillNumberId, BillType and IsBusiness pick the
            // bill whose serial numbers are returned.
            GetSerialBillRootObject GetSerialBill = JsonConvert.DeserializeObject<GetSerialBillRootObject>(BelratorValue);
            GetSerialTrack getSerialTrack = new GetSerialTrack();
            return JsonHelper.ReturnToone(getSerialTrack.GetSerialBill(GetSerialBill.DbName, GetSerialBill.EditionName, GetSerialBill.STypeID_, GetSerialBill.BillNumberId, GetSerialBill.BillType, GetSerialBill.IsBusiness, GetSerialBill.PTypeID_));
        }


        #endregion


        #region android 服务回应数据接口
        /// <summary>
        /// app-send-notice
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [System.Web.Services.WebMethod(Description = "app-send-notice")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string AppSendNotice(string BelratorValue)
        {
            // result starts as the failure value SSR_ERROR235, so it is what the method returns if
            // Add fails or throws.
            AppSendNoticeRootObject appSendNotice = JsonConvert.DeserializeObject<AppSendNoticeRootObject>(BelratorValue);
            string result = Constant.SSR_ERROR235;
            Belrator_ManageNotice BelratorManageNotice = new Belrator_ManageNotice();
            Belrator_ManageNoticeBLL BelratorManageNoticeDAL = new Belrator_ManageNoticeBLL();
            //加验证码判断
            if (appSendNotice.CodeWord != CodeWordCheck.getHardWare(appSendNotice.DbName))
            {
                // Unlike GetBTypeLastBaiduSign, the rejection constant here is returned raw, not
                // wrapped by JsonHelper.ReturnToone.
                return Constant.SSR_ERROR7;
            }
            try
            {

                BelratorManageNotice.NoticeTitle = appSendNotice.NoticeTitle;//公告名称
                BelratorManageNotice.Content = appSendNotice.Content;//公告内容
                BelratorManageNotice.Time = appSendNotice.Time;//发布时间

                // LoginID is stored as the notice's EmployeeID and also passed separately to Add
                // below.
                BelratorManageNotice.EmployeeID = appSendNotice.LoginID;//工号     
                BelratorManageNotice.EmployeeName = appSendNotice.LoginName;//员工名称

                BelratorManageNotice.ReciveID = appSendNotice.ReciveID;
                BelratorManageNotice.ReciveName = appSendNotice.ReciveName;


                // Exceptions from Add, the recipient lookup or any push are swallowed here. If Add
                // threw, result stays SSR_ERROR235. If a push throws partway, result stays
                // SSR_ERROR236 and later recipients are skipped.
                try
                {
                    string NotiveId;
                    // The same id is passed to Add and to GetPigeonLoginId, so the recipient
                    // lookup finds rows tied to this notice. Format "B" yields a braced GUID such
                    // as {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                    Guid guid = Guid.NewGuid();
                    NotiveId = guid.ToString("B");

                    // Add's return value counts as success only when it exceeds
                    // Constant.Pigeon_UserID. Success then sets result to SSR_ERROR236.
                    result = (BelratorManageNoticeDAL.Add(appSendNotice.DbName, BelratorManageNotice, NotiveId, appSendNotice.LoginID) > Constant.Pigeon_UserID) ? Constant.SSR_ERROR236 : Constant.SSR_ERROR235;

                    if (result == Constant.SSR_ERROR236)
                    {
                        // The title is reformatted with RECEIVE_NEW_NOTICE only after Add. The
                        // stored notice keeps the original title and only the pushed message
                        // carries the formatted one.
                        BelratorManageNotice.NoticeTitle = string.Format(Constant.RECEIVE_NEW_NOTICE, BelratorManageNotice.NoticeTitle);
                        DataTable dt = BelratorManageNoticeDAL.GetPigeonLoginId(appSendNotice.DbName, NotiveId);
                        if (dt.Rows.Count > Constant.Pigeon_UserID && dt != null)
                        {

                            // The loop starts at Constant.Caie_Mathematics and advances by
                            // Constant.COUNTER, sending one push per visited row.
                            for (int ergodic = Constant.Caie_Mathematics; ergodic < dt.Rows.Count; ergodic += Constant.COUNTER)
                            {
                                // Each push takes a target from column SSR_ERROR266, another value
                                // from column SSR_ERROR269 and a third from column SSR_ERROR283.
                                // It passes DbName twice, six empty strings, the formatted title
                                // and the content.
                                global::DBUtility.PhoneInterface.XGPush.GetInstance().push(dt.Rows[ergodic][Constant.SSR_ERROR266].ToString(), Constant.ZZTUI_AllEvents, appSendNotice.DbName, appSendNotice.DbName, string.Empty,
                             string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, dt.Rows[ergodic][Constant.SSR_ERROR269].ToString(), BelratorManageNotice.NoticeTitle
                             , BelratorManageNotice.Content, dt.Rows[ergodic][Constant.SSR_ERROR283].ToString());
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                // The outcome constant is returned raw, not wrapped as JSON.
                return result;
            }
            catch (Exception)
            {
                // This outer catch covers the property copying above. It returns the same value as
                // a code-word rejection.
                return Constant.SSR_ERROR7;
            }
        }
        #endregion


        #region android 会员卡积分
        /// <summary>
        /// 会员积分查询
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "会员积分查询")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetVipCard(string BelratorValue)
        {
            // The code word is checked before the try, so a malformed payload throws here instead
            // of returning SSR_ERROR7.
            GetVipCardRootObject GetVipCard = JsonConvert.DeserializeObject<GetVipCardRootObject>(BelratorValue);
            if (GetVipCard.CodeWord != CodeWordCheck.getHardWare(GetVipCard.DbName))
            {
                return Constant.SSR_ERROR7;
            }

            try
            {
                GetVipCard GetListGetVipCard = new GetVipCard();
                // The member-card list is filtered by code, name, phone, date range, STypeID_,
                // card type and card state, limited by CountNub. Any query exception becomes
                // SSR_ERROR7.
                return JsonHelper.ReturnToone(GetListGetVipCard.GetList(GetVipCard.DbName, GetVipCard.EditionName, GetVipCard.VipCardCode, GetVipCard.VipCardName, GetVipCard.VipCardPhone, GetVipCard.BeginDate, GetVipCard.EndDate, GetVipCard.STypeID_, GetVipCard.CardType, GetVipCard.CardZT, GetVipCard.CountNub));
            }
            catch(Exception e)
            {
                return Constant.SSR_ERROR7;
            }
        }

        #endregion

        #region android 批次
        /// <summary>
        /// 批次查询
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "批次查询")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetGoodsNumber(string BelratorValue)
        {
            GetGoodsNumberRootObject GetGoodsNumber = JsonConvert.DeserializeObject<GetGoodsNumberRootObject>(BelratorValue);
            if (GetGoodsNumber.CodeWord != CodeWordCheck.getHardWare(GetGoodsNumber.DbName))
            {
                return Constant.SSR_ERROR7;
            }

            try
            {
                GetGoodsNumber GetListGetGoodsNumber = new GetGoodsNumber();
                // Batches are listed per KTypeID_ and PTypeID_. Exceptions map to the raw
                // SSR_ERROR7.
                return JsonHelper.ReturnToone(GetListGetGoodsNumber.GetList(GetGoodsNumber.DbName, GetGoodsNumber.EditionName,GetGoodsNumber.KTypeID_, GetGoodsNumber.PTypeID_));
            }
            catch (Exception e)
            {
                return Constant.SSR_ERROR7;
            }
        }
      
        /// <summary>
        /// 批次跟踪
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "批次跟踪")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetGoodsNumberTrack(string BelratorValue)
        {
            // There is no code-word check and no try. Besides the warehouse and product filters,
            // JobNumber, the date range and LoginID are forwarded to the batch trace.
            GetGoodsNumberTrackRootObject GetGoodsNumberTrack = JsonConvert.DeserializeObject<GetGoodsNumberTrackRootObject>(BelratorValue);
           
            GetGoodsNumber getGoodsNumber = new GetGoodsNumber();
            return JsonHelper.ReturnToone(getGoodsNumber.GetListTrack(GetGoodsNumberTrack.DbName, GetGoodsNumberTrack.EditionName, GetGoodsNumberTrack.KTypeID_, GetGoodsNumberTrack.PTypeID_, GetGoodsNumberTrack.JobNumber, GetGoodsNumberTrack.BeginDate, GetGoodsNumberTrack.EndDate, GetGoodsNumberTrack.LoginID));
        }
        /// <summary>
        ///批次库存分布
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "批次库存分布")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetStockGoodsNumber(string BelratorValue)
        {
            // This reuses the GetGoodsNumberRootObject request type, so the client sends the same
            // shape as for the batch query.
            GetGoodsNumberRootObject GetGoodsNumber = JsonConvert.DeserializeObject<GetGoodsNumberRootObject>(BelratorValue);
            if (GetGoodsNumber.CodeWord != CodeWordCheck.getHardWare(GetGoodsNumber.DbName))
            {
                return Constant.SSR_ERROR7;
            }

            try
            {
                // The query object here is picked by EditionName through PhoneInterfaceManger
                // instead of a fixed class. Only DbName, KTypeID_ and PTypeID_ reach the chosen
                // implementation.
                global::DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = global::DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(GetGoodsNumber.EditionName);
                return JsonHelper.ReturnToone(phoneinterface.GetStockGoodsNumber(GetGoodsNumber.DbName, GetGoodsNumber.KTypeID_, GetGoodsNumber.PTypeID_));
            }
            catch (Exception e)
            {
                return Constant.SSR_ERROR7;
            }
        }
        #endregion
    }
}
