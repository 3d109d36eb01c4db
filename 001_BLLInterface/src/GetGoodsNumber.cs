/*
 * Turns the results of per-edition phone interface queries into lists of objects whose properties
 * are all strings. Each public method first asks PhoneInterfaceManger for the BasePhoneInterface
 * matching the edition name. It runs one query that returns a DataTable, copies every row into a
 * new object by column name, then disposes the table and returns the list. GetList uses the
 * GetGoodsNumber query; GetListTrack adds job number, date range and login filters. No state is
 * kept between calls.
 */
using System.Collections.Generic;
using Model;
using System.Data;
namespace BLL.Interface
{
    public class GetGoodsNumber
    {


        /// <summary>
        /// One row of the GetGoodsNumber result. Every value is held as the text ToString produces,
        /// so numbers and dates keep that formatting, and a DBNull cell becomes an empty string.
        /// </summary>
        public class GoodsNumbers 
        {
            public string KTypeID_ { get; set; }
            public string KUserCode { get; set; }
            public string SFullName { get; set; }
            public string PTypeID_ { get; set; }
            public string PUserCode { get; set; }
            public string PFullName { get; set; }
           
            public string Qty { get; set; }
            public string CostPrice { get; set; }
            public string GoodsNumber { get; set; }
            public string ProduceDate { get; set; }
            public string ValidDate { get; set; }
            public string GoodsOrder { get; set; }
            public string StockUniqueID { get; set; }

        
        }

        /// <summary>
        /// One row of the GetListTrack result. ProcudeDate and ValiditEDate are spelled exactly
        /// like the column names read in GetListTrack, so renaming one also means changing its
        /// lookup.
        /// </summary>
        public class GoodsNumbersTrack
        {
            public string KTypeID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string BTypeName { get; set; }
            public string KUserCode { get; set; }
            public string SFullName { get; set; }
            public string PTypeID_ { get; set; }
            public string PUserCode { get; set; }
            public string PFullName { get; set; }
            public string BillDate { get; set; }
            public string BillCode { get; set; }
            public string BillNumberID { get; set; }
            public string JobNumber { get; set; }
            public string BillTypeID { get; set; }
            public string BillTypeName { get; set; }
            public string ProcudeDate { get; set; }
            public string Qty { get; set; }
            public string ValiditEDate { get; set; }

        
        }


        /// <summary>
        /// All filters are passed unchanged as strings, so callers must supply dates and IDs in
        /// whatever format the selected interface accepts.
        /// </summary>
        public List<GoodsNumbersTrack> GetListTrack(string DbName, string editionname, string KTypeid, string PTypeid, string JobNumber, string BeginDate, string EndDate, string LoginId)
        {
            // The edition name picks which interface implementation runs the query.
            DBUtility.PhoneInterface.BasePhoneInterface Send = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            List<GoodsNumbersTrack> goodsagelist = new List<GoodsNumbersTrack>();
            DataTable dt = Send.GetListTrack(DbName, KTypeid, PTypeid, JobNumber, BeginDate, EndDate, LoginId);
            // The row count is read once; an empty table yields an empty list rather than null.
            int i = dt.Rows.Count;
            for (int j = 0; j < i; j++)
            {

                // Each cell is looked up by column name, so the query result must contain all 17
                // columns read here; a missing column throws instead of leaving the property
                // blank.
                goodsagelist.Add(new GoodsNumbersTrack()
                {
                    PTypeID_ = dt.Rows[j]["PTypeID_"].ToString(),
                    PUserCode = dt.Rows[j]["PUserCode"].ToString(),
                    PFullName = dt.Rows[j]["PFullName"].ToString(),
                    KTypeID_ = dt.Rows[j]["KTypeID_"].ToString(),
                    KUserCode = dt.Rows[j]["KUserCode"].ToString(),
                    SFullName = dt.Rows[j]["SFullName"].ToString(),
                    BillDate = dt.Rows[j]["BillDate"].ToString(),
                    BillCode = dt.Rows[j]["BillCode"].ToString(),
                    BillNumberID = dt.Rows[j]["BillNumberID"].ToString(),
                    JobNumber = dt.Rows[j]["JobNumber"].ToString(),
                    BillTypeID = dt.Rows[j]["BillTypeID"].ToString(),
                    BillTypeName = dt.Rows[j]["BillTypeName"].ToString(),
                    ProcudeDate = dt.Rows[j]["ProcudeDate"].ToString(),
                    Qty = dt.Rows[j]["Qty"].ToString(),
                    BTypeID_ = dt.Rows[j]["BTypeID_"].ToString(),
                    BTypeName = dt.Rows[j]["BTypeName"].ToString(),
                    ValiditEDate = dt.Rows[j]["ValiditEDate"].ToString(),
     

                });

            }
            // Disposing is safe here because every cell has already been copied into a string. If
            // an exception is thrown earlier, this line is not reached.
            dt.Dispose();
            return goodsagelist;
        
        }

        public List<GoodsNumbers> GetList(string DbNamee, string editionname, string KTypeid, string PTypeid)
        {
            DBUtility.PhoneInterface.BasePhoneInterface Send = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            List<GoodsNumbers> goodsagelist = new List<GoodsNumbers>();
            // Only the KTypeid and PTypeid filters apply here, unlike GetListTrack, which also
            // takes a job number, a date range and a login ID.
            DataTable dt = Send.GetGoodsNumber(DbNamee, KTypeid,PTypeid);
            int i = dt.Rows.Count;
            for (int j = 0; j < i; j++)
            {

                // The result must carry all 13 columns read below.
                goodsagelist.Add(new GoodsNumbers()
                {
                    KTypeID_ = dt.Rows[j]["KTypeID_"].ToString(),
                    KUserCode = dt.Rows[j]["KUserCode"].ToString(),
                    SFullName = dt.Rows[j]["SFullName"].ToString(),
                    PTypeID_ = dt.Rows[j]["PTypeID_"].ToString(),
                    PUserCode = dt.Rows[j]["PUserCode"].ToString(),
                    PFullName = dt.Rows[j]["PFullName"].ToString(),           
                    Qty = dt.Rows[j]["Qty"].ToString(),
                    CostPrice = dt.Rows[j]["CostPrice"].ToString(),
                    GoodsNumber = dt.Rows[j]["GoodsNumber"].ToString(),
                    ProduceDate = dt.Rows[j]["ProduceDate"].ToString(),
                    ValidDate = dt.Rows[j]["ValidDate"].ToString(),
                    StockUniqueID = dt.Rows[j]["StockUniqueID"].ToString(),
                    GoodsOrder = dt.Rows[j]["GoodsOrder"].ToString()
                });

            }
            // As in GetListTrack, the table is released only after all rows are copied.
            dt.Dispose();
            return goodsagelist;

        }


    }
}
