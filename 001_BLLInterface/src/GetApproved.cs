/*
 * Answers bill-approval queries and actions for a mobile interface. Each method picks an
 * edition-specific BasePhoneInterface from the edition name and hands the database work to it.
 * Before that call, every method translates the incoming bill type with Billtype.GetBillTypeid and
 * falls back to the raw value when the lookup comes back empty. GetData, IsSplit and IsAndits turn
 * the returned rows into nested DTO lists, keeping only a window of rows whose bounds come from
 * integers stored in the embedded resource. IsNoApproved maps every row, and IsReview and IsAudit
 * return the interface's boolean unchanged. The class has no fields, so no call depends on an
 * earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Support;

namespace BLL.Interface
{
    /// <summary>
    /// Stateless entry point for approval features. The nested classes are the string-only shapes
    /// that the query methods return to the caller.
    /// </summary>
    public class GetApproved
    {
        #region 获取审核经办人姓名
        ///<summary>
        /// 获取审核经办人姓名
        /// <param name="DbName">库名</param>
        /// <param name="STypeID_">账套</param>
        /// <param name="editionname">版本标识</param>
        /// <param name="billtypeid">单据类型</param>
        /// <param name="Etypeid">单据标识</param>
        /// <param name="Billid">单据编号</param>
        ///</summary>
        public List<GetDataList> GetData(string DbName, string STypeID_, string editionname, string billtypeid, string Etypeid, string Billid)
        {
            // The edition string chooses which interface implementation serves the call. The same
            // string also goes to the bill type lookup below, so one value drives both the
            // implementation and the id mapping.
            DBUtility.PhoneInterface.BasePhoneInterface bpi = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            var li = new List<GetDataList>();
            DataTable dt = null;
            // GetBillTypeid maps the caller's bill type to an edition-specific id. If the
            // converted result is an empty string, the raw billtypeid is used as is.
            var BillIndexType = DBUtility.Billtype.GetBillTypeid(billtypeid, editionname);
            if (StringPlus.ToStr(BillIndexType) == "")
            {
                BillIndexType = billtypeid;
            }
                // ToDataTable turns the interface result into a DataTable. Its row count is the
                // upper bound for the window below.
                dt = bpi.GetBillDateorPerson(DbName, STypeID_, BillIndexType, Etypeid, Billid).ToDataTable();
                int length = dt.Rows.Count;
                //分页
                int page = EmbeddedResource.ReadInt(128);
                int start;
                int end;
                // When page equals the resource value, start and end are read directly from the
                // resource. Any other page computes them from the page number.
                if (page == EmbeddedResource.ReadInt(132))
                {
                    start = EmbeddedResource.ReadInt(136);
                    end = EmbeddedResource.ReadInt(140);
                }
                else
                {
                    // start is a×(page−b)−c−d and end is e×page−f−g, with every factor read from
                    // the resource. To change the window width or offset, change those stored
                    // integers, not this code.
                    start = EmbeddedResource.ReadInt(144) * (page - EmbeddedResource.ReadInt(148)) - EmbeddedResource.ReadInt(152) - EmbeddedResource.ReadInt(156);
                    end = EmbeddedResource.ReadInt(160) * page - EmbeddedResource.ReadInt(164) - EmbeddedResource.ReadInt(168);
                }
                // If start is past the row count, the empty list is returned. If start equals the
                // row count, this check passes but the loop below adds nothing.
                if (start > length)
                {
                    return li;
                }
                else
                {
                    // Clamping end keeps dt.Rows[i] in range. With 5 rows and a computed end of
                    // 10, end becomes 5 and the last index read is 4.
                    if (end > length)
                    {
                        end = length;
                    }
                    // The loop step is also read from the resource, so the window may skip rows if
                    // that value is above one.
                    for (var i = start; i < end; i += EmbeddedResource.ReadInt(172))
                    {
                        string Audstate = "";
                        // Only an auditstate of exactly "完成" yields the approved text. Every other
                        // value, including an empty one, is reported as waiting.
                        if (StringPlus.ToStr(dt.Rows[i]["auditstate"]) == "完成")
                        {
                            Audstate = "审核通过";
                        }
                        else
                        {
                            Audstate = "等待审核";
                        }
                        // Columns are read by name, so the table must contain BillDate,
                        // BCheckedName, AuditReson and auditstate. A missing column makes the
                        // DataRow indexer throw.
                        li.Add(new GetDataList
                        {
                            BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                            Audstate = Audstate,
                            ETypeid = StringPlus.ToStr(dt.Rows[i]["BCheckedName"]),
                            EFullName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"]),
                            AuditReson = StringPlus.ToStr(dt.Rows[i]["AuditReson"])
                        });
                    }
                    return li;
                }
            

        }
        /// <summary>
        /// One approval record as returned by GetData. Every value has already passed through
        /// StringPlus.ToStr.
        /// </summary>
        public class GetDataList
        {
            public string BillDate { get; set; }
            public string Audstate { get; set; }
            public string ETypeid { get; set; }
            public string EFullName { get; set; }
            public string AuditReson { get; set; }
        }
        #endregion
        #region 获取审核拆分经办人
        ///<summary>
        /// 获取审核拆分经办人
        /// <param name="DbName">库名</param>
        /// <param name="STypeID_">账套</param>
        /// <param name="name">版本标识</param>
        /// <param name="OperatorId">经办人</param>
        /// <param name="BillNumberId">单据编号</param>
        /// <param name="BillIndexType">单据类型</param>
        /// <param name="jj">审核等级</param>
        ///</summary>
        public List<Split> IsSplit(string DbName, string STypeID_, string name, string OperatorId, string BillNumberId, string BillIndexType, string jj)
        {
            // Same setup as GetData, but jj (the approval level) is also passed to GetSplit.
            DBUtility.PhoneInterface.BasePhoneInterface bpi = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(name);
            var li = new List<Split>();
            DataTable dt = null;
            // Same fallback rule as in GetData: an empty lookup result leaves the caller's
            // BillIndexType in use.
            var billtypeid = DBUtility.Billtype.GetBillTypeid(BillIndexType, name);
                if (StringPlus.ToStr(billtypeid) == "")
                {
                    billtypeid = BillIndexType;
                }
                dt = bpi.GetSplit(DbName, STypeID_, OperatorId, BillNumberId, billtypeid, jj).ToDataTable();
                int length = dt.Rows.Count;
                //分页
                int page = EmbeddedResource.ReadInt(176);
                int start;
                int end;
                if (page == EmbeddedResource.ReadInt(180))
                {
                    start = EmbeddedResource.ReadInt(184);
                    end = EmbeddedResource.ReadInt(188);
                }
                else
                {
                    start = EmbeddedResource.ReadInt(192) * (page - EmbeddedResource.ReadInt(196)) - EmbeddedResource.ReadInt(200) - EmbeddedResource.ReadInt(204);
                    end = EmbeddedResource.ReadInt(208) * page - EmbeddedResource.ReadInt(212) - EmbeddedResource.ReadInt(216);
                }
                // Same bounds rule as GetData. A start past the end gives an empty list, and end
                // is clamped to the row count.
                if (start > length)
                {
                    return li;
                }
                else
                {
                    if (end > length)
                    {
                        end = length;
                    }
                    // Loop step read from the resource, as in the other paged methods.
                    for (var i = start; i < end; i += EmbeddedResource.ReadInt(448))
                    {
                           var editionname = name;
                            // Row mapping depends on the edition key. An edition that matches none
                            // of the four cases adds nothing, so the caller gets an empty list
                            // even when rows exist.
                            switch (editionname)
                            {
                                // The first two edition keys build identical entries, taking the
                                // date from BillDate and the name from BCheckedName.
                                case "737573B1C7154F701F0359EDDAD76E3A":
                                    {
                                    li.Add(new Split
                                    {
                                        BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                                        FullName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"])
                                    });
                                    break;
                                    }
                                case "5BCE8F18879A4ADC96F1153CC4FC7B61":
                                    {
                                    li.Add(new Split
                                    {
                                        BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                                        FullName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"])
                                    });
                                    break;
                                    }
                                // This edition takes the name from the AuditeeFullName column
                                // instead of BCheckedName.
                                case "A8ADA1E43C5C457B8477164672BB5F13":
                                    {
                                        li.Add(new Split
                                        {
                                            BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                                            FullName = StringPlus.ToStr(dt.Rows[i]["AuditeeFullName"])
                                        });
                                        break;
                                    }
                                case "9F332B0E855834EFEEBB6C816B465C20":
                                    {
                                        string AuditDate = "";
                                        // This edition ignores the row's BillDate. It uses the
                                        // current value from El_User.DateTime, so every entry in
                                        // one call carries the same date.
                                        DateTime dateTime = DBUtility.El_User.DateTime();
                                        // "{0:d}" is the short date pattern of the current
                                        // culture, so the text layout follows the server's culture
                                        // settings.
                                        AuditDate = String.Format("{0:d}", dateTime);
                                        li.Add(new Split
                                        {
                                            BillDate = AuditDate,
                                            FullName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"])
                                        });
                                        break;
                                    }
                            }
                    }
                    return li;
                }
           
        }
        /// <summary>
        /// One split-approval entry, holding a date string and a person's name.
        /// </summary>
        public class Split
        {
            public string BillDate { get; set; }
            public string FullName { get; set; }
        }
        #endregion
        #region 获取审核审核人
        ///<summary>
        /// 获取审核审核人
        /// <param name="DbName">库名</param>
        /// <param name="STypeID_">账套</param>
        /// <param name="editionname">版本标识</param>
        /// <param name="OperatorId">经办人</param>
        /// <param name="BillNumberId">单据编号</param>
        /// <param name="BillIndexType">单据类型</param>
        ///</summary>
        public List<Andits> IsAndits(string DbName, string STypeID_, string editionname, string OperatorId, string BillNumberId, string BillIndexType)
        {
            // Same edition selection and bill type fallback as the other query methods, here
            // feeding IsAndits on the interface.
            DBUtility.PhoneInterface.BasePhoneInterface bpi = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            var li = new List<Andits>();
            DataTable dt = null;
            var billtypeid = DBUtility.Billtype.GetBillTypeid(BillIndexType, editionname);
                if (StringPlus.ToStr(billtypeid) == "")
                {
                    billtypeid = BillIndexType;
                }
                dt = bpi.IsAndits(DbName, STypeID_, OperatorId, BillNumberId, billtypeid).ToDataTable();
                int length = dt.Rows.Count;
                //分页
                int page = EmbeddedResource.ReadInt(452);
                int start;
                int end;
                if (page == EmbeddedResource.ReadInt(456))
                {
                    start = EmbeddedResource.ReadInt(460);
                    end = EmbeddedResource.ReadInt(464);
                }
                else
                {
                    start = EmbeddedResource.ReadInt(468) * (page - EmbeddedResource.ReadInt(472)) - EmbeddedResource.ReadInt(476) - EmbeddedResource.ReadInt(480);
                    end = EmbeddedResource.ReadInt(484) * page - EmbeddedResource.ReadInt(488) - EmbeddedResource.ReadInt(492);
                }
                // Same bounds rule: a start past the end returns empty, and end is clamped to the
                // row count.
                if (start > length)
                {
                    return li;
                }
                else
                {
                    if (end > length)
                    {
                        end = length;
                    }
                    for (var i = start; i < end; i += EmbeddedResource.ReadInt(496))
                    {
                        // AuditReson becomes Reason and Comment becomes Auditing. The table must
                        // contain both columns.
                        li.Add(new Andits
                        {
                            Reason = StringPlus.ToStr(dt.Rows[i]["AuditReson"]),
                            Auditing = StringPlus.ToStr(dt.Rows[i]["Comment"])
                        });
                    }
                    return li;
                }
            
        }
        /// <summary>
        /// One auditor remark: Reason holds the audit reason text and Auditing holds the comment.
        /// </summary>
        public class Andits
        {
            public string Reason { get; set; }
            public string Auditing { get; set; }
        }
        #endregion
        #region 操作审核
        ///<summary>
        /// 操作审核
        /// <param name="DbName">库名</param>
        /// <param name="STypeID_">账套</param>
        /// <param name="editionname">版本标识</param>
        /// <param name="OperatorId">经办人</param>
        /// <param name="nBillID">单据编号</param>
        /// <param name="AudStat">审核状态</param>
        /// <param name="AudExplain">审核说明</param>
        /// <param name="BillIndexType">单据类型</param>
        /// <param name="strReturnBillCode">冲红单据号</param>
        ///</summary>
        public bool IsReview(string DbName, string STypeID_, string editionname, string OperatorId, string nBillID, string AudStat, string AudExplain, string BillIndexType, string strReturnBillCode)
        {
            // No rows are processed here. The method resolves the edition and the bill type id,
            // then passes everything to GetReview.
            DBUtility.PhoneInterface.BasePhoneInterface bpi = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            var billtypeid = DBUtility.Billtype.GetBillTypeid(BillIndexType, editionname);
                if (StringPlus.ToStr(billtypeid) == "")
                {
                    billtypeid = BillIndexType;
                }
                // The boolean comes straight from the interface, and strReturnBillCode is passed
                // through untouched.
                return bpi.GetReview(DbName, STypeID_, OperatorId, nBillID, AudStat, AudExplain, billtypeid, strReturnBillCode);
           
        }
        #endregion
        #region 判断是否可以审核
        ///<summary>
        /// 判断是否可以审核
        /// <param name="DbName">库名</param>
        /// <param name="STypeID_">账套</param>
        /// <param name="name">版本标识</param>
        /// <param name="OperatorId">经办人</param>
        /// <param name="BillNumberId">单据编号</param>
        /// <param name="BillType">单据类型</param>
        ///</summary>
        public bool IsAudit(string DbName, string STypeID_, string name, string OperatorId, string BillNumberId, string BillType)
        {
            // Same resolution steps as IsReview, then it defers to the interface's IsAudit and
            // returns its answer.
            DBUtility.PhoneInterface.BasePhoneInterface bpi = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(name);
            var billtypeid = DBUtility.Billtype.GetBillTypeid(BillType, name);
                if (StringPlus.ToStr(billtypeid) == "")
                {
                    billtypeid = BillType;
                }
                return bpi.IsAudit(DbName, STypeID_, OperatorId, BillNumberId, billtypeid);

        }
        #endregion       

        #region 获取待审核列表
        ///<summary>
        /// 获取待审核列表
        /// <param name="DbName">数据库</param>
        /// <param name="STypeID_">账套</param>
        /// <param name="editionname">版本</param>
        /// <param name="OperatorId">经办人</param>
        /// <param name="StartDate">查询起始日期</param>
        /// <param name="EndDate">查询结束日期</param>
        /// <param name="BillCode">单据编号</param>
        /// <param name="BillTypeID">单据类型</param>
        /// <param name="Comment">备注</param>
        /// <param name="AudState">审核状态</param>
        ///</summary>
        public List<NoApproved> IsNoApproved(string DbName, string STypeID_, string editionname, string OperatorId, string StartDate, string EndDate, string BillCode, string BillTypeID, string Comment, string AudState)
        {
            // Unlike the other query methods, this one has no page window: every row in the table
            // is visited.
            DBUtility.PhoneInterface.BasePhoneInterface bpi = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(editionname);
            var li = new List<NoApproved>();
            DataTable dt = null;
            var billtypeid = DBUtility.Billtype.GetBillTypeid(BillTypeID, editionname);
                if (StringPlus.ToStr(billtypeid) == "")
                {
                    // A null BillTypeID becomes an empty string before the fallback, so the
                    // interface receives "" rather than null when the lookup also fails.
                    if (BillTypeID == null)
                    {
                        BillTypeID = "";
                    }
                    billtypeid = BillTypeID;
                }
                // The interface already returns a DataTable here, so no conversion is done.
                // editionname is also passed into the query itself.
                dt = bpi.IsNoApproved(DbName, STypeID_, editionname, OperatorId, StartDate, EndDate, BillCode, billtypeid, Comment, AudState);
                int length = dt.Rows.Count;
                // Adds an empty Zhaiyao column when the check against the resource value matches.
                // This lets the Zhaiyao reads in every branch below find the column instead of
                // throwing.
                if ((dt.Columns.Contains("Zhaiyao") ? 1 : 0) == EmbeddedResource.ReadInt(500))
                {
                    dt.Columns.Add("Zhaiyao", typeof(string));
                }
                    #region 筛选审核状态
                    // Start index and step come from the resource. The loop runs up to the full
                    // row count.
                    for (var i = EmbeddedResource.ReadInt(504); i < length; i += EmbeddedResource.ReadInt(800))
                    {
                        // AudType1 is used only by the third edition branch.
                        string AudType1 = "";                
                            // As in IsSplit, an edition that matches no case adds no entry for any
                            // row.
                            switch (editionname)
                            {
                                // BillType is the display value from GetBillType for this edition
                                // and the row's BillTypeID. BillTypeName keeps the raw BillTypeID.
                                case "737573B1C7154F701F0359EDDAD76E3A":
                                    {
                                        var BillType = DBUtility.Billtype.GetBillType(editionname, StringPlus.ToStr(dt.Rows[i]["BillTypeID"]));
                            li.Add(new NoApproved
                            {
                                BillNumberID = StringPlus.ToStr(dt.Rows[i]["BillNumberID"]),
                                BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                                BillCode = StringPlus.ToStr(dt.Rows[i]["BillCode"]),
                                BillTypeName = StringPlus.ToStr(dt.Rows[i]["BillTypeID"]),
                                BillType = BillType,
                                Totalmoney = StringPlus.ToStr(dt.Rows[i]["Totalmoney"]),
                                Efullname = StringPlus.ToStr(dt.Rows[i]["BUserName"]),
                                CheckeName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"]),
                                BType = StringPlus.ToStr(dt.Rows[i]["BType"]),
                                Zhaiyao = StringPlus.ToStr(dt.Rows[i]["Zhaiyao"]),
                                Comment = StringPlus.ToStr(dt.Rows[i]["Comment"]),
                                DealBTypeId = StringPlus.ToStr(dt.Rows[i]["DealBTypeId"]),
                                AudType = StringPlus.ToStr(dt.Rows[i]["AudType"])
                            });
                            break;

                                    }
                                // Builds the same entry as the previous edition, field for field.
                                case "5BCE8F18879A4ADC96F1153CC4FC7B61":
                                    {
                              var BillType = DBUtility.Billtype.GetBillType(editionname, StringPlus.ToStr(dt.Rows[i]["BillTypeID"]));
                            li.Add(new NoApproved
                            {
                                BillNumberID = StringPlus.ToStr(dt.Rows[i]["BillNumberID"]),
                                BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                                BillCode = StringPlus.ToStr(dt.Rows[i]["BillCode"]),
                                BillTypeName = StringPlus.ToStr(dt.Rows[i]["BillTypeID"]),
                                BillType = BillType,
                                Totalmoney = StringPlus.ToStr(dt.Rows[i]["Totalmoney"]),
                                Efullname = StringPlus.ToStr(dt.Rows[i]["BUserName"]),
                                CheckeName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"]),
                                BType = StringPlus.ToStr(dt.Rows[i]["BType"]),
                                Zhaiyao = StringPlus.ToStr(dt.Rows[i]["Zhaiyao"]),
                                Comment = StringPlus.ToStr(dt.Rows[i]["Comment"]),
                                DealBTypeId = StringPlus.ToStr(dt.Rows[i]["DealBTypeId"]),
                                AudType = StringPlus.ToStr(dt.Rows[i]["AudType"])
                            });
                            break;

                                    }
                                // For this edition, AudType is copied only when it is "未审核",
                                // "部分审核" or "完成". Any other state leaves it as an empty string.
                                case "A8ADA1E43C5C457B8477164672BB5F13":
                                    {
                              var BillType = DBUtility.Billtype.GetBillType(editionname, StringPlus.ToStr(dt.Rows[i]["BillTypeID"]));
                            AudType1 = StringPlus.ToStr(dt.Rows[i]["AudType"]);
                            string AudType = "";
                            if (StringPlus.ToStr(dt.Rows[i]["AudType"]) == "未审核")
                            {
                                AudType = AudType1;
                            }
                            else if (StringPlus.ToStr(dt.Rows[i]["AudType"]) == "部分审核")
                            {
                                AudType = AudType1;
                            }
                            else if (StringPlus.ToStr(dt.Rows[i]["AudType"]) == "完成")
                            {
                                AudType = AudType1;
                            }
                            // Here Comment takes the AuditReson column rather than Comment.
                            li.Add(new NoApproved
                            {
                                BillNumberID = StringPlus.ToStr(dt.Rows[i]["BillNumberID"]),
                                BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                                BillCode = StringPlus.ToStr(dt.Rows[i]["BillCode"]),
                                BillTypeName = StringPlus.ToStr(dt.Rows[i]["BillTypeID"]),
                                BillType = BillType,
                                Zhaiyao = StringPlus.ToStr(dt.Rows[i]["Zhaiyao"]),
                                Comment = StringPlus.ToStr(dt.Rows[i]["AuditReson"]),
                                Totalmoney = StringPlus.ToStr(dt.Rows[i]["Totalmoney"]),
                                Efullname = StringPlus.ToStr(dt.Rows[i]["BUserName"]),
                                CheckeName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"]),
                                BType = StringPlus.ToStr(dt.Rows[i]["BType"]),
                                DealBTypeId = StringPlus.ToStr(dt.Rows[i]["DealBTypeId"]),
                                AudType = AudType
                            });
                            break;
                                    }
                                case "9F332B0E855834EFEEBB6C816B465C20":
                                    {
                              // GetBillTypeCM also receives the row's BillIndexType column. It
                              // runs outside the try below, so a failure in it stops the whole
                              // call.
                              var BillType = DBUtility.Billtype.GetBillTypeCM(editionname, StringPlus.ToStr(dt.Rows[i]["BillTypeID"]), StringPlus.ToStr(dt.Rows[i]["BillIndexType"]));
                            // An exception while reading columns or adding the entry skips only
                            // this row, and the loop moves on to the next one.
                            try
                            {
                                li.Add(new NoApproved
                                {
                                    BillNumberID = StringPlus.ToStr(dt.Rows[i]["BillNumberID"]),
                                    BillDate = StringPlus.ToStr(dt.Rows[i]["BillDate"]),
                                    BillCode = StringPlus.ToStr(dt.Rows[i]["BillCode"]),
                                    BillTypeName = StringPlus.ToStr(dt.Rows[i]["BillTypeID"]),
                                    BillType = BillType,
                                    Totalmoney = StringPlus.ToStr(dt.Rows[i]["Totalmoney"]),
                                    DealBTypeId = StringPlus.ToStr(dt.Rows[i]["DealBTypeId"]),
                                    BillIndexType = StringPlus.ToStr(dt.Rows[i]["BillTypeID"]),
                                    AudType = StringPlus.ToStr(dt.Rows[i]["AudType"]),
                                    CheckeName = StringPlus.ToStr(dt.Rows[i]["BCheckedName"]),
                                    Zhaiyao = StringPlus.ToStr(dt.Rows[i]["Zhaiyao"]),
                                    Efullname = StringPlus.ToStr(dt.Rows[i]["BUserName"])
                                });
                            }
                            catch
                            {

                            }
                            break;

                                    }
                            }
                    }
                    #endregion
                    return li;
           
        }
        /// <summary>
        /// Passes every argument unchanged to IsNoApproved, so for the same input both methods
        /// return the same list. Any difference between approved and pending rows depends on
        /// AudState and on what the interface does with it.
        /// </summary>
        public List<NoApproved> IsApproved(string DbName, string STypeID_, string editionname, string OperatorId, string StartDate, string EndDate, string BillCode, string BillTypeID, string Comment, string AudState) { return IsNoApproved(DbName, STypeID_, editionname, OperatorId, StartDate, EndDate, BillCode, BillTypeID, Comment, AudState); }
        /// <summary>
        /// One row of the approval list. All members are strings taken from the table, and members
        /// a branch does not set stay null.
        /// </summary>
        public class NoApproved
        {
            public string BillNumberID { get; set; }
            public string BillDate { get; set; }
            public string BillCode { get; set; }
            public string BillType { get; set; }
            public string BillTypeName { get; set; }
            public string Totalmoney { get; set; }
            public string Comment { get; set; }
            public string Zhaiyao { get; set; }
            public string CheckeName { get; set; }
            public string BType { get; set; }
            public string DealBTypeId { get; set; }
            /// <summary>
            /// Set only by the branch for the fourth edition key in IsNoApproved.
            /// </summary>
            public string BillIndexType { get; set; }
            /// <summary>
            /// Holds the raw AudType text, except for the third edition key, which may leave it
            /// empty.
            /// </summary>
            public string AudType { get; set; }
            public string Efullname { get; set; }
        }
        #endregion

        #region APP我的移动审批
        /// <summary>
        /// Has the same members as NoApproved plus ETypeId, Btypeid and AuditingStep. None of the
        /// methods in this class fill it.
        /// </summary>
        public class Approved
        {
            public string BillNumberID { get; set; }
            public string BillDate { get; set; }
            public string BillCode { get; set; }
            public string BillType { get; set; }
            public string BillTypeName { get; set; }
            public string Totalmoney { get; set; }
            public string Comment { get; set; }
            public string Zhaiyao { get; set; }
            public string CheckeName { get; set; }
            public string BType { get; set; }
            public string DealBTypeId { get; set; }
            public string BillIndexType { get; set; }
            public string AudType { get; set; }
            public string Efullname { get; set; }
            public string ETypeId { get; set; }
            public string Btypeid { get; set; }
            public string AuditingStep { get; set; }
        }
        #endregion
    }
}
