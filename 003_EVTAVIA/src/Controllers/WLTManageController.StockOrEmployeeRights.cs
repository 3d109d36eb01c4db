/*
 * Loads the employee named by the EmpID request value from AuthorityEmp and passes its code, name,
 * department and counts to the view through ViewBag, together with the raw EmpID and StockNumber.
 */
using DBUtility.WEBEditionName;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Mvc;
using System.Web.UI;
using System.Web;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using EVTAVIA.Models;
using Model;
using Newtonsoft.Json.Converters;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {

        /// <summary>
        /// 仓储管理商品权限
        /// </summary>
        /// <returns></returns>
        public ActionResult WLTStockOrEmpRights()
        {
            ViewBag.EmpID = Request["EmpID"];
            ViewBag.StockNumber = Request["StockNumber"];
            try
            {
                // Doubling each single quote keeps the EmpID inside the quoted SQL literal, so O'B
                // is sent as O''B.
                string strInfo = "SELECT AE.EmpCode, AE.EmpName, AE.DepID, AE.DepName, AE.StockCount, AE.EmpCount FROM dbo.AuthorityEmp AS AE WHERE AE.EmpID = '" + Convert.ToString((object)ViewBag.EmpID).Replace("'", "''") + "'";
                DataTable dt = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).GetDataTable(strInfo.ToString(), DBName);
                // When no row matches, the ViewBag fields stay unset and the view still renders.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Only the first matching row is read.
                    ViewBag.EmpCode = dt.Rows[0]["EmpCode"].ToString();
                    ViewBag.EmpName = dt.Rows[0]["EmpName"].ToString();
                    ViewBag.DepID = dt.Rows[0]["DepID"].ToString();
                    ViewBag.DepName = dt.Rows[0]["DepName"].ToString();
                    ViewBag.StockCount = dt.Rows[0]["StockCount"].ToString();
                    ViewBag.EmpCount = dt.Rows[0]["EmpCount"].ToString();
                }
                return View();
            }
            catch (Exception ex)
            {
                // Any failure returns the exception message as JSON instead of the view.
                return Json(ex.Message);
            }
        }
    }
}
