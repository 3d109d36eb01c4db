/*
 * Reads, creates and completes customer feedback notes linked to a BType. Every method first
 * resolves a phone-interface object from EditionName through PhoneInterfaceManger. It then passes
 * DbName, LoginID and its other arguments to that object, so one call reaches whichever
 * implementation the name selects. Only the read path reshapes data: it copies each returned row
 * into a flat string record.
 */
using System.Collections.Generic;
using System.Data;
using BLL;
using DBUtility.PhoneInterface;
namespace BLL.Interface
{
    /// <summary>
    /// 客户反馈信息表（接口）
    /// </summary>
    public class Belrator_BTypeNoteBLL
    {
        /// <summary>
        /// Flat record for one note row. Every field is filled with ToString, so dates and State
        /// arrive as text, and a DBNull cell becomes an empty string.
        /// </summary>
        public class GetDataa
        {
            public string NoteID;
            public string UserID;
            public string UserName;
            public string BTypeID;
            public string BTypeName;
            public string NoteDate;
            public string Content;
            public string State;
            public string CompleteDate;
            public string UserID2;
            public string UserName2;
        }
        /// <summary>
        /// 查看
        /// </summary>
        /// <returns></returns>
        public List<GetDataa> GetBelrator_BTypeNote(string DbName, string EditionName, string LoginID, string BTypeID, string BeginDate, string EndDate, string State, string UserID)
        {

            List<GetDataa> emplist = new List<GetDataa>();
            // The edition is resolved again on every call rather than cached. The row count is
            // read once below, so the loop covers exactly the rows LookBTypeNote returned.
            DataTable dsk = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).LookBTypeNote(DbName, LoginID, BTypeID, BeginDate, EndDate, State, UserID);
            int count = dsk.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // Each column is read by name, so a column missing from the result throws
                // ArgumentException and no partial list is returned.
                emplist.Add(new GetDataa
                {
                    NoteID = dsk.Rows[i]["NoteID"].ToString(),
                    UserID = dsk.Rows[i]["UserID"].ToString(),
                    UserName = dsk.Rows[i]["UserName"].ToString(),
                    BTypeID = dsk.Rows[i]["BTypeID"].ToString(),
                    BTypeName = dsk.Rows[i]["BTypeName"].ToString(),
                    NoteDate = dsk.Rows[i]["NoteDate"].ToString(),
                    Content = dsk.Rows[i]["Content"].ToString(),
                    State = dsk.Rows[i]["State"].ToString(),
                    CompleteDate = dsk.Rows[i]["CompleteDate"].ToString(),
                    UserID2 = dsk.Rows[i]["UserID2"].ToString(),
                    UserName2 = dsk.Rows[i]["UserName2"].ToString(),
                });
            }

            return emplist;
        }
        /// <summary>
        /// 新建
        /// </summary>
        public bool InsertData(string DbName, string EditionName, string LoginID, string BtypeId, string Content, string Comment)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).InsertData(DbName, LoginID, BtypeId, Content, Comment);
        }
        /// <summary>
        /// 完成
        /// </summary>
        public bool FinishData(string DbName, string EditionName, string LoginID, string NoteID, string Comment)
        {
            // The data layer's bool is returned unchanged; NoteID and Comment are not checked
            // here.
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).FinishData(DbName, LoginID, NoteID, Comment);
        }
    }
}
