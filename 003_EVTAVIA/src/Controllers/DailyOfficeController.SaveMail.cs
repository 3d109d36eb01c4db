/*
 * Saves a mail record from posted form fields, with or without uploaded attachments, and answers
 * with an alert view. SaveMailList reads every form value up front, then branches on whether
 * ewritti is present and whether any files were posted. For each file, it saves the file to the
 * mail folder under a time-based name, reads it back into a byte array and passes it to the
 * database helper with a SQL string built from StringTable fragments and escaped form values.
 * Without files, one statement is executed instead. GetPathInFolder checks the composed path
 * before the ewritti branch writes a file.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.UI;
using EVTAVIA.ConfigUtil;
using EVTAVIA.Controllers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DBUtility;
using DBManager = DBUtility.DBManager;
using Singletons;
using Label = HjBase.Util.Label;

namespace EVTAVIA.Controllers
{
    public partial class DailyOfficeController : BaseController
    {
        /// <summary>
        /// 邮件（添加和更新）
        /// </summary>
        /// <returns></returns>
        public ActionResult SaveMailList()
        {
            // Any exception from file I/O, conversion or the database helper ends up in the catch
            // below, so the caller always gets an alert view rather than an error page.
            try
            {
                // The folder path is built by plain concatenation, and later code appends file
                // names to it directly. So whatever GetWebPath and Label.EmailDir return must join
                // into a path that a name can follow without an added separator.
                string newRelativeFilePath = Common.CommonUtil.GetWebPath(this);
                newRelativeFilePath += Label.EmailDir;
                HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
                string spid = HttpContext.Request.Form["spid"];
                // head is derived from spid once and reused in every SQL string below, whichever
                // branch runs.
                string head = GetPYString(spid);
                string edeal = HttpContext.Request.Form["edeal"];
                string ewritti = HttpContext.Request.Form["ewritti"];
                string imail = HttpContext.Request.Form["imail"];
                string ercopy = HttpContext.Request.Form["ercopy"];
                string ebcopy = HttpContext.Request.Form["ebcopy"];
                string tsubject = HttpContext.Request.Form["tsubject"];
                string tmailtext = HttpContext.Request.Form["tmailtext"];
                string op_id = HttpContext.Request.Form["op_id"];
                string submittype = HttpContext.Request.Form["submittype"];
                string ee_code = HttpContext.Request.Form["ee_code"];
                string ee_name = HttpContext.Request.Form["ee_name"];
                // k counts the rows that Write reports as written in whichever file loop runs.
                // Every branch returns before a second loop could add to it.
                int k = 0;
                // A non-empty ewritti selects the first set of statements, which all end with
                // ewritti. An empty or missing ewritti falls through to the second set, further
                // down.
                if (!string.IsNullOrEmpty(ewritti))
                {
                    // The Files collection is empty when the form posts no file inputs. In that
                    // case the code skips the per-file loop and runs a single statement without
                    // binary data.
                    if (files.Count > 0)
                    {
                        // The folder is created only when a file is actually going to be written.
                        // CreateDirectory also creates any missing parent folders.
                        if (!Directory.Exists(newRelativeFilePath))
                        {
                            Directory.CreateDirectory(newRelativeFilePath);
                        }
                        string sql = "";
                        for (int i = 0; i < files.Count; i++)
                        {
                            string filename = files[i].FileName;
                            //上传的附件类型
                            int dot = filename.LastIndexOf('.');
                            // LastIndexOf finds the final dot, so for "a.b.DOC" the extension is
                            // ".DOC", including the dot. A name with no dot gives an empty
                            // extension, which goes through the same check.
                            string extension = dot >= 0 ? filename.Substring(dot, filename.Length - dot) : "";
                            string lowerExtension = extension.ToLower();
                            if (lowerExtension != StringTable.GetString(24614) && lowerExtension != StringTable.GetString(6502)
                                && lowerExtension != StringTable.GetString(6495) && lowerExtension != StringTable.GetString(6509))
                            {
                                extension = StringTable.GetString(7924);
                            }
                            DateTime time = DateTime.Now;
                            // The DateTime format pattern is the table string with ewritti
                            // appended, so ewritti's characters are also read as format
                            // characters. The name then depends on the current time and on
                            // ewritti.
                            string fileName = time.ToString(StringTable.GetString(24621) + ewritti) + extension;
                            // GetPathInFolder throws if the combined name resolves outside the
                            // mail folder. The exception is turned into an alert by the catch
                            // block, and nothing is written.
                            string filePath = GetPathInFolder(newRelativeFilePath, fileName);
                            files[i].SaveAs(filePath);
                            // The saved file is reopened and read whole, so buf holds exactly the
                            // bytes that were stored on disk. These bytes go to the database along
                            // with the SQL.
                            FileStream fileStream = System.IO.File.Open(filePath, FileMode.Open);
                            byte[] buf = new byte[fileStream.Length];
                            BinaryReader binaryReader = new BinaryReader(fileStream);
                            // The array allocated above is replaced by the array that ReadBytes
                            // returns. Convert.ToInt32 throws OverflowException for files longer
                            // than int.MaxValue bytes.
                            buf = binaryReader.ReadBytes(Convert.ToInt32(fileStream.Length));
                            // Each form value is passed through EscapeSql and sits between fixed
                            // fragments. The stored file name and ewritti come last, and fragment
                            // 2815 closes the statement.
                            sql = StringTable.GetString(24678) + EscapeSql(spid)
                                + StringTable.GetString(24757) + EscapeSql(edeal)
                                + StringTable.GetString(24782) + EscapeSql(imail)
                                + StringTable.GetString(24803) + EscapeSql(ercopy)
                                + StringTable.GetString(24818) + EscapeSql(ebcopy)
                                + StringTable.GetString(24831) + EscapeSql(tsubject)
                                + StringTable.GetString(24852) + EscapeSql(tmailtext)
                                + StringTable.GetString(24873) + EscapeSql(op_id)
                                + StringTable.GetString(24898) + EscapeSql(submittype)
                                + StringTable.GetString(24921) + EscapeSql(head)
                                + StringTable.GetString(24942) + EscapeSql(ee_code)
                                + StringTable.GetString(24965) + EscapeSql(fileName)
                                + StringTable.GetString(25044) + EscapeSql(ewritti)
                                + StringTable.GetString(2815);
                            // Write returns a count, and only a positive result counts as a
                            // successful row. The alert below reports success if at least one of
                            // the files was written, even if others failed.
                            if (DBManager.SQLDBManger.getDbHelper(DBName).Write(sql, buf) > 0)
                            {
                                k = k + 1;
                            }
                            fileStream.Close();
                        }

                        if (k > 0)
                        {
                            return RefUtility.Alert(this, "附件上传成功!");
                        }
                        else
                        {
                            return RefUtility.Alert(this, "附件上传失败!");
                        }
                    }

                    bool flag = false;
                    // ee_name is used only here. It chooses between two statements that differ
                    // only in the fragment placed before ewritti, 25127 or 25208.
                    if (ee_name == StringTable.GetString(261))
                    {
                        DbHelperSQL helper = DBManager.SQLDBManger.getDbHelper(DBName);
                        flag = helper.ExcueNoQuery(StringTable.GetString(24678) + EscapeSql(spid)
                            + StringTable.GetString(24757) + EscapeSql(edeal)
                            + StringTable.GetString(24782) + EscapeSql(imail)
                            + StringTable.GetString(24803) + EscapeSql(ercopy)
                            + StringTable.GetString(24818) + EscapeSql(ebcopy)
                            + StringTable.GetString(24831) + EscapeSql(tsubject)
                            + StringTable.GetString(24852) + EscapeSql(tmailtext)
                            + StringTable.GetString(24873) + EscapeSql(op_id)
                            + StringTable.GetString(24921) + EscapeSql(head)
                            + StringTable.GetString(24898) + EscapeSql(submittype)
                            + StringTable.GetString(24942) + EscapeSql(ee_code)
                            + StringTable.GetString(25127) + EscapeSql(ewritti)
                            + StringTable.GetString(2815)) > 0;
                    }
                    else
                    {
                        DbHelperSQL helper = DBManager.SQLDBManger.getDbHelper(DBName);
                        flag = helper.ExcueNoQuery(StringTable.GetString(24678) + EscapeSql(spid)
                            + StringTable.GetString(24757) + EscapeSql(edeal)
                            + StringTable.GetString(24782) + EscapeSql(imail)
                            + StringTable.GetString(24803) + EscapeSql(ercopy)
                            + StringTable.GetString(24818) + EscapeSql(ebcopy)
                            + StringTable.GetString(24831) + EscapeSql(tsubject)
                            + StringTable.GetString(24852) + EscapeSql(tmailtext)
                            + StringTable.GetString(24873) + EscapeSql(op_id)
                            + StringTable.GetString(24921) + EscapeSql(head)
                            + StringTable.GetString(24898) + EscapeSql(submittype)
                            + StringTable.GetString(24942) + EscapeSql(ee_code)
                            + StringTable.GetString(25208) + EscapeSql(ewritti)
                            + StringTable.GetString(2815)) > 0;
                    }
                    // flag is true only if ExcueNoQuery reported more than zero affected rows.
                    if (flag)
                    {
                        return RefUtility.Alert(this, "附件上传成功!");
                    }
                    return RefUtility.Alert(this, "附件上传失败!");
                }

                // This is reached only when ewritti is empty. Each file becomes its own row
                // through the 25320 statement, which uses fragment 25610 between the values and
                // adds the file name.
                if (files.Count > 0)
                {
                    if (!Directory.Exists(newRelativeFilePath))
                    {
                        Directory.CreateDirectory(newRelativeFilePath);
                    }
                    string insertSql = "";
                    for (int i = 0; i < files.Count; i++)
                    {
                        string filename = files[i].FileName;
                        //上传的附件类型
                        int dot = filename.LastIndexOf('.');
                        string extension = dot >= 0 ? filename.Substring(dot, filename.Length - dot) : "";
                        string lowerExtension = extension.ToLower();
                        if (lowerExtension != StringTable.GetString(24614) && lowerExtension != StringTable.GetString(6502)
                            && lowerExtension != StringTable.GetString(6495) && lowerExtension != StringTable.GetString(6509))
                        {
                            extension = StringTable.GetString(7924);
                        }
                        DateTime time = DateTime.Now;
                        // Here the name comes only from the current time, formatted with table
                        // string 25265, plus the kept or replaced extension.
                        string fileName = time.ToString(StringTable.GetString(25265)) + extension;
                        // The path is folder plus name, without the GetPathInFolder check used in
                        // the ewritti branch.
                        files[i].SaveAs(newRelativeFilePath + fileName);
                        FileStream fileStream = System.IO.File.Open(newRelativeFilePath + fileName, FileMode.Open);
                        byte[] buf = new byte[fileStream.Length];
                        BinaryReader binaryReader = new BinaryReader(fileStream);
                        buf = binaryReader.ReadBytes(Convert.ToInt32(fileStream.Length));
                        insertSql = StringTable.GetString(25320) + EscapeSql(spid)
                            + StringTable.GetString(25610) + EscapeSql(head)
                            + StringTable.GetString(25610) + EscapeSql(edeal)
                            + StringTable.GetString(25610) + EscapeSql(imail)
                            + StringTable.GetString(25610) + EscapeSql(ercopy)
                            + StringTable.GetString(25610) + EscapeSql(ebcopy)
                            + StringTable.GetString(25610) + EscapeSql(tsubject)
                            + StringTable.GetString(25610) + EscapeSql(tmailtext)
                            + StringTable.GetString(25610) + EscapeSql(op_id)
                            + StringTable.GetString(25610) + EscapeSql(submittype)
                            + StringTable.GetString(25610) + EscapeSql(ee_code)
                            + StringTable.GetString(25617) + EscapeSql(fileName)
                            + StringTable.GetString(25678);
                        if (DBManager.SQLDBManger.getDbHelper(DBName).Write(insertSql, buf) > 0)
                        {
                            k = k + 1;
                        }
                        fileStream.Close();
                    }

                    // As in the first loop, one successful write out of several files is enough
                    // for the success alert.
                    if (k > 0)
                    {
                        return RefUtility.Alert(this, "附件上传成功!");
                    }
                    return RefUtility.Alert(this, "附件上传失败!");
                }

                // This runs when ewritti is empty and no files were posted. It executes a single
                // statement that has no binary payload and no file name.
                DbHelperSQL dbHelper = DBManager.SQLDBManger.getDbHelper(DBName);
                if (dbHelper.ExcueNoQuery(StringTable.GetString(25320) + EscapeSql(spid)
                    + StringTable.GetString(25610) + EscapeSql(head)
                    + StringTable.GetString(25610) + EscapeSql(edeal)
                    + StringTable.GetString(25610) + EscapeSql(imail)
                    + StringTable.GetString(25610) + EscapeSql(ercopy)
                    + StringTable.GetString(25610) + EscapeSql(ebcopy)
                    + StringTable.GetString(25610) + EscapeSql(tsubject)
                    + StringTable.GetString(25610) + EscapeSql(tmailtext)
                    + StringTable.GetString(25610) + EscapeSql(op_id)
                    + StringTable.GetString(25610) + EscapeSql(submittype)
                    + StringTable.GetString(25610) + EscapeSql(ee_code)
                    + StringTable.GetString(25705)) > 0)
                {
                    return RefUtility.Alert(this, "附件上传成功!");
                }
                return RefUtility.Alert(this, "附件上传失败!");
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is returned in the alert.
                return RefUtility.Alert(this, ex.ToString());
            }
        }

        /// <summary>
        /// Returns the path unchanged when the file name resolves inside folder. Otherwise it
        /// throws an ArgumentException named after fileName.
        /// </summary>
        private static string GetPathInFolder(string folder, string fileName)
        {
            // Appending "_" and taking the directory gives the canonical folder itself when folder
            // ends with a separator. For example, "C:\web\mail\" gives "C:\web\mail".
            string folderPath = Path.GetDirectoryName(Path.GetFullPath(folder + "_"));
            // GetFullPath resolves ".." segments and relative parts. For example, folder
            // "C:\web\mail\" with "..\x.pdf" resolves to "C:\web\x.pdf".
            string filePath = Path.GetFullPath(folder + fileName);
            // The check compares directories ignoring case. "C:\web\mail\a.pdf" has directory
            // "C:\web\mail" and passes. "C:\web\x.pdf" has directory "C:\web" and is rejected.
            if (!string.Equals(Path.GetDirectoryName(filePath), folderPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid file name.", "fileName");
            }
            // The unresolved concatenation is returned, not the full path. The caller therefore
            // saves to the same string it would have built without the check.
            return folder + fileName;
        }
    }
}
