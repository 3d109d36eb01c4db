/*
 * Serves an Android client through web methods that each take one JSON string, deserialize it into
 * a root object and answer with a JSON string. UpMoreImage replaces any stored header and image
 * rows for the client's BillID and inserts a new header. It then decodes each base64 image, saves
 * it as a JPEG under the Images folder in a subfolder looked up by image type, and inserts a
 * detail row pointing at the file. The four query methods compare CodeWord with
 * CodeWordCheck.getHardWare(DbName), then return either the code-word error marker or a list
 * serialized from UploadImageData. Every database call passes the request's EditionName and
 * DbName.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Newtonsoft.Json;
using System.IO;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing;
using System.Web.Services;
using System.Web.Script.Services;
using BLL.Interface;
using Model;
using Model.JsonClass;
namespace EVTAVIA
{
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {


        #region 上传图片
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="BelratorValue">JSON参数：账套、单据信息及图片明细（图片为base64编码字符串）</param>
        /// <returns>返回上传结果标识</returns>
        [WebMethod(Description = "上传图片")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string UpMoreImage(string BelratorValue)
        {
            // Every exit path adds exactly one ReturnValue to this list and serializes it, so the
            // client always receives a one-element JSON array.
            List<AndroidWebSevice.ReturnValue> ListReturn = new List<AndroidWebSevice.ReturnValue>();

            // Starts as the unidentified marker and is replaced only at the final check, so every
            // early return reports this marker.
            string ReturnValues = ReturnUtil._UnIdentification;
            try
            {

                // Both values start nonzero because the final check treats nonzero as success; if
                // UPbillList yields no rows, Upload_list_return_val stays 666 and only the header
                // insert decides the result.
                int Upload_return_val = 666;
                int Upload_list_return_val = 666;
                string random = string.Empty;

                Model.UploadImage uploadIm = new Model.UploadImage();
                BLL.Interface.UploadImageData uploadlist = new BLL.Interface.UploadImageData();
                Model.UploadImage_list uploadlistImage = new UploadImage_list();


                // Deserialization sits inside the outer try, so malformed JSON ends in the outer
                // catch and returns the unidentified marker.
                Model.JsonClass.UploadImageRootObject UploadObject = (Model.JsonClass.UploadImageRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(Model.JsonClass.UploadImageRootObject));

                try
                {
                    // The client's BillID keys the existence checks, the deletes, the new header
                    // and every detail row inserted below.
                    random = UploadObject.Upbillindex.BillID;

                    uploadIm.BillID = random;
                    // An existing header with the same BillID is deleted first, so a re-upload
                    // replaces the bill instead of duplicating it; a failed delete returns before
                    // anything is inserted.
                    if (uploadlist.UploadImageExists(UploadObject.EditionName, UploadObject.DbName, random))//先判断是否有重复的billid单据
                    {
                        if (!uploadlist.UploadImageDelete(UploadObject.EditionName, UploadObject.DbName, random))//如果重复 删除之前的
                        {
                            ListReturn.Add(new ReturnValue { ReturnValues = ReturnValues });
                            return JsonConvert.SerializeObject(ListReturn);
                        }
                    }
                    //删除图片对应关系
                    if (uploadlist.UpLoadImagelistExists(UploadObject.EditionName, UploadObject.DbName, random))//判断是否有图片
                    {
                        // Old image detail rows for the BillID are removed the same way; a failed
                        // delete aborts the request before the new header is written.
                        if (!uploadlist.UpLoadImagelistDelete(UploadObject.EditionName, UploadObject.DbName, random))//删除之前的
                        {
                            ListReturn.Add(new ReturnValue { ReturnValues = ReturnValues });
                            return JsonConvert.SerializeObject(ListReturn);
                        }
                    }


                    uploadIm.BillID = random;
                    uploadIm.BtypeID = UploadObject.Upbillindex.BTypeID_;//客户档案ID
                    // BillDate comes from the server clock at upload time in 24-hour text form,
                    // not from the client.
                    uploadIm.BillDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    uploadIm.ETypeID = UploadObject.Upbillindex.ETypeID_;
                    uploadIm.DeviceID = UploadObject.Upbillindex.DeviceID;
                    uploadIm.GPS = UploadObject.Upbillindex.GPS;
                    uploadIm.Comment = UploadObject.Upbillindex.Comment;
                    uploadIm.Address = UploadObject.Upbillindex.Address;

                    // The returned int is kept for the final success check, where zero counts as
                    // failure.
                    Upload_return_val = uploadlist.UploadImageAdd(UploadObject.EditionName, UploadObject.DbName, uploadIm);
                }
                catch
                {
                    // Any exception in the header step, such as a missing Upbillindex, returns the
                    // unidentified marker without touching images.
                    ListReturn.Add(new ReturnValue { ReturnValues = ReturnValues });
                    return JsonConvert.SerializeObject(ListReturn);
                }
                try
                {
                     string ReturnImgIn = string.Empty;

                    System.Data.DataTable command = new System.Data.DataTable();


                    // The loop below reads the PImage, ITypeID, ImgSize and Sn columns from this
                    // table, so the conversion must produce all four.
                    command = uploadlist.ToDataTable(UploadObject.UPbillList);

                    int result = command.Rows.Count;
                    string ChineseStrTopath = UploadObject.Upbillindex.BtypeName.Replace("\\", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("/", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("<", "");
                    ChineseStrTopath = ChineseStrTopath.Replace(">", "");
                    ChineseStrTopath = ChineseStrTopath.Replace(":", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("：", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("*", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("|", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("\"", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("?", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("~", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("'", "");
                    ChineseStrTopath = ChineseStrTopath.Replace("_", "");
                    ChineseStrTopath = ChineseStrTopath.Replace(".", "");
                    ChineseStrTopath = ChineseStrTopath.Replace(" ", "");
                    int i = 0;
                    while (i < result)
                    {
                        // Reset for each row so that a row with an empty PImage stores an empty
                        // ImgIn rather than the previous row's path.
                        ReturnImgIn = string.Empty;

                        // Rows without image data still get a detail record; only decoding and
                        // saving the file are skipped.
                        if (Convert.ToString(command.Rows[i]["PImage"]).Length > 0)
                        {
                            try
                            {
                                // Invalid base64 or unreadable image data throws here; the catch
                                // then returns the unidentified marker, leaving the header and the
                                // detail rows already inserted in place.
                                byte[] arrImg = Convert.FromBase64String(Convert.ToString(command.Rows[i]["PImage"]));
                                MemoryStream ms1 = new MemoryStream(arrImg);
                                Bitmap bitImg = (Bitmap)Image.FromStream(ms1);
                                string filepath = "";

                                // The subfolder name comes from the image-type table; unless
                                // exactly one row matches, filepath stays empty and the file goes
                                // directly into Images.
                                System.Data.DataTable typedt = uploadlist.GetImageTypeById(UploadObject.EditionName, UploadObject.DbName, Convert.ToInt32(command.Rows[i]["ITypeID"]));

                                if (typedt.Rows.Count == 1)
                                {
                                    filepath = Convert.ToString(typedt.Rows[0]["Path"]);
                                }


                                string fpath = AppDomain.CurrentDomain.BaseDirectory + "Images/" + filepath;
                                // Directory.CreateDirectory also creates any missing intermediate
                                // folders of the type path.
                                if (!Directory.Exists(fpath))
                                {
                                    Directory.CreateDirectory(fpath);
                                }

                                // The file name joins BtypeName, ImgSize and the row index:
                                // BtypeName "Shop", ImgSize "2" and i = 0 give "Shop20.jpg". The
                                // index keeps names distinct within one upload, but the same
                                // values in a later upload save to the same path.
                                string imgSizeName = Convert.ToString(command.Rows[i]["ImgSize"]).Replace("<", "").Replace("?", "").Replace("\\", "").Replace("/", "");
                                string btypeFileName = Convert.ToString(UploadObject.Upbillindex.BtypeName).Replace("\\", "").Replace("/", "");
                                string savePath = AppDomain.CurrentDomain.BaseDirectory + "Images/" + filepath + "/" + btypeFileName + imgSizeName + i + ".jpg";
                                // The resolved folder ends in exactly one separator, so the prefix
                                // test below compares whole folder names.
                                string saveFolder = Path.GetFullPath(fpath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                                // The fully resolved save path must start with that folder,
                                // compared without case; otherwise the ArgumentException reaches
                                // the catch below and the request fails.
                                if (!Path.GetFullPath(savePath).StartsWith(saveFolder, StringComparison.OrdinalIgnoreCase))
                                {
                                    throw new ArgumentException("ImgSize");
                                }
                                // Stored as a site-relative URL with forward slashes, while
                                // savePath is the file-system location of the same file.
                                ReturnImgIn = "/Images/" + filepath + "/" + btypeFileName + imgSizeName + i + ".jpg";
                                // The bitmap is written as JPEG whatever format the client sent.
                                bitImg.Save(savePath, ImageFormat.Jpeg);
                            }
                            catch (Exception ex)
                            {
                                ListReturn.Add(new ReturnValue { ReturnValues = ReturnValues });
                                return JsonConvert.SerializeObject(ListReturn);
                            }
                        }
                        // One UploadImage_list object is reused for every row; each field is
                        // overwritten before UploadImagelistAdd is called.
                        uploadlistImage.BillID = random;
                        uploadlistImage.ImgIn = ReturnImgIn;
                        uploadlistImage.Detailrowid = Convert.ToInt32(command.Rows[i]["Sn"]);////分录标志
                        uploadlistImage.ImageTypeid = Convert.ToInt32(command.Rows[i]["ITypeID"]);
                        // ImgSize must parse as an integer here even though it is also used as
                        // text in the file name; a non-numeric value throws and the catch after
                        // the loop returns the unidentified marker.
                        uploadlistImage.Times = Convert.ToInt32(command.Rows[i]["ImgSize"]);//次数
                        // Every detail row takes its Comment from the header's Obligate1 rather
                        // than from its own row.
                        uploadlistImage.Comment = UploadObject.Upbillindex.Obligate1;

                        // Overwritten on each pass, so only the last row's insert result reaches
                        // the final check.
                        Upload_list_return_val = uploadlist.UploadImagelistAdd(UploadObject.EditionName, UploadObject.DbName, uploadlistImage);

                        i++;
                    }

                }
                catch
                {
                    ListReturn.Add(new ReturnValue { ReturnValues = ReturnValues });
                    return JsonConvert.SerializeObject(ListReturn);
                }




                // Success needs both results nonzero: a header insert returning 1 and a last
                // detail insert returning 1 give the successful marker, while either returning 0
                // gives the unidentified marker.
                if (Upload_return_val != 0 && Upload_list_return_val != 0)
                {
                    ReturnValues = ReturnUtil._Successful;
                }
                else
                {
                    ReturnValues = ReturnUtil._UnIdentification;
                }

                ListReturn.Add(new ReturnValue { ReturnValues = ReturnValues });
                return JsonConvert.SerializeObject(ListReturn);
            }
            catch (Exception ex)
            {
                ListReturn.Add(new ReturnValue { ReturnValues = ReturnValues });
                return JsonConvert.SerializeObject(ListReturn);
            }
        }

        #endregion

        #region 通知公告
        /// <summary>
        /// 通知公告
        /// </summary>
        /// <param name="BelratorValue">JSON参数：EditionName、DbName（数据库名称）、LoginID（客户档案ID）、CountNub（查询条数）、MsgType（消息类型【0通知1公告】）、CodeWord（星际密码）</param>
        /// <returns>成功返回list 失败返回对应标识</returns>
        [WebMethod(Description = "通知公告")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetComNotice(string BelratorValue)
        {

            // Deserialization is outside any try here, so malformed JSON throws out of the web
            // method instead of returning a marker.
            Model.JsonClass.GetComNoticeRootObject GetCNotice = (GetComNoticeRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetComNoticeRootObject));
            BLL.Interface.UploadImageData UploadIm = new BLL.Interface.UploadImageData();

            // The request is served only when CodeWord equals the value derived from DbName; on a
            // mismatch the serialized _CodeWordError is returned and no list is read.
            if (GetCNotice.CodeWord != CodeWordCheck.getHardWare(GetCNotice.DbName))
            {
                return JsonConvert.SerializeObject(ReturnUtil._CodeWordError);
            }
            else
                return JsonConvert.SerializeObject(
                    UploadIm.ManageNoticeGetList(GetCNotice.EditionName, GetCNotice.DbName, "", GetCNotice.LoginID, GetCNotice.CountNub, GetCNotice.MsgType));

        }
        #endregion

        #region 促销品管理
        /// <summary>
        /// 促销品管理
        /// </summary>
        /// <param name="BelratorValue">JSON参数：EditionName、DbName（数据库名称）、CodeWord（星际密码）</param>
        /// <returns>成功返回list 失败返回对应标识</returns>
        [WebMethod(Description = "促销品管理")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetComPromotion(string BelratorValue)
        {

            // Reuses the notice request type; only EditionName, DbName and CodeWord are read here.
            Model.JsonClass.GetComNoticeRootObject GetCNotice = (GetComNoticeRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetComNoticeRootObject));
            BLL.Interface.UploadImageData UploadIm = new BLL.Interface.UploadImageData();

            if (GetCNotice.CodeWord != CodeWordCheck.getHardWare(GetCNotice.DbName))
            {
                return JsonConvert.SerializeObject(ReturnUtil._CodeWordError);
            }
            else
                return JsonConvert.SerializeObject(UploadIm.ManagePromotionGetList(GetCNotice.EditionName, GetCNotice.DbName, ""));

        }
        #endregion

        #region 推荐品管理
        /// <summary>
        /// 推荐品管理
        /// </summary>
        /// <param name="BelratorValue">JSON参数：EditionName、DbName（数据库名称）、CodeWord（星际密码）</param>
        /// <returns>成功返回list 失败返回对应标识</returns>
        [WebMethod(Description = "推荐品管理")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetRecommended(string BelratorValue)
        {

            // Same request shape and code-word gate as the promotion query; only the list method
            // called differs.
            Model.JsonClass.GetComNoticeRootObject GetCNotice = (GetComNoticeRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(GetComNoticeRootObject));
            BLL.Interface.UploadImageData UploadIm = new BLL.Interface.UploadImageData();

            if (GetCNotice.CodeWord != CodeWordCheck.getHardWare(GetCNotice.DbName))
            {
                return JsonConvert.SerializeObject(ReturnUtil._CodeWordError);
            }
            else
                return JsonConvert.SerializeObject(UploadIm.ManageRecommendedGetList(GetCNotice.EditionName, GetCNotice.DbName, ""));

        }
        #endregion

        #region 帐套唯一性
        /// <summary>
        /// 帐套唯一性
        /// </summary>
        /// <param name="BelratorValue">JSON参数：EditionName、DbName（数据库名称）、CodeWord（星际密码）</param>
        /// <returns>成功返回list 失败返回对应标识</returns>
        [WebMethod(Description = "帐套唯一性")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string ZtUnique(string BelratorValue)
        {
            // The local variable shares the method's name; the call below is qualified with
            // UploadIm, so it reaches the data-layer ZtUnique and not this web method.
            Model.JsonClass.ZtUniqueRootObject ZtUnique = (ZtUniqueRootObject)JsonConvert.DeserializeObject(BelratorValue, typeof(ZtUniqueRootObject));
            BLL.Interface.UploadImageData UploadIm = new BLL.Interface.UploadImageData();

            // Same code-word gate as the other queries: a mismatch returns _CodeWordError before
            // UploadIm.ZtUnique is called.
            if (ZtUnique.CodeWord != CodeWordCheck.getHardWare(ZtUnique.DbName))
            {
                return JsonConvert.SerializeObject(ReturnUtil._CodeWordError);
            }
            else
                return JsonConvert.SerializeObject(UploadIm.ZtUnique(ZtUnique.EditionName, ZtUnique.DbName));

        }
        #endregion
    }
}
