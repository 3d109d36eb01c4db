/*
 * Reads production bills from a data source picked by the edition name and turns the rows of the
 * returned DataTable into flat objects whose values are all strings, ready for JSON output. The
 * list method gets the filtered rows, cuts out one page of nine rows (or up to 10000 rows for a
 * special page value), and copies each row into a GetProductionBillData. The detail method gets
 * the line rows of one bill and copies every row into a GetProductionBillDataDetail, with no
 * paging. Neither method keeps state between calls: each call builds a new list from a new table,
 * and every cell goes through ToString, so database nulls arrive as empty strings.
 */
using System;
using System.Data;
using System.Collections.Generic;

using DBUtility.PhoneInterface;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using Newtonsoft.Json;




namespace BLL.Interface
{
    /// <summary>
    /// Has no fields of its own, so an instance can be reused for any number of calls; the nested
    /// classes are the row shapes that the two methods return.
    /// </summary>
    public class GetProductionBill     //按条件取生产单列表
    {
        public GetProductionBill()
        { }

        /// <summary>
        /// One row of the bill list, with bill header values and product values side by side; each
        /// property is filled from the DataTable column of the same name, except BillID.
        /// </summary>
        public class GetProductionBillData
        {
            public GetProductionBillData()
            { }
               #region Model

	            /// <summary>
	            /// The private backing fields are marked to stay out of JSON, so only the public
	            /// properties below decide the serialized shape.
	            /// </summary>
	            [JsonIgnore()]
	            private string _BillID;
                /// <summary>
                /// Filled from the column "Bill_ID" (with underscore), not from a column named
                /// "BillID".
                /// </summary>
                public string BillID
                {
                    set { _BillID = value; }
                    get { return _BillID; }
                } 
		
		          [JsonIgnore()]	
	            private string _BillDate;
                public string BillDate
                {
                    set { _BillDate = value; }
                    get { return _BillDate; }
                } 
		
		          [JsonIgnore()]	
	            private string _BillCode;
                /// <summary>
                /// The JSON key given here equals the property name, so the output key is the same
                /// as without the attribute; it does mean that renaming this property alone leaves
                /// the key "BillCode" unchanged, while renaming an unmarked property such as BillID
                /// changes its key.
                /// </summary>
                [JsonProperty(PropertyName = "BillCode")]
                public string BillCode
                {
                    set { _BillCode = value; }
                    get { return _BillCode; }
                } 
		
		          [JsonIgnore()]	
	            private string _WTypeID;
                public string WTypeID
                {
                    set { _WTypeID = value; }
                    get { return _WTypeID; }
                } 
		
		          [JsonIgnore()]	
	            private string _WShopCode;
                [JsonProperty(PropertyName = "WShopCode")]
                public string WShopCode
                {
                    set { _WShopCode = value; }
                    get { return _WShopCode; }
                } 
		
		          [JsonIgnore()]	
	            private string _WShopName;
                [JsonProperty(PropertyName = "WShopName")]
                public string WShopName
                {
                    set { _WShopName = value; }
                    get { return _WShopName; }
                } 
		
		          [JsonIgnore()]	
	            private string _PTypeID;
                public string PTypeID
                {
                    set { _PTypeID = value; }
                    get { return _PTypeID; }
                } 
		
		          [JsonIgnore()]	
	            private string _PTypeCode;
                [JsonProperty(PropertyName = "PTypeCode")]
                public string PTypeCode
                {
                    set { _PTypeCode = value; }
                    get { return _PTypeCode; }
                } 
		
		          [JsonIgnore()]	
	            private string _PTypeName;
                [JsonProperty(PropertyName = "PTypeName")]
                public string PTypeName
                {
                    set { _PTypeName = value; }
                    get { return _PTypeName; }
                } 
		
		          /// <summary>
		          /// Unit values arrive as text, so any arithmetic with UnitRate or quantities
		          /// needs parsing by the caller.
		          /// </summary>
		          [JsonIgnore()]	
	            private string _UnitNum;
                public string UnitNum
                {
                    set { _UnitNum = value; }
                    get { return _UnitNum; }
                } 
		
		          [JsonIgnore()]	
	            private string _UnitName;
                public string UnitName
                {
                    set { _UnitName = value; }
                    get { return _UnitName; }
                } 
		
		          [JsonIgnore()]	
	            private string _UnitRate;
                public string UnitRate
                {
                    set { _UnitRate = value; }
                    get { return _UnitRate; }
                } 
		
		          [JsonIgnore()]	
	            private string _Standard;
                [JsonProperty(PropertyName = "Standard")]
                public string Standard
                {
                    set { _Standard = value; }
                    get { return _Standard; }
                } 
		
		          [JsonIgnore()]	
	            private string _Type;
                [JsonProperty(PropertyName = "Type")]
                public string Type
                {
                    set { _Type = value; }
                    get { return _Type; }
                } 
		
		          [JsonIgnore()]	
	            private string _Area;
                [JsonProperty(PropertyName = "Area")]
                public string Area
                {
                    set { _Area = value; }
                    get { return _Area; }
                } 
		
                /// <summary>
                /// Stored as whatever text the cell's ToString produces; a numeric column is
                /// therefore formatted by the server's current culture, not by any fixed format.
                /// </summary>
                [JsonIgnore()]	
	            private string _Qty;
                public string Qty
                {
                    set { _Qty = value; }
                    get { return _Qty; }
                } 
		
                [JsonIgnore()]	
	            private string _ToQty;
                public string ToQty
                {
                    set { _ToQty = value; }
                    get { return _ToQty; }
                } 
		
		
                [JsonIgnore()]	
	            private string _BTypeID;
                public string BTypeID
                {
                    set { _BTypeID = value; }
                    get { return _BTypeID; }
                } 
		
		          [JsonIgnore()]	
	            private string _BTypeName;
                [JsonProperty(PropertyName = "BTypeName")]
                public string BTypeName
                {
                    set { _BTypeName = value; }
                    get { return _BTypeName; }
                } 
		
		          [JsonIgnore()]	
	            private string _InputNo;
                public string InputNo
                {
                    set { _InputNo = value; }
                    get { return _InputNo; }
                } 
		
		          [JsonIgnore()]	
	            private string _InputName;
                [JsonProperty(PropertyName = "InputName")]
                public string InputName
                {
                    set { _InputName = value; }
                    get { return _InputName; }
                } 
		
		
		          /// <summary>
		          /// Copied from row columns of this name, not from the BeginDate and EndDate
		          /// arguments of the list method.
		          /// </summary>
		          [JsonIgnore()]	
	            private string _DateBegin;
                public string DateBegin
                {
                    set { _DateBegin = value; }
                    get { return _DateBegin; }
                } 
		
		          [JsonIgnore()]	
	            private string _DateEnd;
                public string DateEnd
                {
                    set { _DateEnd = value; }
                    get { return _DateEnd; }
                } 
		
		          [JsonIgnore()]	
	            private string _PTypeComment;
                [JsonProperty(PropertyName = "PTypeComment")]
                public string PTypeComment
                {
                    set { _PTypeComment = value; }
                    get { return _PTypeComment; }
                } 
		
		          [JsonIgnore()]	
	            private string _Comment;
                [JsonProperty(PropertyName = "Comment")]
                public string Comment
                {
                    set { _Comment = value; }
                    get { return _Comment; }
                }
               
		
		
		
		#endregion Model

         
        }

        /// <summary>
        /// 按条件取生产单列表
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="LoginID">登录账号</param>
        /// <returns>返回集合</returns>
        public List<GetProductionBillData> GetWeiBTypeVisitListBll(string DbName, string EditionName, string CountNub, string LoginID, string BeginDate, string EndDate, string BillCode, string WTypeID_, string PTypeID_, string ScanBar, string Comment)
        {

            // Starts empty and is returned unchanged when the requested page lies past the last
            // row.
            List<GetProductionBillData> Modellist = new List<GetProductionBillData>();
            // All filtering (dates, bill code, warehouse, product, scanned bar code, comment) is
            // left to the object returned for EditionName; this method only pages the rows it gets
            // back and maps them.
            DataTable dt = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetProductionBillList(DbName, LoginID, BeginDate, EndDate, BillCode, WTypeID_, PTypeID_, ScanBar, Comment);
            int rowsCount = dt.Rows.Count;
            // Convert.ToInt32 throws a FormatException on non-numeric text and returns 0 for null;
            // the paging below expects a page number of 1 or more.
            int useCountNub = Convert.ToInt32(CountNub);//页码
            int starNum;
            int lastNum;

            // The value 10000 is handled as a special page meaning "from row 0, up to 10000 rows"
            // instead of as a page number.
            if (useCountNub == 10000)
            {
                starNum = 0;
                lastNum = 10000;
            }
            else
            {
                // Reduces to 9 * (page - 1), so pages are nine rows long even though the formula
                // is written with 10; for page 3 the start index is 9 * 2 = 18.
                starNum = 10 * (useCountNub - 1) - (useCountNub - 1);//起始数量
                // Reduces to 9 * page and is an exclusive end index; for page 3 it is 27, so rows
                // 18 through 26 are taken.
                lastNum = 10 * (useCountNub) - 1 - (useCountNub - 1);//下一页的起始数量
            }


            // With 20 rows, page 4 starts at 27, which is past 20, so an empty list comes back;
            // when the start equals the row count the loop below runs zero times, which also gives
            // an empty list.
            if (starNum > rowsCount)
            {
                return Modellist;
            }
            else
            {
                if (lastNum > rowsCount)
                {
                    // Caps the exclusive end so dt.Rows[i] stays in range; with 20 rows, page 3
                    // runs from 18 to 20 and yields two rows, and page 10000 yields all 20.
                    lastNum = rowsCount;
                }


                // Copies rows in the order the data source returned them; nothing is sorted here.
                for (int i = starNum; i < lastNum; i++)
                {

                    // Every column named below must exist in the table or the row indexer throws
                    // an ArgumentException, so a data source that leaves out one column fails the
                    // whole call, not just that value.
                    Modellist.Add(new GetProductionBillData()
                    {
                        #region Model

                        BillID = dt.Rows[i]["Bill_ID"].ToString(),
                        BillDate = dt.Rows[i]["BillDate"].ToString(),
                        BillCode = dt.Rows[i]["BillCode"].ToString(),
                        WTypeID = dt.Rows[i]["WTypeID"].ToString(),
                        WShopCode = dt.Rows[i]["WShopCode"].ToString(),
                        WShopName = dt.Rows[i]["WShopName"].ToString(),
                        PTypeID = dt.Rows[i]["PTypeID"].ToString(),
                        PTypeCode = dt.Rows[i]["PTypeCode"].ToString(),
                        PTypeName = dt.Rows[i]["PTypeName"].ToString(),
                        UnitNum = dt.Rows[i]["UnitNum"].ToString(),
                        UnitName = dt.Rows[i]["UnitName"].ToString(),
                        UnitRate = dt.Rows[i]["UnitRate"].ToString(),
                        Standard = dt.Rows[i]["Standard"].ToString(),
                        Type = dt.Rows[i]["Type"].ToString(),
                        Area = dt.Rows[i]["Area"].ToString(),
                        Qty = dt.Rows[i]["Qty"].ToString(),
                        ToQty = dt.Rows[i]["ToQty"].ToString(),
                        BTypeID = dt.Rows[i]["BTypeID"].ToString(),
                        BTypeName = dt.Rows[i]["BTypeName"].ToString(),
                        InputNo = dt.Rows[i]["InputNo"].ToString(),
                        InputName = dt.Rows[i]["InputName"].ToString(),

                        DateBegin = dt.Rows[i]["DateBegin"].ToString(),
                        DateEnd = dt.Rows[i]["DateEnd"].ToString(),
                        PTypeComment = dt.Rows[i]["PTypeComment"].ToString(),


                        Comment = dt.Rows[i]["Comment"].ToString(),

                        #endregion Model


                    });

                }
                // Holds at most nine rows for a normal page, or at most 10000 for the special page
                // value.
                return Modellist;
            }

        }

        /// <summary>
        /// One line of a single production bill; it repeats the product and unit properties of the
        /// list row and adds UsedType, DlyOrder and UnitID_, but carries no warehouse, customer or
        /// date values.
        /// </summary>
        public class GetProductionBillDataDetail
        {
            public GetProductionBillDataDetail()
            { }
               #region Model

	            /// <summary>
	            /// As in the list row, the backing fields stay out of JSON and the public
	            /// properties form the serialized shape.
	            /// </summary>
	            [JsonIgnore()]
	            private string _BillID;
                /// <summary>
                /// Filled from the column "Bill_ID", so each detail row carries the bill it belongs
                /// to.
                /// </summary>
                public string BillID
                {
                    set { _BillID = value; }
                    get { return _BillID; }
                } 
		
		          [JsonIgnore()]	
	            private string _UsedType;
                public string UsedType
                {
                    set { _UsedType = value; }
                    get { return _UsedType; }
                } 
		
		          [JsonIgnore()]	
	            private string _DlyOrder;
                public string DlyOrder
                {
                    set { _DlyOrder = value; }
                    get { return _DlyOrder; }
                } 
		
		          [JsonIgnore()]	
	            private string _PTypeID;
                public string PTypeID
                {
                    set { _PTypeID = value; }
                    get { return _PTypeID; }
                } 
		
		          [JsonIgnore()]	
	            private string _PTypeCode;
                /// <summary>
                /// Keys set by JsonProperty equal the property names; renaming one of these
                /// properties keeps its existing key, while renaming an unmarked property changes
                /// its key.
                /// </summary>
                [JsonProperty(PropertyName = "PTypeCode")]
                public string PTypeCode
                {
                    set { _PTypeCode = value; }
                    get { return _PTypeCode; }
                } 
		
		          [JsonIgnore()]	
	            private string _PTypeName;
                [JsonProperty(PropertyName = "PTypeName")]
                public string PTypeName
                {
                    set { _PTypeName = value; }
                    get { return _PTypeName; }
                } 
		
		          [JsonIgnore()]	
	            private string _Standard;
                [JsonProperty(PropertyName = "Standard")]
                public string Standard
                {
                    set { _Standard = value; }
                    get { return _Standard; }
                } 
		
		          [JsonIgnore()]	
	            private string _Type;
                [JsonProperty(PropertyName = "Type")]
                public string Type
                {
                    set { _Type = value; }
                    get { return _Type; }
                } 
		
		          [JsonIgnore()]	
	            private string _Area;
                [JsonProperty(PropertyName = "Area")]
                public string Area
                {
                    set { _Area = value; }
                    get { return _Area; }
                } 
		
		          /// <summary>
		          /// Read from a column named "UnitID_" with the trailing underscore, which is also
		          /// the JSON key because no JsonProperty is set.
		          /// </summary>
		          [JsonIgnore()]	
	            private string _UnitID_;
                public string UnitID_
                {
                    set { _UnitID_ = value; }
                    get { return _UnitID_; }
                } 
		
		          [JsonIgnore()]	
	            private string _UnitNum;
                public string UnitNum
                {
                    set { _UnitNum = value; }
                    get { return _UnitNum; }
                } 
		
		          [JsonIgnore()]	
	            private string _UnitName;
                public string UnitName
                {
                    set { _UnitName = value; }
                    get { return _UnitName; }
                } 
		
		          [JsonIgnore()]	
	            private string _UnitRate;
                public string UnitRate
                {
                    set { _UnitRate = value; }
                    get { return _UnitRate; }
                } 
		
		          /// <summary>
		          /// Quantities come through as text formatted by the cell's ToString, the same as
		          /// in the list row.
		          /// </summary>
		          [JsonIgnore()]	
	            private string _Qty;
                public string Qty
                {
                    set { _Qty = value; }
                    get { return _Qty; }
                } 
		
		          [JsonIgnore()]	
	            private string _ToQty;
                public string ToQty
                {
                    set { _ToQty = value; }
                    get { return _ToQty; }
                } 
		
		
		          [JsonIgnore()]	
	            private string _Comment;
                [JsonProperty(PropertyName = "Comment")]
                public string Comment
                {
                    set { _Comment = value; }
                    get { return _Comment; }
                }
               
		
		
		
		#endregion Model

         
        }

        /// <summary>
        /// 绑定生产单详细数据
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        /// <param name="LoginID">登录账号</param>
        /// <returns>返回集合</returns>
        public List<GetProductionBillDataDetail> GetProductionBillDetailBll(string DbName, string EditionName, string LoginID, string BillID)
        {

            // Returned empty when the bill has no rows or the ID matches nothing.
            List<GetProductionBillDataDetail> Modellist = new List<GetProductionBillDataDetail>();
            // Unlike the list method, there is no page argument: every row of the bill that comes
            // back is returned in one list.
            DataTable dt = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetProductionBillDetail(DbName, LoginID, BillID);
            // Walks the rows in the order the data source gives them, which is the order the
            // caller sees.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Each named column must be present in the table, or the row indexer throws an
                // ArgumentException; null cells become empty strings through ToString.
                Modellist.Add(new GetProductionBillDataDetail()
                {
                    #region Model

                    BillID = dt.Rows[i]["Bill_ID"].ToString(),
                    UsedType = dt.Rows[i]["UsedType"].ToString(),
                    DlyOrder = dt.Rows[i]["DlyOrder"].ToString(),
                    PTypeID = dt.Rows[i]["PTypeID"].ToString(),
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString(),
                    Standard = dt.Rows[i]["Standard"].ToString(),
                    Type = dt.Rows[i]["Type"].ToString(),
                    Area = dt.Rows[i]["Area"].ToString(),
                    UnitID_ = dt.Rows[i]["UnitID_"].ToString(),
                    UnitNum = dt.Rows[i]["UnitNum"].ToString(),
                    UnitName = dt.Rows[i]["UnitName"].ToString(),
                    UnitRate = dt.Rows[i]["UnitRate"].ToString(),
                    Qty = dt.Rows[i]["Qty"].ToString(),
                    ToQty = dt.Rows[i]["ToQty"].ToString(),
                    Comment = dt.Rows[i]["Comment"].ToString(),
                    #endregion Model


                });

            }
            // One entry per row of the table, with no filtering or limit applied here.
            return Modellist;

        }
    }
}
