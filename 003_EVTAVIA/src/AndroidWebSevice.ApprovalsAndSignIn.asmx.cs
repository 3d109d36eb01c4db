/*
 * Exposes mobile-facing web methods that each take one JSON string, deserialize it into a request
 * object, and pass its fields to business-layer classes for bill approval and for map sign-in
 * records. Most methods first compare the request's CodeWord with
 * CodeWordCheck.getHardWare(DbName) and stop before any data access when they differ. Query
 * results go back through JsonHelper.ObjectToJson, while the review and unaudit actions answer
 * with a fixed marker. BaiduSign is the longest path: it builds a sign record, fills in distance
 * and duration values from earlier records, writes the record and a per-day count row, then
 * refreshes the customer's address and visit date. The sign-list queries build a SQL filter text
 * whose date bounds pass through EscapeSqlLiteral.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Script.Services;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using Model.JsonClass;
using DBUtility;

namespace EVTAVIA
{
    /// <summary>
    /// AndroidWebSevice 的摘要说明
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        #region  审核单据
        /// <summary>
        /// 查询未审核单据
        /// </summary>
        /// <param name="LoginName">登录人姓名</param>
        /// <param name="LoginID">登录人编码</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="EditionName">版号</param>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="TypeID">单据类型</param>
        /// <param name="TypeName">单据名称</param>
        /// <param name="IfAudit">是否审核</param>
        /// <returns></returns>
        [WebMethod(Description = "查询未审核单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetApproved(string BelratorValue)
        {
            // Both business objects are created before the CodeWord check, but neither is used
            // when the check fails.
            BLL.Interface.GetApproved B_IGetApproved = new BLL.Interface.GetApproved();
            Model.JsonClass.GetApprovedRootObject item = (Model.JsonClass.GetApprovedRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetApprovedRootObject>(BelratorValue);//反序列化
            BLL.Interface.UploadImageData DataLand = new BLL.Interface.UploadImageData();
            // The expected code is derived from DbName, so a request is only accepted for the
            // database it names. On a mismatch the caller gets an empty string, not a JSON error.
            if (item.CodeWord != CodeWordCheck.getHardWare(item.DbName))//验证错误
            {
                return "";
            }
            Boolean IfINowAudit = false;
            // GetIfAudit is keyed by edition, database and employee id. Its result alone picks
            // which of the two queries below runs.
            IfINowAudit = DataLand.GetIfAudit(item.EditionName, item.DbName, item.ETypeID_);
            if (IfINowAudit)
            {
                string IfAudit1 = item.IfAudit;

                // When GetIfAudit is true, IsNoApproved runs with the same arguments GetNoApproved
                // would pass. IfAudit is copied into a local first but reaches the call unchanged.
                return JsonHelper.ObjectToJson(B_IGetApproved.IsNoApproved(item.DbName, item.STypeID_, item.EditionName, item.ETypeID_, item.BeginDate, item.EndDate, item.BillCode, item.BillTypeID, item.Comment, IfAudit1));
            }
            else
            {
                 // Otherwise IsApproved runs with the identical argument list. The branch is
                 // chosen by the per-employee flag, not by the method name or its description.
                 return JsonHelper.ObjectToJson(B_IGetApproved.IsApproved(item.DbName, item.STypeID_, item.EditionName, item.ETypeID_, item.BeginDate, item.EndDate, item.BillCode, item.BillTypeID, item.Comment, item.IfAudit));
            }
        }
        /// <summary>
        /// 查询已审核单据
        /// </summary>
        /// <param name="LoginName">登录人姓名</param>
        /// <param name="LoginID">登录人编码</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="EditionName">版号</param>
        /// <param name="BeginTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="TypeID">单据类型</param>
        /// <param name="TypeName">单据名称</param>
        /// <param name="IfAudit">是否审核</param>
        /// <returns></returns>
        [WebMethod(Description = "查询已审核单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetNoApproved(string BelratorValue)
        {
            Model.JsonClass.GetApprovedRootObject item = (Model.JsonClass.GetApprovedRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetApprovedRootObject>(BelratorValue);//反序列化
            BLL.Interface.GetApproved B_IGetApproved = new BLL.Interface.GetApproved();
            if (item.CodeWord != CodeWordCheck.getHardWare(item.DbName))//验证错误
            {
                return "";
            }
            // Unlike GetApproved, this method consults no audit flag and always queries through
            // IsNoApproved.
            return JsonHelper.ObjectToJson(B_IGetApproved.IsNoApproved(item.DbName, item.STypeID_, item.EditionName, item.ETypeID_, item.BeginDate, item.EndDate, item.BillCode, item.BillTypeID, item.Comment, item.IfAudit));
        }
        /// <summary>
        /// 查询单个单据的审核原因
        /// </summary>
        /// <param name="LoginName">登录人姓名</param>
        /// <param name="LoginID">登录人编码</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="EditionName">版号</param>
        /// <param name="NBillID"></param>
        /// <returns></returns>
        [WebMethod(Description = "查询审核原因")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetAndits(string BelratorValue)
        {
            // The request type matches GetAudit and GetSplit, which also identify a single bill by
            // BillNumberId plus BillIndexType.
            Model.JsonClass.GetAnditsRootObject item = (Model.JsonClass.GetAnditsRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetAnditsRootObject>(BelratorValue);//反序列化
            BLL.Interface.GetApproved B_IGetApproved = new BLL.Interface.GetApproved();
            if (item.CodeWord != CodeWordCheck.getHardWare(item.DbName))//验证错误
            {
                return "";
            }
            // IsAndits looks up the audit reason for one bill, identified by id and index type. It
            // is not filtered by date.
            return JsonHelper.ObjectToJson(B_IGetApproved.IsAndits(item.DbName, item.STypeID_, item.EditionName, item.ETypeID_, item.BillNumberId, item.BillIndexType));
        }
        /// <summary>
        /// 审核单据
        /// </summary>
        /// <param name="EditionName">版号</param>
        /// <param name="LoginName">登录名</param>
        /// <param name="LoginID">姓名</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="BillCode">单据编号</param>
        /// <param name="TypeID">单据类型</param>
        /// <param name="AudStat">审核状态</param>
        /// <param name="AudExplain">审核原因</param>
        /// <returns></returns>
        [WebMethod(Description = "审核单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetReview(string BelratorValue)
        {
            Model.JsonClass.GetReviewRootObject item = (Model.JsonClass.GetReviewRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetReviewRootObject>(BelratorValue);//反序列化
            BLL.Interface.GetApproved B_IGetApproved = new BLL.Interface.GetApproved();
            // The audit state, explanation and strReturnBillCode are passed through as received.
            // NBillID identifies the bill here, rather than BillNumberId as in the other
            // single-bill calls.
            Boolean I = B_IGetApproved.IsReview(item.DbName, item.STypeID_, item.EditionName, item.ETypeID_, item.NBillID, item.AudStat, item.AudExplain, item.BillIndexType,item.strReturnBillCode);
            // Every call answers with the literal "kong", whether IsReview returned true or false.
            return "kong";
        }

        /// <summary>
        /// 反审核单据
        /// </summary>
        /// <param name="EditionName">版号</param>
        /// <param name="LoginName">登录名</param>
        /// <param name="LoginID">姓名</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="BillCode">单据编号</param>
        /// <param name="AudStat">审核状态</param>
        /// <param name="AudExplain">审核原因</param>
        /// <returns></returns>
        [WebMethod(Description="反审核单据")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetAudit(string BelratorValue)
        {
            Model.JsonClass.GetAnditsRootObject item = (Model.JsonClass.GetAnditsRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetAnditsRootObject>(BelratorValue);//反序列化
            BLL.Interface.GetApproved B_IGetApproved = new BLL.Interface.GetApproved();
            // IsAudit reverses the audit of the bill given by BillNumberId and BillIndexType. The
            // reply below is the same fixed marker as GetReview's.
            Boolean I = B_IGetApproved.IsAudit(item.DbName, item.STypeID_, item.EditionName, item.ETypeID_, item.BillNumberId, item.BillIndexType);
            return "kong";
        }
        [WebMethod(Description = "判断此单据是否已审核")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetSplit(string BelratorValue)
        {
            Model.JsonClass.GetAnditsRootObject item = (Model.JsonClass.GetAnditsRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetAnditsRootObject>(BelratorValue);//反序列化
            BLL.Interface.GetApproved B_IGetApproved = new BLL.Interface.GetApproved();
            if (item.CodeWord != CodeWordCheck.getHardWare(item.DbName))//验证错误
            {
                return "";
            }
            // IsSplit takes the bill's id and index type plus an empty string as its last
            // argument. Whatever it returns is serialized as is.
            return JsonHelper.ObjectToJson(B_IGetApproved.IsSplit(item.DbName, item.STypeID_, item.EditionName, item.ETypeID_, item.BillNumberId, item.BillIndexType,""));
        }
        [WebMethod(Description = "此单据审核时间及审核人")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        /// <summary>
        /// 审核通过的单据，获取审核时间及审核人
        /// </summary>
        /// <param name="loginName">登录名</param>
        /// <param name="pwd">密码</param>
        /// <param name="edition">版号</param>
        /// <param name="billTypeId">单据类型ID</param>
        /// <param name="typeId">编码类型ID</param>
        /// <param name="nbillId">单据ID</param>
        /// <returns>json字符串</returns>
        public string GetBillDateorPerson(string BelratorValue)
        {
            Model.JsonClass.GetBillDateorPersonRootObject item = (Model.JsonClass.GetBillDateorPersonRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetBillDateorPersonRootObject>(BelratorValue);//反序列化
            BLL.Interface.GetApproved B_IGetApproved = new BLL.Interface.GetApproved();
            // GetData takes BillTypeID before ETypeID_. This order differs from the other calls in
            // this file, so keep it aligned with GetData's parameters.
            return JsonHelper.ObjectToJson(B_IGetApproved.GetData(item.DbName, item.STypeID_, item.EditionName, item.BillTypeID, item.ETypeID_, item.NBillID));
        }

        #endregion
        /// <summary>
        /// 百度地图签到
        /// </summary>
        /// <param name="LoginName">登录名</param>
        /// <param name="LoginID">姓名</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="EditionName">版号</param>
        /// <param name="Longitude">经度</param>
        /// <param name="Latitude">纬度</param>
        /// <param name="Address">地址</param>
        /// <param name="Accuracy">准确度</param>
        /// <param name="BTypeID">客户编码</param>
        /// <param name="BTypeName">客户名称</param>
        /// <param name="Comment">备注</param>
        /// <param name="Datetime">时间</param>
        /// <param name="IMEI">手机IMEI</param>
        /// <param name="Phonenub">手机号</param>
        /// <param name="QianType">备注</param>
        /// <param name="Image">图片</param>
        /// <param name="DepartmentID">部门编码</param>
        /// <param name="DepartmentName">部门名称</param>
        /// <param name="Obligate">预留</param>
        /// <param name="Obligate1">预留</param>
        /// <param name="LodeID">拜访计划外客户主表编码</param>
        /// <returns></returns>
        [WebMethod(Description = "百度地图签到")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string BaiduSign(string BelratorValue)
        {
            // The request object carries the location, device, customer, image and mode fields
            // that are copied into the sign record below.
            Model.JsonClass.BaiduSignRootObject item = (Model.JsonClass.BaiduSignRootObject)JsonConvert.DeserializeObject<Model.JsonClass.BaiduSignRootObject>(BelratorValue);//反序列化
            // LoadS records whether the sign row was written; SigS records whether the daily count
            // row was written. Both must be true for a "succeed" reply.
            Boolean LoadS = false, SigS = false;
            // The reply defaults to "failure" and is only changed once both writes are known.
            string signStr = "failure";
            Model.Belrator_Signing wos = new Model.Belrator_Signing();
            BLL.Interface.Belrator_Signing woos = new BLL.Interface.Belrator_Signing();
            Model.Belrator_SignCount wosc = new Model.Belrator_SignCount();
            string strSign = string.Empty;
            // A mismatch here returns a serialized error text, not the empty string the approval
            // queries return.
            if (item.CodeWord != CodeWordCheck.getHardWare(item.DbName))//验证错误
            {
                return JsonHelper.ObjectToJson("验证错误");
            }
            try
            {
                wos.EmployeeID = item.LoginID;
                wos.EmployeeName = item.LoginName;
                wos.DepartmentID = item.DepartmentID;
                wos.DepartmentName = item.DepartmentName;
                // In mode "1" the client-supplied Datetime becomes the sign time; any other mode
                // uses the server clock. Unparsable text makes Convert.ToDateTime throw, which
                // ends in the catch below.
                if (item.OnLinetype == "1")
                {
                    wos.Time = Convert.ToDateTime(item.Datetime).ToString();//签到日期
                }
                else
                {
                    wos.Time = DateTime.Now.ToString();//签到日期
                }
                wos.longitude = item.Longitude;//经度
                wos.latitude = item.Latitude;//纬度
                wos.Address = item.Address;//地址
                wos.Accuracy = item.Accuracy;//定位准确度
                wos.obligate = item.IMEI;//IMEI
                wos.obligate1 = item.Phonenub;//手机号
                wos.QianType = item.QianType;//备注
                wos.obligate2 = item.Obligate;//预留
                wos.obligate3 = item.Obligate1;//预留
                wos.Comment = item.Comment;//单据日期时间
                wos.BtypeId = item.BTypeID_;//编码
                wos.Lodeid = item.LodeID;//拜访计划外客户分店主表ID
                wos.OnLinetype = item.OnLinetype;//1-正常 2-离线
                // The first sign of the day gets zero mileage. Later signs take both values from
                // GetDstance, which must return at least two elements: index 0 becomes Mileage and
                // index 1 becomes DayMileage.
                if (woos.TodayExists(item.EditionName, item.DbName, wos) == true)
                {
                    wos.Mileage = "0";
                    wos.DayMileage = "0";
                }
                else
                {
                    string[] strDistance = woos.GetDstance(item.EditionName, item.DbName, wos);
                    wos.Mileage = Convert.ToString(strDistance[0]);
                    wos.DayMileage = Convert.ToString(strDistance[1]);
                }
                // State "0" writes a sign row through BelratorSigningAdd, and State "1" writes a
                // customer sign through AddBtypeSign. Any other State writes neither, so LoadS
                // stays false and the reply is "failure", although the address, count and
                // visit-date steps still run.
                if (item.State == "0")
                {
                    // QianType "0" sets LoadTime to "0". QianType "1" computes it with GetLoadTime
                    // unless a sign-out already exists today. Any other QianType leaves LoadTime
                    // unset.
                    if (wos.QianType == "0")
                    {
                        wos.LoadTime = "0";
                    }
                    else if (wos.QianType == "1")
                    {
                        //判断签退数据是否存在
                        if (woos.TodayendtimeExists(item.EditionName, item.DbName, wos) == true)
                        {
                            wos.LoadTime = "0";
                        }
                        else
                        {
                            // GetLoadTime reads the earlier records through the same wos object,
                            // so every field set above is already in place.
                            wos.LoadTime = woos.GetLoadTime(item.EditionName, item.DbName, wos);
                        }
                    }
                    // The add counts as successful only when it reports at least one affected row.
                    LoadS = woos.BelratorSigningAdd(item.LoginID, item.EditionName, item.DbName, wos) > 0 ? true : false; ;
                    // The images are saved before the visit is completed because CompleteVisit
                    // receives the returned image path.
                    string strImagePath = woos.SaveSignImage(item.DbName, item.EditionName, item.Image1, item.Image2, item.Image3, wos);
                    // Only a sign-out (QianType "1") that names a customer closes the visit.
                    if (wos.QianType == "1" && !string.IsNullOrEmpty(wos.BtypeId))
                    {
                        bool Findvisit = woos.CompleteVisit(item.DbName, item.EditionName, strImagePath, item.LoginID, item.BTypeID_, item.LodeID);
                    }

                }
                //计算两个签到时间之间的时间差
                if (item.State == "1")
                {
                    // The same QianType rule as in State "0" applies here, but it sets
                    // BetweenTime. The existing-row check uses TodayExists rather than
                    // TodayendtimeExists.
                    if (wos.QianType == "0")
                    {
                        wos.BetweenTime = "0";
                    }
                    else if (wos.QianType == "1")
                    {
                        //判断签退是否已存在
                        if (woos.TodayExists(item.EditionName, item.DbName, wos) == true)
                        {
                            wos.BetweenTime = "0";
                        }
                        else
                        {
                            // GetBetweenTime gives the interval between this sign and the earlier
                            // one for the same employee and record.
                            wos.BetweenTime = woos.GetBetweenTime(item.EditionName, item.DbName, wos);
                        }
                    }
                    // AddBtypeSign stores the BetweenTime worked out just above, so the two steps
                    // must stay in this order.
                    LoadS = woos.AddBtypeSign(item.EditionName, item.DbName, item.LoginID, item.BTypeID_, wos.BetweenTime, item.Address);
                    // For State "1" a sign-out with a customer goes through SigOutVisit instead of
                    // CompleteVisit, and no image path is passed.
                    if (wos.QianType == "1" && !string.IsNullOrEmpty(wos.BtypeId))
                    {
                        bool complete = woos.SigOutVisit(item.DbName, item.EditionName, item.LoginID, item.BTypeID_, item.LodeID);
                    }
                }
                // This runs for every State and overwrites the customer's stored location with
                // this sign's coordinates and address.
                woos.SelectBtypeAddress(item.DbName, item.EditionName, item.BTypeID_, item.Longitude, item.Latitude, item.Address);//更新客户表中地址信息
                wosc.EmployeeID = item.LoginID;//签到人
                wosc.EmployeeName = item.LoginName;
                wosc.DepartmentID = item.DepartmentID;//部门编码
                wosc.DepartmentName = item.DepartmentName;//部门名称
                // The count row always uses the server clock, even when mode "1" took the sign
                // time from the client.
                wosc.Time = DateTime.Now.ToString();//签到日期
                //判断签到统计是否已经存在
                if (woos.BelratorSignCountExists(item.EditionName, item.DbName, wosc) == false)
                {
                    // The first count row of the day starts its counter at "1".
                    wosc.obligate = "1";
                    SigS = woos.Belrator_SignCountAdd(item.EditionName, item.DbName, wosc) > 0 ? true : false;
                }
                else
                {
                    if (item.State != "1")
                    {
                        string strSignCount;
                        // The counter is the current maximum plus one. For example, a stored 3
                        // gives "4", which is written back for this employee and day.
                        int maxId = woos.GetMaxId(item.EditionName, item.DbName, wosc.EmployeeID, wosc.Time, "Belrator_SignCount");
                        strSignCount = (++maxId).ToString();
                        SigS = woos.BelratorSignCountUpdate(item.EditionName, item.DbName, wosc.EmployeeID, wosc.Time, strSignCount);
                    }
                    else
                    {
                        // With State "1" and a count row already present, SigS is false. The reply
                        // is then "failure" even when AddBtypeSign succeeded.
                        SigS = false;
                    }
                }
                // Example: State "0", a row added (LoadS true) and the first count of the day
                // added (SigS true) gives "succeed". If either write fails, the reply is
                // "failure".
                if (SigS && LoadS)
                {
                    signStr = "succeed";
                }
                else
                {
                    signStr = "failure";
                }
                // The visit date is updated after the reply text is settled, and its outcome does
                // not change that text.
                bool ud = woos.updateVisitDate(item.DbName, item.EditionName, DateTime.Now.ToString(), item.BTypeID_);
            }
            catch (Exception e)
            {
                // Any exception from any step returns the same serialized text as a CodeWord
                // mismatch. Nothing in this method undoes writes already made before the throw.
                return JsonHelper.ObjectToJson("验证错误");
            }
            // The success and failure replies are returned raw, not passed through ObjectToJson as
            // the error replies are.
            return (signStr);
        }

        /// <summary>
        /// 获取百度地图签到
        /// </summary>
        /// <param name="LoginName">登录名</param>
        /// <param name="LoginID">姓名</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="EditionName">版号</param>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="FilterType">过滤条件</param>
        /// <returns></returns>
        [WebMethod(Description = "获取百度地图签到")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBaiduSign(string BelratorValue)
        {
            Model.JsonClass.GetBaiduSignRootObject item = (Model.JsonClass.GetBaiduSignRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetBaiduSignRootObject>(BelratorValue);//反序列化
            BLL.Interface.Belrator_Signing woos = new BLL.Interface.Belrator_Signing();
            string FilterStr = string.Empty;
            if (item.CodeWord != CodeWordCheck.getHardWare(item.DbName))//验证错误
            {
                return JsonHelper.ObjectToJson("验证错误");
            }
            // Each bound is placed inside single quotes after EscapeSqlLiteral doubles its quotes.
            // For example, BeginDate a'b becomes Time >= 'a''b'.
            string[] Filter = new string[] { " Time >= '", EscapeSqlLiteral(item.BeginDate), "' and Time <= '", EscapeSqlLiteral(item.EndDate), "' " };
            FilterStr = string.Concat(Filter);
            // LoginID "0" (or null, which Convert.ToInt32 turns into 0) leaves out the employee
            // clause, so all employees are listed. Non-numeric text throws, and this method does
            // not catch it.
            if (Convert.ToInt32(item.LoginID) != 0)
            {
                FilterStr = string.Concat(FilterStr, " and EmployeeID = '", item.LoginID, "' ");
            }
            // The finished filter text goes to BelratorSigningGetList together with edition and
            // database. The list is returned serialized.
            return JsonHelper.ObjectToJson(woos.BelratorSigningGetList(item.EditionName, item.DbName, FilterStr));
        }
        /// <summary>
        /// 关于轨迹查询中，自动签到、手动签到、全部
        /// </summary>
        /// <param name="LoginName">登录名</param>
        /// <param name="LoginID">姓名</param>
        /// <param name="Password">密码</param>
        /// <param name="SetType">系统类型</param>
        /// <param name="EditionName">版号</param>
        /// <param name="BeginDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="FilterType">过滤条件</param>
        /// <param name="SignType">签到类型</param>
        /// <returns></returns>
        [WebMethod(Description = "关于轨迹查询中，自动签到、手动签到、全部")]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GetBaiduSignBySignType(string BelratorValue)
        {
            Model.JsonClass.GetBaiduSignBySignTypeRootObject item = (Model.JsonClass.GetBaiduSignBySignTypeRootObject)JsonConvert.DeserializeObject<Model.JsonClass.GetBaiduSignBySignTypeRootObject>(BelratorValue);//反序列化
            BLL.Interface.Belrator_Signing woos = new BLL.Interface.Belrator_Signing();
            string FilterStr = string.Empty;
            if (item.CodeWord != CodeWordCheck.getHardWare(item.DbName))//验证错误
            {
                return JsonHelper.ObjectToJson("验证错误");
            }
            // The filter is built exactly as in GetBaiduSign, with the same date bounds and the
            // same employee rule.
            string[] Filter = new string[] { " Time >= '", EscapeSqlLiteral(item.BeginDate), "' and Time <= '", EscapeSqlLiteral(item.EndDate), "' " };
            FilterStr = string.Concat(Filter);
            if (Convert.ToInt32(item.LoginID) != 0)
            {
                FilterStr = string.Concat(FilterStr, " and EmployeeID = '", item.LoginID, "' ");
            }
            // SignType is not part of the filter text. It is passed to GetListBySignType as its
            // own argument.
            return JsonHelper.ObjectToJson(woos.GetListBySignType(item.EditionName, item.DbName, FilterStr, item.SignType));
        }

        /// <summary>
        /// Prepares a value for placement between single quotes in a SQL filter string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Null becomes an empty string, and each single quote is doubled so the value stays
            // inside its quoted literal. For example, a'b becomes a''b.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
