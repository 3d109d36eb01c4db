/*
 * Serves the views and AJAX data for a set of pop-up pickers covering customers, salesmen,
 * employees, stores, branches, goods, logistics, customer class, area and level, and templates.
 * Most data actions get a version-specific provider from
 * WEBEditionNameManger.getPhoneInterfaceVersion(EditionName), query the database named by DBName,
 * and return JSON text built from the rows plus a total count. Some actions build SQL themselves
 * through SQLDBManger.getDbHelper(DBName), passing request values through SqlText first. Paging
 * happens in one of two ways: either the provider pages with pagesize and page, or the whole
 * result is fetched here and a slice starting at row index page is copied into a cloned table and
 * wrapped in AjaxTableResult.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using Model;
using BLL;
using DBUtility.DBManager;
using System.Data;
using Newtonsoft.Json;
using DBUtility;
using System.Web.Services;
using System.Web;
using System.Data.Common;
using EVTAVIA.Models;
using DBUtility.WEBEditionName;

namespace EVTAVIA.Controllers
{
    public class CommonSelectorController : BaseController
    {

        /// <summary>
        /// Shared serializer; ToJson(table, count) pairs the returned rows with a total count so
        /// the picker grid can page.
        /// </summary>
        JsonHelper DataToJson = new JsonHelper();

        /// <summary>
        /// One instance of each helper per controller; the customer class, area and level actions
        /// call these fields directly instead of going through the version-specific provider.
        /// </summary>
        Belrator_BTypeClass bc = new Belrator_BTypeClass();
        Belrator_BTypeArea ba = new Belrator_BTypeArea();
        Belrator_BTypeLeveal bl = new Belrator_BTypeLeveal();

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, e.g.
            // O'Neil becomes O''Neil. A null stays null, and string concatenation or String.Format
            // then renders it as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        //
        // GET: /CommonSelector/
        #region 客户选择器

        /// <summary>
        /// 客户选择器
        /// </summary>
        /// <returns></returns>
        public ActionResult ClientSelector()
        {
            return View();
        }

        /// <summary>
        /// 客户选择器内的客户数据！
        /// </summary>
        /// <returns></returns>
        public ActionResult GetClientName(string selType, string nameORcode, string parid, int pagesize, int page)
        {
            // The provider does the paging here, so dt holds only the requested page of customers.
            DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetcustomerSelect(selType, nameORcode, pagesize, page, parid, DBName);
            if (dt.Rows.Count > 0)
            {
                // Each customer row gets its barcodes joined with commas into the ascBarCode
                // column, e.g. codes A1 and A2 give "A1,A2". Rows with no barcodes keep the
                // ascBarCode value the provider returned. dt must already contain an ascBarCode
                // column, or the assignment throws.
                foreach (DataRow dtcolid in dt.Rows)
                {
                    // Runs one extra query per customer row, so a page of 20 customers issues 20
                    // barcode queries.
                    DataTable dtbarcode = SQLDBManger.getDbHelper(DBName).Query("SELECT bar_Code FROM dbo.cbo_CustomerBarCode where cu_ID='" + dtcolid["cu_ID"] + "'").Tables[0];
                    if (dtbarcode.Rows.Count > 0)
                    {
                        string news = "";
                        for (int i = 0; i < dtbarcode.Rows.Count; i++)
                        {
                            // Only the last barcode is appended without a trailing comma.
                            if (i == dtbarcode.Rows.Count - 1)
                            {
                                news = news + dtbarcode.Rows[i]["bar_Code"].ToString();
                            }
                            else
                            {
                                news = news + dtbarcode.Rows[i]["bar_Code"].ToString() + ",";
                            }
                        }
                        dtcolid["ascBarCode"] = news;
                    }
                }
            }
            // The second provider call takes no paging arguments and supplies ToJson's second
            // argument. The other actions fill that slot with a count call such as GetStoreCount.
            return Content(DataToJson.ToJson(dt, WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetcustomerSelect(selType, nameORcode, parid, DBName)));
        }

        /// <summary>
        /// 客户选择器内的客户数据！
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GetBackClientName(string parid, int pagesize, int page)
        {

            // Follows the same barcode-joining flow as GetClientName, but the provider call takes
            // no search type or text, and the action accepts POST only.
            DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetBackcustomerSelect(pagesize, page, parid, DBName);

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dtcolid in dt.Rows)
                {
                    DataTable dtbarcode = SQLDBManger.getDbHelper(DBName).Query("SELECT bar_Code FROM dbo.cbo_CustomerBarCode where cu_ID='" + dtcolid["cu_ID"] + "'").Tables[0];
                    if (dtbarcode.Rows.Count > 0)
                    {
                        string news = "";
                        for (int i = 0; i < dtbarcode.Rows.Count; i++)
                        {
                            if (i == dtbarcode.Rows.Count - 1)
                            {
                                news = news + dtbarcode.Rows[i]["bar_Code"].ToString();
                            }
                            else
                            {
                                news = news + dtbarcode.Rows[i]["bar_Code"].ToString() + ",";
                            }
                        }
                        dtcolid["ascBarCode"] = news;
                    }
                }
            }

            // As in GetClientName, an unpaged provider call fills the second ToJson argument.
            return Content(DataToJson.ToJson(dt, WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetBackcustomerSelect(parid, DBName)));
        }
        #endregion

        #region 客户选择器多选
        /// <summary>
        /// 客户选择器多选
        /// </summary>
        public ActionResult ClientSelectorMore()
        {
            return View();
        }
        #endregion

        #region 业务员选择器
        /// <summary>
        /// 业务员选择器
        /// </summary>
        public ActionResult SalesmanSelector()
        {
            return View();
        }
        #endregion

        #region 业务员选择器多选
        /// <summary>
        /// 业务员选择器多选
        /// </summary>
        public ActionResult SalesmanSelectorMore()
        {
            // The view gets act_ID from the query string only, while the lookup below uses
            // Request["act_ID"], which also searches form values and cookies.
            ViewData["act_ID"] = Request.QueryString["act_ID"];
            if (!string.IsNullOrEmpty(Request["act_ID"]))
            {
                DataTable dtemLsit = SQLDBManger.getDbHelper(DBName).Query("select em_ID from dbo.bas_Employee where em_ID='" + SqlText(Request["act_ID"]) + "'").Tables[0];
                // Seeds the list by concatenating the first matching em_ID, a comma, the raw
                // act_ID and another comma. For act_ID E01 with one matching employee this gives
                // "E01,E01,", and the loop below then appends "E01", giving "E01,E01,E01".
                string sql = ""; object[] newstrs = new object[] { sql, SQLDBManger.getDbHelper(DBName).GetFirstCell("select em_ID from dbo.bas_Employee where em_ID='" + SqlText(Request["act_ID"]) + "'"), ",", Request["act_ID"], "," };
                sql = String.Concat(newstrs);
                if (dtemLsit.Rows.Count > 0)
                {
                    for (int i = 0; i < dtemLsit.Rows.Count; i++)
                    {
                        // The last id is appended without a trailing comma.
                        if (i == dtemLsit.Rows.Count - 1)
                        {
                            sql = sql + dtemLsit.Rows[i]["em_ID"].ToString();
                        }
                        else
                        {
                            sql = sql + dtemLsit.Rows[i]["em_ID"].ToString() + ",";
                        }
                    }
                }
                // ViewBag.SalesmanList is set only when act_ID is present, so the view sees null
                // otherwise.
                dynamic ss = ViewBag; ss.SalesmanList = sql;
            }
            // When sm_ID is present, the view gets it along with SalesmanMark = "1" as a flag;
            // otherwise neither is set.
            if (!string.IsNullOrEmpty(Request["sm_ID"]))
            {
                dynamic ss = ViewBag; ss.sm_ID = Request["sm_ID"];
                ss.SalesmanMark = "1";
            }
            return View();
        }

        public ActionResult GetUserListMore(string selType, string nameORcode, int pagesize, int page, string strWhere)
        {

            String str = string.Empty;
            // The branch filter comes from strWhere and falls back to act_ID in the query string.
            // If both are empty, no branch filter is added.
            if (!string.IsNullOrEmpty(strWhere) || !string.IsNullOrEmpty(Request.QueryString["act_ID"]))
            {
                str = str + String.Format(@" and bh_ID='{0}'", SqlText(string.IsNullOrEmpty(strWhere) ? Request.QueryString["act_ID"] : strWhere));
            }
            string strWhereData = string.Empty;
            // _fi, when given, restricts rows by IsSendOrder.
            if (!string.IsNullOrEmpty(Request["_fi"]))
            {
                strWhereData += string.Format(@" AND [IsSendOrder] = '{0}' ", SqlText(Request["_fi"]));
            }
            // selType "_pn" searches names and "dr_ID" searches codes; any other value adds no
            // text filter. A null nameORcode becomes like '%%', which matches every non-null
            // value.
            if (selType == "_pn")
            {
                strWhereData += string.Format(@" AND [em_Name] like'%{0}%' ", SqlText(nameORcode));
            }
            else if (selType == "dr_ID")
            {
                strWhereData += string.Format(@" AND [em_Code] like'%{0}%' ", SqlText(nameORcode));
            }
            // "where 1=1" lets each fragment begin with AND whether or not the others are present.
            String sql = String.Format(@"SELECT *  FROM [dbo].[bas_BranchEmployeeView] where 1=1 {0}{1}", strWhereData, str);
            DataTable dt = SQLDBManger.getDbHelper(DBName).Query(sql).Tables[0];

            // Clone copies only the schema, which gives ImportRow a matching empty table to fill.
            DataTable dtTabs = dt.Clone();
            AjaxTableResult<object> ss = new AjaxTableResult<object>();
            // page is treated as a zero-based starting row index, not a page number. With page=20
            // and pagesize=10 over 25 rows, rows 20–24 are copied. A page past the end yields an
            // empty slice.
            for (int i = page; i < page + pagesize && i < dt.Rows.Count; i++)
            {
                dtTabs.ImportRow(dt.Rows[i]);
            }
            ss.dTable = dtTabs;
            // Total is the full filtered row count, not the size of the slice, so the client can
            // page.
            ss.Total = dt.Rows.Count;
            ss.Result = true;
            return Content(ss.ToJson());

        }
        #endregion

        #region 员工选择器多选
        /// <summary>
        /// 员工选择器多选
        /// </summary>
        public ActionResult EmployeeSelectorMore()
        {
            return View();
        }
        public ActionResult GetEmployeeList(string selType, string nameORcode, string parid, int pagesize, int page)
        {
            try
            {
                // The provider returns every match; the slice is cut here with the same row-offset
                // loop as GetUserListMore.
                DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetEmployeeList(selType, nameORcode, parid, DBName);
                DataTable dtTabs = dt.Clone();
                AjaxTableResult<object> ss = new AjaxTableResult<object>();
                for (int i = page; i < page + pagesize && i < dt.Rows.Count; i++)
                {
                    dtTabs.ImportRow(dt.Rows[i]);
                }
                ss.dTable = dtTabs;
                ss.Result = true;
                ss.Total = dt.Rows.Count;
                return Content(ss.ToJson());
            }
            catch (Exception err)
            {
                // Any exception is returned as plain text in place of the JSON envelope, with no
                // Result flag for the client to check.
                return Content(err.ToString());
            }
        }
        #endregion

        #region 员工选择器
        /// <summary>
        /// 员工选择器
        /// </summary>
        public ActionResult EmployeeSelector()
        {
            // Request["em_ID"] is forwarded to the view; it is null when absent.
            ViewBag.em_ID = Request["em_ID"];
            return View();
        }
        #endregion

        #region 店铺选择器
        /// <summary>
        /// 店铺选择器
        /// </summary>
        public ActionResult StoreSelector()
        {
            // The customer id from the request goes to the view, which can use it to narrow its
            // store list.
            string cu_id = Request["cu_id"];
            dynamic ss = ViewBag; ss.cu_id = cu_id;
            return View();
        }
        public ActionResult GetStore(string selType, string nameORcode, string parid, int pagesize, int page)
        {
            // The provider pages here; a separate count call with the same filters supplies the
            // total.
            return Content(DataToJson.ToJson(WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetStore(selType, nameORcode, pagesize, page, parid, DBName), WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetStoreCount(selType, nameORcode, parid, DBName)));
        }
        public ActionResult GetStoreBack(string parid, int pagesize, int page)
        {
            // Same as GetStore but takes only parid, for both the page query and the count.
            return Content(DataToJson.ToJson(WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetStoreBack(pagesize, page, parid, DBName), WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetStoreCountBack(parid, DBName)));
        }
        #endregion

        #region 店铺选择器多选
        /// <summary>
        /// 店铺选择器多选
        /// </summary>
        public ActionResult StoreSelectorMore()
        {
            return View();
        }
        #endregion

        #region 分公司选择器
        /// <summary>
        /// 分公司选择器
        /// </summary>
        public ActionResult BranchSelector()
        {
            return View();
        }
        #region 分公司数据
        public ActionResult GetBranch(string selType, string nameORcode, int pagesize, int page,string parid)
        {
            // The page and the count come from two separate provider calls with the same filters.
            DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetBranch(selType, nameORcode, pagesize, page,parid, DBName);
            int cnt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetBranchCount(selType, nameORcode, parid, DBName);
            string dttojson = DataToJson.ToJson(dt, cnt);

            return Content(dttojson);
        }
        public ActionResult GetBranchBack(string parid, int pagesize, int page)
        {
            // Paged rows and count depend only on parid.
            DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetBranchBack(pagesize, page, parid, DBName);
            int cnt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetBranchCountBack(parid, DBName);
            return Content(DataToJson.ToJson(dt, cnt));
        }
        #endregion
        #endregion

        #region 部门选择器
        /// <summary>
        /// 部门选择器
        /// </summary>
        public ActionResult BranchSelectorMore()
        {
            return View();
        }
        #endregion

        #region 商品选择器
        /// <summary>
        /// 商品选择器
        /// </summary>
        public ActionResult CommoditySelector()
        {
            return View();
        }

        #region 商品选择器多选
        /// <summary>
        /// 商品选择器多选
        /// </summary>
        public ActionResult CommoditySelectorMore()
        {
            return View();
        }
        #endregion

        /// <summary>
        /// 商品选择器数据
        /// </summary>
        /// <returns></returns>
        public ActionResult GetPtypeList(string selType, string nameORcode, string parid, int pagesize, int page)
        {
            try
            {
                // Fetches every matching product, then slices from row index page, as in
                // GetEmployeeList.
                DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetPtypeList(selType, nameORcode, parid, DBName);
                DataTable dtTabs = dt.Clone();
                AjaxTableResult<object> ss = new AjaxTableResult<object>();
                for (int i = page; i < page + pagesize && i < dt.Rows.Count; i++)
                {
                    dtTabs.ImportRow(dt.Rows[i]);
                }
                ss.dTable = dtTabs;
                ss.Result = true;
                ss.Total = dt.Rows.Count;
                return Content(ss.ToJson());
            }
            catch (Exception err)
            {
                return Content(err.ToString());
            }
        }
        #endregion

        #region 商品分类数据选择器数据
        /// <summary>
        /// 商品分类数据选择器数据
        /// </summary>
        public ActionResult GetPtypeParid(string parid)
        {
            // The provider's string is returned as-is, without being wrapped by DataToJson.
            return Content(WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetPtypeParid(parid, DBName));
        }
        #endregion

        #region 商品选择器多选
        /// <summary>
        /// 商品选择器多选
        /// </summary>
        public ActionResult SelectorMore()
        {
            return View();
        }
        #endregion

        #region 物流选择器
        /// <summary>
        /// 物流选择器
        /// </summary>
        public ActionResult BrokerageSelector()
        {
            return View();
        }
        #endregion
        public ActionResult OriginatorSelector()
        {
            return View();
        }
        #region 物流选择器
        public ActionResult GetOriginatorSList(string selType, string nameORcode, int pagesize, int page)
        {
            try
            {
                // Unlike the other list actions, this provider call takes no parid.
                DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetOriginatorSList(selType, nameORcode, DBName);
                DataTable dtTabs = dt.Clone();

                AjaxTableResult<object> ss = new AjaxTableResult<object>();

                for (int i = page; i < page + pagesize && i < dt.Rows.Count; i++)
                {
                    dtTabs.ImportRow(dt.Rows[i]);
                }
                ss.dTable = dtTabs;
                ss.Result = true;
                ss.Total = dt.Rows.Count;
                return Content(ss.ToJson());
            }
            catch (Exception err)
            {
                return Content(err.ToString());
            }
        }
        #endregion

        /// <summary>
        /// 编辑时，获取标签值
        /// </summary>
        /// <returns></returns>
        public ActionResult TagSelectorMore()
        {            
            // ViewBag.sel is set only when sel is present, so the view sees null otherwise.
            if (!string.IsNullOrEmpty(Request["sel"]))
            {
                ViewBag.sel = Request["sel"];
            }

            return View();
        }

        #region 客户分类选择器
        /// <summary>
        /// 客户分类选择器
        /// </summary>
        public ActionResult BTypeClassSelector()
        {
            return View();
        }
        #region 查询数据
        public ActionResult GetBTypeClassList(string selType, string nameORcode, string parid, int pagesize, int page)
        {
            // Uses the class helper for both the paged rows and the filtered count.
            return Content(DataToJson.ToJson(bc.GetBTypeClassList(selType, nameORcode, pagesize, page, parid, DBName), bc.GetBCCount(selType, nameORcode, parid, DBName)));
        }
        public ActionResult GetBTypeClassBack(string parid, int pagesize, int page)
        {
            // Same pairing as above, filtered only by parid.
            return Content(DataToJson.ToJson(bc.GetBTypeClassBack(pagesize, page, parid, DBName), bc.GetBCCountBack(parid, DBName)));
        }
        #endregion
        #endregion

        #region 客户地区选择器
        /// <summary>
        /// 客户地区选择器
        /// </summary>
        public ActionResult BTypeAreaSelector()
        {
            return View();
        }
        #region 客户地区数据查询
        public ActionResult GetBTypeAreaList(string selType, string nameORcode, string parid, int pagesize, int page)
        {
            // Uses the area helper for both the paged rows and the count, with the same filters.
            return Content(DataToJson.ToJson(ba.GetBTypeAreaList(selType, nameORcode, pagesize, page, parid, DBName), ba.GetBACount(selType, nameORcode, parid, DBName)));
        }
        public ActionResult GetBTypeAreaBack(string parid, int pagesize, int page)
        {
            // Same pairing, filtered only by parid.
            return Content(DataToJson.ToJson(ba.GetBTypeAreaBack(pagesize, page, parid, DBName), ba.GetBACountBack(parid, DBName)));
        }
        #endregion
        #endregion

        #region 客户级别选择器
        /// <summary>
        /// 客户级别选择器
        /// </summary>
        public ActionResult BTypeLevealSelector()
        {
            return View();
        }
        #region 客户级别查询
        public ActionResult GetBTypeLevealList(string selType, string nameORcode, string parid, int pagesize, int page)
        {
            // The level helper's paged query and count take identical filters, so Total matches
            // the rows being paged.
            return Content(DataToJson.ToJson(bl.GetBTypeLevelList(selType, nameORcode, pagesize, page, parid, DBName), bl.GetBLCount(selType, nameORcode, parid, DBName)));
        }
        public ActionResult GetBTypeLevealBack(string parid, int pagesize, int page)
        {
            // Same pairing, filtered only by parid.
            return Content(DataToJson.ToJson(bl.GetBTypeLevelBack(pagesize, page, parid, DBName), bl.GetBLCountBack(parid, DBName)));
        }
        #endregion
        #endregion

        #region 获取模板类型
        public ActionResult BtypeLodeTemplateSelector()
        {
            // Without sel, no query runs and ViewBag.BTypeCls is left unset.
            if (!string.IsNullOrEmpty(Request["sel"]))
            {
                // This employee condition goes inside the OUTER APPLY subquery, so it limits which
                // definition rows B can match. Results are grouped per template id and sorted by
                // it.
                string strWhere_SD = "AND B.em_ID='" + SqlText(Request["sel"]) + "'";
                DataTable dt = SQLDBManger.getDbHelper(DBName).Query(string.Format(@"SELECT  A.b_td_ID Id,B.b_td_Remark Remarks 
FROM       dbo.wh_WhAndBType AS A  OUTER APPLY(
           SELECT   b_td_ID ,
                    b_td_Remark ,
                    em_ID
           FROM     dbo.bas_Btypedefine  WHERE   b_td_ID = A.b_td_ID {0}
         )  AS B WHERE  ISNULL(b_td_ID, '') <> '' GROUP BY ISNULL(A.b_td_ID, '') ,B.b_td_Remark  ORDER BY A.b_td_ID ASC", strWhere_SD)).Tables[0];
                string jsonstr = "";
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // The last row is found by comparing it with the table's final DataRow by
                        // reference, so its Id gets no trailing comma, e.g. ids 3 and 7 give
                        // "3,7".
                        if (dr == dt.Rows[dt.Rows.Count - 1])
                        {
                            jsonstr = jsonstr + dr["Id"].ToString();
                        }
                        else
                        {
                            jsonstr = jsonstr + dr["Id"].ToString() + ",";
                        }
                    }
                }
                // If the query returns no rows, BTypeCls is an empty string rather than null.
                if (jsonstr == "")
                {
                    ViewBag.BTypeCls = "";
                }
                else
                {
                    ViewBag.BTypeCls = jsonstr;
                }
            }
            return View();
        }
        #endregion

        /// <summary>
        /// Declares ViewResult rather than ActionResult, but like the other selector pages it only
        /// renders its view.
        /// </summary>
        public ViewResult CustomerByLodeSelector()
        {
            return View();
        }
    }
}
