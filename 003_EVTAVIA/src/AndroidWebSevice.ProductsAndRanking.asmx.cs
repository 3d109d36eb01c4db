/*
 * Exposes ASMX web methods for a mobile client that return JSON-formatted strings or booleans.
 * They cover push-device binding, product insert and update, sales rankings, password change,
 * customer network and communication records, reverse geocoding and visit planning. Most methods
 * first deserialize a BelratorValue JSON string into a Model.JsonClass root object. They then
 * compare the encoded code word with CodeWordCheck.getHardWare for the database name, and only on
 * a match map fields into a Model object or pass them to a BLL.Interface class. On a mismatch they
 * return early with a JSON-serialized empty string, a plain empty string or false, depending on
 * the method. Each method that uses a BLL creates its own instance per call, and the shown methods
 * keep nothing between calls.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using System.Xml;
using System.Net;
using System.IO;
using Newtonsoft.Json;
namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 推送
        /// <summary>
        /// Binds a push device to a login: the record is inserted or updated depending on whether
        /// the BLL reports that it already exists.
        /// </summary>
        [WebMethod(Description = "推送设备绑定")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string Pigeon(string BelratorValue)
        {
            // Deserialization happens before the code word check because the code word and
            // database name are inside the JSON payload itself, not separate parameters.
            Model.JsonClass.PigeonRootObject _obj = (Model.JsonClass.PigeonRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.PigeonRootObject));
            bool issuccess = false;
            // Gate used throughout the class: the encoded code word must equal the value
            // getHardWare returns for the same database name, otherwise nothing is written.
            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                // Rejection yields the JSON text of an empty string (two quote characters), which
                // differs from the plain string the success branch returns.
                return JsonConvert.SerializeObject("");
            }
            else
            {
                #region 参数
                Model.Pigeon _model = new Model.Pigeon();
                _model.IMIE = _obj.Imie;
                _model.AccessId = _obj.AccessId;
                _model.SecretKey = _obj.SecretKey;
                _model.DeviceToken = _obj.DeviceToken;
                _model.LoginId = _obj.LoginID;
                _model.LoginName = _obj.LoginName;
                _model.TAG = _obj.Tag;
                // The bind date is today's server date, formatted as year-month-day with no time
                // part.
                _model.Logindate = DateTime.Now.ToString("yyyy-MM-dd");
                #endregion

                #region 开始操作
                BLL.Interface.Pigeon _BLLPigeon = new BLL.Interface.Pigeon();
                // Exists decides between Update and AddPigeon, so repeated calls for the same
                // device update the row instead of adding another, as far as Exists matches it.
                if (_BLLPigeon.Exists(_obj.DbName, _model))
                {
                    issuccess = _BLLPigeon.Update(_obj.DbName, _model);
                }
                else
                {
                    issuccess = _BLLPigeon.AddPigeon(_obj.DbName, _model);
                }
                #endregion

                // Not JSON: the boolean is concatenated as text, so a successful write returns
                // "successTrue提示" and a failed one returns "successFalse提示".
                return "success" + issuccess.ToString() + "提示";
            }
        }
        #endregion

        #region 商品
        /// <summary>
        /// 新增商品
        /// </summary>
        [WebMethod(Description = "新增商品信息")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string InsertPtype(string DBname, string BelratorValue, string CodeWord)
        {
            // Unlike the JSON-payload methods, the database name and code word arrive as separate
            // parameters, and BelratorValue is passed on unparsed for the BLL to interpret.
            if (CodeWordEncrypt.Encode(CodeWord) != CodeWordCheck.getHardWare(DBname))
            {
                return JsonConvert.SerializeObject("");
            }
            else
            {
                try
                {
                    // The BLL receives the raw JSON string, so the shape of the product payload is
                    // defined there, not in this method.
                    BLL.Interface.InsertPtype BLL = new BLL.Interface.InsertPtype();
                    return JsonConvert.SerializeObject(BLL.GetList(DBname, BelratorValue));
                }
                catch (Exception e)
                {
                    // Any exception from the BLL is swallowed and reported the same way as a
                    // failed code word check, so callers cannot tell the two apart.
                    return JsonConvert.SerializeObject("");
                }
            }
        }
        /// <summary>
        /// 修改商品
        /// </summary>
        [WebMethod(Description = "修改商品信息")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpdatePtype(string DBname, string BelratorValue, string CodeWord)
        {
            if (CodeWordEncrypt.Encode(CodeWord) != CodeWordCheck.getHardWare(DBname))
            {
                return JsonConvert.SerializeObject("");
            }
            else
            {
                try
                {
                    BLL.Interface.InsertPtype BLL = new BLL.Interface.InsertPtype();
                    // Uses the same BLL class as InsertPtype, but its UpdatePtype method, with the
                    // same error and rejection handling.
                    return JsonConvert.SerializeObject(BLL.UpdatePtype(DBname, BelratorValue));
                }
                catch (Exception e)
                {
                    return JsonConvert.SerializeObject("");
                }
            }
        }
        #endregion

        #region 服装商品
        /// <summary>
        /// 修改商品
        /// </summary>
        [WebMethod(Description = "修改商品信息 服装")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string FZUpdatePtype(string DBname, string BelratorValue, string CodeWord)
        {
            if (CodeWordEncrypt.Encode(CodeWord) != CodeWordCheck.getHardWare(DBname))
            {
                return JsonConvert.SerializeObject("");
            }
            else
            {
                try
                {
                    BLL.Interface.InsertPtype BLL = new BLL.Interface.InsertPtype();
                    // The clothing variant differs from UpdatePtype only in calling UpdatePtypeFZ
                    // on the BLL.
                    return JsonConvert.SerializeObject(BLL.UpdatePtypeFZ(DBname, BelratorValue));
                }
                catch (Exception e)
                {
                    return JsonConvert.SerializeObject("");
                }
            }
        }
        #endregion

        #region 销售排行
        /// <summary>
        /// 销售排行榜今日
        /// </summary>
        [WebMethod(Description = "销售排行榜今日")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetTodaySaleInfo(string BelratorValue)
        {
            // The payload is parsed and handed straight to the BLL, with no code word comparison
            // and no try/catch, so a parse or BLL exception propagates to the ASMX runtime.
            Model.JsonClass.GetTodaySaleInfoRootObject _obj = (Model.JsonClass.GetTodaySaleInfoRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetTodaySaleInfoRootObject));

            BLL.Interface.GetSaleInfo BLL = new BLL.Interface.GetSaleInfo();
            // Passes the start and end type IDs and Cmode through unchanged; the today-only date
            // range is chosen by the BLL method, not here.
            return JsonConvert.SerializeObject(BLL.GetTodaySaleInfo(_obj.DbName, _obj.EditionName, _obj.STypeID_, _obj.Cmode, _obj.ETypeID_));
        }
        /// <summary>
        /// 销售排行榜本月
        /// </summary>
        [WebMethod(Description = "销售排行榜本月")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetMonthSaleInfo(string BelratorValue)
        {
            Model.JsonClass.GetTodaySaleInfoRootObject _obj = (Model.JsonClass.GetTodaySaleInfoRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetTodaySaleInfoRootObject));

            BLL.Interface.GetSaleInfo BLL = new BLL.Interface.GetSaleInfo();
            // Shares the same payload type as GetTodaySaleInfo; only the BLL method, and so the
            // month period, differs.
            return JsonConvert.SerializeObject(BLL.GetMonthSaleInfo(_obj.DbName, _obj.EditionName, _obj.STypeID_, _obj.Cmode, _obj.ETypeID_));
        }

        [WebMethod(Description = "销售排行榜")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetSaleTopDataList(string BelratorValue)
        {
            Model.JsonClass.GetSaleTopDataListRootObject _obj = (Model.JsonClass.GetSaleTopDataListRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetSaleTopDataListRootObject));

            // The general ranking does check the code word from the payload before querying.
            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                return JsonConvert.SerializeObject("");
            }
            else
            {
                BLL.Interface.GetSaleInfo BLL = new BLL.Interface.GetSaleInfo();
                // SortID and DateType, which the today and month variants lack, let the client
                // choose ordering and period in one call, along with the login ID.
                return JsonConvert.SerializeObject(BLL.GetSaleTopDataLists(_obj.DbName, _obj.EditionName, _obj.LoginID, _obj.STypeID_, _obj.Cmode, _obj.ETypeID_, _obj.SortID,_obj.DateType));
            }


        }


        [WebMethod(Description = "修改密码")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string LogUpdatePwd(string BelratorValue)
        {
            Model.JsonClass.LogUpdatePwdRootObject _obj = (Model.JsonClass.LogUpdatePwdRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.LogUpdatePwdRootObject));

            // On a mismatch the password is left unchanged and a serialized empty string is
            // returned.
            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                return JsonConvert.SerializeObject("");
            }
            else
            {
                BLL.Interface.LoginIF BLL = new BLL.Interface.LoginIF();
                string rslt = BLL.UpdatePassword(_obj.DbName, _obj.LoginID, _obj.OldPassWord, _obj.NewPassWord);

                // The BLL's result string is returned as is, not passed through JsonConvert, so
                // its format is whatever UpdatePassword produces.
                return rslt;
            }
        }


        #endregion





        #region 我的客户网增加
        [WebMethod(Description = "我的客户网")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public bool MyCustomerNetwork(string BelratorValue)
        {
            // Returns a plain boolean rather than a JSON string: false both for a rejected code
            // word and for an insert that affects no rows.
            Model.JsonClass.MyCustomerNetworkRootObject _obj = (Model.JsonClass.MyCustomerNetworkRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.MyCustomerNetworkRootObject));

            bool flag = false;
            // flag stays false on this path; the early return makes the rejection explicit.
            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                return false;
            }
            else
            {
                Model.MyCustomerNetwork _model = new Model.MyCustomerNetwork();
                BLL.Interface.MyCustomerNetworkBLL _BLLPigeon = new BLL.Interface.MyCustomerNetworkBLL();
                _model.BillNumberID = _obj.BillNumberID;
                _model.LoginID = _obj.LoginID;
                _model.LoginName = _obj.LoginName;
                _model.CustomID = _obj.CustomID;
                _model.CustomName = _obj.CustomName;
                _model.Tel = _obj.Tel;
                _model.Person = _obj.Person;
                // The payload's TypeID is stored in the model's TypeName field.
                _model.TypeName = _obj.TypeID;
                _model.Address = _obj.Address;
                _model.Longitude = _obj.Longitude;
                _model.Latitude = _obj.Latitude;
                _model.Comment = _obj.Comment;
                // New customer records start neither deleted nor stopped, stored as the string "0"
                // for both flags.
                _model.Deleted = "0";
                _model.Isstop = "0";

                // Add is expected to return an affected-row count or ID; any positive value
                // becomes true, so 1 gives true and 0 gives false.
                flag = _BLLPigeon.Add(_obj.DbName, _model) > 0 ? true : false;

                return flag;
            }



        }
        #endregion

        #region 客户沟通记录

        [WebMethod(Description = "客户沟通记录")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public bool MyCustomerCommunicate(string BelratorValue)
        {
            // Uses the same BLL class as MyCustomerNetwork, with its MyCustomerCommunicateAdd
            // method.
            Model.JsonClass.MyCustomerCommunicateRootObject _obj = (Model.JsonClass.MyCustomerCommunicateRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.MyCustomerCommunicateRootObject));


            bool flag = false;
            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                return false;
            }
            else
            {
                Model.MyCustomerCommunicate _model = new Model.MyCustomerCommunicate();
                BLL.Interface.MyCustomerNetworkBLL _BLLPigeon = new BLL.Interface.MyCustomerNetworkBLL();
                _model.LoginID = _obj.LoginID;
                _model.CusName = _obj.CustomName;
                _model.Person = _obj.Person;
                // The payload's phone field is the lowercase tel property, unlike the other
                // payload fields.
                _model.Tel = _obj.tel;
                _model.Content = _obj.Content;
                // The communication date is set on the server to today's date, so a client cannot
                // backdate a record.
                _model.Date = DateTime.Now.ToString("yyyy-MM-dd");
                flag = _BLLPigeon.MyCustomerCommunicateAdd(_obj.DbName, _model) > 0 ? true : false;

                return flag;
            }
            
           
        }
        #endregion

    
        #region 根据经纬度获取位置
        /// <summary>
        /// 测试--根据经纬度获取地址
        /// </summary>
        [WebMethod(Description = "测试--根据经纬度获取地址")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetAddress(string lng, string lat)
        {
            try
            {
                // Builds a reverse-geocoding request asking for XML output; latitude comes before
                // longitude in the location parameter, the reverse of this method's parameter
                // order.
                string strURL = string.Concat(new string[] { "http://api.map.baidu.com/geocoder/v2/?output=xml&ak=YOUR_BAIDU_AK&location=", lat, ",", lng, "&coord_type=bd09ll" });
                WebRequest wReq = WebRequest.Create(strURL);
                // The request is sent as POST with a body taken from an empty XmlDocument; the
                // coordinates travel only in the query string.
                wReq.Method = "POST";
                XmlDocument doc = new XmlDocument();
                string strXml = doc.OuterXml;
                byte[] bArr = System.Text.Encoding.UTF8.GetBytes(strXml);
                Stream s = wReq.GetRequestStream();
                s.Write(bArr, 0, bArr.Length);
                s.Close();
                // The response is read whole as UTF-8 and then parsed as XML; a network, parse or
                // missing-node error falls through to the catch below.
                WebResponse wResul = wReq.GetResponse();
                Stream responseStream = wResul.GetResponseStream();
                StreamReader objStreamReader = new StreamReader(responseStream, System.Text.Encoding.GetEncoding("utf-8"));
                string result = objStreamReader.ReadToEnd();
                XmlDocument doc2 = new XmlDocument();
                doc2.LoadXml(result);
                // Only a status element of "0" is treated as success; any other status yields the
                // fallback message.
                string strResult = doc2.DocumentElement.SelectSingleNode("status").InnerText.ToString();
                string strd = "";
                if (strResult == "0")
                {
                    XmlNodeList nodes = doc2.DocumentElement.SelectNodes("result");
                    if (nodes.Count > 0)
                    {
                        // InnerText of the first result element concatenates the text of all its
                        // child nodes, so the caller gets one string without element boundaries.
                        return nodes[0].InnerText.ToString();
                    }
                    strd = "地址暂时无法获取";
                    return strd;
                }
                strd = "地址暂时无法获取";
                return strd;
            }
            catch (Exception Ex)
            {
               // Every failure, including timeouts and malformed XML, returns the same Chinese
               // message instead of an error.
               return "地址暂时无法获取";
            }
           
        }
        #endregion


        #region 检测版本
        /// <summary>
        /// 测试用
        /// </summary>
         [WebMethod(Description = "测试")]
         [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
         public string text(String aa)
        {
            // Echoes the input inside a one-field JSON object built by concatenation; for aa = "x"
            // the result is {"aa":"x"}.
            return "{\"aa\":\"" + aa + "\"}";
        }

        /// <summary>
        /// 检查版本
        /// </summary>
         [WebMethod(Description = "检测版本")]
         [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
         public string TestVersion(string DbName)
        {
            // Takes the database name directly and returns the BLL's string unchanged, with no
            // code word check.
            BLL.Interface.TestVersion TestVersion = new BLL.Interface.TestVersion();
            return TestVersion.GetList(DbName);
        }
        #endregion

        #region 拜访
        /// <summary>
        /// 拜访规划
        /// </summary>
        [WebMethod(Description = "拜访规划")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string VisitPlan(string BelratorValue)
        {
            Model.JsonClass.VisitPlanRootObject _obj = (Model.JsonClass.VisitPlanRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.VisitPlanRootObject));

            // This rejection returns a plain empty string, not a serialized one.
            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                return "";
            }
            else
            {
                BLL.Interface.Belrator_EmBaiCusPlann BLL = new BLL.Interface.Belrator_EmBaiCusPlann();
                // The second argument is passed as a literal empty string; every other value comes
                // from the payload, including the VisitPlan content itself.
                return BLL.VisitPlan(_obj.DbName, "", _obj.LoginID, _obj.LoginName, _obj.BillDate, _obj.BillNumberID, _obj.Name, _obj.Comment, _obj.VisitPlan);
            }
        }

        /// <summary>
        /// 读取已拜访，未拜访
        /// </summary>
        [WebMethod(Description = "读取已拜访，未拜访")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetEmpVisitData(string BelratorValue)
        {
            Model.JsonClass.GetEmpVisitDataRootObject _obj = (Model.JsonClass.GetEmpVisitDataRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetEmpVisitDataRootObject));


            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                return "";
            }
            else
            {
                try
                {
                    BLL.Interface.Belrator_EmBaiCusPlann bll = new BLL.Interface.Belrator_EmBaiCusPlann();

                    // Returns visited and not-yet-visited data for one login within BeginDate to
                    // EndDate, filtered by BTypeID_ and limited by CountNub as the BLL interprets
                    // it.
                    return JsonConvert.SerializeObject(bll.GetAllBaifangData(_obj.DbName, _obj.EditionName, _obj.LoginID, _obj.BeginDate, _obj.EndDate, _obj.BTypeID_, _obj.CountNub));
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 拜访率
        /// </summary>
        [WebMethod(Description = "拜访率")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetVisitLV(string BelratorValue)
        {
            // Reuses the GetEmpVisitData payload type, but only the database name, edition, login
            // and date range are read from it.
            Model.JsonClass.GetEmpVisitDataRootObject _obj = (Model.JsonClass.GetEmpVisitDataRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetEmpVisitDataRootObject));

            if (CodeWordEncrypt.Encode(_obj.CodeWord) != CodeWordCheck.getHardWare(_obj.DbName))
            {
                return "";
            }
            else
            {
                try
                {
                    BLL.Interface.Belrator_EmBaiCusPlann BLL = new BLL.Interface.Belrator_EmBaiCusPlann();

                    // The visit rate for the login over the date range is serialized as JSON; any
                    // BLL exception becomes a plain empty string.
                    return JsonConvert.SerializeObject(BLL.GetBaiFangLv(_obj.DbName, _obj.EditionName, _obj.LoginID, _obj.BeginDate, _obj.EndDate));
                }
                catch (Exception e)
                {
                    return "";
                }
            }
        }
        #endregion
    }
}
