using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Data.SqlClient;
using System.Configuration;
using System.Reflection;
using System.Runtime.CompilerServices;
using EVTAVIA.Controllers;
using Xunit;

// System.Web, once started by these tests, would for a moment answer the other tests' setting
// reads; the test classes therefore run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVTAVIA.Tests
{
    /// <summary>
    /// The back office's controllers, run the way MVC runs them: a request (query, form, body or
    /// uploaded files) goes through IController.Execute with the default route's values, and the
    /// written response is read back. The site folder is a temporary folder.
    /// </summary>
    public class WebOfficeTests : IDisposable
    {
        readonly string site = Path.Combine(Path.GetTempPath(), "weboffice" + Guid.NewGuid().ToString("N"));

        public WebOfficeTests() { Directory.CreateDirectory(site); }

        public void Dispose() { Directory.Delete(site, true); }

        /// <summary>A request as the web server hands it over; the response body is collected.</summary>
        class Request : HttpWorkerRequest
        {
            readonly string path, query, verb, contentType; readonly byte[] body;
            public readonly MemoryStream Output = new MemoryStream();
            public Request(string path, string query, string verb, string contentType, byte[] body)
            { this.path = path; this.query = query; this.verb = verb; this.contentType = contentType; this.body = body ?? new byte[0]; }
            public override string GetUriPath() { return path; }
            public override string GetFilePath() { return path; }
            public override string GetAppPath() { return "/"; }
            public override string GetAppPathTranslated() { return app; }
            public override string GetFilePathTranslated() { return app; }
            public override string MapPath(string virtualPath) { return app; }
            public override string GetQueryString() { return query; }
            public override string GetRawUrl() { return path + (query == "" ? "" : "?" + query); }
            public override string GetHttpVerbName() { return verb; }
            public override string GetHttpVersion() { return "HTTP/1.0"; }
            public override string GetRemoteAddress() { return "127.0.0.1"; }
            public override int GetRemotePort() { return 0; }
            public override string GetLocalAddress() { return "127.0.0.1"; }
            public override int GetLocalPort() { return 80; }
            public override string GetKnownRequestHeader(int index)
            {
                if (index == HeaderContentType) return contentType;
                if (index == HeaderContentLength) return body.Length.ToString();
                return null;
            }
            public override byte[] GetPreloadedEntityBody() { return body; }
            public override bool IsEntireEntityBodyIsPreloaded() { return true; }
            public override int GetTotalEntityBodyLength() { return body.Length; }
            public override void SendStatus(int statusCode, string statusDescription) { }
            public override void SendKnownResponseHeader(int index, string value) { }
            public override void SendUnknownResponseHeader(string name, string value) { }
            public override void SendResponseFromMemory(byte[] data, int length) { Output.Write(data, 0, length); }
            public override void SendResponseFromFile(string filename, long offset, long length)
            {
                using (FileStream f = File.OpenRead(filename)) { f.Position = offset; byte[] b = new byte[length]; f.Read(b, 0, b.Length); Output.Write(b, 0, b.Length); }
            }
            public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
            public override void FlushResponse(bool finalFlush) { }
            public override void EndOfRequest() { }
        }

        class Session : HttpSessionStateBase
        {
            readonly Dictionary<string, object> values = new Dictionary<string, object>();
            public override object this[string name] { get { object v; values.TryGetValue(name, out v); return v; } set { values[name] = value; } }
        }

        class Server : HttpServerUtilityBase
        {
            readonly string root;
            public Server(string root) { this.root = root; }
            public override string MapPath(string path) { return Path.Combine(root, path.TrimStart('~', '/').Replace('/', Path.DirectorySeparatorChar)); }
        }

        class Context : HttpContextBase
        {
            readonly HttpContext context; readonly HttpServerUtilityBase server; readonly HttpSessionStateBase session;
            public Context(HttpContext context, string root, HttpSessionStateBase session) { this.context = context; server = new Server(root); this.session = session; }
            public override HttpRequestBase Request { get { return new HttpRequestWrapper(context.Request); } }
            public override HttpResponseBase Response { get { return new HttpResponseWrapper(context.Response); } }
            public override HttpServerUtilityBase Server { get { return server; } }
            public override HttpSessionStateBase Session { get { return session; } }
            public override System.Collections.IDictionary Items { get { return context.Items; } }
            public override System.Security.Principal.IPrincipal User { get { return null; } }
        }

        HttpSessionStateBase session = new Session();

        /// <summary>
        /// The application folder, whose Web.config is the tests' own configuration (databases on
        /// this machine). System.Web, once started, reads settings from there; it is then set back
        /// to the tests' configuration, so the other tests read their settings as before.
        /// </summary>
        static readonly string app = Path.Combine(Path.GetTempPath(), "weboffice-app") + Path.DirectorySeparatorChar;

        static WebOfficeTests()
        {
            Directory.CreateDirectory(app);
            File.Copy(typeof(WebOfficeTests).Assembly.Location + ".config", app + "Web.config", true);
            AppDomain.CurrentDomain.SetData(".appPath", app);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            FieldInfo config = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object settings = ConfigurationManager.AppSettings;
            object own = config.GetValue(null);
            RuntimeHelpers.RunClassConstructor(typeof(HttpRuntime).TypeHandle);
            config.SetValue(null, own);
        }

        /// <summary>Runs controller/action on the request and returns what was written.</summary>
        string Run(IController controller, string name, string action, string query = "", string verb = "GET", string contentType = null, byte[] body = null)
        {
            Request wr = new Request("/" + name + "/" + action, query, verb, contentType, body);
            HttpContext context = new HttpContext(wr);
            HttpContext.Current = context;
            RouteData route = new RouteData();
            route.Values["controller"] = name;
            route.Values["action"] = action;
            try
            {
                controller.Execute(new RequestContext(new Context(context, site, session), route));
            }
            finally
            {
                HttpContext.Current = null;
            }
            context.Response.Flush();
            return Encoding.UTF8.GetString(wr.Output.ToArray());
        }

        static byte[] Form(string form) { return Encoding.UTF8.GetBytes(form); }

        /// <summary>A multipart body with the fields and one file.</summary>
        static byte[] Multipart(string fileName, byte[] file, params string[] fields)
        {
            MemoryStream s = new MemoryStream();
            Action<string> w = t => { byte[] b = Encoding.UTF8.GetBytes(t); s.Write(b, 0, b.Length); };
            for (int i = 0; i < fields.Length; i += 2) w("--B\r\nContent-Disposition: form-data; name=\"" + fields[i] + "\"\r\n\r\n" + fields[i + 1] + "\r\n");
            w("--B\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\nContent-Type: image/png\r\n\r\n");
            s.Write(file, 0, file.Length);
            w("\r\n--B--\r\n");
            return s.ToArray();
        }

        static byte[] Png(int width, int height)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            using (MemoryStream s = new MemoryStream())
            {
                bmp.Save(s, ImageFormat.Png);
                return s.ToArray();
            }
        }

        [Fact]
        public void UploadingABannerSavesItUnderWeiXinAndAnswersItsSize()
        {
            string answer = Run(new UploaderController(), "Uploader", "ImagesUploader", "", "POST", "multipart/form-data; boundary=B", Multipart("a.png", Png(30, 20), "type", "banner"));
            string[] saved = Directory.GetFiles(Path.Combine(site, "WeiXin"));
            Assert.Single(saved);
            Assert.EndsWith(".png", saved[0]);
            Assert.Contains("\"width\":30,\"height\":20,\"status\":\"success\",\"url\":\"/$NAME$/WeiXin/" + Path.GetFileName(saved[0]) + "\"", answer);
        }
        [Fact]
        public void CroppingAnImageWritesTheCutUnderWeiXinBeforeTheDatabaseCall()
        {
            Directory.CreateDirectory(Path.Combine(site, "WeiXin"));
            File.WriteAllBytes(Path.Combine(site, "WeiXin", "src.png"), Png(100, 80));
            Assert.Throws<SqlException>(() => Run(new UploaderController(), "Uploader", "ImageCrop", "DBName=db1", "POST", "application/x-www-form-urlencoded",
                Form("filename=/WeiXin/src.png&newWidth=50&newHeight=40&x=10&y=5&width=30&height=60&loginId=7")));
            string cut = Array.Find(Directory.GetFiles(Path.Combine(site, "WeiXin")), f => !f.EndsWith("src.png"));
            using (Image img = Image.FromFile(cut))
            {
                Assert.Equal(30, img.Width);
                Assert.Equal(35, img.Height);
            }
        }

        [Fact]
        public void PaymentQrPictureIsSavedUnderWeiXinWithTheDatabaseName()
        {
            for (int i = 0; i < 2; i++)
            {
                string answer = Run(new UploaderController(), "Uploader", "UploadQrImg", "DBName=db1", "POST", "multipart/form-data; boundary=B", Multipart("qr.png", Png(8, 8), "loginId", "7"));
                Assert.Equal("系统错误：", answer);
            }
            string[] saved = Directory.GetFiles(Path.Combine(site, "WeiXin"), "*.png");
            Assert.Equal(2, saved.Length);
            Assert.All(saved, file => Assert.StartsWith("db1", Path.GetFileName(file)));
        }

        [Fact]
        public void MailSpellCodeTakesTheInitialsOfChineseCharacters()
        {
            Assert.Equal("zsab", Run(new DailyOfficeController(), "DailyOffice", "GetPYString", "str=" + HttpUtility.UrlEncode("张三ab")));
        }

        [Fact]
        public void BossReportDataAnswersTheDatabaseErrorMessage()
        {
            string answer = Run(new BossController(), "Boss", "GetData", "title=12&username=db1&compid=ERPV3II90&type=1");
            Assert.StartsWith("Snix_Connect", answer);
        }

        [Fact]
        public void BossReportDataRefusesATitleThatIsNoNumber()
        {
            Assert.Equal("0", Run(new BossController(), "Boss", "GetData", "title=1%20or%201=1&username=db1"));
        }

        [Fact]
        public void EmployeePickerAnswersTheSqlError()
        {
            string answer = Run(new CommonSelectorController(), "CommonSelector", "GetEmployeeList", "DBName=db1&EditionName=ERPV3II90&selType=_pn&nameORcode=a&parid=00000&pagesize=10&page=0");
            Assert.StartsWith("System.Data.SqlClient.SqlException", answer);
        }

        [Fact]
        public void AdminListSkipsPageRecordsAndCountsAll()
        {
            string answer = Run(new UsersController(), "Users", "GetAdminList", "pagesize=10&page=5");
            Assert.StartsWith("{\"List\":[{\"realname\":\"姓名105\",\"sex\":\"女\",\"account\":\"账号105\",\"dept\":\"部门105\",\"status\":0,\"id\":105}", answer);
            Assert.Contains("\"id\":114}],\"Result\":true,\"Total\":20}", answer);
            Assert.DoesNotContain("\"id\":115", answer);
        }

        [Fact]
        public void BindingAPhoneReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => Run(new DailyOfficeController(), "DailyOffice", "BinOrRelPhoneImie", "DBName=db1", "POST", "application/x-www-form-urlencoded", Form("IMIE=8600&Deleted=1")));
        }

        [Fact]
        public void RecipientsListAnswersTheDatabaseErrorAsJson()
        {
            string answer = Run(new DailyOfficeController(), "DailyOffice", "GetReciveUser", "DBName=db1&LoginId=7");
            Assert.StartsWith("\"Snix_Connect", answer);
        }

        [Fact]
        public void MessageNoticesAnswerErrWhileTheirSqlIsNotShipped()
        {
            string answer = Run(new DailyOfficeController(), "DailyOffice", "GetMessageNotice", "DBName=db1&page=1&pagesize=10&isHaveBack=true");
            Assert.StartsWith("{\"status\":\"ERR\",\"message\":", answer);
            Assert.Contains("Mail_GetMessageNotice", answer);
        }

        [Fact]
        public void TeamPunchStopsAtTheUnshippedTeamQuery()
        {
            string answer = Run(new WLTManageController(), "WLTManage", "SaveAttenTeam", "DBName=db1", "POST", "application/json",
                Form("{\"att_type\":\"2\",\"userID\":\"u1\",\"teamID\":[\"t1\"],\"latitude\":\"30.1\",\"longitude\":\"120.2\",\"device_id\":\"d\",\"datalist\":[]}"));
            Assert.Equal("named query E000190_3 not shipped", answer);
        }

        [Fact]
        public void DocumentContentIsReadFromTheUploadFolder()
        {
            Directory.CreateDirectory(Path.Combine(site, "upload"));
            File.WriteAllText(Path.Combine(site, "upload", "note.txt"), "会议纪要");
            string answer = Run(new DailyOfficeController(), "DailyOffice", "getContentUrl", "", "POST", "application/json", Form("{\"url\":\"note.txt\"}"));
            Assert.Equal("{\"Result\":\"会议纪要\"}", answer);
        }

        [Fact]
        public void SeveralDocumentsAreSentAsOneZipThatIsThenRemoved()
        {
            string upload = Path.Combine(site, "upload");
            Directory.CreateDirectory(upload);
            File.WriteAllText(Path.Combine(upload, "a.txt"), "A");
            File.WriteAllText(Path.Combine(upload, "b.txt"), "B");
            string answer = Run(new DailyOfficeController(), "DailyOffice", "downloadMultipleUrl", "", "POST", "application/x-www-form-urlencoded", Form("docPath=x|y&filesPath=a.txt|b.txt"));
            Assert.StartsWith("PK", answer);
            Assert.DoesNotContain("success", answer);
            Assert.Empty(Directory.GetFiles(upload, "*.zip"));
        }

        [Fact]
        public void DownloadRefusesAFileOutsideTheUploadFolder()
        {
            Directory.CreateDirectory(Path.Combine(site, "upload"));
            File.WriteAllText(Path.Combine(site, "secret.txt"), "S");
            string answer = Run(new DailyOfficeController(), "DailyOffice", "downloadFileUrl", "fileName=../secret.txt", "POST");
            Assert.Equal("\"{\\\"success\\\":false,\\\"error\\\":\\\"Access to the requested file is denied.\\\"}\"", answer);
        }

        [Fact]
        public void ImportingEmployeesToTheMailListAnswersErrOnTheDatabaseError()
        {
            string answer = Run(new DailyOfficeController(), "DailyOffice", "ImportEmployee", "DBName=db1", "POST", "application/json", Form("{\"items\":[{\"value\":\"0001\"},{\"value\":\"0002\"}]}"));
            Assert.StartsWith("{\"status\":\"ERR\",\"message\":", answer);
        }

        [Fact]
        public void RightsGroupListAnswersTheDatabaseErrorMessage()
        {
            string answer = Run(new WLTManageController(), "WLTManage", "GetWLTRightsTableList", "DBName=db1&page=1&pagesize=10&groupname=a");
            Assert.StartsWith("Snix_Connect", answer);
        }

        [Fact]
        public void OnlyAnAdminMaySetARightsGroupQuickly()
        {
            session["LoginId"] = "00001";
            session["IsAdmin"] = 0;
            session["RightsGroupID"] = 3;
            Assert.Equal("\"非管理员角色不可进行此操作！\"", Run(new WLTManageController(), "WLTManage", "FastRightsGroupSetting", "DBName=db1&IsAdmin=1", "POST"));
            session = new Session();
            Assert.Equal("\"非管理员角色不可进行此操作！\"", Run(new WLTManageController(), "WLTManage", "FastRightsGroupSetting", "DBName=db1&LoginId=00000&IsAdmin=1", "POST"));
        }

        [Fact]
        public void UserConfigurationReachesTheDatabase()
        {
            Assert.Throws<SqlException>(() => Run(new WLTManageController(), "WLTManage", "UserConfiguration", "DBName=db1", "POST"));
        }

        [Fact]
        public void PriorityOrderAnswersTheDatabaseErrorMessage()
        {
            string answer = Run(new WLTManageController(), "WLTManage", "PriorityOrder", "DBName=db1", "POST", "application/json", Form("{\"task\":[{\"order_id\":\"A1\"},{\"order_id\":\"A2\"}]}"));
            Assert.StartsWith("Snix_Connect", answer);
        }

        [Fact]
        public void PushedCustomerChangesComeBackAsFailedRecords()
        {
            string answer = Run(new WLTManageController(), "WLTManage", "UpdateBtypeModify", "DBName=db1", "POST", "application/x-www-form-urlencoded",
                Form("strBtypeModifyListJson=" + HttpUtility.UrlEncode("[{\"TypeID\":\"0001\",\"FullName\":\"A\",\"UserCode\":\"1\"}]")));
            Assert.StartsWith("{\"dtErrorInfo\":\"[{\\\"Index\\\":0,\\\"Error\\\":\\\"Snix_Connect", answer);
        }

        [Fact]
        public void APushWithoutItsParameterAnswersTheBareError()
        {
            Assert.Equal("8146:缺少参数strBtypeModifyListJson", Run(new WLTManageController(), "WLTManage", "UpdateBtypeModify", "DBName=db1", "POST"));
        }
    }
}
