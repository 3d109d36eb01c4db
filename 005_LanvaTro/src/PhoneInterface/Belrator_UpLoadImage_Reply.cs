/*
 * Stores and lists comments on uploaded photos; a photo is identified by BillID together with
 * ImageTypeID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 照片评论 (Belrator_UpLoadImage_Reply)
    /// </summary>
    public class Belrator_UpLoadImage_Reply
    {
        public List<Model.JsonClass.ReturnList> SubmitPhotoReply(string DbName, string BillID, string LoginID, string LoginName, string Content, string Comment, string ImageTypeID)
        {
            // Deleted is written as '0' so the new reply passes the not-deleted filter in
            // GetPhotoReplyList. The timestamp comes from the server clock.
            int rows = Exec(DbName, "insert into Belrator_UpLoadImage_Reply (BillID,ImageTypeID,LoginID,DateTime,Content,Deleted,Comment) values (@BillID,@ImageTypeID,@LoginID,@DateTime,@Content,'0',@Comment)",
                P("@BillID", BillID), P("@ImageTypeID", ImageTypeID), P("@LoginID", LoginID), P("@DateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), P("@Content", Content), P("@Comment", Comment));
            // Success is "1" only when the insert reports affected rows.
            return new List<Model.JsonClass.ReturnList> { new Model.JsonClass.ReturnList { Success = rows > 0 ? "1" : "0", MsgType = "", Detail = "" } };
        }

        /// <summary>一张照片的全部评论 (不按 LoginID 筛选)</summary>
        public DataTable GetPhotoReplyList(string DbName, string BillID, string LoginID, string ImageTypeID)
        {
            // The left join keeps replies whose LoginID has no Belrator_User row, with LoginName
            // null. Rows whose Deleted is null count as not deleted.
            return Table(DbName, "select r.Num,r.LoginID,u.LoginName,r.DateTime,r.Content,r.Comment from Belrator_UpLoadImage_Reply r left join Belrator_User u on u.LoginID=r.LoginID"
                + " where r.BillID=@BillID and r.ImageTypeID=@ImageTypeID and isnull(r.Deleted,'0')='0' order by r.Num", P("@BillID", BillID), P("@ImageTypeID", ImageTypeID));
        }
    }
}
