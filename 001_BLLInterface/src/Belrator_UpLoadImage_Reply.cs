/*
 * Passes image-reply requests from callers to a data-access object and turns its results into
 * plain objects. Submitting a reply forwards every argument unchanged and returns the data layer's
 * list as it is. Reading replies takes the table the data layer returns and copies each row into a
 * PhotoReply. Both methods share one data-access instance created with the object.
 */
using System;
using System.Collections.Generic;
using Model.JsonClass;
using System.Data;

namespace BLL.Interface
{
    public class Belrator_UpLoadImage_Reply
    {

        DBUtility.PhoneInterface.Belrator_UpLoadImage_Reply dal = new DBUtility.PhoneInterface.Belrator_UpLoadImage_Reply();

        public Belrator_UpLoadImage_Reply()
        { }

        #region 上传图例批复

        public List<ReturnList> SubmitPhotoReply(string DbName,
            string BillID, string LoginID, string LoginName, string Content,
            string Comment, string ImageTypeID)
        {
            return dal.SubmitPhotoReply(DbName,
            BillID, LoginID, LoginName, Content, Comment, ImageTypeID);
        }

        /// <summary>
        /// Holds one reply row, with every value, including the number and time, kept as the text
        /// of its column.
        /// </summary>
        public class PhotoReply
        {

            public PhotoReply() { }

            public string Num
            {
                set;
                get;
            }
            public string LoginID
            {
                set;
                get;
            }
            public string LoginName
            {
                set;
                get;
            }
            public string DateTime
            {
                set;
                get;
            }
            public string Content
            {
                set;
                get;
            }
            public string Comment
            {
                set;
                get;
            }

        }

        public List<PhotoReply> GetPhotoReplyList(string DbName, string BillID,
         string LoginID, string ImageTypeID)
        {
            DataTable dt = new DataTable();
            List<PhotoReply> Model = new List<PhotoReply>();
            // The empty table made above is replaced by this result, and a null result would make
            // the loop below throw.
            dt = dal.GetPhotoReplyList(DbName, BillID, LoginID, ImageTypeID);

            foreach (DataRow dr in dt.Rows)
            {
                // Each column name must exist in the table or the indexer throws, and a DBNull
                // value becomes an empty string through ToString.
                Model.Add(new PhotoReply()
                {
                    Num = dr["Num"].ToString(),
                    LoginID = dr["LoginID"].ToString(),
                    LoginName = dr["LoginName"].ToString(),
                    DateTime = dr["DateTime"].ToString(),
                    Content = dr["Content"].ToString(),
                    Comment = dr["Comment"].ToString()
                });
            }
            // An empty table gives an empty list, not null.
            return Model;
        }


        #endregion

    }
}
