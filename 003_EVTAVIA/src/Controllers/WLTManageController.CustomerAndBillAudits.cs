/*
 * Exposes Touch.net push endpoints as MVC actions. Each action forwards one JSON string to an
 * edition-specific business object and reports the outcome as JSON. Every action follows the same
 * path: read a single request parameter, stop with the parameter error if reading filled the Error
 * field, resolve the implementation for EditionName, and call its same-named method with the JSON
 * and DBName. A returned DataTable with any rows is treated as error details and serialized under
 * dtErrorInfo. An empty table yields JsonResult(0).
 */
using Model;
using System.Web.Mvc;
using BLL;
using System.Data;
using System.Text;
using Newtonsoft.Json;
using global::DBUtility.WEBEditionName;


namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Touch.net数据推送接口
        /// </summary>
        /// <returns>失败：错误信息   成功：0</returns>
        ///<remarks>
        ///从Touch.net过来的单据数据，插入到中台。
        ///因此客户修改推送接口，需插入到中台。
        ///传入到此接口的，为推送日志表PushLogTouchMangesTable中的JSON字段内容。
        /// </remarks> 
        #region 软件租赁
        public ActionResult UpdateBtypeModify()
        {
            // GetString reports a parameter problem through the ref Error argument, so the
            // returned string is only usable while Error stays empty. This action reads
            // strBtypeModifyListJson, while every other action in this class reads vouchersJSON.
            string strBtypeModifyListJson = ParamUtils.GetString(Request, ref Error, "strBtypeModifyListJson", 8146);
            if (!string.IsNullOrEmpty(Error))
            {
                // The raw Error string goes straight to ApiOutJson without JsonResult, so a
                // parameter failure has a different shape from both business outcomes below.
                return ApiOutJson(Error);
            }
            // The implementation is looked up on every request from EditionName. The JSON is
            // passed through unparsed, so its format is a contract between the pushing side and
            // the business layer, not this controller.
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateBtypeModify(strBtypeModifyListJson, DBName);
            // Row count is the only success test. A table with one row produces a dtErrorInfo
            // response, and a table with zero rows produces JsonResult(0).
            if (dtResult.Rows.Count > 0)
            {
                // The table is serialized to text before wrapping, so dtErrorInfo holds a JSON
                // string (an array of row objects as Newtonsoft writes a DataTable) that clients
                // must parse a second time.
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            // Zero is the success value the push sender checks for, as the summary above states.
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region Touch.net数据推送接口
        #region 删除单据
        /// <summary>
        /// Deletion is done entirely by the business layer's DeleteBill. This action only validates
        /// the parameter and relays any error rows.
        /// </summary>
        public ActionResult DeleteBill()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 9209);

            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            // Any rows returned here describe vouchers that could not be deleted, and they are
            // returned to the caller as dtErrorInfo.
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).DeleteBill(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 订单作废
        /// <summary>
        /// Order voiding follows the same read, forward and relay steps. Only the forwarded method
        /// and the numeric argument to GetString differ.
        /// </summary>
        public ActionResult BillAbandon()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 17587);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            // BillAbandon receives the voucher JSON unchanged, and its result table decides
            // success exactly as in the other actions.
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).BillAbandon(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 客户审核/拒绝/反审核
        /// <summary>
        /// One endpoint serves approve, deny and reverse-approve for customers. Which operation
        /// applies is carried inside the voucher JSON, since no other parameter is read.
        /// </summary>
        public ActionResult BTypeAuditOrDeny()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 19619);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            // The chosen audit action is resolved by BTypeAuditOrDeny, and this controller adds no
            // branching of its own.
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).BTypeAuditOrDeny(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }

        #endregion

        #region 挂失、解挂接口
        /// <summary>
        /// Report-loss and cancel-loss share this single endpoint, so the direction must likewise
        /// be encoded in the pushed JSON.
        /// </summary>
        public ActionResult BTypeFinanceReportLoss()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 10105);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).BTypeFinanceReportLoss(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 终端客户加单位级别、开启/关闭
        /// <summary>
        /// Grade assignment and open/close for terminal customers travel in one payload and are
        /// handled by one business call.
        /// </summary>
        public ActionResult UpdateSaleTerminalGradeAndClosed()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 10128);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            // An empty table means every change in the payload was accepted by the business layer.
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateSaleTerminalGradeAndClosed(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 客户修改/补充资料
        /// <summary>
        /// Customer edits and supplementary data both arrive here, and UpdateBsType applies them.
        /// </summary>
        public ActionResult UpdateBsType()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 9056);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateBsType(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 紧急订单插到未审核、未记账，审核
        /// <summary>
        /// Emergency orders are passed on as one JSON batch. Placing them as unaudited or unposted,
        /// or auditing them, happens inside EmergencyToAuditAndRecordAcc.
        /// </summary>
        public ActionResult EmergencyToAuditAndRecordAcc()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 9947);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).EmergencyToAuditAndRecordAcc(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 订单修改
        /// <summary>
        /// Order edits are relayed without inspection, so validation of the edited order belongs to
        /// UpdateOrd.
        /// </summary>
        public ActionResult UpdateOrd()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 9534);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateOrd(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 出入库单据已审核、未审核修改
        /// <summary>
        /// Stock in/out bills, both audited and unaudited, go through the same call. Any
        /// distinction between those cases is made by UpdateSt from the payload.
        /// </summary>
        public ActionResult UpdateSt()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 10292);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateSt(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 调价单修改
        /// <summary>
        /// Price-adjustment bill edits go to UpdateSpo, and any error rows come back as
        /// dtErrorInfo.
        /// </summary>
        public ActionResult UpdateSpo()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 10113);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateSpo(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 条码信息修改
        /// <summary>
        /// Barcode information edits go to UpdateIcPackNum, and the response follows the same
        /// zero-or-error-rows convention.
        /// </summary>
        public ActionResult UpdateIcPackNum()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 10150);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateIcPackNum(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion

        #region 更新终端确认状态
        /// <summary>
        /// Terminal confirmation state updates go to UpdateBTypeAuditStateForBStateChar. This is
        /// the last action in the region and uses the same response contract as all the others.
        /// </summary>
        public ActionResult UpdateBTypeAuditStateForBStateChar()
        {
            string vouchersJSON = ParamUtils.GetString(Request, ref Error, "vouchersJSON", 8195);
            if (!string.IsNullOrEmpty(Error))
            {
                return ApiOutJson(Error);
            }
            // As in every other action, a null table is not checked before Rows is read.
            DataTable dtResult = WEBEditionNameManger.getPhoneInterfaceVersion(EditionName).UpdateBTypeAuditStateForBStateChar(vouchersJSON, DBName);
            if (dtResult.Rows.Count > 0)
            {
                dynamic ret = JsonResult(new
                {
                    dtErrorInfo = JsonConvert.SerializeObject(dtResult)
                });
                return ApiOutJson(ret);
            }
            return ApiOutJson(JsonResult(0));
        }
        #endregion
        #endregion
    }
}
