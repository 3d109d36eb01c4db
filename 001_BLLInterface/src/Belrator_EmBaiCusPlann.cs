/*
 * Turns visit-related queries for one edition into lists of plain, mostly string-valued objects
 * for the phone interface. Each query method first resolves an implementation with
 * PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName) and asks it for the data for the
 * given database and filters. It runs that result through GeneralDBUtils.GetDataTable and copies
 * each row's columns by name into a nested class with ToString. GetAllBaifangData instead gets a
 * DataTable straight from the interface, derives totals over all rows and returns one page of ten
 * rows. VisitPlan only forwards its arguments. The class has no fields, so its methods can be
 * called in any order.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Model;
using DBUtility.PhoneInterface;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// Holds no state; every public method resolves the interface again on each call, so one
    /// instance can serve different editions and databases.
    /// </summary>
    public class Belrator_EmBaiCusPlann
    {
        /// <summary>
        /// 拜访我的计划
        /// </summary>
        public List<BaiFangDATAT> GetBaiFangData(string DbName, string EditionName, string Btypeid)
        {
            List<BaiFangDATAT> BaiFangDATA = new List<BaiFangDATAT>();

            // Unlike the other query methods here, this one also forwards EditionName to the
            // interface method, not just uses it to pick the implementation; the result becomes
            // the DataTable mapped below.
            DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetBaiFangData(DbName, EditionName, Btypeid));

            // Columns are read by name, so the table must contain Billdate, ETypeID and Efullname,
            // or the DataRow indexer throws; a database null becomes an empty string through
            // DBNull's ToString.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                BaiFangDATA.Add(
                    new BaiFangDATAT
                    {
                        Billdate = dt.Rows[i]["Billdate"].ToString(),
                        ETypeID = dt.Rows[i]["ETypeID"].ToString(),
                        Efullname = dt.Rows[i]["Efullname"].ToString()
                    });
            }

            // An empty table gives an empty list, never null, and callers can rely on that.
            return BaiFangDATA;
        }

        /// <summary>
        /// 拜访销售报表
        /// </summary>
        public List<CusSaleReport> GetBaiFangSaleReport(string DbName, string EditionName, string Btypeid, string begindate, string enddate)
        {
            List<CusSaleReport> BaiFangSaleReport = new List<CusSaleReport>();

            // EditionName only selects the implementation here and is not forwarded; begindate and
            // enddate pass through as unparsed strings, so any date format checking happens
            // outside this method.
            DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetBaiFangSaleReport(DbName, Btypeid, begindate, enddate));

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // All twelve fields, including Qty, Price and Total, are kept as text, so their
                // formatting is whatever each column value's ToString produces.
                BaiFangSaleReport.Add(
                    new CusSaleReport
                    {
                        Vchcode = dt.Rows[i]["Vchcode"].ToString(),
                        Number = dt.Rows[i]["Number"].ToString(),
                        BillType = dt.Rows[i]["BillType"].ToString(),
                        BillTypename = dt.Rows[i]["BillTypename"].ToString(),
                        Qty = dt.Rows[i]["Qty"].ToString(),
                        Price = dt.Rows[i]["Price"].ToString(),
                        Total = dt.Rows[i]["Total"].ToString(),
                        Billdate = dt.Rows[i]["Billdate"].ToString(),
                        BTypeID = dt.Rows[i]["BTypeID"].ToString(),
                        Bfullname = dt.Rows[i]["Bfullname"].ToString(),
                        PtypeID = dt.Rows[i]["PtypeID"].ToString(),
                        PfullName = dt.Rows[i]["PfullName"].ToString()
                    });
            }

            return BaiFangSaleReport;
        }


        /// <summary>
        /// 拜访客户信息
        /// </summary>
        public List<Cusinfo> GetBaiFangCusinfo(string DbName, string EditionName, string Btypeid)
        {
            List<Cusinfo> Baifangcusinfo = new List<Cusinfo>();

            // Only the database name and customer id reach the interface method; EditionName is
            // used just to choose it.
            DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetBaiFangCusinfo(DbName, Btypeid));

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Sort is the only non-string field set anywhere in this class; its column text is
                // converted by GeneralUtils.GetInt, while the other nine fields are copied as
                // text.
                Baifangcusinfo.Add(new Cusinfo
                {
                    Sort = GeneralUtils.GetInt(dt.Rows[i]["Sort"].ToString()),
                    BTypeID = dt.Rows[i]["BTypeID"].ToString(),
                    Bfullname = dt.Rows[i]["Bfullname"].ToString(),
                    CompanyAddress = dt.Rows[i]["CompanyAddress"].ToString(),
                    Tel = dt.Rows[i]["Tel"].ToString(),
                    Typefullname = dt.Rows[i]["Typefullname"].ToString(),
                    ARTotal = dt.Rows[i]["ARTotal"].ToString(),
                    Person = dt.Rows[i]["Person"].ToString(),
                    LinkerTel = dt.Rows[i]["LinkerTel"].ToString(),
                    Total = dt.Rows[i]["Total"].ToString()
                });
            }
            return Baifangcusinfo;
        }


        /// <summary>
        /// 拜访动态
        /// </summary>
        public List<baifanglu> GetBaiFangLv(string DbName, string EditionName, string eid, string bdate, string edate)
        {
            List<baifanglu> Baifanglu = new List<baifanglu>();

            // eid, bdate and edate are forwarded unchanged; the returned table must have ETypeID,
            // ETypeName, Finish and BillDate columns.
            DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetBaiFangLv(DbName, eid, bdate, edate));

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Finish is copied as text; nothing here interprets it or counts finished rows.
                Baifanglu.Add(
                    new baifanglu
                    {
                        ETypeID = dt.Rows[i]["ETypeID"].ToString(),
                        ETypeName = dt.Rows[i]["ETypeName"].ToString(),
                        Finish = dt.Rows[i]["Finish"].ToString(),
                        BillDate = dt.Rows[i]["BillDate"].ToString()
                    });
            }
            return Baifanglu;
        }


        /// <summary>
        /// Chooses one of four interface queries by the exact status text in zt and stamps that
        /// same text into every row's Status, which is never read from the table. For example, zt
        /// "已面谈" calls JsonGetXuyifang and each resulting object gets Status "已面谈". Any other
        /// value, including null or a different spelling, matches no branch and returns an empty
        /// list.
        /// </summary>
        public List<GetXuBaifangf> JsonGetXuBaifang(string DbName, string EditionName, string zt, string ename, string bdate, string edate, string BTypeID_)
        {
            List<GetXuBaifangf> JsonXuBaiFang = new List<GetXuBaifangf>();

            if (zt == "未面谈")
            {
                // "未面谈" selects JsonGetXuBaifang; ename, bdate, edate and BTypeID_ are passed in
                // that order to every one of the four queries.
                DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).JsonGetXuBaifang(DbName, ename, bdate, edate, BTypeID_));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The same ten columns are read in all four branches, so a change to the
                    // column set or mapping must be repeated in each branch.
                    JsonXuBaiFang.Add(
                        new GetXuBaifangf
                        {
                            BTypeID = dt.Rows[i]["BTypeid"].ToString(),
                            BTypeName = dt.Rows[i]["Bfullname"].ToString(),
                            Address = dt.Rows[i]["Address"].ToString(),
                            QiandaoAddress = dt.Rows[i]["QiandaoAddress"].ToString(),
                            QiandaoDate = dt.Rows[i]["QiandaoDate"].ToString(),
                            Status = "未面谈",
                            LodeId = dt.Rows[i]["LodeId"].ToString(),
                            LodeName = dt.Rows[i]["LodeName"].ToString(),
                            LodelLoginId = dt.Rows[i]["LodelLoginId"].ToString(),
                            LodeLoginName = dt.Rows[i]["LodeLoginName"].ToString(),
                        });
                }
            }
            else if (zt == "已面谈")
            {
                // "已面谈" selects JsonGetXuyifang, whose table must have the same columns as the
                // other three.
                DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).JsonGetXuyifang(DbName, ename, bdate, edate, BTypeID_));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    JsonXuBaiFang.Add(
                        new GetXuBaifangf
                        {
                            BTypeID = dt.Rows[i]["BTypeid"].ToString(),
                            BTypeName = dt.Rows[i]["Bfullname"].ToString(),
                            Address = dt.Rows[i]["Address"].ToString(),
                            QiandaoAddress = dt.Rows[i]["QiandaoAddress"].ToString(),
                            QiandaoDate = dt.Rows[i]["QiandaoDate"].ToString(),
                            Status = "已面谈",
                            LodeId = dt.Rows[i]["LodeId"].ToString(),
                            LodeName = dt.Rows[i]["LodeName"].ToString(),
                            LodelLoginId = dt.Rows[i]["LodelLoginId"].ToString(),
                            LodeLoginName = dt.Rows[i]["LodeLoginName"].ToString(),

                        });
                }

            }
            else if (zt == "未成交")
            {
                // "未成交" selects JsonGetWeifang.
                DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).JsonGetWeifang(DbName, ename, bdate, edate, BTypeID_));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    JsonXuBaiFang.Add(
                        new GetXuBaifangf
                        {
                            BTypeID = dt.Rows[i]["BTypeid"].ToString(),
                            BTypeName = dt.Rows[i]["Bfullname"].ToString(),
                            Address = dt.Rows[i]["Address"].ToString(),
                            QiandaoAddress = dt.Rows[i]["QiandaoAddress"].ToString(),
                            QiandaoDate = dt.Rows[i]["QiandaoDate"].ToString(),
                            Status = "未成交",
                            LodeId = dt.Rows[i]["LodeId"].ToString(),
                            LodeName = dt.Rows[i]["LodeName"].ToString(),
                            LodelLoginId = dt.Rows[i]["LodelLoginId"].ToString(),
                            LodeLoginName = dt.Rows[i]["LodeLoginName"].ToString(),

                        });
                }

            }
            else if (zt == "已成交")
            {
                // "已成交" selects JsonGetGuihua.
                DataTable dt = GeneralDBUtils.GetDataTable(PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).JsonGetGuihua(DbName, ename, bdate, edate, BTypeID_));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    JsonXuBaiFang.Add(
                        new GetXuBaifangf
                        {
                            BTypeID = dt.Rows[i]["BTypeid"].ToString(),
                            BTypeName = dt.Rows[i]["Bfullname"].ToString(),
                            Address = dt.Rows[i]["Address"].ToString(),
                            QiandaoAddress = dt.Rows[i]["QiandaoAddress"].ToString(),
                            QiandaoDate = dt.Rows[i]["QiandaoDate"].ToString(),
                            Status = "已成交",
                            LodeId = dt.Rows[i]["LodeId"].ToString(),
                            LodeName = dt.Rows[i]["LodeName"].ToString(),
                            LodelLoginId = dt.Rows[i]["LodelLoginId"].ToString(),
                            LodeLoginName = dt.Rows[i]["LodeLoginName"].ToString(),

                        });
                }
            }

            // Holds the rows of at most one query, since the branches exclude each other.
            return JsonXuBaiFang;
        }

        /// <summary>
        /// Pure pass-through: the plan header values and the VisitPlan list go to the selected
        /// implementation unchanged, and its string result is returned as is.
        /// </summary>
        public string VisitPlan(string DbName,string EditionName,string LoginID, string LoginName, string BillDate, string BillNumberID, string Name, string Comment, List<Model.JsonClass.VisitPlan> VisitPlan)
        {
            return PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).VisitPlan(DbName, LoginID, LoginName, BillDate, BillNumberID, Name, Comment, VisitPlan);
        }

        /// <summary>
        /// 期间内的拜访: 计划数、完成数、计划外拜访数、未完成数, 及第 CountNub 页 (每页 10 条) 的计划客户
        /// </summary>
        public GetAllBaifang GetAllBaifangData(string DbName, string EditionName, string LoginID, string BeginDate, string EndDate, string BTypeID_, string CountNub)
        {
            // The implementation is resolved once and reused, so the plan rows and the
            // unplanned-visit count come from the same edition's interface.
            BasePhoneInterface PI = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = PI.GetAllBaifangData(DbName, LoginID, BeginDate, EndDate, BTypeID_);
            // page is at least 1, so the start index below is never negative; CountNub "0" and "1"
            // both give the first page. done counts rows whose State equals '1' through
            // DataTable.Select.
            int page = System.Math.Max(1, GeneralUtils.GetInt(CountNub)), done = dt.Select("State='1'").Length;
            // Totals cover every row returned, not just the requested page: with 13 rows of which
            // 9 have State '1', PlanQty is "13", CompleteQty "9" and UndoneQty "4".
            GetAllBaifang all = new GetAllBaifang { PlanQty = dt.Rows.Count.ToString(), CompleteQty = done.ToString(), UndoneQty = (dt.Rows.Count - done).ToString(), Datas = new List<DatasList>() };
            // UnPlanQty comes from a separate interface call with the same login and dates but
            // without BTypeID_, so it is not limited to one customer.
            all.UnPlanQty = PI.GetUnPlanVisitCount(DbName, LoginID, BeginDate, EndDate).ToString();
            // Walks rows (page-1)*10 up to page*10-1, stopping early at the table end. For 13
            // rows, page 2 takes indices 10, 11 and 12, and page 3 starts at 20 and adds nothing,
            // leaving Datas empty while the totals are still filled.
            for (int i = (page - 1) * 10; i < dt.Rows.Count && i < page * 10; i++)
            {
                DataRow r = dt.Rows[i];
                // Twenty-two columns are read by name, and any missing one throws; each value is
                // copied as text, with database nulls becoming empty strings.
                all.Datas.Add(new DatasList { BillID = r["BillID"].ToString(), BTypeID = r["BTypeID"].ToString(), BTypeName = r["BTypeName"].ToString(), Address = r["Address"].ToString(), Longitude = r["Longitude"].ToString(), Latitude = r["Latitude"].ToString(),
                    SignDate = r["SignDate"].ToString(), SignAddress = r["SignAddress"].ToString(), LodeID = r["LodeID"].ToString(), LodeName = r["LodeName"].ToString(), LoginID = r["LoginID"].ToString(), LoginName = r["LoginName"].ToString(),
                    CompanyAddress = r["CompanyAddress"].ToString(), State = r["State"].ToString(), PlanDate = r["PlanDate"].ToString(), ClassID = r["ClassID"].ToString(), ClassName = r["ClassName"].ToString(), Person = r["Person"].ToString(),
                    Mobile = r["Mobile"].ToString(), ETypeID = r["ETypeID"].ToString(), ETypeName = r["ETypeName"].ToString(), Continue = r["Continue"].ToString() });
            }
            // Datas is always a list, possibly empty, so callers need not check it for null.
            return all;
        }

        /// <summary>
        /// 获取已拜访未拜访json类
        /// </summary>
        public class GetXuBaifangf
        {
            /// <summary>
            /// Filled only by JsonGetXuBaifang, with BTypeName taken from the Bfullname column.
            /// </summary>
            public string BTypeID { get; set; }
            public string BTypeName { get; set; }
            public string Address { get; set; }
            public string QiandaoDate { get; set; }
            public string QiandaoAddress { get; set; }
            /// <summary>
            /// Set from the zt argument, not from the data.
            /// </summary>
            public string Status { get; set; }
            public string LodeId { get; set; }
            public string LodeName { get; set; }
            public string LodelLoginId { get; set; }
            public string LodeLoginName { get; set; }
            public string CompanyAddress { get; set; }
        }

        /// <summary>
        /// 所有拜访字段
        /// </summary>
        public class GetAllBaifang
        {
            /// <summary>
            /// Counts are kept as strings because they are produced with ToString in
            /// GetAllBaifangData.
            /// </summary>
            public string PlanQty { get; set; }
            public string CompleteQty { get; set; }
            /// <summary>
            /// Comes from GetUnPlanVisitCount, not from the rows in Datas.
            /// </summary>
            public string UnPlanQty { get; set; }
            /// <summary>
            /// Always PlanQty minus CompleteQty as computed in GetAllBaifangData.
            /// </summary>
            public string UndoneQty { get; set; }
            /// <summary>
            /// Holds only the requested page of at most ten rows, while the counts above describe
            /// the whole period.
            /// </summary>
            public List<DatasList> Datas { get; set; }
        }
        /// <summary>
        /// 拜访json类
        /// </summary>
        public class DatasList
        {
            public string BillID { get; set; }
            public string BTypeID { get; set; }
            public string BTypeName { get; set; }
            public string Address { get; set; }
            public string Longitude { get; set; }
            public string Latitude { get; set; }
            public string SignDate { get; set; }
            public string SignAddress { get; set; }
            public string LodeID { get; set; }
            public string LodeName { get; set; }
            public string LoginID { get; set; }
            public string LoginName { get; set; }
            public string CompanyAddress { get; set; }
            /// <summary>
            /// A value of "1" is what GetAllBaifangData counts as complete; any other text counts
            /// as undone.
            /// </summary>
            public string State { get; set; }
            public string PlanDate { get; set; }
            public string ClassID { get; set; }
            public string ClassName { get; set; }
            public string Person { get; set; }
            public string Mobile { get; set; }
            public string ETypeID { get; set; }
            public string ETypeName { get; set; }
            public string Continue { get; set; }
        }

        /// <summary>
        /// 拜访动态
        /// </summary>
        public class baifanglu
        {
            /// <summary>
            /// Filled by GetBaiFangLv from columns of the same names.
            /// </summary>
            public string ETypeID { get; set; }
            public string BillDate { get; set; }
            public string ETypeName { get; set; }
            public string Finish { get; set; }
        }

        /// <summary>
        /// 客户信息
        /// </summary>
        public class Cusinfo
        {
            /// <summary>
            /// Holds the GeneralUtils.GetInt result for the Sort column.
            /// </summary>
            public int Sort { get; set; }
            public string BTypeID { get; set; }
            public string Bfullname { get; set; }
            public string CompanyAddress { get; set; }
            public string Tel { get; set; }
            public string Typefullname { get; set; }
            /// <summary>
            /// Copied as text like the other amounts in this class.
            /// </summary>
            public string ARTotal { get; set; }
            public string Person { get; set; }
            public string LinkerTel { get; set; }
            public string Total { get; set; }
        }

        /// <summary>
        /// 拜访销售报表类
        /// </summary>
        public class CusSaleReport
        {
            public string Vchcode { get; set; }
            public string Number { get; set; }
            public string BillType { get; set; }
            public string BillTypename { get; set; }
            /// <summary>
            /// Qty, Price and Total are text, not numbers; parse them before doing any arithmetic.
            /// </summary>
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string Billdate { get; set; }
            public string BTypeID { get; set; }
            public string Bfullname { get; set; }
            public string PtypeID { get; set; }
            public string PfullName { get; set; }
        }


        /// <summary>
        /// 拜访我的计划类
        /// </summary>
        public class BaiFangDATAT
        {
            /// <summary>
            /// Filled by GetBaiFangData, with each property taken from the column of the same name.
            /// </summary>
            public string Billdate { get; set; }
            public string ETypeID { get; set; }
            public string Efullname { get; set; }
        }

    }
}
