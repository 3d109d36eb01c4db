/*
 * Accepts image uploads from form posts, saves them under the site's Upload and WeiXin folders,
 * and passes the file bytes or URLs to the interface returned by
 * WEBEditionNameManger.getPhoneInterfaceVersion(EditionName), together with DBName. ImagesUploader
 * branches on the form field "type": banner or image uploads return a JSON width/height/url
 * result, seal uploads store photo bytes, and notice uploads create or update a notice record.
 * ImageCrop rescales a stored image with ResizeImage, crops it with Cut, saves the result as a new
 * file and stores its bytes. UploadQrImg and DeleteQrImg store or remove a payment QR image for a
 * login id. Most saved files are named from the current time to the millisecond.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.SessionState;
using DBUtility;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing.Drawing2D;
using DBUtility.WEBEditionName;

namespace EVTAVIA.Controllers {
    public class UploaderController : BaseController {
        JsonHelper DataToJson = new JsonHelper();
        public UploaderController() {
        }
        /// <summary>
        /// Static, so one lock object is shared by every controller instance in the process, and
        /// ImagesUploader runs for only one request at a time.
        /// </summary>
        private static object objs = new object();
        public ActionResult ImagesUploader() {
            try {
                // Everything inside the lock, including the database calls, is serialized, so a
                // slow upload delays every other call to ImagesUploader.
                lock (objs) {
                    //上传文件 
                    string sealPath = Server.MapPath("~/Upload/Seal/");
                    string noticePath = Server.MapPath("~/Upload/Notice");
                    // imgpath1 and imgpath2 map to the same WeiXin folder. The "image" branch can
                    // therefore save with one and reopen with the other.
                    string imgpath1 = Server.MapPath("~/WeiXin/");
                    string imgpath2 = Server.MapPath("~/WeiXin/");
                    string dbname = Request.Form["dbname"];
                    // Counts files whose database insert returned a positive result. Only the
                    // "watermarker" branch raises it, and the final check after the branches uses
                    // it to choose between the finished message and the no-file message.
                    int count = 0;
                    HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
                    if (files != null) {
                        // Requests with any other "type" value skip every branch and reach the
                        // count check with zero, so they get the no-file message.
                        if (Request.Form["type"] == "banner") {
                            string fileExt1 = "";
                            UpLoadImgResult<Object> rlt1 = new UpLoadImgResult<Object>();
                            if (Directory.Exists(imgpath2) == false) {
                                DirectoryInfo dirInfo = Directory.CreateDirectory(imgpath2);
                            }
                            // The index steps by 2, so only files 0, 2, 4 and so on are handled.
                            // rlt1 is overwritten on each pass, so the JSON describes the last
                            // file handled.
                            for (int i = 0; i < files.Count; i += 2) {
                                string tempname = files[i].FileName.ToString();
                                // Takes everything from the last dot to the end, so "a.b.Png"
                                // gives ".Png". A name with no dot makes LastIndexOf return -1,
                                // and Substring throws. The outer catch turns that into an error
                                // message.
                                fileExt1 = tempname.Substring(tempname.LastIndexOf("."), tempname.Length - tempname.LastIndexOf("."));
                                // The comparison ignores case, so ".Png" is kept as written. Any
                                // other extension, such as ".pdf", is replaced by ".jpg" without
                                // checking the contents.
                                if (fileExt1.TrimStart('.').ToUpper() != "JPG" && fileExt1.TrimStart('.').ToUpper() != "GIF" && fileExt1.TrimStart('.').ToUpper() != "BMP" && fileExt1.TrimStart('.').ToUpper() != "PNG") {
                                    fileExt1 = ".jpg";
                                }
                                DateTime date = System.DateTime.Now;
                                // The stored name is the 17-digit timestamp plus the extension.
                                // Two files handled in the same millisecond would get the same
                                // path.
                                fileExt1 = date.ToString("yyyyMMddHHmmssfff") + fileExt1;
                                files[i].SaveAs(Path.Combine(imgpath2, fileExt1));

                                // The saved file is reopened as an Image only to read its pixel
                                // size. A non-image saved under an image extension makes FromFile
                                // throw, which lands in the catch.
                                Image img2 = Image.FromFile(Path.Combine(imgpath2, fileExt1));
                                rlt1.width = img2.Width;
                                rlt1.height = img2.Height;
                                rlt1.status = "success";
                                // The returned URL is a site-relative path under the WeiXin
                                // folder, not the physical path used for saving.
                                rlt1.url = "/$NAME$/WeiXin/" + fileExt1;
                            }
                            return Content(JsonHelper.ObjectToJSON(rlt1));
                        }
                        else if (Request.Form["type"] == "image") {
                            string fileExt1 = "";
                            UpLoadImgResult<Object> rlt1 = new UpLoadImgResult<Object>();
                            if (Directory.Exists(imgpath1) == false) {
                                DirectoryInfo dirInfo = Directory.CreateDirectory(imgpath1);
                            }
                            for (int i = 0; i < files.Count; i += 2) {
                                string tempname = files[i].FileName.ToString();
                                fileExt1 = tempname.Substring(tempname.LastIndexOf("."), tempname.Length - tempname.LastIndexOf("."));
                                if (fileExt1.TrimStart('.').ToUpper() != "JPG" && fileExt1.TrimStart('.').ToUpper() != "GIF" && fileExt1.TrimStart('.').ToUpper() != "BMP" && fileExt1.TrimStart('.').ToUpper() != "PNG") {
                                    fileExt1 = ".jpg";
                                }
                                DateTime date = System.DateTime.Now;
                                fileExt1 = date.ToString("yyyyMMddHHmmssfff") + fileExt1;
                                files[i].SaveAs(Path.Combine(imgpath1, fileExt1));

                                // Reads from imgpath2, which is the same folder the file was just
                                // saved to through imgpath1.
                                Image img2 = Image.FromFile(Path.Combine(imgpath2, fileExt1));
                                rlt1.width = img2.Width;
                                rlt1.height = img2.Height;
                                rlt1.status = "success";
                                rlt1.url = "/$NAME$/WeiXin/" + fileExt1;
                            }
                            return Content(JsonHelper.ObjectToJSON(rlt1));
                        }
                        else if (Request.Form["type"] == "watermarker") {
                            // The user's current photo-wall count is read once, before the loop.
                            // Every file in one request therefore takes the same branch below and,
                            // under 10, gets the same sequence number maxcount + 1.
                            Int32 maxcount = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetPhotosWallList(Request.Form["userId"], DBName).Count;
                            string fileExt = "";
                            if (Directory.Exists(sealPath) == false) {
                                DirectoryInfo dirInfo = Directory.CreateDirectory(sealPath);
                            }
                            for (int i = 0; i < files.Count; i++) {
                                // With fewer than 10 entries, the file goes to NewSeal with
                                // sequence number maxcount + 1. For example, a count of 3 stores
                                // the file as "4".
                                if (maxcount < 10) {
                                    //得到上传文件的扩展名 
                                    string tempname = files[i].FileName.ToString();
                                    fileExt = tempname.Substring(tempname.LastIndexOf("."), tempname.Length - tempname.LastIndexOf("."));
                                    if (fileExt.TrimStart('.').ToUpper() != "JPG" && fileExt.TrimStart('.').ToUpper() != "GIF" && fileExt.TrimStart('.').ToUpper() != "BMP" && fileExt.TrimStart('.').ToUpper() != "PNG") {
                                        fileExt = ".jpg";
                                    }
                                    DateTime date = System.DateTime.Now;
                                    //拼成完整的文件名 
                                    fileExt = date.ToString("yyyyMMddHHmmssfff") + fileExt;
                                    //这个是上传文件所存放的地方 
                                    files[i].SaveAs(Path.Combine(sealPath, fileExt));
                                    // The file is read back from disk so that the exact stored
                                    // bytes go to the database. Its length is cast to int, so the
                                    // whole file must fit in one array.
                                    System.IO.FileStream fs = new System.IO.FileStream(Path.Combine(sealPath, fileExt), System.IO.FileMode.Open);
                                    byte[] pic = new byte[fs.Length];
                                    System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                                    pic = br.ReadBytes((int)fs.Length);
                                    int res = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).NewSeal(new CommonTypeConvert().ConvertToString(Request.Form["userId"]), Convert.ToString(maxcount + 1), pic, DBName);
                                    if (res > 0) {
                                        count = count + 1;
                                    }
                                    fs.Close();
                                }
                                else {
                                    //得到上传文件的扩展名 
                                    string tempname = Path.GetFileName(files[i].FileName.ToString());
                                    fileExt = tempname.Substring(tempname.LastIndexOf("."), tempname.Length - tempname.LastIndexOf("."));
                                    if (fileExt.TrimStart('.').ToUpper() != "JPG" && fileExt.TrimStart('.').ToUpper() != "GIF" && fileExt.TrimStart('.').ToUpper() != "BMP" && fileExt.TrimStart('.').ToUpper() != "PNG") {
                                        fileExt = ".jpg";
                                    }
                                    //拼成完整的文件名 
                                    fileExt = tempname.Substring(0, tempname.LastIndexOf(".")) + fileExt;
                                    //这个是上传文件所存放的地方 
                                    files[i].SaveAs(sealPath + fileExt);
                                    System.IO.FileStream fs = new System.IO.FileStream(sealPath + fileExt, System.IO.FileMode.Open);
                                    byte[] pic = new byte[fs.Length];
                                    System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
                                    pic = br.ReadBytes((int)fs.Length);
                                    int res = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).NewCommoditiesPhotoes(new CommonTypeConvert().ConvertToString(Request.Form["userId"]), pic, DBName);
                                    if (res > 0) {
                                        count = count + 1;
                                    }
                                    fs.Close();
                                }
                            }
                        }
                        else if (Request.Form["type"] == "notice") {
                            string fileExt = "";
                            if (Directory.Exists(noticePath) == false) {
                                DirectoryInfo dirInfo = Directory.CreateDirectory(noticePath);
                            }
                            for (int i = 0; i < files.Count; i++) {
                                //得到上传文件的扩展名 
                                string tempname = files[0].FileName.ToString();
                                fileExt = tempname.Substring(tempname.LastIndexOf("."), tempname.Length - tempname.LastIndexOf("."));
                                if (fileExt.TrimStart('.').ToUpper() != "JPG" && fileExt.TrimStart('.').ToUpper() != "GIF" && fileExt.TrimStart('.').ToUpper() != "BMP" && fileExt.TrimStart('.').ToUpper() != "PNG") {
                                    fileExt = ".jpg";
                                }
                                DateTime date = System.DateTime.Now;
                                //拼成完整的文件名 
                                fileExt = date.ToString("yyyyMMddHHmmssfff") + fileExt;
                                //这个是上传文件所存放的地方 
                                files[0].SaveAs(noticePath + "\\" + fileExt);
                                // This relative URL is written to the notice record. The form's
                                // imgUrl value is read but not passed on.
                                string imgUrl = "/Upload/Notice/" + fileExt;
                                string noticeId = Request.Form["id"];
                                string oldImgUrl = Request.Form["imgUrl"];
                                string title = Request.Form["title"];
                                string content = Request.Form["content"];
                                string summary = Request.Form["summary"];
                                string state = Request.Form["state"];
                                date = System.DateTime.Now;
                                string createTime = date.ToString("yyyy-MM-dd HH:mm:ss");
                                string loginId = LoginId;
                                // A non-empty id updates that notice. Otherwise a new id comes
                                // from GenerateId and a notice is inserted with a creation time
                                // formatted "yyyy-MM-dd HH:mm:ss".
                                if (string.IsNullOrEmpty(noticeId) == false) {
                                    WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateNotice(null, noticeId, title, content, summary, state, loginId, imgUrl, DBName);
                                }
                                else {
                                    string newId = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GenerateId();
                                    WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).NewNotice(newId, title, content, summary, createTime, state, loginId, imgUrl, DBName);
                                }
                                return Content(Resources.UPLOADING_OPERATION_FINISH);
                            }
                        }
                    }
                    if (count > 0) {
                        return Content(Resources.UPLOADING_OPERATION_FINISH);
                    }
                    return Content(Resources.UPLOADING_ERROR_NOTFILE_YOU_CHOOSE);
                }
            }
            catch (Exception ex) {
                // Any failure in the branches, such as a file name with no dot or an unreadable
                // image, returns the system error text followed by the exception message.
                return Content(Resources.SYSTEM_ERROR_REASON + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Reads the file name and geometry from the form. The image is first scaled to newWidth x
        /// newHeight, then the x/y/width/height rectangle is cut from that scaled image, so the
        /// crop coordinates refer to the scaled size.
        /// </summary>
        public ActionResult ImageCrop() {
            string filename = Request.Form["filename"];//被裁剪的文件名  
            int scale = (int)DataConvert.GetInt(Request.Form["scale"]);//缩放比例 
            int angle = (int)DataConvert.GetInt(Request.Form["angle"]);
            int newWidth = (int)DataConvert.GetInt(Request.Form["newWidth"]);//缩放后图片的宽 
            int newHeight = (int)DataConvert.GetInt(Request.Form["newHeight"]);//缩放后图片的高 
            int x = (int)DataConvert.GetInt(Request.Form["x"]);//截图的x坐标
            int y = (int)DataConvert.GetInt(Request.Form["y"]);//截图的y坐标 
            int width = (int)DataConvert.GetInt(Request.Form["width"]);//截图的宽度
            int height = (int)DataConvert.GetInt(Request.Form["height"]);//截图的高度 
            // filename is a virtual path mapped through Server.MapPath. The cropped output goes to
            // WeiXin under a new timestamped name, so the source stays in place and can be cropped
            // again.
            Bitmap sourceImage = new Bitmap(Server.MapPath(filename));//被裁剪的文件 
            Bitmap newImage = ResizeImage(sourceImage, newWidth, newHeight, 0);//缩放图片 
            Bitmap newImage2 = Cut(newImage, x, y, width, height);//裁剪 
            string fileExt = filename.Substring(filename.LastIndexOf(".")); //扩展名 
            DateTime date = System.DateTime.Now;
            fileExt = date.ToString("yyyyMMddHHmmssfff") + fileExt;
            string savefile = Server.MapPath("~/WeiXin/") + fileExt;
            string filepath1 = "/$NAME$/WeiXin/" + fileExt;
            // ResizeImage and Cut return null on failure. This action has no catch, so a null
            // result makes this Save call throw.
            newImage2.Save(savefile);//保存为新的文件，这样可以多次进行截取
            FileStream fs = new System.IO.FileStream(savefile, System.IO.FileMode.Open);
            byte[] pic = new byte[fs.Length];
            BinaryReader br = new BinaryReader(fs);
            pic = br.ReadBytes((int)fs.Length);
            // The crop's bytes and its URL are stored for the login id from the form, through the
            // same call UploadQrImg uses.
            WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateAliOrWeChat(Request.Form["loginId"], pic, filepath1, DBName);
            fs.Close();
            UpLoadImgResult<Object> rlt = new UpLoadImgResult<Object>();
            rlt.status = "success";
            rlt.url = "/$NAME$/WeiXin/" + fileExt;
            return Content(JsonHelper.ObjectToJSON(rlt));
        }
        /// <summary>  
        /// 按模式缩放图片  
        /// </summary>  
        /// <param name="bmp">原始图片</param>  

        /// <param name="newW">新图片宽度</param>
        /// <param name="newH">新图片高度</param> 
        /// <param name="Mode">保留着，暂时未用</param>  
        public static Bitmap ResizeImage(Bitmap bmp, int newW, int newH, int Mode) {
            try {
                // Draws the whole source rectangle into a new bitmap of exactly newW x newH, so
                // the aspect ratio is not kept. For example, 800x600 drawn into 400x400 is
                // squashed horizontally. The Mode parameter does not affect the result.
                Bitmap b = new Bitmap(newW, newH);
                Graphics g = Graphics.FromImage(b);

                // 插值算法的质量 高质量

                g.InterpolationMode = InterpolationMode.High;

                g.DrawImage(bmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);

                g.Dispose();

                return b;

            }

            catch {

                // Any exception, such as a zero or negative size in the Bitmap constructor, yields
                // null instead of an error.
                return null;

            }
        }
        /// <summary>  
        /// Cut for 图片裁剪(所需截取的图片为原始图片的截图，截取宽高比例和原始图片宽高等比例)  
        /// </summary>  
        /// <param name="b">原始Bitmap</param>  

        /// <param name="StartX">开始坐标X</param>  
        /// <param name="StartY">开始坐标Y</param>  

        /// <param name="iWidth">宽度</param>  
        /// <param name="iHeight">高度</param>  

        /// <returns>Bitmap</returns>  
        public static Bitmap Cut(Bitmap b, int StartX, int StartY, int iWidth, int iHeight) {
            if (b == null) {
                return null;
            }
            int w = b.Width;
            int h = b.Height;

            // A start point at or past the right or bottom edge returns null. A start point inside
            // the image is kept, and the size is clamped below.
            if (StartX >= w || StartY >= h) {
                return null;
            }
            // Shrinks the crop so it ends at the image edge. For example, w = 400, StartX = 300
            // and iWidth = 200 gives iWidth = 100.
            if (StartX + iWidth > w) {
                iWidth = w - StartX;
            }
            if (StartY + iHeight > h) {
                iHeight = h - StartY;
            }
            try {
                // The output is 24-bit RGB, so any alpha channel in the source is not carried
                // over.
                Bitmap bmpOut = new Bitmap(iWidth, iHeight, PixelFormat.Format24bppRgb);
                Graphics g = Graphics.FromImage(bmpOut);
                g.DrawImage(b, new Rectangle(0, 0, iWidth, iHeight), new Rectangle(StartX, StartY, iWidth, iHeight), GraphicsUnit.Pixel);
                g.Dispose();
                return bmpOut;
            }
            catch {
                return null;
            }
        }


        /// <summary>
        /// 从Image转换成base64String字符串
        /// </summary>
        /// <param name="imageData"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public string ImageToBase64String(Image imageData, ImageFormat format) {
            string strbaser64 = null;
            // Encodes the image in the given format into memory and returns those bytes as a
            // base64 string. The image itself is not changed.
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            imageData.Save(stream, format);
            strbaser64 = Convert.ToBase64String(stream.ToArray());
            stream.Close();
            stream = null;
            return strbaser64;
        }

        /// <summary>
        /// 微信收款码
        /// </summary>
        public ActionResult UploadQrImg() {
            try {
                HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
                string loginId = Request.Form["loginId"];
                string path = Server.MapPath("~/WeiXin/");
                if (Directory.Exists(path) == false) {
                    Directory.CreateDirectory(path);
                }
                // Only the first posted file is used. With no file, files[0] throws and the catch
                // returns the system error text without details.
                string tempname = files[0].FileName.ToString();
                string fileExt = tempname.Substring(tempname.LastIndexOf("."), tempname.Length - tempname.LastIndexOf("."));
                if (fileExt.TrimStart('.').ToUpper() != "JPG" && fileExt.TrimStart('.').ToUpper() != "GIF" && fileExt.TrimStart('.').ToUpper() != "BMP" && fileExt.TrimStart('.').ToUpper() != "PNG") {
                    fileExt = ".jpg";
                }
                string dbname = DBName;
                DateTime date = System.DateTime.Now;
                //拼成完整的文件名 
                fileExt = dbname + date.ToString("yyyyMMddHHmmssfff") + fileExt;
                //这个是上传文件所存放的地方 
                files[0].SaveAs(Path.Combine(path, fileExt));
                System.IO.FileStream fs1 = new System.IO.FileStream(Path.Combine(path, fileExt), System.IO.FileMode.Open);
                byte[] imgBytesIn1 = new byte[fs1.Length];
                System.IO.BinaryReader br1 = new System.IO.BinaryReader(fs1);
                imgBytesIn1 = br1.ReadBytes((int)fs1.Length);
                string phpath = "/$NAME$/WeiXin/" + fileExt;
                // Stores both the raw bytes and the site-relative URL for the login id. These are
                // the same fields ImageCrop writes.
                WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateAliOrWeChat(loginId, imgBytesIn1, phpath, DBName);
                fs1.Close();
                return Content(Resources.UPLOADING_OPERATION_FINISH);
            }
            catch (Exception) {
                return Content(Resources.SYSTEM_ERROR_REASON);
            }
        }

        /// <summary>
        /// 微信收款码
        /// </summary>
        public ActionResult DeleteQrImg() {
            // A positive result from DelAliOrWeChat means a record was removed. Otherwise the
            // action returns null, which MVC sends as an empty response instead of an error
            // message.
            Int32 res = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).DelAliOrWeChat(Request.Form["loginId"], DBName);
            if (res > 0) {
                return Content(Resources.UPLOADING_OPERATION_FINISH);
            }
            else {
                return null;
            }
        }


    }
}
