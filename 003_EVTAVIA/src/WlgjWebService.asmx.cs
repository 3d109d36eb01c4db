/*
 * Receives a JSON customer record through a web-service method, saves up to three base64 images
 * from it as JPEG files under the application's BelratorPic folder, and adds the customer through
 * AddBtypeBLL along with the relative paths of those images. PicSavePath turns each relative path
 * into an absolute one and rejects any path that resolves outside BelratorPic. After the insert, a
 * history entry is written when the returned value is an even integer.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using System.Net.Mail;
using System.Drawing;
using System.Drawing.Imaging;

namespace EVTAVIA
{
    /// <summary>
    ///AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        [WebMethod(Description = "客户基本信息新增")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string AddNewBtype(string BelratorValue)
        {
            Model.JsonClass.AddNewBtypeRootObject models = Newtonsoft.Json.JsonConvert.DeserializeObject<Model.JsonClass.AddNewBtypeRootObject>(BelratorValue);
            // A path stays empty when its image is empty, and the empty string is then passed to
            // AddBtype.
            string Dirctory1 = "";
            string Dirctory2 = "";
            string Dirctory3 = "";
            BLL.Interface.AddBtypeBLL Bll = new BLL.Interface.AddBtypeBLL();
            //上传图片
            try
            {
                //设置大小
                int picx = 820;
                //第一张
                if (models.Image1 != "")
                {
                    byte[] base64 = Convert.FromBase64String(models.Image1);
                    MemoryStream ms = new MemoryStream(base64);
                    Bitmap bmpout = (Bitmap)System.Drawing.Image.FromStream(ms);

                    // The folder is created first because Bitmap.Save fails when the target
                    // directory does not exist.
                    string path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "BelratorPic");
                    if (Directory.Exists(path) == false)
                    {
                        DirectoryInfo dir = Directory.CreateDirectory(path);
                    }
                    picx = picx + 4;

                    string Files1 = System.AppDomain.CurrentDomain.BaseDirectory + "UploadFile\\" + HttpUtility.UrlEncode(models.LoginID).Replace("%", "").Replace("+", "") + ".jpg";

                    // Stripping the separators from the formatted time leaves a 14-digit
                    // yyyyMMddHHmmss stamp. The file name is therefore the trimmed customer name,
                    // then the stamp, then "_1", so images saved within the same second differ
                    // only by their suffix.
                    Dirctory1 = "BelratorPic/" + Bll.Trim(models.BTypeName) + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(" ", "").Replace(":", "") + "_1.jpg";

                    // PicSavePath throws ArgumentException for a name that would leave
                    // BelratorPic, and that exception ends the remaining image handling in this
                    // try block.
                    bmpout.Save(PicSavePath(Dirctory1), ImageFormat.Jpeg);
                    bmpout.Dispose();

                }



                //第二张
                if (models.Image2 != "")
                {
                    byte[] base64 = Convert.FromBase64String(models.Image2);
                    MemoryStream ms = new MemoryStream(base64);
                    Bitmap bmpout = (Bitmap)System.Drawing.Image.FromStream(ms);


                    string path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "BelratorPic");

                    picx = picx + 4;
                    if (Directory.Exists(path) == false)
                    {
                        DirectoryInfo dir = Directory.CreateDirectory(path);
                    }

                    string Files2 = System.AppDomain.CurrentDomain.BaseDirectory + "UploadFile\\" + HttpUtility.UrlEncode(models.LoginID).Replace("%", "").Replace("+", "") + ".jpg";


                    Dirctory2 = "BelratorPic/" + Bll.Trim(models.BTypeName) + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(" ", "").Replace(":", "") + "_2.jpg";


                    bmpout.Save(PicSavePath(Dirctory2), ImageFormat.Jpeg);
                    bmpout.Dispose();


                }

                //第三张
                if (models.Image3 != "")
                {
                    byte[] base64 = Convert.FromBase64String(models.Image3);
                    MemoryStream ms = new MemoryStream(base64);
                    Bitmap bmpout = (Bitmap)System.Drawing.Image.FromStream(ms);


                    string path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "BelratorPic");
                    if (Directory.Exists(path) == false)
                    {
                        DirectoryInfo dir = Directory.CreateDirectory(path);
                    }

                    picx = picx + 4;

                    string Files3 = System.AppDomain.CurrentDomain.BaseDirectory + "UploadFile\\" + HttpUtility.UrlEncode(models.LoginID).Replace("%", "").Replace("+", "") + ".jpg";


                    Dirctory3 = "BelratorPic/" + Bll.Trim(models.BTypeName) + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss").Replace("-", "").Replace(" ", "").Replace(":", "") + "_3.jpg";

                    bmpout.Save(PicSavePath(Dirctory3), ImageFormat.Jpeg);
                    bmpout.Dispose();

                }



            }
            catch { }


            string str = "";
            // Execution reaches the insert even when an image step threw, whether from bad base64,
            // unreadable image data or a rejected path, because the catch above discards the
            // exception.
            str = Bll.AddBtype(models.DbName, models.EditionName, models.ParID, models.BTypeCode, models.BTypeName, models.Address, models.Person, models.Mobile, models.Tel, models.Comment, models.PriceType, models.ETypeID, "", Dirctory1, Dirctory2, Dirctory3, models.Longitude, models.Latitude, "", models.LineID, models.LoginID, models.GatherBTypeID, models.ETypeID, models.ClassID, models.AreaID, models.VisitDay, models.LevelID, models.ARCredit);

            // The && short-circuits, so "error" never reaches int.Parse, and any other value must
            // parse as an integer. For example, "12" records history and "13" does not.
            if (str != "error" && int.Parse(str) % 2 == 0)
            {

                BLL.Interface.AddBtypeBLL Bllb = new BLL.Interface.AddBtypeBLL();
                // The returned value str is passed on together with the same database, edition,
                // login, code, name and comment used for the insert.
                int k = Bllb.AddBtypeHistory(models.DbName, models.EditionName, models.LoginID, str, models.BTypeCode, models.BTypeName, models.Comment);

            }
            return str;
        }

        /// <summary>
        /// Resolves a path relative to the application base directory and returns it only when it
        /// lies inside BelratorPic.
        /// </summary>
        private static string PicSavePath(string relative)
        {
            string baseDir = System.AppDomain.CurrentDomain.BaseDirectory;
            // The trailing separator is trimmed and then added back, so the prefix test matches
            // whole folder names. Without it, a sibling folder such as BelratorPicOld would also
            // pass StartsWith.
            string folder = Path.GetFullPath(Path.Combine(baseDir, "BelratorPic")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The relative part is appended straight to baseDir. GetFullPath then normalizes the
            // forward slashes and collapses any ".." segments coming from the customer name, so
            // the check sees the real target.
            string full = Path.GetFullPath(baseDir + relative);
            // The comparison ignores case, matching how Windows compares file paths.
            if (!full.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid picture path.");
            }
            return full;
        }
    }
}
