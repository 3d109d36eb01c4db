using System;
using System.Collections.Generic;
using System.Data;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.WEBEditionName
{
    public partial class BaseWEBEditionName
    {
        /// <summary>The boss report: the bills of each kind (Dlyndx) between two dates.</summary>
        public DataTable GetBossOneTable(string date, string date2, string com, string rolename, string username)
        {
            return Table(username, "select VchType, count(1) BillCount from Dlyndx where Date >= @date and Date <= @date2 group by VchType order by VchType",
                P("@date", date), P("@date2", date2));
        }

        #region 文档 (documentInfo)
        /// <summary>The documents under the folder src ("" at the top), read as NewDocumentClassOrFiles writes them: DocSrc 'Public', parentId src.</summary>
        public DataTable GetDocumentList(string src, string newSrc, string DBName)
        {
            return Table(DBName, "select * from documentInfo where DocSrc = 'Public' and parentId = @src order by id", P("@src", src));
        }

        /// <summary>The folder of a tree at the given level whose path (DocSrc/DocAlias) or alias is src, or on whose path src lies (level 0: the root row Public the install makes).</summary>
        public DataTable GetDocumentBySrc(string tree, string parentId, string src, uint level, string DBName)
        {
            return Table(DBName, "select * from documentInfo where DocTree = @tree and DocClass = @level and (DocSrc + '/' + DocAlias = @src or DocAlias = @src or @src like DocAlias + '/%')",
                P("@tree", tree), P("@src", src), P("@level", (int)level));
        }

        /// <summary>A new folder or file row.</summary>
        public int NewDocumentClassOrFiles(string tree, string name, string description, string url, string loginId, string parentId, int docType, string fileType, int docClass, string alias, string spell, string DBName)
        {
            return Execute(DBName, "insert into documentInfo (DocTree, DocName, DocDescription, url, Creator, parentId, DocType, FileType, DocClass, DocAlias, DocSpell, DocSrc, CreateTime)"
                + " values (@tree, @name, @description, @url, @loginId, @parentId, @docType, @fileType, @docClass, @alias, @spell, 'Public', getdate())",
                P("@tree", tree), P("@name", name), P("@description", description), P("@url", url), P("@loginId", loginId), P("@parentId", parentId),
                P("@docType", docType), P("@fileType", fileType), P("@docClass", docClass), P("@alias", alias), P("@spell", spell));
        }
        #endregion

        #region 邮件、通知、图片
        /// <summary>Adds the employees (ids joined by '|') to the mail list (mdUser); each one once.</summary>
        public int ImportEmployee(string ids, string DBName)
        {
            int count = 0;
            foreach (string id in ids.Split('|'))
            {
                count += Execute(DBName, "insert into mdUser (EmployeeID, UserName) select TypeID, FullName from employee where TypeID = @id and not exists (select 1 from mdUser where EmployeeID = @id)", P("@id", id));
            }
            return count;
        }

        public int NewNotice(string noticeId, string title, string content, string summary, string createTime, string state, string loginId, string imgUrl, string DBName)
        {
            return Execute(DBName, "insert into Belrator_ManageNotice (NoticeID_, NoticeTitle, Content, Comment, NoticeTime, Time, obligate1, EmployeeID, obligate)"
                + " values (@id, @title, @content, @summary, @time, @time, @state, @loginId, @imgUrl)",
                P("@id", noticeId), P("@title", title), P("@content", content), P("@summary", summary), P("@time", createTime), P("@state", state), P("@loginId", loginId), P("@imgUrl", imgUrl));
        }

        public int UpdateNotice(string unused, string noticeId, string title, string content, string summary, string state, string loginId, string imgUrl, string DBName)
        {
            return Execute(DBName, "update Belrator_ManageNotice set NoticeTitle = @title, Content = @content, Comment = @summary, obligate1 = @state, EmployeeID = @loginId, obligate = @imgUrl where NoticeID_ = @id",
                P("@id", noticeId), P("@title", title), P("@content", content), P("@summary", summary), P("@state", state), P("@loginId", loginId), P("@imgUrl", imgUrl));
        }

        /// <summary>The picture slots (NubCount) of a product (Belrator_PtypeImage).</summary>
        public List<string> GetPhotosWallList(string ptypeId, string DBName)
        {
            List<string> list = new List<string>();
            foreach (DataRow row in Table(DBName, "select NubCount from Belrator_PtypeImage where PtypeID_ = @id", P("@id", ptypeId)).Rows) list.Add(row[0].ToString());
            return list;
        }

        public int NewSeal(string ptypeId, string nub, byte[] image, string DBName)
        {
            return Execute(DBName, "insert into Belrator_PtypeImage (PtypeID_, NubCount, Image, xiwamaxtime) values (@id, @nub, @image, @time)",
                P("@id", ptypeId), P("@nub", nub), new System.Data.SqlClient.SqlParameter("@image", SqlDbType.Image) { Value = image }, P("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>A product picture in the next free slot.</summary>
        public int NewCommoditiesPhotoes(string ptypeId, byte[] image, string DBName)
        {
            return Execute(DBName, "insert into Belrator_PtypeImage (PtypeID_, NubCount, Image, xiwamaxtime) select @id, count(1) + 1, @image, @time from Belrator_PtypeImage where PtypeID_ = @id",
                P("@id", ptypeId), new System.Data.SqlClient.SqlParameter("@image", SqlDbType.Image) { Value = image }, P("@time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>The user's payment QR picture: its url (the file the caller saved under WeiXin) in the QrCodeWeChat setting, marked with the user in Feld1.</summary>
        public int UpdateAliOrWeChat(string loginId, byte[] image, string url, string DBName)
        {
            return Execute(DBName, "update Belrator_SysdataType set TypeValues = @url, Feld1 = @loginId where TypeName = 'QrCodeWeChat'", P("@url", url), P("@loginId", loginId));
        }

        public int DelAliOrWeChat(string loginId, string DBName)
        {
            return Execute(DBName, "update Belrator_SysdataType set TypeValues = '' where TypeName = 'QrCodeWeChat' and Feld1 = @loginId", P("@loginId", loginId));
        }
        #endregion

        #region 用户与手机
        /// <summary>One page (from 1) of the users (Belrator_User); iCount gets the number of all.</summary>
        public DataTable GetData(int page, int pagesize, ref int iCount, string LoginId, string DBName)
        {
            iCount = (int)Cell(DBName, "select count(1) from Belrator_User where Deleted = 0");
            return Table(DBName, "select Num, LoginID, LoginName, FullName, EFullName, IsStop from Belrator_User where Deleted = 0 order by Num offset @skip rows fetch next @pagesize rows only",
                P("@skip", (page - 1) * pagesize), P("@pagesize", pagesize));
        }

        /// <summary>The registered phones (Belrator_RegisterUser).</summary>
        public DataTable GetPhoneSerialNNumber(string DBName)
        {
            return Table(DBName, "select Guid, Loginid, UserName, UsePeople, Imie, PhoneType, UniqueNum, PhoneTel, IsStop from Belrator_RegisterUser order by Num");
        }

        /// <summary>Binds (Deleted "0") or releases a phone by its IMEI.</summary>
        public bool BinOrRelPhoneImie(string DBName, string IMIE, string Deleted)
        {
            return Execute(DBName, "update Belrator_RegisterUser set IsStop = @deleted where Imie = @imie", P("@deleted", Deleted), P("@imie", IMIE)) > 0;
        }

        public bool DelPhoneIMIE(string DBName, string IMIE)
        {
            return Execute(DBName, "delete from Belrator_RegisterUser where Imie = @imie", P("@imie", IMIE)) > 0;
        }
        #endregion
    }
}
