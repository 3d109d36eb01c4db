/*
 * Exposes JSON-string web methods for a mobile client: customer edits with up to three photos,
 * customer address uploads, a customer photo lookup, and adding or listing plan and daily records.
 * Each method deserializes the single BelratorValue string into a request object. It then either
 * writes files and calls an AddBtypeBLL method, or checks CodeWord against
 * CodeWordCheck.getHardWare(DbName) before calling a Plan or Daily business object. Both private
 * helpers support these paths: EnsureInImageFolder confines photo paths and EscapeSql doubles
 * quotes in values pasted into GetPlan's SQL text.
 */
using BLL;
using BLL.Interface;
using DBUtility;
using Model;
using Model.JsonClass;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Data;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region 7.1的客户修改
        /// <summary>
        /// 上传客户参数和图片
        /// </summary>
        [WebMethod(Description = "7.1的客户修改")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpdateBType(string BelratorValue)
        {
            AddBtypeBLL abll = new AddBtypeBLL();
            // Image1, Image2 and Image3 are handled by three identical blocks; an empty or missing
            // image leaves its pathSample as "" and that empty path is still passed to UploadData.
            UpdateBTypeRootObject up = JsonConvert.DeserializeObject<UpdateBTypeRootObject>(BelratorValue);
            Boolean result = false;
            string pathSample1 = "";
            string pathSample2 = "";
            string pathSample3 = "";
            if (!string.IsNullOrEmpty(up.Image1)) 
            {
                // Convert.FromBase64String throws FormatException on malformed base64, and
                // Image.FromStream throws if the bytes are not a readable image, so a bad photo
                // aborts the whole call before UploadData.
                byte[] bytes = Convert.FromBase64String(up.Image1);
                MemoryStream objStream = new MemoryStream(bytes);
                System.Drawing.Bitmap myimage = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(objStream);
                string path = PubConstant.GetConnectionString("ImageFilePath");//获取你本地的地址，如D:\\
                // The IMG folder is only created when the WebOrApp setting is 2; otherwise it must
                // already exist or the JPEG save below fails.
                if (PubConstant.GetConnectionStringInt("WebOrApp") == 2)
                {                        
                    if (Directory.Exists(path + "/System/UploadFiles/IMG") == false)
                    {
                        DirectoryInfo thisTmpPath = Directory.CreateDirectory(path + "/System/UploadFiles/IMG");//创建文件夹
                    }
                }

                // Path.Combine with one argument returns it unchanged, and no separator follows
                // the yyyyMMdd stamp, so the day stamp becomes the start of the file name, not a
                // subfolder.
                pathSample1 = System.IO.Path.Combine(path + "/System/UploadFiles/IMG/" + (up.LoginID + "_" + DateTime.Now.ToString("yyyyMMdd")));
                string enmpty = abll.Trim(up.BTypeName);
                DateTime dt = DateTime.Now;
                // The name is LoginID, "_", the day stamp, LoginID again, "_", an 18-digit
                // yyyyMMddHHmmssffff stamp, the trimmed BTypeName and ".JPG". For LoginID "7" and
                // BTypeName "Shop A", it is "7_" + day + "7_" + 18 digits + the Trim result +
                // ".JPG".
                pathSample1 += "" + up.LoginID + "" + "_" + new DateTime(dt.Ticks).ToString("yyyyMMddHHmmssffff") + "" + enmpty + "" + ".JPG";
                // Must run before Save: BTypeName ends up inside the file name, so this rejects
                // any combination that resolves outside the IMG folder.
                EnsureInImageFolder(path, pathSample1);
                // The bitmap is always re-encoded as JPEG, whatever format the uploaded bytes
                // used.
                myimage.Save(pathSample1, System.Drawing.Imaging.ImageFormat.Jpeg);
                objStream.Dispose();
            }
            if (!string.IsNullOrEmpty(up.Image2))
            {
                byte[] bytes = Convert.FromBase64String(up.Image2);
                MemoryStream objStream = new MemoryStream(bytes);
                System.Drawing.Bitmap myimage = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(objStream);
                string path = PubConstant.GetConnectionString("ImageFilePath");//获取你本地的地址，如D:\\
                if (PubConstant.GetConnectionStringInt("WebOrApp") == 2)
                {
                    if (Directory.Exists(path + "/System/UploadFiles/IMG") == false)
                    {
                        DirectoryInfo thisTmpPath = Directory.CreateDirectory(path + "/System/UploadFiles/IMG");//创建文件夹
                    }
                }

                pathSample2 = System.IO.Path.Combine(path + "/System/UploadFiles/IMG/" + (up.LoginID + "_" + DateTime.Now.ToString("yyyyMMdd")));
                string enmpty = abll.Trim(up.BTypeName);
                DateTime dt = DateTime.Now;
                pathSample2 += "" + up.LoginID + "" + "_" + new DateTime(dt.Ticks).ToString("yyyyMMddHHmmssffff") + "" + enmpty + "" + ".JPG";
                EnsureInImageFolder(path, pathSample2);
                myimage.Save(pathSample2, System.Drawing.Imaging.ImageFormat.Jpeg);
                objStream.Dispose();
            }
            if (!string.IsNullOrEmpty(up.Image3))
            {
                byte[] bytes = Convert.FromBase64String(up.Image3);
                MemoryStream objStream = new MemoryStream(bytes);
                System.Drawing.Bitmap myimage = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(objStream);
                string path = PubConstant.GetConnectionString("ImageFilePath");//获取你本地的地址，如D:\\
                if (PubConstant.GetConnectionStringInt("WebOrApp") == 2)
                {
                    if (Directory.Exists(path + "/System/UploadFiles/IMG") == false)
                    {
                        DirectoryInfo thisTmpPath = Directory.CreateDirectory(path + "/System/UploadFiles/IMG");//创建文件夹
                    }
                }

                pathSample3 = System.IO.Path.Combine(path + "/System/UploadFiles/IMG/" + (up.LoginID + "_" + DateTime.Now.ToString("yyyyMMdd")));
                string enmpty = abll.Trim(up.BTypeName);
                DateTime dt = DateTime.Now;
                pathSample3 += "" + up.LoginID + "" + "_" + new DateTime(dt.Ticks).ToString("yyyyMMddHHmmssffff") + "" + enmpty + "" + ".JPG";
                EnsureInImageFolder(path, pathSample3);
                myimage.Save(pathSample3, System.Drawing.Imaging.ImageFormat.Jpeg);
                objStream.Dispose();
            }
            // Requires UpdateReason to be non-null; every "##" pair in it is turned into "//"
            // before it is stored.
            up.UpdateReason = up.UpdateReason.Replace("##", "//");

            // Receives the three saved file paths (or "") along with the request fields; its
            // boolean result is returned JSON-serialized.
            result = abll.UploadData(up.DbName, up.EditionName, up.BTypeID_, up.LoginID, up.Address, up.NewAddress, up.UpdateReason, up.Person, up.Mobile, pathSample1, pathSample2, pathSample3, up.Longitude, up.Latitude, up.Distance, up.LineID, up.LineName, up.BTypeName, up.Tel, up.PriceType, up.ClassID, up.AreaID, up.VisitDay, up.ETypeID, up.ARCredit, up.LevelID);

            return Common.JsonHelper.ToJson(result);
        }
        #endregion
        /// <summary>
        /// 修改客户地址
        /// </summary>
        [WebMethod(Description = "提交客户新旧地址")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string FZUploadBtypeAddress(string BelratorValue)
        {
            AddBtypeBLL bll = new AddBtypeBLL();
            FZUploadBtypeDataRootObject b = JsonConvert.DeserializeObject<FZUploadBtypeDataRootObject>(BelratorValue);
            global::DBUtility.DbHelperSQL dbs = new DbHelperSQL();
            // Builds a per-request connection string by replacing the configured ConnStr1 text
            // inside the base connection string with the caller's DbName.
            dbs.connectionString = PubConstant.ConnectionString.Replace(PubConstant.GetConnectionString("ConnStr1"), b.DbName);
            string result = "";
            // The string from fzUploadData is returned as-is, not passed through JsonHelper.
            result = bll.fzUploadData(b.DbName, b.EditionName, b.BTypeID_, b.LoginID, b.Address, b.Person, b.Mobile, b.BTypeName, b.Phone, b.Comment,b.PriceTypeid,b.UserCode);
            return result;
        }



        /// <summary>
        /// 查看客户门头照片
        /// </summary>
        [WebMethod(Description = "查看客户门头照片")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string LookBtypeImage(string BelratorValue)
        {
            // Deserialization sits outside the try, so malformed JSON throws to the caller instead
            // of producing "fail".
            LookBtypeImageRootObject look = JsonConvert.DeserializeObject<LookBtypeImageRootObject>(BelratorValue);
            DbHelperSQL db = new DbHelperSQL();
            db.connectionString = PubConstant.ConnectionString.Replace(PubConstant.GetConnectionString("ConnStr1"), look.DbName);
            try
            {
                AddBtypeBLL adb = new AddBtypeBLL();
               return Common.JsonHelper.ToJson(adb.GetData(look.DbName,look.BTypeID_));
            }
            catch (Exception)
            {
                // Any exception from GetData or from serializing its result is reported only as
                // the plain text "fail".
                return "fail";
            }  
        }


        #region 添加日志（新增加）
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "添加日志")]
        public string AddPlan(string BelratorValue)
        {
                AddPlanRootObject F = JsonConvert.DeserializeObject<AddPlanRootObject>(BelratorValue);
                BLL.Interface.Plan bll = new BLL.Interface.Plan();
                Model.Plan model = new Model.Plan();
                model.EmployeeID = F.LoginID;
                model.EmployeeName = F.LoginName;
                model.DepartmentID = F.DepartmentID;
                model.DepartmentName = F.DepartmentName;
                model.Theme = F.Theme;
                // DateTime.Parse throws on an unparsable Time, and this happens before the
                // CodeWord check.
                model.Time = DateTime.Parse(F.Time);
                model.Content = F.Content;
                model.CustomerID = F.CustomerID;
                model.CustomerName = F.CustomerName;
                model.obligate = F.obligate;
                model.obligate1 = F.obligate1;               
                string result = string.Empty;
                // A CodeWord mismatch returns "fail" run through JsonHelper, while the Add branch
                // returns raw "success" or "fail"; success means Add returned a positive number.
                if (F.CodeWord != CodeWordCheck.getHardWare(F.DbName))
                {
                    return Common.JsonHelper.ToJson("fail");
                }
                else
                    return bll.Add(F.DbName, model) > 0 ? "success" : "fail";
        }
        #endregion

        #region 添加计划
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "添加计划")]
        public string AddDaily(string BelratorValue)
        {
                // Same flow as AddPlan, plus PlanTime copied as given; Time must parse or the call
                // throws before the CodeWord check.
                AddDailyRootObject F = JsonConvert.DeserializeObject<AddDailyRootObject>(BelratorValue);
                global::DBUtility.DbHelperSQL dbs = new DbHelperSQL();
                dbs.connectionString = PubConstant.ConnectionString.Replace(PubConstant.GetConnectionString("ConnStr1"), F.DbName);
                BLL.Interface.Daily bll = new BLL.Interface.Daily();
                Model.Daily model = new Model.Daily();
                model.EmployeeID = F.LoginID;
                model.EmployeeName = F.LoginName;
                model.DepartmentID = F.DepartmentID;
                model.DepartmentName = F.DepartmentName;
                model.Theme = F.Theme;
                model.Time = DateTime.Parse(F.Time);
                model.PlanTime = F.PlanTime;
                model.Content = F.Content;
                model.CustomerID = F.CustomerID;
                model.CustomerName = F.CustomerName;
                model.obligate = F.obligate;
                model.obligate1 = F.obligate1;
                string result = string.Empty;
                // Nothing is written unless CodeWord equals the value getHardWare returns for this
                // DbName.
                if (F.CodeWord != CodeWordCheck.getHardWare(F.DbName))
                {
                    return Common.JsonHelper.ToJson("fail");
                }
                else
                    return bll.Add(F.DbName, model) > 0 ? "success" : "fail";
        }
        #endregion

        #region 查看日志（新增加）
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        [WebMethod(Description = "获取日志")]
        public string GetPlan(string BelratorValue)
        {

            GetPlanRootObject GP = JsonConvert.DeserializeObject<GetPlanRootObject>(BelratorValue);

            global::DBUtility.DbHelperSQL dbs = new DbHelperSQL();
            dbs.connectionString = PubConstant.ConnectionString.Replace(PubConstant.GetConnectionString("ConnStr1"), GP.DbName);

            BLL.Interface.Plan bll = new BLL.Interface.Plan();
            string strSql = string.Empty;
            // The query is only built once CodeWord matches; a mismatch returns JSON "fail".
            if (GP.CodeWord != CodeWordCheck.getHardWare(GP.DbName))
            {
                return Common.JsonHelper.ToJson("fail");
            }
            else
            {

                // BeginDate and EndDate are both inclusive bounds compared against Time as text,
                // and rows whose Status equals '已删除' are excluded.
                strSql = "select * from PlanView where Time>= '" + EscapeSql(GP.BeginDate) + "' and  Time<= '" + EscapeSql(GP.EndDate) + "' and Status<>'已删除'";
                // An empty or "-1" LoginID or CustomerID adds no filter; for LoginID "-1" and
                // CustomerID "C01", only "AND CustomerID = 'C01'" is appended.
                if (!string.IsNullOrEmpty(GP.LoginID) && GP.LoginID.Trim() != "-1")
                {
                    strSql = strSql + " AND EmployeeID = '" + EscapeSql(GP.LoginID) + "' ";
                }
                if (!string.IsNullOrEmpty(GP.CustomerID) && GP.CustomerID.Trim() != "-1")
                {
                    strSql = strSql + " AND CustomerID = '" + EscapeSql(GP.CustomerID) + "' ";
                }
                // The complete WHERE text goes to GetModelList, and the resulting list is
                // JSON-serialized.
                return Common.JsonHelper.ToJson(bll.GetModelList(GP.DbName,strSql));
            }
        }
        #endregion

        /// <summary>
        /// Throws ArgumentException when filePath, after full normalization, does not lie under
        /// path/System/UploadFiles/IMG/.
        /// </summary>
        private static void EnsureInImageFolder(string path, string filePath)
        {
            // GetFullPath resolves "." and ".." segments and unifies separators, so a name like
            // "x/../../other.JPG" is compared by where it actually points.
            string folder = System.IO.Path.GetFullPath(path + "/System/UploadFiles/IMG/");
            string fullPath = System.IO.Path.GetFullPath(filePath);
            // The folder string keeps its trailing separator, so a sibling such as IMG2 does not
            // pass the prefix test; the comparison ignores case.
            if (!fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid image file name.");
            }
        }

        /// <summary>
        /// Prepares a value to sit between single quotes in SQL text by doubling each quote, so
        /// O'Brien becomes O''Brien.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Null passes through; when concatenated into the query it adds nothing, leaving an
            // empty '' literal.
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
}
