/*
 * Builds one page of photo records with their replies. The photo list comes from an object chosen
 * by EditionName, and a 10-row window is picked by CountNub. For each photo row in that window, a
 * reply query runs and its rows become PhotoReply items. These are wrapped in a GetPhotoListData
 * entry.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BLL.Interface
{
    public class UploadImage : BaseInterfaceBLL
    {  /// <summary>
        /// 获取图片信息列表
        /// </summary>
        public List<GetPhotoListData> GetPhotoList(string EditionName, string DbName, string bdate, string edate, string imagetype, string userid, string btypeid, string sortid, string CountNub)
        {
            List<GetPhotoListData> model = new List<GetPhotoListData>();
            // The object returned for EditionName runs the photo query, so EditionName decides
            // which data source implementation is used.
            var BupLoadImage = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = BupLoadImage.GetPhotoList(DbName, bdate, edate, imagetype, userid, btypeid, sortid);
            //共有条数
            int PIndex = dt.Rows.Count;

            // Convert.ToInt32 turns a null CountNub into 0 and throws FormatException on
            // non-numeric text.
            int MyCountNum = Convert.ToInt32(CountNub);//当前一次10条，为第几十页
            int PageIndex_Low;//下限
            int PageIndex_Up;//上限

            // Pages are 1-based, and 0 is treated like 1. Both give rows 0 to 9; for example,
            // CountNub 3 gives rows 20 to 29.
            if (MyCountNum == 0)
            {
                PageIndex_Low = 0;
                PageIndex_Up = 10;
            }
            else
            {
                PageIndex_Low = 10 * (MyCountNum - 1);
                PageIndex_Up = 10 * MyCountNum;

            }

            // With 25 rows and CountNub 4, the lower bound 30 exceeds the count, so the result is
            // empty. When the lower bound equals the count, the loop below simply runs zero times.
            if (PageIndex_Low > PIndex) { return model; }

            // With 25 rows and CountNub 3, the upper bound is clamped from 30 to 25, so 5 items
            // are returned.
            if (PageIndex_Up > PIndex)
            {
                PageIndex_Up = PIndex;
            }
            // One reply reader instance serves every row in the page.
            DBUtility.PhoneInterface.Belrator_UpLoadImage_Reply BUpLoadImageData_Reply = new DBUtility.PhoneInterface.Belrator_UpLoadImage_Reply();
            for (int i = PageIndex_Low; i < PageIndex_Up; i += 1)
            {
                // Each photo in the page costs a separate reply query, keyed by its bill number,
                // the caller's userid and its image type.
                DataTable dt0 = BUpLoadImageData_Reply.GetPhotoReplyList(DbName, dt.Rows[i]["BillNumberID"].ToString(), userid, dt.Rows[i]["ImageTypeID"].ToString());

                List<PhotoReply> plist = new List<PhotoReply>();
                // A null or empty reply table still leaves ReplyList as an empty list rather than
                // null.
                if (dt0 != null && dt0.Rows.Count > 0)
                {
                    foreach (DataRow row in dt0.Rows)
                    {
                        PhotoReply list = new PhotoReply()
                        {
                            Num = row["Num"].ToString(),
                            LoginID = row["LoginID"].ToString(),
                            LoginName = row["LoginName"].ToString(),
                            DateTime = row["DateTime"].ToString(),
                            Content = row["Content"].ToString(),
                            Comment = row["Comment"].ToString()
                        };
                        plist.Add(list);
                    }
                }

                // ToString turns DBNull column values into empty strings, so missing data shows up
                // as empty text instead of null.
                GetPhotoListData modell = new GetPhotoListData()
                {
                    BillID = dt.Rows[i]["BillNumberID"].ToString(),
                    BillDate = dt.Rows[i]["billdate"].ToString(),
                    Address = dt.Rows[i]["Address"].ToString(),   
                    BTypeID = dt.Rows[i]["BTypeID"].ToString(),
                    BTypeName = dt.Rows[i]["BTypeName"].ToString(),
                    ImageTypeID = dt.Rows[i]["ImageTypeID"].ToString(),
                    ImageTypeName = dt.Rows[i]["ImageTypeName"].ToString(),
                    Times = dt.Rows[i]["Times"].ToString(),
                    UserID = dt.Rows[i]["userid"].ToString(),
                    UserName = dt.Rows[i]["username"].ToString(),
                    ImageUrl = dt.Rows[i]["ImageUrl"].ToString(),
                    ReplyList = plist
                };
                model.Add(modell);

            }
            return model;
        }
        /// <summary>
        /// 图片列表数据项
        /// </summary>
        public class GetPhotoListData
        {
            /// <summary>
            /// Every field is kept as the column's string form, including dates and IDs.
            /// </summary>
            public string BillID { set; get; }
            public string BillDate { set; get; }

            public string Address { set; get; }
            public string BTypeID { set; get; }
            public string BTypeName { set; get; }
            public string ImageTypeID { set; get; }
            public string ImageTypeName { set; get; }
            public string Times { set; get; }
            public string UserID { set; get; }
            public string UserName { set; get; }
            public string ImageUrl { set; get; }
            public List<PhotoReply> ReplyList { set; get; }
        }
        /// <summary>
        /// 回复列表数据项
        /// </summary>
        public class PhotoReply
        {
            /// <summary>
            /// Each field is filled from the reply query column of the same name.
            /// </summary>
            public string Num { set; get; }
            public string LoginID { set; get; }
            public string LoginName { set; get; }
            public string DateTime { set; get; }
            public string Content { set; get; }
            public string Comment { set; get; }
        }
    }
}
