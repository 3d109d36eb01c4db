/*
 * Exposes web methods that take one JSON string, deserialize it into a request model and compare
 * its CodeWord with CodeWordCheck.getHardWare for the request's DbName before doing any work. When
 * the values match, each method passes the model's fields to a BLL class and returns that result
 * serialized as JSON. On a mismatch the methods return an empty string, a serialized Language
 * text, or a one-item ReturnList array, depending on the method. SubmitUserKaoQin also decodes up
 * to three Base64 photos and saves them as JPEG files under KaoQinImage. The relative paths of
 * those files are passed on with the record.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.IO;
using Model;
using BLL;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Imaging;
using Newtonsoft.Json;

namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 考勤
        /// <summary>
        /// 提交考勤
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交考勤")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitUserKaoQin(string BelratorValue)
        {
            // Malformed JSON makes DeserializeObject throw here, before any check; the literal
            // "null" yields a null Model, and the next line then throws.
            Model.JsonClass.SubmitUserKaoQin Model = (Model.JsonClass.SubmitUserKaoQin)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.SubmitUserKaoQin));
            // Nothing is saved or submitted unless the client's code word equals the value
            // computed for this DbName.
            if (Model.CodeWord == CodeWordCheck.getHardWare(Model.DbName))
            {
                List<Model.JsonClass.ReturnList> Lis = new List<Model.JsonClass.ReturnList>();
                try
                {
                    // The counter goes up by 4 for each image that gets far enough, so it becomes
                    // part of each file name. With all three images valid the names end in 984,
                    // 988 and 992. If Image1 fails to decode, the counter is not raised in its
                    // block, so Image2 gets 984.
                    int Onum = 980;
                    string ImgList = "";
                    string ImgList1 = "";
                    string ImgList2 = "";
                    //保存考勤图片
                    if (Model.Image1 != "")
                    {
                        // Any failure in decoding, creating the folder or saving is swallowed, so
                        // ImgList stays "" and the record is submitted without that photo. A null
                        // Image1 passes the test above, but FromBase64String then throws and lands
                        // here too.
                        try
                        {
                            byte[] arr = Convert.FromBase64String(Model.Image1);
                            MemoryStream ms = new MemoryStream(arr);
                            // Image.FromStream throws on bytes that are not a readable image,
                            // which also ends in the empty catch.
                            Bitmap img = (Bitmap)System.Drawing.Image.FromStream(ms);
                            // The folder is created on first use; CreateDirectory does nothing
                            // extra if another request created it in the meantime.
                            string str = HttpRuntime.AppDomainAppPath + "KaoQinImage";
                            //判断文件是否存在
                            if (!Directory.Exists(str))
                            {
                                DirectoryInfo dir = Directory.CreateDirectory(str);
                            }
                            Onum += 4;
                            // The path is built from the folder, the cleaned login name, the
                            // current time to the microsecond (yyyyMMddHHmmssffffff gives 20
                            // digits), Language("102"), the counter and ".jpg". The relative form
                            // is what gets stored in the record.
                            ImgList = "KaoQinImage/" + KaoQinImageUserPart(Model.LoginName) + DateTime.Now.ToString("yyyyMMddHHmmssffffff").Replace("-", "").Replace(":", "").Replace(" ", "") + Language("102") + Onum + ".jpg";
                            // The file is written under the physical application root, so the
                            // stored relative path resolves against that root.
                            img.Save(HttpContext.Current.Request.PhysicalApplicationPath + ImgList, ImageFormat.Jpeg);
                            img.Dispose();
                        }
                        catch
                        {

                        }
                    }
                    //下班图片1
                    if (Model.Image2 != "")
                    {
                        try
                        {
                            // Unlike the other two blocks, this one raises the counter before
                            // decoding, so a failed Image2 still uses up its number and Image3
                            // gets the next one.
                            Onum += 4;
                            byte[] arr = Convert.FromBase64String(Model.Image2);
                            MemoryStream ms = new MemoryStream(arr);
                            Bitmap img = (Bitmap)System.Drawing.Image.FromStream(ms);
                            string str = HttpRuntime.AppDomainAppPath + "KaoQinImage";
                            //判断文件是否存在
                            if (!Directory.Exists(str))
                            {
                                Directory.CreateDirectory(str);
                            }
                            string ImgNup = GenerateId();
                            // Same naming scheme as the first photo. The counter keeps two photos
                            // saved within the same microsecond from sharing a name.
                            ImgList1 = "KaoQinImage/" + KaoQinImageUserPart(Model.LoginName) + DateTime.Now.ToString("yyyyMMddHHmmssffffff").Replace("-", "").Replace(":", "").Replace(" ", "") + Language("102") + Onum + ".jpg";
                            img.Save(HttpContext.Current.Request.PhysicalApplicationPath + ImgList1, ImageFormat.Jpeg);
                            img.Dispose();
                        }
                        catch
                        {

                        }
                    }
                    //下班图片2
                    if (Model.Image3 != "")
                    {
                        try
                        {
                            byte[] arr = Convert.FromBase64String(Model.Image3);
                            MemoryStream ms = new MemoryStream(arr);
                            Bitmap img = (Bitmap)System.Drawing.Image.FromStream(ms);
                            string str = HttpRuntime.AppDomainAppPath + "KaoQinImage";
                            //判断文件是否存在
                            if (!Directory.Exists(str))
                            {
                                DirectoryInfo dir = Directory.CreateDirectory(str);
                            }
                            // Raised only after decoding succeeds and the folder exists, so a bad
                            // Image3 leaves the counter as it was.
                            Onum += 4;
                            string ImgNup = GenerateId();
                            ImgList2 = "KaoQinImage/" + KaoQinImageUserPart(Model.LoginName) + DateTime.Now.ToString("yyyyMMddHHmmssffffff").Replace("-", "").Replace(":", "").Replace(" ", "") + Language("102") + Onum + ".jpg";
                            img.Save(HttpContext.Current.Request.PhysicalApplicationPath + ImgList2, ImageFormat.Jpeg);
                            img.Dispose();
                        }
                        catch
                        {

                        }
                    }
                    BLL.Interface.Belrator_UserKaoQin FID = new BLL.Interface.Belrator_UserKaoQin();
                    // The three image paths go to the business layer in fixed order, Image1,
                    // Image2, Image3, and each is "" when its photo was missing or failed. The
                    // business layer's return value is serialized directly as the response.
                    return JsonConvert.SerializeObject(FID.SubmitUserKaoQin(Model.DbName, Model.EditionName, Model.LoginID, Model.SignType, Model.Longitude, Model.Latitude, Model.Address, Model.Distance, ImgList, ImgList1, ImgList2, Model.Say, Model.PhoneNum, Model.TeamID, Model.TimeID));
                }
                catch (Exception ex)
                {
                    Lis.Add(new Model.JsonClass.ReturnList() { Success = Language("102"), MsgType = Convert.ToString(ex), Detail = "" });
                }
            }
            // Reached when the code word check fails, and also after the catch above.
            return "";
        }

        /// <summary>
        /// 查询用户当天考勤状态接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询用户当天考勤状态接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserKaoQinState(string BelratorValue)
        {
            Model.JsonClass.GetUserKaoQinState Model = (Model.JsonClass.GetUserKaoQinState)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetUserKaoQinState));
            BLL.Interface.Belrator_UserKaoQin FID = new BLL.Interface.Belrator_UserKaoQin();
            // A mismatch returns an empty string rather than JSON, so the client has to handle a
            // blank body.
            if (Model.CodeWord != CodeWordCheck.getHardWare(Model.DbName))
            {
                return "";
            }
            else
                return JsonConvert.SerializeObject(FID.GetUserKaoQinState(Model.DbName, Model.LoginID, Model.TeamID));
        }
        /// <summary>
        /// 提交考勤说明接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "提交考勤说明接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string SubmitKaoQinSay(string BelratorValue)
        {
            Model.JsonClass.SubmitKaoQinSay Model = (Model.JsonClass.SubmitKaoQinSay)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.SubmitKaoQinSay));
            BLL.Interface.Belrator_UserKaoQin FID = new BLL.Interface.Belrator_UserKaoQin();
            List<Model.JsonClass.ReturnList> Lis = new List<Model.JsonClass.ReturnList>();
            // Here a mismatch is reported as a JSON array with one ReturnList whose Success is
            // Language("102") and whose other fields are empty.
            if (Model.CodeWord != CodeWordCheck.getHardWare(Model.DbName))
            {
                Lis.Add(new Model.JsonClass.ReturnList() { Success = Language("102"), MsgType = "", Detail = "" });
                return JsonConvert.SerializeObject(Lis);
            }
            else
                return JsonConvert.SerializeObject(FID.SubmitKaoQinSay(Model.DbName, Model.LoginID, Model.SignType, Model.SignID, Model.Say, Model.Date, Model.TimeID, Model.TeamID));
        }
        /// <summary>
        /// 查询用户当月考勤记录接口
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询用户当月考勤记录接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetUserKaoQinList(string BelratorValue)
        {
            Model.JsonClass.GetUserKaoQinList Model = (Model.JsonClass.GetUserKaoQinList)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetUserKaoQinList));
            BLL.Interface.Belrator_UserKaoQin FID = new BLL.Interface.Belrator_UserKaoQin();
            // With a valid code word, the date range, the filters and CountNub are passed through
            // unchanged to the business layer.
            if (Model.CodeWord != CodeWordCheck.getHardWare(Model.DbName))
            {
                return "";
            }
            else
                return JsonConvert.SerializeObject(FID.GetUserKaoQinList(Model.DbName, Model.LoginID, Model.BeginDate, Model.EndDate, Model.OneSelf, Model.UseID, Model.State, Model.TeamID, Model.CountNub));
        }
        /// <summary>
        /// 考勤图片文件名中的用户部分
        /// </summary>
        private static string KaoQinImageUserPart(object loginName)
        {
            // Convert.ToString gives "" for a null loginName, so the name part is simply empty.
            // Underscores and spaces are removed first, so "ab_c d" becomes "abcd".
            string name = Convert.ToString(loginName).Replace("_", "").Replace(" ", "");
            // Removes every character the file system rejects in a file name, including path
            // separators. A login name therefore cannot add folders to the path built in
            // SubmitUserKaoQin.
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c.ToString(), "");
            }
            return name;
        }
        #endregion

        #region 在线验证
        /// <summary>
        /// 登录--在线验证
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "登录--在线验证")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string Login(string BelratorValue)
        {
            Model.JsonClass.LoginRootObject Model = (Model.JsonClass.LoginRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.LoginRootObject));
            if (Model.CodeWord != CodeWordCheck.getHardWare(Model.DbName))
            {
                // The mismatch reply is Language("341") serialized as a JSON string, that is,
                // wrapped in quotes.
                return JsonConvert.SerializeObject(Language("341"));
            }
            else
            {
                BLL.Interface.LoginIF BLLA = new BLL.Interface.LoginIF();
                // Only the true/false outcome of the password check is used; no other user data is
                // returned.
                bool blame = BLLA.GetLogin(Model.DbName, Model.LoginID, Model.PassWord);
                // The success reply is not serialized. It is the boolean as "True" or "False"
                // placed between Language("600") and Language("601").
                return Language("600") + blame.ToString() + Language("601");
            }
        }
        #endregion


        #region 报表
        /// <summary>
        /// 费用报表
        /// </summary>
        /// <param name="BelratorValue"></param>
        /// <returns></returns>
        [WebMethod(Description = "费用报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetCostReport(string BelratorValue)
        {
            Model.JsonClass.GetCostReportRootObject Model = (Model.JsonClass.GetCostReportRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.GetCostReportRootObject));
            if (Model.CodeWord != CodeWordCheck.getHardWare(Model.DbName))
            {
                // As in Login, a code word mismatch returns Language("341") as a quoted JSON
                // string.
                return JsonConvert.SerializeObject(Language("341"));
            }
            else
            {
                BLL.Interface.GetCostReport BLLA = new BLL.Interface.GetCostReport();
                // All filter values, including the NotZero and HasDraft flags, go unchanged to
                // GetCostReport.GetList. Whatever list it returns is serialized as the response.
                return JsonConvert.SerializeObject(BLLA.GetList(Model.DbName, Model.EditionName, Model.STypeID_, Model.BeginDate, Model.EndDate, Model.ETypeID_, Model.ATypeID_, Model.CountNub, Model.LoginID, Model.NotZero,Model.HasDraft));
            }
        }
        #endregion


    }
}
