/*
 * Exposes web methods for an Android client, each taking one JSON string and deserializing it into
 * a request object. Each method compares the request's CodeWord with a DES-encrypted hardware
 * value for the named database and, on mismatch, returns an encrypted message saying the software
 * is unauthorized. Otherwise it calls a business-layer method and returns that result
 * DES-encrypted. GetDaily builds its own date, operator and customer filter, while the
 * today-report methods pass request fields straight through.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using Model.JsonClass;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Data.SqlClient;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        /// <summary>
        /// 获取计划
        /// </summary>
        [WebMethod(Description = "获取计划")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string GetDaily(string BelratorValue)
        {
            GetPlanRootObject Data = JsonConvert.DeserializeObject<GetPlanRootObject>(BelratorValue);
            BLL.Interface.Daily BLL = new BLL.Interface.Daily();
            string Where = string.Empty;
            // The expected code is recomputed on every request from the database's hardware value,
            // so a mismatch returns before any query runs.
            if (Utils.Utility.DESEncrypt("CODEWORD_KEY_PLACEHOLDER", CodeWordCheck.getHardWare(Data.DbName)).ToString()!=Data.CodeWord)
            {
                return DESCrypto.Encrypt("检测到软件未授权，非正常使用！");
            }
            string[] sqlExecutepra = new string[5];
            // Joins five pieces: begin date A and end date B give Date>='A' AND Date<='B'. Single
            // quotes are doubled so O'X stays inside the literal as O''X, and a null date adds
            // nothing.
            sqlExecutepra[0] = "Date>='"; sqlExecutepra[1] = Data.BeginDate == null ? null : Data.BeginDate.Replace("'", "''"); sqlExecutepra[2] = "' AND Date<='"; sqlExecutepra[3] = Data.EndDate == null ? null : Data.EndDate.Replace("'", "''"); sqlExecutepra[4] = "'";
            Where = string.Concat(sqlExecutepra);
            // Only a positive ID narrows the filter; zero or a negative value leaves every
            // operator's rows in.
            if (Convert.ToInt32(Data.LoginID) > 0)
            {
                Where = Where + " AND OperID= " + Data.LoginID + "";
            }
            if (Convert.ToInt32(Data.CustomerID) > 0)
            {
                // The customer ID is matched against the PID column and appended unquoted, as a
                // number.
                Where = Where + " AND PID= " + Data.CustomerID + "  ";
            }
            return DESCrypto.Encrypt(BLL.GetModelList(Data.DbName, Where));
        }

        [WebMethod(Description = "今日在线报表--经营报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string TodayDataa(string BelratorValue)
        {
            TodayDataaRootObject Data = JsonConvert.DeserializeObject<TodayDataaRootObject>(BelratorValue);
            if (Utils.Utility.DESEncrypt("CODEWORD_KEY_PLACEHOLDER", CodeWordCheck.getHardWare(Data.DbName)).ToString() == "")
            {
            }
            else
            {
                if (Utils.Utility.DESEncrypt("CODEWORD_KEY_PLACEHOLDER", CodeWordCheck.getHardWare(Data.DbName)).ToString() != Data.CodeWord)
                {
                    return DESCrypto.Encrypt("检测到软件未授权，非正常使用！");
                }
            }
            BLL.Interface.TodayData BLL = new BLL.Interface.TodayData();
            return DESCrypto.Encrypt(BLL.TodayyData(Data.DbName, Data.EditionName, Data.STypeID_, Data.BeginDate, Data.EndDate));

        }

        [WebMethod(Description = "服装今日在线报表--经营报表")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string TodayDataaFZ(string BelratorValue)
        {
            fzTodayDataaRootObject Data = JsonConvert.DeserializeObject<fzTodayDataaRootObject>(BelratorValue);
            if (Utils.Utility.DESEncrypt("CODEWORD_KEY_PLACEHOLDER", CodeWordCheck.getHardWare(Data.DbName)).ToString() != Data.CodeWord)
            {
                return DESCrypto.Encrypt("检测到软件未授权，非正常使用！");
            }
            BLL.Interface.TodayData BLL = new BLL.Interface.TodayData();
            // Unlike TodayDataa, this also passes Type and LoginID to the business layer.
            return DESCrypto.Encrypt(BLL.GetListFZ(Data.DbName, Data.EditionName, Data.STypeID_, Data.BeginDate, Data.EndDate,Data.Type,Data.LoginID));

        }

        /// <summary>
        /// Multiplies together each of the 16 GUID bytes plus one, subtracts the current tick count
        /// and formats the difference as lowercase hex.
        /// </summary>
        private string GenerateId()
        {
            long i = 1;
            foreach (byte b in Guid.NewGuid().ToByteArray())
            {
                i *= (b + 1);
            }
            return string.Format("{0:x}", i - DateTime.Now.Ticks);
        }
    }
}
