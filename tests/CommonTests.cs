using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Text;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Paths of the first commit that rest on the shared helpers and constants: the supplier shortcut of the data-package
    /// download, the DES code word and encrypted replies of the plan and today reports, and the error reply of the customer-card download.
    /// </summary>
    public class CommonTests
    {
        private const string Db = "common_demo";

        [Fact]
        public void ARequestWithoutACodeWordIsNotTakenForTheSupplier()
        {
            // Were Dictionary.SupplierID null, a body without CodeWord would match it and get the empty shortcut reply.
            Assert.Throws<SqlException>(() => new AndroidWebSevice().UpdateWltCYDatabase("{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"Table\":\"Units\",\"XiwamaxTime\":\"\",\"XiwamaxNumber\":\"10\"}"));
        }

        [Fact]
        public void PlanAndTodayReportsTakeTheDesCodeWordAndRefuseAWrongOneEncrypted()
        {
            CodeWordCheck.operClassesDict[Db] = "HW";
            string body = "{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"CodeWord\":\"" + Utils.Utility.DESEncrypt("CODEWORD_KEY_PLACEHOLDER", "HW")
                + "\",\"BeginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\",\"LoginID\":\"0\",\"CustomerID\":\"0\",\"STypeID_\":\"\"}";
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetDaily(body));
            Assert.Throws<SqlException>(() => new AndroidWebSevice().TodayDataa(body));

            byte[] key = Encoding.ASCII.GetBytes(ConfigurationManager.AppSettings["DESKey"].Substring(0, 8));
            byte[] refusal = Convert.FromBase64String(new AndroidWebSevice().GetDaily(body.Replace("\"CodeWord\":\"", "\"CodeWord\":\"x")));
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider { Key = key, IV = key })
            {
                Assert.Equal("检测到软件未授权，非正常使用！", Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(refusal, 0, refusal.Length)));
            }
        }

        [Fact]
        public void CustomerCardDownloadAnswersTheExceptionCodeForABadBody()
        {
            Assert.Equal("[{\"ReturnValues\":\"下载异常单据\"}]", new AndroidWebSevice().UpLoadBtyBcard("{not json"));
        }
    }
}
