/*
 * Retrieves the attachments of a bill through a phone interface implementation that is chosen by
 * edition name. The list call maps each returned row to a GraspBillFileList entry. The single-file
 * call takes the first row's content and decompresses it if the edition is flagged for that. It
 * then writes the bytes under a GUID name in the ShareFile\BillFile folder and returns a URL built
 * from the deployment base. Neither call keeps state between calls.
 */
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace BLL.Interface
{
    /// <summary>
    /// 抓取单据附件
    /// </summary>
    public class GetGraspBillFiles
    {
        #region 获取单据附件列表
        /// <summary>
        /// 获取单据附件列表
        /// </summary>
        /// <param name="EditionName">程序标识</param>
        /// <param name="DbName">数据库名称</param>
        /// <param name="IsBusiness">是否是业务员</param>
        /// <param name="LoginID">登录ID</param>
        /// <param name="BillID">单据ID</param>
        /// <param name="BillType">单据类型</param>
        /// <param name="BillTypeID">单据类型ID</param>
        /// <returns></returns>
        public List<GraspBillFileList> GetBillFileList(string EditionName, string DbName, string IsBusiness,
            string LoginID, string BillID, string BillType, string BillTypeID)
        {
            List<GraspBillFileList> ModelList = new List<GraspBillFileList>();
            try
            {

                // The implementation behind BasePhoneInterface depends on EditionName, so the same
                // DbName and bill arguments can reach different back ends.
                BasePhoneInterface phone =
                    PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
                DataTable BillFileList = new DataTable();

                BillFileList = phone.GetBillFileList(DbName, IsBusiness, LoginID, BillID, BillType, BillTypeID);

                if (BillFileList.Rows.Count > 0 && BillFileList != null)
                {
                    foreach (DataRow dr in BillFileList.Rows)
                    {
                        // Each field goes through ToString, so a DBNull column becomes an empty
                        // string rather than null.
                        ModelList.Add(new GraspBillFileList()
                        {
                            //2019-07-17 因为字段使用的不一样所以此处需要修改
                            FileID = dr["SiteID"].ToString(),
                            FileName = dr["FileName"].ToString(),
                            //2019-07-17 因为字段使用的不一样所以此处需要修改
                            UploadDate = dr["UploadTime"].ToString(),
                            Comment = dr["Memo"].ToString()
                        });
                    }
                }
                return ModelList;
            }
            catch (Exception ex)
            {
                // Any exception ends up here, for example a missing column or a failed interface
                // lookup. Callers then get an empty list, the same result as a bill with no
                // attachments.
                return new List<GraspBillFileList>();
            }
        }
        #endregion


        #region 获取单据附件
        /// <summary>
        /// Unlike the list call, this method has no try block, so exceptions from the interface
        /// lookup or query reach the caller. Only the first returned row is used. If no row comes
        /// back, FileUrl stays null.
        /// </summary>
        public GraspBillFile GetGraspBillFile(string EditionName, string DbName, string IsBusiness, string LoginID,
            string BillID, string BillType, string BillTypeID, string FileID)
        {
            GraspBillFile Model = new GraspBillFile();

            BasePhoneInterface phone =
                PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable BillFile = new DataTable();

            BillFile = phone.GetGraspBillFile(DbName, IsBusiness, LoginID, BillID, BillType, BillTypeID, FileID);

            if (BillFile != null && BillFile.Rows.Count > 0)
            {
                // The as cast gives null when the column holds DBNull or is not a byte array.
                byte[] bytes = BillFile.Rows[0]["FileContent"] as byte[];
                // Content is decompressed only for editions that are flagged to download
                // compressed files.
                if (PhoneInterfacePackageKey.isEditionDownloadFileCompress(EditionName))
                {
                    //需要解压
                    bytes = CompressHelper.DecompressBytes(bytes);
                }
                Model.FileUrl = FileWrite(bytes, BillFile.Rows[0]["FileName"].ToString());
            }
            return Model;
        }

        public string FileWrite(byte[] data, string filename)
        {
            try
            {
                // The extension includes the last dot, so "a.v1.PDF" gives ".PDF". A name with no
                // dot makes Substring(-1) throw, and the catch then returns "".
                string exname = filename.Substring(filename.LastIndexOf('.'));
                // Files with server-executable extensions are never written, and the caller gets
                // "" just as on failure.
                if (IsServerScriptExtension(exname))
                {
                    return "";
                }
                // The stored name comes from a new GUID plus the extension, so two attachments
                // with the same original name cannot overwrite each other.
                Guid file = Guid.NewGuid();
                string pa = file + exname;

                //写入服务器的路径
                string webroot = AppDomain.CurrentDomain.BaseDirectory;
                string ShareFileFolder = @"\ShareFile\BillFile";

                // Only in the IIS-site setup is the folder created when missing. Otherwise it is
                // taken two levels above the base directory and must already exist, or the
                // FileStream throws.
                if (PhoneInterfacePackageKey.isSetupIISWebSite == "1")
                {
                    if (!Directory.Exists(webroot + ShareFileFolder + "\\"))
                    {
                        DirectoryInfo directoryInfo = Directory.CreateDirectory(webroot + ShareFileFolder + "\\");
                    }
                    ShareFileFolder = webroot + ShareFileFolder;
                }
                else
                {
                    ShareFileFolder = webroot + @"..\..\" + ShareFileFolder;
                }

                //写入服务器的路径
                var file1 = new FileStream(ShareFileFolder + "\\" + pa, System.IO.FileMode.Create);

                // FileMode.Create replaces an existing file, and the whole array is written before
                // the stream is closed. The returned URL uses forward slashes and the same GUID
                // name.
                var writer = new BinaryWriter(file1);
                writer.Write(data, 0, data.Length);
                writer.Flush();
                file1.Close();

                //通过路径访问文件
                return PhoneInterfacePackageKey.ActualDepyment + "/ShareFile/BillFile/" + pa;
            }
            catch (Exception ex)
            {
                // Any I/O or argument failure returns an empty string instead of a URL.
                return "";
            }
        }

        /// <summary>
        /// Entries are lowercase with a leading dot, which matches the normalised form that
        /// IsServerScriptExtension builds.
        /// </summary>
        private static readonly string[] ServerScriptExtensions =
        {
            ".aspx", ".asp", ".asa", ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".svc", ".soap", ".rem",
            ".cshtml", ".vbhtml", ".master", ".config", ".cer", ".cdx", ".shtml", ".shtm", ".stm",
            ".xamlx", ".xoml"
        };

        private static bool IsServerScriptExtension(string exname)
        {
            // Trailing dots and spaces are trimmed and the result is lowercased, so ".ASPX. "
            // becomes ".aspx" and is matched.
            string ext = exname.TrimEnd('.', ' ').ToLowerInvariant();
            return Array.IndexOf(ServerScriptExtensions, ext) >= 0;
        }

        #endregion


        #region 数据类
        /// <summary>
        /// 单据附件列表
        /// </summary>
        public class GraspBillFileList
        {
            /// <summary>
            /// 附件编号
            /// </summary>
            public string FileID { get; set; }
            /// <summary>
            /// 附件名称
            /// </summary>
            public string FileName { get; set; }
            /// <summary>
            /// 上传日期
            /// </summary>
            public string UploadDate { get; set; }
            /// <summary>
            /// 附件备注
            /// </summary>
            public string Comment { get; set; }
        }
        /// <summary>
        /// FileUrl is null when no row was found, "" when writing was refused or failed, and a URL
        /// otherwise.
        /// </summary>
        public class GraspBillFile
        {
            /// <summary>
            /// 附件存储路径
            /// </summary>
            public string FileUrl { get; set; }
        }

        #endregion
    }
}
