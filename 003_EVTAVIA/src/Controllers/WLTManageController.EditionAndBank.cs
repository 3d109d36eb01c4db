/*
 * Decides whether the user's edition belongs to a clothing group and a distribution group, then
 * uses those answers to fetch bank rights and return one page of them as JSON. IsClothing and
 * IsDistribution each map a fixed list of edition strings to 1 and anything else to 0.
 * GetWLTBankSelector turns each 1 into the edition name and each 0 into an empty string before
 * querying. It then copies the requested slice of rows into the result while reporting the full
 * row count.
 */
using DBUtility.WEBEditionName;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using WebApi_WLTGJ.Controllers;
using BLL;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        #region 权限

        /// <summary>
        /// Returns 1 only when the name exactly matches one of the listed editions, using the
        /// switch's case-sensitive ordinal string comparison. Any other value, including null,
        /// matches no case and returns 0. Several editions here, such as DZGJ16 or BGP3.12, also
        /// appear in IsDistribution, so one name can count for both groups.
        /// </summary>
        public int IsClothing(string EditionName)   //1 为服饰版
        {
            int b = 0;
            switch (EditionName)
            {
                case "DZGJ16":
                    b = 1;
                    break;
                case "DZGJ16P":
                    b = 1;
                    break;
                case "DZGJ18":
                    b = 1;
                    break;
                case "DZGJ18P":
                    b = 1;
                    break;
                case "STD6.0-QC":
                    b = 1;
                    break;
                case "FZF6.01":
                    b = 1;
                    break;
                case "STD4.6-QC":
                    b = 1;
                    break;
                case "STD5.8-QC":
                    b = 1;
                    break;
                case "BGP3.12":
                    b = 1;
                    break;
                case "BGP3.12-pad":
                    b = 1;
                    break;
                case "BGP3.12T":
                    b = 1;
                    break;
                case "BGP3.12T-pad":
                    b = 1;
                    break;
                case "DZGJ18-QC":
                    b = 1;
                    break;
                case "QCGJ18":
                    b = 1;
                    break;
                case "STD5.2-QC":
                    b = 1;
                    break;
                case "STD5.3-QC":
                    b = 1;
                    break;
                case "STD5.8-BD-QC":
                    b = 1;
                    break;
                case "FZF6.00":
                    b = 1;
                    break;
                case "FZF6.00-db":
                    b = 1;
                    break;
            }
            return b;
        }

        /// <summary>
        /// Same 1/0 contract as IsClothing over a different list. The two lists overlap, so a
        /// caller must check both rather than treat them as exclusive.
        /// </summary>
        public int IsDistribution(string EditionName)
        {
            int b = 0;
            switch (EditionName)
            {
                case "BGP3.13TX":
                    b = 1;
                    break;
                case "OMSWL":
                    b = 1;
                    break;
                case "OMSWL-pad":
                    b = 1;
                    break;
                case "OMSWLT":
                    b = 1;
                    break;
                case "OMSWLT-pad":
                    b = 1;
                    break;
                case "BGP3.13":
                    b = 1;
                    break;
                case "BGP3.13-pad":
                    b = 1;
                    break;
                case "BGP3.13-QC":
                    b = 1;
                    break;
                case "BGP3.13T":
                    b = 1;
                    break;
                case "DZGJ16":
                    b = 1;
                    break;
                case "DZGJ16P":
                    b = 1;
                    break;
                case "DZGJ18":
                    b = 1;
                    break;
                case "DZGJ18P":
                    b = 1;
                    break;
                case "STD6.0-QC":
                    b = 1;
                    break;
                case "FZF6.01":
                    b = 1;
                    break;
                case "STD4.6-QC":
                    b = 1;
                    break;
                case "STD5.8-QC":
                    b = 1;
                    break;
                case "BGP3.12":
                    b = 1;
                    break;
            }
            return b;
        }

        public ActionResult GetWLTBankSelector(int page, int pagesize)
        {
            try
            {
                // An empty string tells the query that the edition is not in that group; when it
                // is, the matching edition name is passed instead.
                string IsClothingStr = "";
                string IsDistributionStr = "";
                if (IsClothing(WebUser.EditionName) == 1)
                {
                    IsClothingStr = WebUser.EditionName;
                }
                if (IsDistribution(WebUser.EditionName) == 1)
                {
                    IsDistributionStr = WebUser.EditionName;
                }
                DataTable SalerType_dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetWLTBankRights(IsDistributionStr, WebUser.LoginName, IsClothingStr, "", DBName);

                DataTable tb_dtsource = WlgjCommon.Method.GetNewDataTableAddTool(SalerType_dt);
                AjaxTableResult<object> result_data = new AjaxTableResult<object>();//新使用类型
                // page is used as a zero-based row offset, not a page number. With page=20 and
                // pagesize=10, rows 20 to 29 are copied; if only 25 rows exist, the check below
                // stops after row 24. An offset past the end yields an empty page, and a negative
                // offset throws and is handled by the catch below.
                for (int i = page; i < page + pagesize; i++)
                {
                    if (i >= SalerType_dt.Rows.Count)
                    { break; }
                    tb_dtsource.Rows.Add(SalerType_dt.Rows[i].ItemArray);
                }
                result_data.dTable = tb_dtsource;
                // Total counts every row the query returned, not just the rows copied into this
                // page.
                result_data.Total = SalerType_dt.Rows.Count;
                result_data.Result = true;
                return Json(ModelConvertHelper<object>.ConvertToObject(result_data), JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                // On any failure the response is still JSON, but it holds only the exception
                // message instead of a table result, so callers must tell the two shapes apart.
                return Json(ModelConvertHelper<string>.ConvertToObject(ex.Message), JsonRequestBehavior.AllowGet);
            }
        }
        #endregion
    }
}
