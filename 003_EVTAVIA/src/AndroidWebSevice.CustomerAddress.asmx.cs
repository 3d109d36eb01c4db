/*
 * Receives a JSON description of a customer's old and new address with up to three base64 images,
 * and saves each non-empty image as a JPEG under WaterMarkImages in the application base
 * directory. It then passes the saved relative paths and the payload fields to
 * AddBtypeBLL.UploadData and returns that call's result. ToFileNamePart cleans the customer name
 * before it becomes part of each image file name.
 */
using System;
using System.Web;
using System.Web.Services;
using Model;
using System.IO;
using System.Drawing;
using System.Web.Script.Services;
using System.Web.Script.Serialization;
using BLL.Interface;
namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    // 若要允许使用 ASP.NET AJAX 从脚本中调用此 Web 服务，请取消对下行的注释。
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 提交客户新旧地址
        /// </summary>
        /// <param name="BelratorValue">客户地址数据（JSON）</param>
        /// <returns></returns>
        [WebMethod(Description = "提交客户新旧地址")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public bool UploadBtypeAddress(string BelratorValue)
        {
            AddBtypeBLL Btype = new AddBtypeBLL();
            Model.JsonClass.UploadBtypeDataRootObject Person = (Model.JsonClass.UploadBtypeDataRootObject)Newtonsoft.Json.JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.UploadBtypeDataRootObject));
            bool IsSuccess = false;
            string Img1 = "";
            string Img2 = "";
            string Img3 = "";
            // An empty string means no image: the block is skipped and Img1 stays empty, so the
            // empty path goes to UploadData.
            if(Person.Image1!="")
            {
                byte[] Bytes = Convert.FromBase64String(Person.Image1); //将 base64 字符串转换为字节数组                
                MemoryStream memStream = new MemoryStream(Bytes);
                // The decoded bytes must be a recognized image format, or FromStream throws and
                // the upload stops before anything is stored.
                Bitmap Img = (Bitmap)Bitmap.FromStream(memStream);
                //保存图片           
                string path = AppDomain.CurrentDomain.BaseDirectory + "/WaterMarkImages";
                // The folder is created on the first upload that carries an image.
                if (Directory.Exists(path) == false)//文件不存在则创建文件
                {
                    DirectoryInfo di = Directory.CreateDirectory(path);
                }
                // The relative path is kept for storage and the base directory is prepended only
                // when saving. The hh specifier is the 12-hour hour, so 2 AM and 2 PM both give
                // 02. For a name "Shop/1" this yields Wall_BTypeAndress_Shop_1_<timestamp>_1.jpg.
                Img1 = "/WaterMarkImages/Wall_BTypeAndress_" + ToFileNamePart(Btype.Trim(Person.BTypeName)) + "_" + DateTime.Now.ToString("yyyyMMddhhmmss") + "_1.jpg";
                // Saving re-encodes the bitmap as JPEG whatever format was uploaded.
                Img.Save(AppDomain.CurrentDomain.BaseDirectory + Img1, System.Drawing.Imaging.ImageFormat.Jpeg);
                Img.Dispose();
            }
            if (Person.Image2 != "")
            {
                byte[] Bytes = Convert.FromBase64String(Person.Image2); //将 base64 字符串转换为字节数组                
                MemoryStream memStream = new MemoryStream(Bytes);
                Bitmap Img = (Bitmap)Bitmap.FromStream(memStream);
                //保存图片 
                string path = AppDomain.CurrentDomain.BaseDirectory + "/WaterMarkImages";
                if (Directory.Exists(path) == false)//文件不存在则创建文件
                {
                    DirectoryInfo di = Directory.CreateDirectory(path);
                }
                // The _2 suffix keeps this image apart from image 1, which usually shares the same
                // second-level timestamp.
                Img2 = "/WaterMarkImages/Wall_BTypeAndress_" + ToFileNamePart(Btype.Trim(Person.BTypeName)) + "_" + DateTime.Now.ToString("yyyyMMddhhmmss") + "_2.jpg";
                Img.Save(AppDomain.CurrentDomain.BaseDirectory + Img2, System.Drawing.Imaging.ImageFormat.Jpeg);
                Img.Dispose();
            }
            if (Person.Image3 != "")
            {
                byte[] Bytes = Convert.FromBase64String(Person.Image3); //将 base64 字符串转换为字节数组                
                MemoryStream memStream = new MemoryStream(Bytes);
                Bitmap Img = (Bitmap)Bitmap.FromStream(memStream);
                //保存图片 
                string path = AppDomain.CurrentDomain.BaseDirectory + "/WaterMarkImages";
                if (Directory.Exists(path) == false)//文件不存在则创建文件
                {
                    Directory.CreateDirectory(path);
                }
                // The _3 suffix separates the third image in the same way.
                Img3 = "/WaterMarkImages/Wall_BTypeAndress_" + ToFileNamePart(Btype.Trim(Person.BTypeName)) + "_" + DateTime.Now.ToString("yyyyMMddhhmmss") + "_3.jpg";
                Img.Save(AppDomain.CurrentDomain.BaseDirectory + Img3, System.Drawing.Imaging.ImageFormat.Jpeg);
                Img.Dispose();
            } 
            // The three image paths go in their fixed order, and any image that was skipped is
            // passed as an empty string.
            IsSuccess = Btype.UploadData(Person.DbName, "", Person.BTypeID_, Person.LoginID, Person.OldAddress,
                   Person.NewAddress, Person.UpdateReason, Person.Person, Person.Mobile, Img1, Img2, Img3,
                   Person.Longitude, Person.Latitude, Person.Distance, Person.LineID, "", Person.BTypeName, Person.Phone,
                   Person.priceType, Person.ClassID, Person.AreaID,Person.VisitDay,Person.ETypeID,"","");
            return IsSuccess;
        }

        /// <summary>
        /// Replaces each invalid file-name character and each directory separator with '_' so a
        /// name cannot add folders to the path. For example, "A/B" becomes "A_B", and null or empty
        /// input comes back unchanged.
        /// </summary>
        private static string ToFileNamePart(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            char[] invalid = Path.GetInvalidFileNameChars();
            char[] chars = value.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Both separators are checked outright because the platform's invalid-character
                // list may not include them.
                if (Array.IndexOf(invalid, chars[i]) >= 0 || chars[i] == Path.DirectorySeparatorChar || chars[i] == Path.AltDirectorySeparatorChar)
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }

    }
}
