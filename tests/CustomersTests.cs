using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace EVTAVIA.Tests
{
    /// <summary>
    /// Customers, visits, sign-in, attendance, photos, notices, logins, registration. tests/App.config points the
    /// databases at 127.0.0.1, where nothing answers, so each web method takes the code's own error branch; the
    /// code word of Db is put in CodeWordCheck's cache so the methods get past their check.
    /// </summary>
    public class CustomersTests
    {
        private const string Db = "customers_demo";
        private const string Code = "C0DE";

        public CustomersTests()
        {
            CodeWordCheck.operClassesDict[Db] = Code;
        }

        private static string Body(string fields)
        {
            return "{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"CodeWord\":\"" + Code + "\"" + fields + "}";
        }

        private static string Jpeg(int width = 2, int height = 2)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Jpeg);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        [Fact]
        public void NewCustomerAnswersErrorWhenTheDatabaseIsDown()
        {
            Assert.Equal("error", new AndroidWebSevice().AddNewBtype(Body(",\"LoginID\":\"1\",\"BTypeName\":\"b\",\"Image1\":\"\",\"Image2\":\"\",\"Image3\":\"\"")));
        }

        [Fact]
        public void EachAddressChangePhotoIsSavedUnderWaterMarkImagesBeforeTheDatabaseFails()
        {
            string name = "cust" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Throws<SqlException>(() => new AndroidWebSevice().UploadBtypeAddress(Body(",\"BTypeName\":\"" + name + "\",\"Image1\":\"" + Jpeg(10, 5) + "\",\"Image2\":\"" + Jpeg(7, 11) + "\",\"Image3\":\"\"")));
            string[] saved = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WaterMarkImages"), "Wall_BTypeAndress_" + name + "_*.jpg");
            string[] sizes = Array.ConvertAll(saved, file => { using (Image photo = Image.FromFile(file)) return photo.Width + "x" + photo.Height; });
            Array.Sort(sizes, StringComparer.Ordinal);
            Assert.Equal(new[] { "10x5", "7x11" }, sizes);
        }

        [Fact]
        public void EditedCustomerPhotoIsAJpegInTheImgFolderUnderImageFilePathBeforeTheDatabaseFails()
        {
            string login = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Assert.Throws<SqlException>(() => new AndroidWebSevice().UpdateBType(Body(",\"LoginID\":\"" + login + "\",\"BTypeName\":\"b\",\"UpdateReason\":\"r\",\"Image1\":\"" + Jpeg() + "\"")));
            string folder = Path.Combine(global::DBUtility.PubConstant.GetConnectionString("ImageFilePath"), "System", "UploadFiles", "IMG");
            string saved = Assert.Single(Directory.GetFiles(folder, login + "_*.JPG"));
            using (Image photo = Image.FromFile(saved))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, photo.RawFormat.Guid);
            }
        }

        [Fact]
        public void LoginReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().Login(Body(",\"LoginID\":\"1\",\"PassWord\":\"p\"")));
        }

        [Fact]
        public void DealerLoginWithAWrongCodeWordIsRefusedWithoutTheDatabase()
        {
            Assert.Equal("\"-1|会员名或密码错误！\"", new AndroidWebSevice().DelarsLogin(Body(",\"LoginID\":\"1\"").Replace(Code, "x")));
        }

        [Fact]
        public void DealerPhoneRegistrationAnswersEmptyWhenTheDatabaseIsDown()
        {
            Assert.Equal("", new AndroidWebSevice().DelarsPhoneChecked(Body(",\"PhoneNum\":\"860000000000001\"").Replace(Code, "nccmdj")));
        }

        [Fact]
        public void ServerVersionReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().TestVersion(Db));
        }

        [Fact]
        public void AccountSetCheckGetsPastTheDateComputationToTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().TestZT("001", Db));
        }

        [Fact]
        public void PushDeviceBindingReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().Pigeon(Body(",\"Imie\":\"860000000000001\",\"LoginID\":\"1\"")));
        }

        [Fact]
        public void DealerNoticesReachTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetDealersNotice(Body(",\"LoginID_\":\"1\",\"BeginDate\":\"2026-01-01\",\"EndDate\":\"2026-12-31\"")));
        }

        [Fact]
        public void NoticePushIsPostedToTheAddressTheSettingNames()
        {
            System.Net.HttpListener listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8766/push/");
            listener.Start();
            try
            {
                var received = listener.GetContextAsync();
                var reply = System.Threading.Tasks.Task.Run(() => global::DBUtility.PhoneInterface.XGPush.GetInstance().push("7", "notice", Db, "ZH", "", "", "", "", "", "", "", "T", "C", ""));
                System.Net.HttpListenerContext ctx = received.Result;
                Assert.Contains("LoginID=7", new StreamReader(ctx.Request.InputStream).ReadToEnd());
                ctx.Response.Close();
                reply.Wait();
            }
            finally
            {
                listener.Close();
            }
        }

        [Fact]
        public void CustomerMemoAnswersEmptyWhenTheDatabaseIsDown()
        {
            Assert.Equal("", new AndroidWebSevice().InsertBTypeNote(Body(",\"LoginID\":\"1\",\"BTypeID_\":\"00001\",\"Content\":\"c\"")));
        }

        [Fact]
        public void CustomerNetworkReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().MyCustomerNetwork(Body(",\"LoginID\":\"1\",\"CustomName\":\"n\"")));
        }

        [Fact]
        public void VisitDetailAnswersSystemMaintenanceWhenTheDatabaseIsDown()
        {
            Assert.Equal(Return.KeepSyetem, new AndroidWebSevice().VisitPlanCusInfo(Body(",\"BTypeID_\":\"00001\"")));
        }

        [Fact]
        public void VisitPlanWithAWrongCodeWordIsRefusedWithoutTheDatabase()
        {
            Assert.Equal("", new AndroidWebSevice().VisitPlan(Body(",\"VisitPlan\":[{\"BTypeID\":\"00001\"}]").Replace(Code, "x")));
        }

        [Fact]
        public void GpsSignInAnswersTheCheckErrorWhenTheDatabaseIsDown()
        {
            Assert.Contains("验证错误", new AndroidWebSevice().BaiduSign(Body(",\"LoginID\":\"1\",\"State\":\"0\",\"QianType\":\"0\",\"Longitude\":\"116.3\",\"Latitude\":\"39.9\"")));
        }

        [Fact]
        public void AttendanceStateReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetUserKaoQinState(Body(",\"LoginID\":\"1\",\"TeamID\":\"1\"")));
        }

        [Fact]
        public void AttendancePunchGoesOnOnlyWithTheRightCodeWord()
        {
            string punch = ",\"LoginID\":\"1\",\"SignType\":\"0\",\"Image1\":\"\",\"Image2\":\"\",\"Image3\":\"\"";
            Assert.Equal("", new AndroidWebSevice().SubmitUserKaoQin(Body(punch).Replace(Code, "x")));
            // Past the check the punch reaches the database; its error branch then reads the service's text table.
            Assert.Throws<NotSupportedException>(() => new AndroidWebSevice().SubmitUserKaoQin(Body(punch)));
        }

        [Fact]
        public void FieldPhotoUploadAnswersUnidentifiedWhenTheDatabaseIsDown()
        {
            string body = "{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"Upbillindex\":{\"BillID\":\"P1\",\"BtypeName\":\"b\"},\"UPbillList\":[{\"PImage\":\"" + Jpeg() + "\",\"ITypeID\":\"1\",\"ImgSize\":\"1\",\"Sn\":\"1\"}]}";
            Assert.Equal("[{\"ReturnValues\":\"" + ReturnUtil._UnIdentification + "\"}]", new AndroidWebSevice().UpMoreImage(body));
        }

        [Fact]
        public void WorkLogReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().AddPlan(Body(",\"LoginID\":\"1\",\"Time\":\"2026-12-13 09:00\",\"Theme\":\"t\"")));
        }

        [Fact]
        public void WeChatCustomerLookupReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetBtypeList(Body(",\"CountNub\":\"1\"")));
        }

        [Fact]
        public void ReportPowersNeedTheVerificationCode()
        {
            string power = "{\"DbName\":\"" + Db + "\",\"EditionName\":\"ERPV3IITop90\",\"UserLimitType\":\"Report\",\"YZM\":\"";
            Assert.DoesNotContain("Report", new AndroidWebSevice().GetReportPower(power + "\"}"));
            Assert.Throws<SqlException>(() => new AndroidWebSevice().GetReportPower(power + "any\"}"));
        }
    }
}
