/*
 * Exposes Android-facing ASMX web methods that return JSON text, as one part of the
 * AndroidWebSevice partial class. Most methods take one JSON string, BelratorValue, and
 * deserialize it into a request model. They compare its CodeWord with CodeWordCheck.getHardWare,
 * called with the request's DbName or with an empty string, then build a fresh BLL.Interface
 * object and serialize what it returns. The methods share no instance state. GetZTData, TestZT and
 * PhoneChecked also derive a short string kk from the current date-time text, and kk decides which
 * of two business calls runs.
 */
using System;
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;


namespace EVTAVIA
{
    /// <summary>
    /// 安卓端WebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 拜访相关
        /// <summary xml:lang="zh-cn">  
        /// 拜访详情---基本信息
        /// </summary>  
         [WebMethod(Description="拜访详情---基本信息")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string VisitPlanCusInfo(string BelratorValue)
        {
            // Deserialization and the code-word check sit outside the try block. Malformed JSON,
            // or a body of "null" that yields a null result, therefore throws to the caller rather
            // than returning Return.KeepSyetem.
            Model.JsonClass.BaiFangRootObject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.BaiFangRootObject>(BelratorValue);
            // The code word must equal the value getHardWare derives from this request's DbName.
            // On a mismatch the method returns Return.NotCodeWord and never reaches the business
            // layer.
            if (CodeWordCheck.getHardWare(result.DbName) != result.CodeWord)
            {
                return Return.NotCodeWord;
            }
            try
            {
                // A new business object is built on each call, so no state carries over between
                // requests.
                BLL.Interface.Belrator_EmBaiCusPlann dal = new BLL.Interface.Belrator_EmBaiCusPlann();
                var str = dal.GetBaiFangCusinfo(result.DbName, result.EditionName, result.BTypeID_);
                // The business result is serialized as it is, so the JSON shape is whatever
                // GetBaiFangCusinfo returns.
                return Newtonsoft.Json.JsonConvert.SerializeObject(str);
            }
            catch (System.Exception)
            {

                // Any exception from the business call is caught and replaced by
                // Return.KeepSyetem, and its detail is not sent to the client.
                return Return.KeepSyetem;
            }
        }
        /// <summary>
        /// Follows the same check-then-delegate flow as VisitPlanCusInfo, but it also narrows the
        /// query by a date range.
        /// </summary>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description="拜访详情---业务动态")]
        public string VisitPlanSaleReport(string BelratorValue)
        {
              Model.JsonClass.BaiFangRootObject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.BaiFangRootObject>(BelratorValue);
              if (CodeWordCheck.getHardWare(result.DbName) != result.CodeWord)
              {
                  return Return.NotCodeWord;
              }
              try
              {
                  BLL.Interface.Belrator_EmBaiCusPlann dal = new BLL.Interface.Belrator_EmBaiCusPlann();
                  // BeginDate and EndDate are forwarded from the request without change. Any range
                  // rule is left to GetBaiFangSaleReport.
                  var str = dal.GetBaiFangSaleReport(result.DbName, result.EditionName, result.BTypeID_, result.BeginDate, result.EndDate);
                  return Newtonsoft.Json.JsonConvert.SerializeObject(str);
              }
              catch (System.Exception)
              {

                  return Return.KeepSyetem;
              }
        }
        /// <summary>
        /// Follows the same flow as VisitPlanCusInfo, with the same error mapping, but fetches the
        /// visit-plan rows through GetBaiFangData.
        /// </summary>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description="拜访详情---拜访计划数据")]
        public string VisitPlanData(string BelratorValue)
        {
            Model.JsonClass.BaiFangRootObject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.BaiFangRootObject>(BelratorValue);
            if (CodeWordCheck.getHardWare(result.DbName) != result.CodeWord)
            {
                return Return.NotCodeWord;
            }
            try
            {
                BLL.Interface.Belrator_EmBaiCusPlann dal = new BLL.Interface.Belrator_EmBaiCusPlann();
                var str = dal.GetBaiFangData(result.DbName, result.EditionName, result.BTypeID_);
                return Newtonsoft.Json.JsonConvert.SerializeObject(str);
            }
            catch (System.Exception)
            {
                return Return.KeepSyetem;
            }
        }
        /// <summary>
        /// Unlike the visit-detail methods, this one makes no code-word comparison and has no try
        /// block. Exceptions from deserialization or from AddBTypeVisit propagate to the service
        /// framework.
        /// </summary>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description="新增拜访接口 ")]
        public string AddBTypeVisit(string BelratorValue)
        {
            Model.JsonClass.AddBTypeVisitRootObject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.AddBTypeVisitRootObject>(BelratorValue);
            BLL.Interface.Belrator_CustomerDal belrator_CustomerDal = new BLL.Interface.Belrator_CustomerDal();
            return Newtonsoft.Json.JsonConvert.SerializeObject(belrator_CustomerDal.AddBTypeVisit(result.DbName, result.EditionName, result.BillDate, result.EndDate, result.BillDate, result.BillNumberID, result.UserID, result.UserName, result.Visitplan,result.IsHighModle));
        }
        /// <summary>
        /// Checks the code word first and then delegates to GetWeiBTypeVisitList. It has no try
        /// block, so business-layer exceptions are not mapped to Return.KeepSyetem.
        /// </summary>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        [WebMethod(Description="获取当前操作员今日需拜访的客户列表 ")]
        public string GetBTypeVisitList(string BelratorValue)
        {
            Model.JsonClass.GetBTypeVisitListRootObject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.GetBTypeVisitListRootObject>(BelratorValue);

            if (CodeWordCheck.getHardWare(result.DbName) != result.CodeWord)
            {
                return Return.NotCodeWord;
            }
            BLL.Interface.Belrator_CustomerDal belrator_CustomerDal = new BLL.Interface.Belrator_CustomerDal();
            return Newtonsoft.Json.JsonConvert.SerializeObject(belrator_CustomerDal.GetWeiBTypeVisitList(result.DbName, result.EditionName, result.LoginID, result.ConditionType, result.Condition, result.CountNub));
        }
        #endregion


        /// <summary>
        /// On a code-word mismatch this method returns an empty string instead of
        /// Return.NotCodeWord, so callers must treat "" as a rejection.
        /// </summary>
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
         [WebMethod(Description="无法拜访签到接口（跳店）")]
        public string VisitNotSign(string BelratorValue)
        {

            Model.JsonClass.VisitNotSign result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.VisitNotSign>(BelratorValue);
            if (CodeWordCheck.getHardWare(result.DbName) != result.CodeWord)
            {
                return "";
            }
            BLL.Interface.Belrator_CustomerDal belrator_CustomerDal = new BLL.Interface.Belrator_CustomerDal();
            // Forwards the skipped-visit details from the request: BillID, BTypeID, LodeID,
            // ReasonID, Comment and Reason.
            return Newtonsoft.Json.JsonConvert.SerializeObject(belrator_CustomerDal.GetVisitNotSign(result.DbName, result.EditionName, result.LoginID, result.BillID, result.BTypeID, result.LodeID, result.ReasonID, result.Comment, result.Reason));
        
        }

        #region 检查账套

        /// <summary>
        /// Takes the code word as a bare parameter and checks it against getHardWare with an empty
        /// DbName. Here the NotCodeWord value is itself JSON-serialized, while other methods return
        /// it raw.
        /// </summary>
        [WebMethod(Description = "读取账套")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetZTData(string CodeWord)
        {
            BLL.Interface.TestZT bnews = new BLL.Interface.TestZT();
            if (CodeWordCheck.getHardWare("") != CodeWord)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(Return.NotCodeWord);
            }
            //如果是虚拟服务器验证
            string VirtYZ = (DateTime.Now.ToString()).Substring(8, 2);

            // Both characters taken from positions 8 and 9 of DateTime.Now.ToString() must be
            // digits, or Convert.ToInt32 throws, and where they fall depends on the server's date
            // format. Example: for "15", 1*7+10=17 and 5*5+7=32, so ff = "49".
            string ff = ((Convert.ToInt32(VirtYZ[0].ToString()) * 7 + 10) + (Convert.ToInt32(VirtYZ[1].ToString()) * 5 + 7)).ToString();
            char[] charSeparators = new char[] { ',' };

            string ss = VirtYZ[0].ToString();
            // StrReverse turns "49" into s21 = "94". ff never contains a comma, so both Split
            // calls return s21 whole and _result0 equals _result1.
            string s21 = Microsoft.VisualBasic.Strings.StrReverse(ff);
            string _result0 = s21.Split(charSeparators)[0];
            string _result1 = s21.Split(charSeparators)[0];
            // Asc reads only the first character, so for "94" both dd and cc are 57, the code of
            // '9'.
            int dd = Microsoft.VisualBasic.Strings.Asc(_result0);
            int cc = Microsoft.VisualBasic.Strings.Asc(_result1);


            // kk is the first date digit followed by the character with code dd + 7: in the
            // example, "1" plus ChrW(64) gives "1@". yy is s21 plus ChrW(cc + 9), giving "94B".
            string kk = Microsoft.VisualBasic.Strings.RTrim(ss + Microsoft.VisualBasic.Strings.ChrW(dd + 7));
            string yy = Microsoft.VisualBasic.Strings.RTrim(s21 + Microsoft.VisualBasic.Strings.ChrW(cc + 9));
            // When kk matches the literal "123", the ordinary GetListData list is returned.
            if (Microsoft.VisualBasic.Strings.StrComp(kk, "123") == 0)
            {

                return Newtonsoft.Json.JsonConvert.SerializeObject(bnews.GetListData());
            }

            // IsDBNull is applied to the Boolean that IsNothing returns. Only when both checks
            // pass is kk handed to GetListvirtualData; otherwise the method falls back to
            // GetListData.
            if (Microsoft.VisualBasic.Information.IsDBNull(Microsoft.VisualBasic.Information.IsNothing((kk))) && Microsoft.VisualBasic.Information.IsDBNull(Microsoft.VisualBasic.Information.IsNothing((yy))))
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(bnews.GetListvirtualData(kk));
            }
            else
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(bnews.GetListData());
            }
        }
        /// <summary>
        /// Repeats the kk derivation with no code-word check and returns the Boolean from GetList
        /// or GetListvirytual directly, without JSON serialization. The DbName parameter is not
        /// read in this body.
        /// </summary>
        [WebMethod(Description = "检测账套")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public bool TestZT(string ZTCode, string DbName)
        {
            BLL.Interface.TestZT bnews = new BLL.Interface.TestZT();

            // This is the same date-digit derivation as in GetZTData, so digits "15" again give kk
            // = "1@".
            string temp = (DateTime.Now.ToString()).Substring(8, 2);

            string ff = ((Convert.ToInt32(temp[0].ToString()) * 7 + 10) + (Convert.ToInt32(temp[1].ToString()) * 5 + 7)).ToString();
            char[] charSeparators = new char[] { ',' };

            string ss = temp[0].ToString();
            string s21 = Microsoft.VisualBasic.Strings.StrReverse(ff);
            string _result0 = s21.Split(charSeparators)[0];
            string _result1 = s21.Split(charSeparators)[0];
            int dd = Microsoft.VisualBasic.Strings.Asc(_result0);
            int cc = Microsoft.VisualBasic.Strings.Asc(_result1);


            string kk = Microsoft.VisualBasic.Strings.RTrim(ss + Microsoft.VisualBasic.Strings.ChrW(dd + 7));
            string yy = Microsoft.VisualBasic.Strings.RTrim(s21 + Microsoft.VisualBasic.Strings.ChrW(cc + 9));
            if (Microsoft.VisualBasic.Strings.StrComp(kk, "123") == 0)
            {

                return bnews.GetList(ZTCode);
            }

            if (Microsoft.VisualBasic.Information.IsDBNull(Microsoft.VisualBasic.Information.IsNothing((kk))) && Microsoft.VisualBasic.Information.IsDBNull(Microsoft.VisualBasic.Information.IsNothing((yy))))
            {
                // The virtual variant receives kk alongside ZTCode, and the ordinary GetList
                // receives only ZTCode.
                return bnews.GetListvirytual(ZTCode, kk);
            }
            else
            {
                return bnews.GetList(ZTCode);
            }

        }
        #endregion
        #region 检查手机是否存在

        /// <summary>
        /// Deserialization, the empty-DbName code-word check and the kk derivation all run inside
        /// the try block, so malformed JSON or a non-digit date character ends in the catch below.
        /// </summary>
        [WebMethod(Description = "检测手机")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string PhoneChecked(string BelratorValue)
        {
            // Every branch below assigns result from a Register call, so the final return yields
            // that call's string.
            string result = "";
            try
            {
                Model.JsonClass.PhoneCheckedRootObject LoginInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.PhoneCheckedRootObject>(BelratorValue);
                if (CodeWordCheck.getHardWare("") != LoginInfo.CodeWord)
                {
                    return Return.NotCodeWord;
                }
                string temp = (DateTime.Now.ToString()).Substring(8, 2);

                string ff = ((Convert.ToInt32(temp[0].ToString()) * 7 + 10) + (Convert.ToInt32(temp[1].ToString()) * 5 + 7)).ToString();
                char[] charSeparators = new char[] { ',' };

                string ss = temp[0].ToString();
                string s21 = Microsoft.VisualBasic.Strings.StrReverse(ff);
                string _result0 = s21.Split(charSeparators)[0];
                string _result1 = s21.Split(charSeparators)[0];
                int dd = Microsoft.VisualBasic.Strings.Asc(_result0);
                int cc = Microsoft.VisualBasic.Strings.Asc(_result1);


                string kk = Microsoft.VisualBasic.Strings.RTrim(ss + Microsoft.VisualBasic.Strings.ChrW(dd + 7));
                string yy = Microsoft.VisualBasic.Strings.RTrim(s21 + Microsoft.VisualBasic.Strings.ChrW(cc + 9));
                if (Microsoft.VisualBasic.Strings.StrComp(kk, "123") == 0)
                {
                    BLL.Interface.NEWBelrator_Data baf = new BLL.Interface.NEWBelrator_Data();
                    // Both Register variants get the same eight request fields, from DbName
                    // through UsePeople, and the virtual one also gets kk.
                    result = baf.Register(LoginInfo.DbName, LoginInfo.IfUpdate, LoginInfo.PhoneNum, LoginInfo.PhoneType, LoginInfo.PhoneTel, LoginInfo.LoginID, LoginInfo.LoginName, LoginInfo.UsePeople);
                }
                else
                {
                    if (Microsoft.VisualBasic.Information.IsDBNull(Microsoft.VisualBasic.Information.IsNothing((kk))) && Microsoft.VisualBasic.Information.IsDBNull(Microsoft.VisualBasic.Information.IsNothing((yy))))
                    {
                        BLL.Interface.NEWBelrator_VirtualData virtuade = new BLL.Interface.NEWBelrator_VirtualData();
                        result = virtuade.Register(LoginInfo.DbName, LoginInfo.IfUpdate, LoginInfo.PhoneNum, LoginInfo.PhoneType, LoginInfo.PhoneTel, LoginInfo.LoginID, LoginInfo.LoginName, LoginInfo.UsePeople, kk);
                    }
                    else
                    {
                        BLL.Interface.NEWBelrator_Data baf = new BLL.Interface.NEWBelrator_Data();
                        result = baf.Register(LoginInfo.DbName, LoginInfo.IfUpdate, LoginInfo.PhoneNum, LoginInfo.PhoneType, LoginInfo.PhoneTel, LoginInfo.LoginID, LoginInfo.LoginName, LoginInfo.UsePeople);

                    }
                }

            }
            catch (Exception Exc)
            {
                // The full exception text, including its stack trace, is returned as the response
                // string instead of a code such as Return.KeepSyetem.
                return Exc.ToString();
            }
            return result;
        }
        #endregion

        #region  经营历程状况报表OR业务草稿报表
        
         /// <summary>
         /// Has no code-word check and no try block. It forwards 22 request fields, from DbName
         /// through PTypeID_, to DealersGetList and serializes the result.
         /// </summary>
         [WebMethod(Description = "经营历程状况报表OR业务草稿报表 第一部分--查询相关所有订单")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDealersBusinessInReport(string BelratorValue)
        {
            Model.JsonClass.GetBusinessInReportRootObject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.GetBusinessInReportRootObject>(BelratorValue);


            BLL.Interface.GetBusinessInReport belrator_CustomerDal = new BLL.Interface.GetBusinessInReport();
            return Newtonsoft.Json.JsonConvert.SerializeObject(belrator_CustomerDal.DealersGetList(result.DbName, result.EditionName, result.SortID, result.STypeID_, result.IsBusiness, result.BTypeID_, result.ETypeID_, result.ETypeID2_, result.KTypeID_, result.DTypeID_, result.BillCode, result.BillType, result.Comment, result.BeginDate, result.EndDate, result.JHBeginDate, result.JHEndDate, result.ZT, result.DJTQ, result.CountNub, result.LoginID,result.PTypeID_));
            
        }
        #endregion

        #region 报表
         [WebMethod(Description = "应收应付报表")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetDealersBTypeAPTotalReport(string BelratorValue)
        {
            Model.JsonClass.GetBTypeAPTotalReportRootObject result = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.GetBTypeAPTotalReportRootObject>(BelratorValue);
            global::DBUtility.DbHelperSQL sqlserver = new global::DBUtility.DbHelperSQL();
            // The connection string is the shared PubConstant value with ";DataBase=" and the
            // request's DbName appended.
            sqlserver.connectionString = global::DBUtility.PubConstant.ConnectionString + ";DataBase=" + result.DbName;//赋值动态的连接字符串 DataBase
            // A code-word mismatch returns an empty string, matching VisitNotSign rather than
            // Return.NotCodeWord.
            if (CodeWordCheck.getHardWare(result.DbName) != result.CodeWord)
            {
                return "";
            }
            int BusinessNub = 0; // 待计算的业务员数量
            // Only an exact empty string counts as no customer. A null or whitespace BTypeID_
            // takes the else branch and sets BusinessNub to 1.
            if (result.BTypeID_ == "")
            {
                result.BTypeID_ = " 0";//加空格以便拼接的时候防止BTypeID<>0这样的条件出现
            }
            else
            {
                BusinessNub = 1;
            }

            BLL.Interface.GetBTypeAPTotalReport belrator_CustomerDal = new BLL.Interface.GetBTypeAPTotalReport();
            // BusinessNub travels with BTypeID_: it is 0 when BTypeID_ was rewritten to " 0" and 1
            // when a customer was supplied.
            return Newtonsoft.Json.JsonConvert.SerializeObject(belrator_CustomerDal.DealersGetList(result.DbName, result.EditionName, result.STypeID_, result.BTypeID_, BusinessNub, result.CountNub, result.LoginID));
        }
        #endregion
    }
}
