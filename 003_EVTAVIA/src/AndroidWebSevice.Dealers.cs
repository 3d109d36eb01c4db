/*
 * Exposes web-service endpoints that mostly take one JSON string, BelratorValue, turn it into a
 * request object with JSONhelper.JSONToObject, and pass its fields to a newly built BLL.Interface
 * class, often serializing the result with JSONhelper.ToJson. Several endpoints first compare the
 * request's CodeWord with CodeWordCheck.getHardWare(DbName) and return an empty or error string on
 * mismatch; others reach the BLL with no such check. Some wrap the BLL call in try/catch and turn
 * any exception into an empty string, while the rest let exceptions reach the caller. No state is
 * shared between calls. Report endpoints given an empty ID filter replace it with "ALL" and pick a
 * different Point value before calling the BLL.
 */
namespace EVTAVIA {
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.Services;
    using Model;
    using Model.JsonClass;

    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService {

        /// <summary>
        /// 应收应付合
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        [WebMethod(Description = "应收应付报线性表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDealersBTypeAPTotalLinearReport(string BelratorValue) {
            // The whole request, including DbName and CodeWord, arrives as one JSON string; this
            // method has no try, so a malformed payload throws straight to the caller.
            GetBTypeAPTotalLinearReportRootObject GetBTypeAPTotalLinearReport = (GetBTypeAPTotalLinearReportRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(GetBTypeAPTotalLinearReportRootObject));

            global::DBUtility.DbHelperSQL dbsql = new global::DBUtility.DbHelperSQL();
            dbsql.connectionString = global::DBUtility.PubConstant.GetConnectionString("conn",GetBTypeAPTotalLinearReport.DbName);

            // The code word must equal what CodeWordCheck.getHardWare returns for the requested
            // DbName; on mismatch a bare "" is returned, not passed through ToJson.
            if (GetBTypeAPTotalLinearReport.CodeWord != CodeWordCheck.getHardWare(GetBTypeAPTotalLinearReport.DbName)) {
                return "";
            }
            else {

                // Point is passed unchanged to DealersGetLineList and follows the filter: an empty
                // BTypeID_ becomes "ALL" with Point 1276, while a real ID such as "0001" is kept
                // and Point becomes 1280.
                int Point = 1276;
                if (GetBTypeAPTotalLinearReport.BTypeID_ == "") {
                    GetBTypeAPTotalLinearReport.BTypeID_ = "ALL";
                }
                else {
                    Point = 1280;
                }

                BLL.Interface.GetBTypeAPTotalReport bll = new BLL.Interface.GetBTypeAPTotalReport();
                // The BLL returns a string that is run through JSONhelper.ToJson before it is
                // returned, unlike the login endpoints below.
                string result = bll.DealersGetLineList(GetBTypeAPTotalLinearReport.DbName, GetBTypeAPTotalLinearReport.EditionName,
                    GetBTypeAPTotalLinearReport.STypeID_, GetBTypeAPTotalLinearReport.BTypeID_, Point, GetBTypeAPTotalLinearReport.CountNub, GetBTypeAPTotalLinearReport.LoginID);
                return JSONhelper.ToJson(result);
            }
        }

        /// <summary>
        /// 检查手机是否已被绑定过
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "检测手机")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DelarsPhoneChecked(string BelratorValue) {
            // Result starts as "" so any path that skips registration still returns an empty
            // string.
            string Result = "";
            // Deserialization sits inside the try, so malformed JSON, a wrong code word and any
            // BLL exception all produce "".
            try {
                PhoneCheckedRootObject ACKphone = (PhoneCheckedRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(PhoneCheckedRootObject));
                // Unlike the other endpoints, the code word is compared with a fixed literal
                // rather than CodeWordCheck.getHardWare, so the check does not vary with DbName.
                if (ACKphone.CodeWord != "nccmdj") {
                    return "";
                }
                BLL.Interface.Belrator_DealersRegister blLllogin = new BLL.Interface.Belrator_DealersRegister();
                // The BLL's string is returned as is, without JSONhelper.ToJson; "ALL" fills the
                // second argument as in the other BLL calls here.
                Result = blLllogin.Register(ACKphone.DbName, "ALL", ACKphone.IfUpdate, ACKphone.PhoneNum, ACKphone.PhoneType, ACKphone.PhoneTel, ACKphone.LoginID, ACKphone.LoginName, ACKphone.UsePeople);
            }
            catch (Exception) {
                return "";
            }
            return Result;
        }

        /// <summary>
        /// 在线验证登录是否合法
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "登录--在线验证")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DelarsLogin(string BelratorValue) {
            LoginRootObject loginToken = (LoginRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(LoginRootObject));
            // A code-word mismatch is answered with a ToJson-serialized "-1|" prefixed message,
            // while the credential check below answers in a different, bracketed form, so clients
            // must handle both shapes.
            if (loginToken.CodeWord != CodeWordCheck.getHardWare(loginToken.DbName)) {
                return JSONhelper.ToJson("-1|会员名或密码错误！");
            }
            else {
                BLL.Interface.DealersLoginIFBLL blLllogin = new BLL.Interface.DealersLoginIFBLL();
                bool Result = blLllogin.GetLogin(loginToken.DbName,"ALL", loginToken.LoginID, loginToken.PassWord);
                // The bool is formatted directly, giving the text "[True]" or "[False]" rather
                // than ToJson output.
                return string.Format("{0}{1}{2}", "[", Result, "]");
            }
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "修改密码")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string DelarsLogUpdatePwd(string BelratorValue) {
            LogUpdatePwdRootObject loginToken = (LogUpdatePwdRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(LogUpdatePwdRootObject));
            // Mismatch handling matches DelarsLogin: the same "-1|" message is returned through
            // ToJson.
            if (loginToken.CodeWord != CodeWordCheck.getHardWare(loginToken.DbName)) {
                return JSONhelper.ToJson("-1|会员名或密码错误！");
            }
            else {
                BLL.Interface.DealersLoginIFBLL blLllogin = new BLL.Interface.DealersLoginIFBLL();
                // Both the old and new password go to the BLL, which decides whether the change
                // applies; its string is returned without ToJson.
                string Result = blLllogin.UpdatePassword(loginToken.DbName, "ALL", loginToken.LoginID,loginToken.OldPassWord, loginToken.NewPassWord);
                return Result;
            }
        }
        /// <summary>
        /// 往来单位备忘增加
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "增加备忘功能")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string InsertBTypeNote(string BelratorValue) {
            // Deserialization happens before the try, so malformed JSON escapes the catch, while
            // BLL exceptions become ""; there is no code word check here.
            InsertBTypeNoteRootObject MakeNoteInsert = (InsertBTypeNoteRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(InsertBTypeNoteRootObject));
            try {
                BLL.Interface.Belrator_BTypeNoteBLL bll = new BLL.Interface.Belrator_BTypeNoteBLL();
                return JSONhelper.ToJson(bll.InsertData(MakeNoteInsert.DbName, MakeNoteInsert.EditionName, MakeNoteInsert.LoginID, MakeNoteInsert.BTypeID_, MakeNoteInsert.Content, MakeNoteInsert.Comment));
            }
            catch (Exception) {
                return "";
            }
        }
        /// <summary>
        /// 往来单位备忘完成
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "完成备忘接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string FinishBTypeNote(string BelratorValue) {
            FinishBTypeNoteRootObject MakeNoteFinish = (FinishBTypeNoteRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(FinishBTypeNoteRootObject));
            try {
                BLL.Interface.Belrator_BTypeNoteBLL bll = new BLL.Interface.Belrator_BTypeNoteBLL();
                // A note is closed by NoteID rather than by unit, with Comment stored alongside;
                // parse errors again escape the try.
                return JSONhelper.ToJson(bll.FinishData(MakeNoteFinish.DbName, MakeNoteFinish.EditionName, MakeNoteFinish.LoginID, MakeNoteFinish.NoteID,MakeNoteFinish.Comment));
            }
            catch (Exception) {
                return "";
            }
        }
        /// <summary>
        /// 往来单位备忘查询
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "查询备忘接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string LookBTypeNote(string BelratorValue) {
            LookBTypeNoteRootObject MakeNoteLook = (LookBTypeNoteRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(LookBTypeNoteRootObject));
            try {
                BLL.Interface.Belrator_BTypeNoteBLL bll = new BLL.Interface.Belrator_BTypeNoteBLL();
                // Filters are the unit ID, the date range, State and UserID, forwarded unchanged
                // for the BLL to interpret.
                return JSONhelper.ToJson(bll.GetBelrator_BTypeNote(MakeNoteLook.DbName, MakeNoteLook.EditionName, MakeNoteLook.LoginID, MakeNoteLook.BTypeID_, MakeNoteLook.BeginDate, MakeNoteLook.EndDate, MakeNoteLook.State, MakeNoteLook.UserID));
            }
            catch (Exception) {
                return "";
            }
        }
        /// <summary>
        /// 业务行程
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "业务行程")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetBtypeSignData(string BelratorValue) {
            GetBtypeSignRootObject Result = (GetBtypeSignRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(GetBtypeSignRootObject));
            // The code word check runs before the try, so an exception from parsing or from
            // getHardWare reaches the caller, and only BLL failures are turned into "".
            if (Result.CodeWord != CodeWordCheck.getHardWare(Result.DbName))
            {
                return "";
            }

            try {
                BLL.Interface.GetBtypeSignDataBLL bll = new BLL.Interface.GetBtypeSignDataBLL();
                // CountNub is forwarded unchanged with the date range and both IDs.
                return JSONhelper.ToJson(bll.GetTableByData(Result.DbName, Result.EditionName, Result.BeginDate, Result.EndDate, Result.EtypeID_, Result.BTypeID_, Result.CountNub, Result.LoginID));
            }
            catch (Exception) {
                return "";
            }
        }


        /// <summary>
        /// 商品图片
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "获取商品图片")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetPtypeImages(string BelratorValue) {
            GetPtypeImagesRootObject GetPtypeImages = (GetPtypeImagesRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(GetPtypeImagesRootObject));
            // No try surrounds this method, so any exception from parsing, the check or the BLL
            // propagates.
            if (GetPtypeImages.CodeWord!=CodeWordCheck.getHardWare(GetPtypeImages.DbName)) {
                return "";
            }
            BLL.Interface.Belrator_PtypeImageBLL Guser = new BLL.Interface.Belrator_PtypeImageBLL();
            // "ALL" fills the second argument; CountNub and PTypeID_ are passed through as sent.
            return JSONhelper.ToJson(Guser.GetPtypeImages(GetPtypeImages.DbName, "ALL", GetPtypeImages.CountNub, GetPtypeImages.PTypeID_));
        }

        /// <summary>
        /// 检测盘点准备时盘点信息
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "服装盘点准备")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string StockPDState(string BelratorValue) {
            StockPDStateRootObject Result = (StockPDStateRootObject)JSONhelper.JSONToObject(BelratorValue, typeof(StockPDStateRootObject)); ;
            // Rejection here returns JSONhelper.ToJson("") rather than a bare "", so callers see
            // ToJson's form of an empty string.
            if (Result.CodeWord != CodeWordCheck.getHardWare(Result.DbName))
            {
                return JSONhelper.ToJson("");
            }
            BLL.Interface.GetStockPDState Stock = new BLL.Interface.GetStockPDState();
            // The stock-count state is looked up by KTypeID_ and Time as received.
            return JSONhelper.ToJson(Stock.StockPDState(Result.DbName, Result.EditionName, Result.KTypeID_,Result.Time));
        }
        /// <summary>
        /// 增加会员卡
        /// </summary>
        /// <param name="DbName">账套</param>
        /// <param name="EditionName">版本</param>
        /// <param name="BelratorValue">传入值</param>
        /// <param name="CodeWord">校验码</param>
        /// <returns></returns>
        [WebMethod(Description = "新增会员卡")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string InsertVipCard(string DbName,string EditionName, string BelratorValue,string CodeWord)
        {
            // DbName, EditionName and CodeWord come as separate parameters and only the card data
            // is JSON; the card is parsed before the code word is checked, so a malformed payload
            // throws even when the code word is wrong.
            InsertVip InsertVipInfo = (InsertVip)JSONhelper.JSONToObject(BelratorValue, typeof(InsertVip)); ;
            if (CodeWord != CodeWordCheck.getHardWare(DbName))
            {
                return JSONhelper.ToJson("");
            }
            BLL.Interface.InsertVipCardBLL Stock = new BLL.Interface.InsertVipCardBLL();
            // The whole deserialized InsertVip object goes to the BLL, which builds the card from
            // it.
            return JSONhelper.ToJson(Stock.InsertVipCard(DbName, EditionName,InsertVipInfo));
        }

        /// <summary>
        /// 增加商品收藏
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "商品收藏增加")]
        public bool AddPtypeCollection(string BelratorValue) {
            // No code word check and no ScriptMethod attribute; the method returns a bool instead
            // of a string.
            PtypeCollectionAddObject GetPtypeImages = (PtypeCollectionAddObject)JSONhelper.JSONToObject(BelratorValue, typeof(PtypeCollectionAddObject));

            BLL.Interface.PtypeCollectionBLL bll = new BLL.Interface.PtypeCollectionBLL();
            Belrator_PtypeCollectionEntity mode = null ;
            string LoginId=GetPtypeImages.LoginId;
            // All stored collection entries for this LoginId are deleted first, so the submitted
            // list replaces earlier entries; the method's return value does not depend on the
            // delete, since the next line resets it.
            bool Result = bll.DeleteBelrator_PtypeCollection(GetPtypeImages.DbName, GetPtypeImages.EditionName,LoginId);
            Result = false;
            // Each ID becomes its own entity and insert; Result keeps only the last insert's
            // outcome. For example, with three IDs where the second insert fails and the third
            // succeeds, true is returned. An empty list returns false after the delete, and a null
            // list throws at Length.
            for (int i = 0; i < GetPtypeImages.PTypeIDList.Length; i += 1) {
                mode = new Belrator_PtypeCollectionEntity();
                mode.Nub = "1";
                mode.Ptypeid_ = GetPtypeImages.PTypeIDList[i];
                mode.LoginId = LoginId;
                // Createdate is stored as text in the server's local time, formatted as a
                // four-digit year, two-digit month and two-digit day; Nub is always "1".
                mode.Createdate = DateTime.Now.ToString("yyyy-MM-dd");
                Result = bll.AddBelrator_PtypeCollection(GetPtypeImages.DbName, GetPtypeImages.EditionName, mode);
            }
            return Result;
        }
        /// <summary>
        /// 获取商品收藏
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "商品收藏信息获取")]
        public string GetPtypeCollection(string BelratorValue) {
            PtypeCollectionGetObject GetPtypeImages = (PtypeCollectionGetObject)JSONhelper.JSONToObject(BelratorValue, typeof(PtypeCollectionGetObject));

            BLL.Interface.PtypeCollectionBLL bll = new BLL.Interface.PtypeCollectionBLL();
            // Reads the collection for LoginId with "ALL" and the literal " 1=1 " as the remaining
            // arguments; no code word check.
            return JSONhelper.ToJson(bll.GetPtypeCollection(GetPtypeImages.DbName, GetPtypeImages.EditionName, "ALL", GetPtypeImages.LoginId, " 1=1 "));
        }

        /// <summary>
        /// 会员的充值单
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "会员的充值单")]
        public string VipCardRecharge(string BelratorValue) {
            VipCardRechargeoObject ObjType = (VipCardRechargeoObject)JSONhelper.JSONToObject(BelratorValue, typeof(VipCardRechargeoObject));

            BLL.Interface.GetVipCard bll = new BLL.Interface.GetVipCard();
            // Every recharge field, including PayMoney, Preferential and BillCode, is forwarded
            // unchanged; this endpoint itself does no code word check or value checking.
            return JSONhelper.ToJson(bll.VipCardRecharge(ObjType.DbName, ObjType.EditionName, ObjType.CardNO,ObjType.ETypeID_,ObjType.STypeID_, ObjType.PayAtypeID_, ObjType.PayMoney,ObjType.Preferential,ObjType.Comment,ObjType.LoginID,ObjType.BillCode));
        }


        /// <summary>
        /// 会员的充值明细
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "会员的充值明细")]
        public string GetVipCardRecharge(string BelratorValue) {
            VipCardRechargeObject ObjType = (VipCardRechargeObject)JSONhelper.JSONToObject(BelratorValue, typeof(VipCardRechargeObject));
            BLL.Interface.GetVipCard bll = new BLL.Interface.GetVipCard();
            // Uses VipCardRechargeObject, a different request type from the one VipCardRecharge
            // reads, carrying the card number, LoginId, date range and CountNub.
            return JSONhelper.ToJson(bll.GetVipCardRecharge(ObjType.DbName, ObjType.EditionName, ObjType.CardNO,ObjType.LoginId,ObjType.StartDate,ObjType.EndDate,ObjType.CountNub));
        }
        /// <summary>
        /// 会员的消费明细
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "会员的消费明细")]
        public string GetVipCardConsumption(string BelratorValue) {
            VipCardConsumptionObject ObjType = (VipCardConsumptionObject)JSONhelper.JSONToObject(BelratorValue, typeof(VipCardConsumptionObject));
            BLL.Interface.GetVipCard bll = new BLL.Interface.GetVipCard();
            // Consumption can be narrowed by card number, type, holder name and phone on top of
            // the date range and CountNub.
            return JSONhelper.ToJson(bll.GetVipCardConsumption(ObjType.DbName, ObjType.EditionName, ObjType.CardNO, ObjType.LoginId,ObjType.StartDate,ObjType.EndDate,ObjType.CardType,ObjType.VipCardName,ObjType.VipCardPhone,ObjType.CountNub));
        }
        /// <summary>
        /// 会员生日查询
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "会员生日查询")]
        public string GetVipCardBirthday(string BelratorValue) {
            GetVipCardBirthdayObject ObjType = (GetVipCardBirthdayObject)JSONhelper.JSONToObject(BelratorValue, typeof(GetVipCardBirthdayObject));
            BLL.Interface.GetVipCard bll = new BLL.Interface.GetVipCard();
            // Birthdays are searched by STypeID_ and the BeginDate and EndDate range, limited by
            // CountNub.
            return JSONhelper.ToJson(bll.GetVipCardBirthday(ObjType.DbName,ObjType.EditionName,ObjType.STypeID_,ObjType.BeginDate,ObjType.EndDate,ObjType.CountNub));
        }

        /// <summary>
        /// 经营历程单据查看相关附件
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "经营历程单据查看相关附件")]
        public string GetBillLookFujin(string BelratorValue) {
            GetBillLookFujinObject ObjType = (GetBillLookFujinObject)JSONhelper.JSONToObject(BelratorValue, typeof(GetBillLookFujinObject));
            BLL.Interface.GetBusinessBillListReport bll = new BLL.Interface.GetBusinessBillListReport();
            // EditionName comes before DbName in this BLL call, the reverse of most calls in this
            // class; attachments are found by BillNumberID.
            return JSONhelper.ToJson(bll.GetBillLookFujin(ObjType.EditionName,ObjType.DbName,ObjType.BillNumberID));
        }

        /// <summary>
        /// 查询商品采购统计
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "加入采购类报表，商品采购统计")]
        public string GetProcurementGoodsStat(string BelratorValue) {
            GetProcurementGoodsStatObject ObjType = (GetProcurementGoodsStatObject)JSONhelper.JSONToObject(BelratorValue, typeof(GetProcurementGoodsStatObject));

            // A code-word mismatch returns a bare "" before any report work is done.
            if (ObjType.CodeWord != CodeWordCheck.getHardWare(ObjType.DbName))
            {
                return "";
            }

            // Same pattern as the dealer report: an empty PTypeID_ becomes "ALL" with Point 1296,
            // and any given ID keeps Point 1300.
            int Point = 1296;
            if (ObjType.PTypeID_ == "")
            {
                ObjType.PTypeID_ = "ALL";
            }
            else
            {
                Point = 1300;
            }
            
            BLL.Interface.GetBusinessBillListReport bll = new BLL.Interface.GetBusinessBillListReport();
            // The request's lowercase beginDate field is read as it stands; NotZero and CountNub
            // are passed last, after Point.
            return JSONhelper.ToJson(bll.GetProcurementGoodsStat(ObjType.EditionName,ObjType.DbName,ObjType.beginDate,ObjType.EndDate,ObjType.PTypeID_, ObjType.BTypeID_, ObjType.ETypeID_, ObjType.KTypeID_, ObjType.STypeID_, ObjType.DTypeID_,Point,ObjType.CountNub,ObjType.LoginID,ObjType.NotZero));
        }

        /// <summary>
        /// 查询供应商采购统计
        /// </summary>
        /// <param name="BelratorValue">传入值</param>
        /// <returns></returns>
        [WebMethod(Description = "加入采购类报表，供应商采购统计")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetProcurementSupplierStat(string BelratorValue) {
            GetProcurementSupplierStatObject ObjType = (GetProcurementSupplierStatObject)JSONhelper.JSONToObject(BelratorValue, typeof(GetProcurementSupplierStatObject));

            // The same code-word rejection as the goods statistics: a bare "" on mismatch.
            if (ObjType.CodeWord != CodeWordCheck.getHardWare(ObjType.DbName))
            {
                return "";
            }

            // Here the choice depends on BTypeID_: empty gives "ALL" with Point 1304, otherwise
            // Point 1308, while PTypeID_ is forwarded unchanged.
            int Point = 1304;
            if (ObjType.BTypeID_ == "")
            {
                ObjType.BTypeID_ = "ALL";
            }
            else
            {
                Point = 1308;
            }

            BLL.Interface.GetBusinessBillListReport bll = new BLL.Interface.GetBusinessBillListReport();
            // STypeID_ sits third, ahead of the dates, unlike GetProcurementGoodsStat, so both
            // argument lists must be kept in step with their BLL methods separately.
            return JSONhelper.ToJson(bll.GetProcurementSupplierStat(ObjType.EditionName, ObjType.DbName,ObjType.STypeID_,ObjType.beginDate, ObjType.EndDate, ObjType.KTypeID_, ObjType.PTypeID_, ObjType.ETypeID_, ObjType.BTypeID_, ObjType.DTypeID_,Point,ObjType.CountNub,ObjType.LoginID,ObjType.NotZero));
        }
    }
}
