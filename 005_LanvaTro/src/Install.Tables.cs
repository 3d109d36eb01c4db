/*
 * Brings a SQL Server database up to the table layout that the rest of the program reads and
 * writes, and seeds rows on the first run. SQLInstallTable first notes whether
 * Belrator_DealersUser is absent and sets IsNewDBName if so. Next it makes sure two per-user
 * registry keys each hold a generated id. It then writes registration rows when GetRegister
 * reports none. Finally it sends a long series of batches through DbHelperSQL that create tables,
 * add missing columns, seed default rows and convert column types. One StringBuilder is reused
 * across these batches, so whether it is renewed before a batch decides what that batch sends.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;
using Microsoft.Win32;
using System.Data;
using Renrevex.DBUtility;
using System.Xml;
using System.Collections;
using System.Management;
namespace LanvaTro
{
    public partial class Install
    {
        /// <summary>
        /// Returns true when every step in the schema block runs without throwing. Returns false as
        /// soon as one step throws, and the steps after it are not tried in that call. The two
        /// registry blocks before it catch their own errors, so a failure there never reaches the
        /// result. Most batches test for the table or column before acting, which lets the method
        /// run again on a database it has already set up. The bare CREATE TABLE batches have no
        /// such test and succeed only while their table is absent.
        /// </summary>
        public bool SQLInstallTable()
        {
            // The existence probe and the first registry step share this try. An exception from
            // the query therefore skips the registry check as well, and the empty catch drops it
            // without a trace.
            try
            {
                //查询数据库是否为客户端登陆
                string sql = " Select * From dbo.sysobjects where " +
                " id = object_id(N'Belrator_DealersUser') And xtype='U'";
                // sysobjects with xtype 'U' lists user tables, and object_id gives NULL for a name
                // that does not exist, so the result has no rows exactly when Belrator_DealersUser
                // is not there yet. On an empty database Rows.Count is 0 and the flag is set. On
                // one that already has the table the count is 1, and IsNewDBName keeps whatever
                // value it had before this call.
                DataTable dt = DbHelperSQL.Query(sql).Tables[0];
                if (dt.Rows.Count == 0)
                {
                    // The check runs before the Belrator_DealersUser CREATE further down. Moving
                    // it after that step would always find the table, so IsNewDBName would never
                    // be set. The flag is only ever set to true here and is never reset in this
                    // method.
                    IsNewDBName = true;
                }
                //主管端和订货端分开做
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\WGUID\\WID", true);

                // OpenSubKey returns null when the key is missing, and only then is a fresh id
                // from GenerateId written. An existing GUID value is never replaced, so the id
                // stays the same from run to run. Because the key lives under HKEY_CURRENT_USER,
                // each Windows user account gets its own id.
                if (key == null)
                {   //创建机器码

                    string ss = GenerateId();
                    // CreateSubKey also builds any missing parent keys along the path. The id is
                    // stored as a string value named GUID, and Close releases the handle once it
                    // is written.
                    RegistryKey regkey = Registry.CurrentUser.CreateSubKey("Software\\WGUID\\WID");
                    regkey.SetValue("GUID", ss);
                    regkey.Close();
                }
            }
            catch (Exception ex)
            {

            }

            //订货端
            try
            {
                string DealersDB = "";

                // Same pattern as the block above, but under a separate key path, so the two parts
                // of the program each keep their own id. GenerateId is called again for this path,
                // so the stored value here is not taken from the first path.
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\DealersWGUID\\WID", true);

                // Only a missing key leads to a new id. A present key is left alone even if it has
                // no GUID value in it.
                if (key == null)
                {   //创建机器码

                    string ss = GenerateId();
                    RegistryKey regkey = Registry.CurrentUser.CreateSubKey("Software\\DealersWGUID\\WID");
                    regkey.SetValue("GUID", ss);
                    regkey.Close();
                }
            }
            catch (Exception ex)
            {

            }
            // From here on, every step shares one try. Any exception, including one thrown from a
            // DbHelperSQL call, ends the method with false and leaves the remaining batches unsent
            // for this run. Batches that already went out are not undone by this code.
            try
            {
                #region 主管端注册登录表
                // Shared by both registration sections. When the first section runs, the second
                // starts with its value but overwrites it with its own lookups.
                string DateTimeNow = "";

                // The single builder that carries each batch. It is renewed with new
                // StringBuilder() or cleared with Length = 0 before most batches. Where it is not,
                // the text of the previous batch is sent again ahead of the new one, which is
                // harmless only when that earlier text is guarded.
                StringBuilder stb = new StringBuilder();

                Belrator_Data bataLayer = new Belrator_Data();

                // GetRegister decides whether the manager-side registration row is written. When
                // it returns true, the whole section is skipped, time lookup included, and
                // DateTimeNow stays empty for the dealer section.
                if (!bataLayer.GetRegister())
                {
                    string Type = "";
                    string RegisterType = "";
                    string Virtual = "";
                    string UserType = "";
                    string RegisterDate = "";
                    // The registration string comes from GetZhuCeinfo and is decrypted by
                    // RSAHelper. If the result is null or empty, all five fields stay empty
                    // strings, and the row is still inserted with those empty values.
                    string SN = ClassLibraryMD.RSAHelper.DecryptString(GetZhuCeinfo());

                    if (string.IsNullOrEmpty(SN))
                    { }
                    else
                    {
                        // The decrypted text must hold at least five parts joined by '_'. With
                        // fewer, indexing a[4] or an earlier slot throws IndexOutOfRangeException.
                        // That lands in the outer catch, so the method returns false before any
                        // table below is created. Parts after the fifth are ignored. Example:
                        // "P0_P1_P2_P3_P4" gives RegisterType from P0, Virtual = P1, Type = P2,
                        // UserType = P3 and RegisterDate = P4.
                        string[] a = SN.Split('_');

                        Type = a[2];

                        // Only the first part goes through MD5Decrypt with a fixed key. The other
                        // four are used exactly as the split produced them.
                        RegisterType = MD5Decrypt(a[0], "RHardWar");
                        Virtual = a[1];

                        UserType = a[3];
                        RegisterDate = a[4];
                    }

                    //登陆时间
                    try
                    {
                        Hashtable param2 = new Hashtable();
                        string url2 = "";

                        // The host comes from isping(), and the path on that host is fixed. The
                        // GetDatetime operation is called with an empty Hashtable, so no
                        // parameters are sent.
                        url2 = "http://" + isping() + "/wlgjzc/MD5Decrypt.asmx";

                        // QuerySoapWebService returns the reply as an XmlDocument. Any failure in
                        // the request or in reading the reply is swallowed by the empty catch
                        // below. A reply with no root element makes root2 null, which also ends in
                        // that catch. In every such case DateTimeNow keeps the value it had
                        // before.
                        XmlDocument doc2 = LineWay.QuerySoapWebService(url2, "GetDatetime", param2);
                        XmlNodeList nodelist1 = null;
                        XmlElement root2 = doc2.DocumentElement;
                        nodelist1 = root2.ChildNodes;
                        string year2 = string.Empty;
                        // The time text is the InnerText of every child of the root element,
                        // joined with nothing between them. A root with one child whose text is T
                        // yields T. Two children with texts T1 and T2 yield T1T2. A root with no
                        // children yields an empty string, which the fallback below replaces.
                        foreach (XmlNode node2 in nodelist1)
                        {
                            XmlNode xn2 = (XmlNode)node2;
                            year2 += xn2.InnerText;
                        }
                        DateTimeNow = year2;
                    }
                    catch
                    {

                    }

                    // When the service gave nothing usable, the local clock is used instead.
                    // DateTime.ToString() formats with the current culture, so the stored text
                    // depends on the regional settings of the machine running this. The ToString()
                    // call on a string returns the same string.
                    if (DateTimeNow.ToString().Trim() == "")
                    {
                        DateTimeNow = DateTime.Now.ToString();
                    }

                    // The IF NOT EXISTS ... Begin ... end block covers only the CREATE. The INSERT
                    // appended after 'end' runs every time this section runs. What keeps rows from
                    // piling up is the GetRegister check above.
                    stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");

                    stb.Append(" id = object_id(N'[dbo].[Belrator_Data]') And xtype='U')");

                    stb.Append(" Begin ");

                    stb.Append(" CREATE TABLE Belrator_Data( ");

                    // Num is IDENTITY(1,1), so the first inserted row gets 1 and the next gets 2.
                    // It is not declared as a key, so nothing in the table stops two rows from
                    // holding the same data.
                    stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");

                    // Every column except Num is nvarchar with an empty-string default. The insert
                    // below leaves out RegisterType, Virtual and IsStop, so those three start as
                    // ''.
                    stb.Append(" [PCHardWareInfo] [nvarchar](3000) DEFAULT (''),");

                    stb.Append(" [FirstStartTime] [nvarchar](3000) DEFAULT (''), ");

                    stb.Append(" [NowLoginDate] [nvarchar](1000) DEFAULT (''), ");

                    stb.Append(" [RegisterTime] [nvarchar](1000) DEFAULT (''),");

                    stb.Append(" [RegisterEndTime] [nvarchar](700) DEFAULT (''),");

                    stb.Append(" [RegisterUsercount] [nvarchar](500) DEFAULT (''),");
                    stb.Append(" [RegisterHardWareInfo] [nvarchar](1000) DEFAULT (''),");

                    stb.Append(" [Type] [nvarchar](500) DEFAULT (''),");

                    stb.Append(" [RegisterType] [nvarchar](500) DEFAULT (''),");

                    stb.Append(" [Virtual] [nvarchar](100) DEFAULT (''),");

                    stb.Append(" [IsStop] [nvarchar](100) DEFAULT ('')");

                    stb.Append(" );");

                    stb.Append(" end");

                    // The column list and the value list pair up by position, not by variable
                    // name. PCHardWareInfo gets the encrypted MAC text, and FirstStartTime and
                    // NowLoginDate both get DateTimeNow. RegisterTime gets RegisterDate,
                    // RegisterEndTime gets Virtual, RegisterUsercount gets Type,
                    // RegisterHardWareInfo gets RegisterType and Type gets UserType. Each value
                    // passes through EscapeSqlText before it is placed between single quotes.
                    stb.Append(" insert into Belrator_Data(PCHardWareInfo,FirstStartTime,NowLoginDate,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type) values");

                    //RegisterTime是注册时间,RegisterEndTime是结束时间
                    stb.Append(" ('" + EscapeSqlText(MD5Encrypt(GetPCMACaddress(), "addresss")) + "','" + EscapeSqlText(DateTimeNow) + "','" + EscapeSqlText(DateTimeNow) + "','" + EscapeSqlText(RegisterDate) + "','" + EscapeSqlText(Virtual) + "','" + EscapeSqlText(Type) + "','" + EscapeSqlText(RegisterType) + "','" + EscapeSqlText(UserType) + "')");

                    // The guarded CREATE and the INSERT reach the server as one batch. When the
                    // table already existed, only the INSERT has an effect.
                    DbHelperSQL.ExecuteSqltest(stb.ToString());
                }
                #endregion

                #region 订货端注册登陆表
                Belrator_DelarsRegister bataLayer1 = new Belrator_DelarsRegister();

                // Dealer-side registration. It has the same shape as above but is keyed on
                // Belrator_DelarsRegister.GetRegister. Type, RegisterType, Virtual, UserType and
                // RegisterDate are never filled from a registration string here, so they go into
                // the row as empty strings.
                if (!bataLayer1.GetRegister())
                {
                    string Type = "";
                    string RegisterType = "";
                    string Virtual = "";
                    string UserType = "";
                    string RegisterDate = "";

                    //登陆时间
                    try
                    {
                        Hashtable param2 = new Hashtable();
                        string url2 = "";

                        // Same service and operation as in the manager section. A failure is again
                        // swallowed, and DateTimeNow then keeps either the value from the manager
                        // section or an empty string.
                        url2 = "http://" + isping() + "/wlgjzc/MD5Decrypt.asmx";

                        XmlDocument doc2 = LineWay.QuerySoapWebService(url2, "GetDatetime", param2);
                        XmlNodeList nodelist1 = null;
                        XmlElement root2 = doc2.DocumentElement;
                        nodelist1 = root2.ChildNodes;
                        string year2 = string.Empty;
                        foreach (XmlNode node2 in nodelist1)
                        {
                            XmlNode xn2 = (XmlNode)node2;
                            year2 += xn2.InnerText;
                        }
                        DateTimeNow = year2;
                    }
                    catch
                    {

                    }

                    // Same local-clock fallback as before. If the manager section already filled
                    // DateTimeNow, this test is false and the earlier value is kept.
                    if (DateTimeNow.ToString().Trim() == "")
                    {
                        DateTimeNow = DateTime.Now.ToString();
                    }

                    // The time is requested from the same service a second time. When it answers,
                    // its text replaces the value from the first request just above. When both
                    // requests fail, the fallback runs twice with the same effect.
                    try
                    {
                        Hashtable param2 = new Hashtable();
                        string url2 = "";

                        url2 = "http://" + isping() + "/wlgjzc/MD5Decrypt.asmx";

                        XmlDocument doc2 = LineWay.QuerySoapWebService(url2, "GetDatetime", param2);
                        XmlNodeList nodelist1 = null;
                        XmlElement root2 = doc2.DocumentElement;
                        nodelist1 = root2.ChildNodes;
                        string year2 = string.Empty;
                        foreach (XmlNode node2 in nodelist1)
                        {
                            XmlNode xn2 = (XmlNode)node2;
                            year2 += xn2.InnerText;
                        }
                        DateTimeNow = year2;
                    }
                    catch
                    {

                    }

                    if (DateTimeNow.ToString().Trim() == "")
                    {
                        DateTimeNow = DateTime.Now.ToString();
                    }

                    // Creates Belrator_DealersData with the same column layout as Belrator_Data.
                    // Again the INSERT lies outside the existence guard.
                    stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");

                    stb.Append(" id = object_id(N'[dbo].[Belrator_DealersData]') And xtype='U')");

                    stb.Append(" Begin ");

                    stb.Append(" CREATE TABLE Belrator_DealersData( ");

                    stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");

                    stb.Append(" [PCHardWareInfo] [nvarchar](3000) DEFAULT (''),");

                    stb.Append(" [FirstStartTime] [nvarchar](3000) DEFAULT (''), ");

                    stb.Append(" [NowLoginDate] [nvarchar](1000) DEFAULT (''), ");

                    stb.Append(" [RegisterTime] [nvarchar](1000) DEFAULT (''),");

                    stb.Append(" [RegisterEndTime] [nvarchar](700) DEFAULT (''),");

                    stb.Append(" [RegisterUsercount] [nvarchar](500) DEFAULT (''),");
                    stb.Append(" [RegisterHardWareInfo] [nvarchar](1000) DEFAULT (''),");

                    stb.Append(" [Type] [nvarchar](500) DEFAULT (''),");

                    stb.Append(" [RegisterType] [nvarchar](500) DEFAULT (''),");

                    stb.Append(" [Virtual] [nvarchar](100) DEFAULT (''),");

                    stb.Append(" [IsStop] [nvarchar](100) DEFAULT ('')");

                    stb.Append(" );");

                    stb.Append(" end");

                    // Same positional pairing as the Belrator_Data insert, but PCHardWareInfo
                    // comes from GetDelarsPCMACaddress. Apart from the hardware text and the two
                    // copies of DateTimeNow, every value in this row is an empty string.
                    stb.Append(" insert into Belrator_DealersData(PCHardWareInfo,FirstStartTime,NowLoginDate,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type) values");

                    //RegisterTime是注册时间,RegisterEndTime是结束时间
                    stb.Append(" ('" + EscapeSqlText(MD5Encrypt(GetDelarsPCMACaddress(), "addresss")) + "','" + EscapeSqlText(DateTimeNow) + "','" + EscapeSqlText(DateTimeNow) + "','" + EscapeSqlText(RegisterDate) + "','" + EscapeSqlText(Virtual) + "','" + EscapeSqlText(Type) + "','" + EscapeSqlText(RegisterType) + "','" + EscapeSqlText(UserType) + "')");

                    // As with Belrator_Data, one call sends the guarded CREATE and the INSERT
                    // together.
                    DbHelperSQL.ExecuteSqltest(stb.ToString());
                }
                #endregion
                //系统用数据表
                stb = new StringBuilder();
                // Without BEGIN ... END, the IF governs only the single statement after it, which
                // here is the whole CREATE TABLE. OBJECT_ID is checked without an xtype filter, so
                // any object with this name stops the CREATE, not just a user table.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_WorkBenchBill')) ");
                stb.Append(" CREATE TABLE Belrator_WorkBenchBill( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL, ");
                // SQL Server converts the quoted DEFAULT '0' to the int 0 when the default
                // applies. The same pattern recurs in many tables below.
                stb.Append(" [Sort] [int] DEFAULT '0',");
                stb.Append(" [BillName] [varchar] (100),");
                stb.Append(" [FullName] [varchar] (120),");
                stb.Append(" [isHide] [int] DEFAULT '0',");
                stb.Append(" [Comment] [varchar] (150) default '' )  ");

                // The batch is idempotent: on a database that already has the table, the guard
                // turns the call into a no-op.
                DbHelperSQL.ExecuteSql(stb.ToString());

                //权限限制
                stb = new StringBuilder();
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_LimitGroup')) ");
                stb.Append(" CREATE TABLE Belrator_LimitGroup( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL, ");
                // Id and xiwamaxtime are nullable and have no default, so rows that leave them out
                // hold NULL rather than ''. The other text columns default to ''.
                stb.Append(" [Id] [varchar](100) NULL, ");
                stb.Append(" [LimitCode] [varchar] (100),");
                stb.Append(" [LimitName] [varchar] (120),");
                stb.Append(" [Deleted] [int] DEFAULT '0',");
                stb.Append(" [Comment] [varchar] (150) default '' , ");
                stb.Append(" [xiwamaxtime] [varchar](1000) NULL )");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // The guard filters on xtype='U', so only a user table of this name counts as
                // present. The CREATE sits inside Begin ... end, and the guard skips it as one
                // unit.
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[Belrator_UserRight]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE Belrator_UserRight( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [LoginID] [nvarchar](100) DEFAULT (''),");
                stb.Append(" [RightID] [nvarchar](1000) DEFAULT ('')");
                stb.Append(" );");
                stb.Append(" end");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_LimitGroupSet')) ");
                stb.Append(" CREATE TABLE Belrator_LimitGroupSet( ");
                // Num is bigint here, so the identity can pass the int ceiling of 2147483647. Sort
                // is text, so ordering by it compares strings, and '10' sorts before '9'.
                stb.Append("[Num] [bigint] IDENTITY(1,1) NOT NULL,");
                stb.Append("[LimitId] [varchar](120) NULL,");
                stb.Append("[Sort] [varchar](120) NULL,");
                stb.Append("[SortName] [varchar](120) NULL,");
                stb.Append("[LimitType] [nvarchar](120) NULL,");
                stb.Append("[LimitName] [nvarchar](120) NULL,");
                // Every column after Num is nullable with no default. An insert that leaves out
                // Deleted stores NULL, not 0, and a filter such as Deleted = 0 does not match that
                // row.
                stb.Append("[LimitValue] [int] NULL,");
                stb.Append("[Deleted] [int] NULL,");
                stb.Append("[Comment] [nvarchar](150) NULL,");
                stb.Append("[xiwamaxtime] [varchar](1000) NULL )");
                DbHelperSQL.ExecuteSql(stb.ToString());



                stb = new StringBuilder();
                // Same column layout as Belrator_LimitGroup, with PtypeCode and PtypeName in place
                // of LimitCode and LimitName. It is guarded the same way, so it is created only
                // once.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_PtypeGroup')) ");
                stb.Append(" CREATE TABLE Belrator_PtypeGroup( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL, ");
                stb.Append(" [Id] [varchar](100) NULL, ");
                stb.Append(" [PtypeCode] [varchar] (100),");
                stb.Append(" [PtypeName] [varchar] (120),");
                stb.Append(" [Deleted] [int] DEFAULT '0',");
                stb.Append(" [Comment] [varchar] (150) default '' , ");
                stb.Append(" [xiwamaxtime] [varchar](1000) NULL )");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Like Belrator_LimitGroupSet, every column after Num allows NULL. Only PtypeId
                // lacks an explicit NULL keyword, and it is nullable by default all the same.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_PtypeGroupSet')) ");
                stb.Append(" CREATE TABLE Belrator_PtypeGroupSet( ");
                stb.Append("[Num] [bigint] IDENTITY(1,1) NOT NULL,");
                stb.Append(" [PtypeId] [varchar] (100),");
                stb.Append("[typeId] [varchar](120) NULL,");
                stb.Append("[parid] [nvarchar](120) NULL,");
                stb.Append("[fullname] [nvarchar](120) NULL,");
                stb.Append("[Deleted] [int] NULL,");
                stb.Append("[Comment] [nvarchar](150) NULL,");
                stb.Append("[xiwamaxtime] [varchar](1000) NULL )");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //vip价格优先级
                stb = new StringBuilder();
                // Sort is nvarchar, so ordering prices by this column is textual, and '2' sorts
                // after '10'. PriceKey and the other columns have no defaults, so leaving them out
                // stores NULL.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_PricePriority')) ");
                stb.Append(" CREATE TABLE Belrator_PricePriority( ");
                stb.Append("[Num] [bigint] IDENTITY(1,1) NOT NULL,");
                stb.Append(" [PriceKey] [varchar] (100),");
                stb.Append("[PriceName] [varchar](120) NULL,");
                stb.Append("[Sort] [nvarchar](120) NULL,");
                stb.Append("[Comment] [nvarchar](200) NULL)");

                DbHelperSQL.ExecuteSql(stb.ToString());



                stb = new StringBuilder();

                // Guarded CREATE. Its columns match Belrator_RegisterUser below one for one, so
                // code that reads both tables can share one column list.
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");

                stb.Append(" id = object_id(N'[dbo].[Belrator_DealersRegisterUser]') And xtype='U')");

                stb.Append(" Begin ");

                stb.Append(" CREATE TABLE Belrator_DealersRegisterUser( ");

                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");

                stb.Append(" [Guid] [nvarchar](100) DEFAULT (''),");

                stb.Append(" [Loginid] [nvarchar](500) DEFAULT (''), ");

                stb.Append(" [UserName] [nvarchar](500) DEFAULT (''),");

                stb.Append(" [UsePeople] [nvarchar](500) DEFAULT (''),");

                stb.Append(" [Imie] [nvarchar](1000) DEFAULT (''),");

                stb.Append(" [PhoneType] [nvarchar](1000) DEFAULT (''),");

                stb.Append(" [UniqueNum] [nvarchar](1000) DEFAULT (''),");

                stb.Append(" [PhoneTel] [nvarchar](1000) DEFAULT (''),");

                // IsStop is text here, up to 3000 characters, while Belrator_User keeps IsStop as
                // an int. Code that reads both must not assume the same type.
                stb.Append(" [IsStop] [nvarchar](3000) DEFAULT ('')");

                stb.Append(" );");

                stb.Append(" end");

                DbHelperSQL.ExecuteSql(stb.ToString());


                stb = new StringBuilder();

                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");

                // Same guarded layout as Belrator_DealersRegisterUser, under a different table
                // name.
                stb.Append(" id = object_id(N'[dbo].[Belrator_RegisterUser]') And xtype='U')");

                stb.Append(" Begin ");

                stb.Append(" CREATE TABLE Belrator_RegisterUser( ");

                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");

                stb.Append(" [Guid] [nvarchar](100) DEFAULT (''),");

                stb.Append(" [Loginid] [nvarchar](500) DEFAULT (''), ");

                stb.Append(" [UserName] [nvarchar](500) DEFAULT (''),");

                stb.Append(" [UsePeople] [nvarchar](500) DEFAULT (''),");

                stb.Append(" [Imie] [nvarchar](1000) DEFAULT (''),");

                stb.Append(" [PhoneType] [nvarchar](1000) DEFAULT (''),");

                stb.Append(" [UniqueNum] [nvarchar](1000) DEFAULT (''),");

                stb.Append(" [PhoneTel] [nvarchar](1000) DEFAULT (''),");

                stb.Append(" [IsStop] [nvarchar](3000) DEFAULT ('')");

                stb.Append(" );");

                stb.Append(" end");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================库存客户端数据表========================\\
                stb = new StringBuilder();
                // No existence guard. This CREATE succeeds only while Belrator_CusStock is absent,
                // and SQL Server refuses it once the table exists. Older tables are brought up to
                // date by the add-if-missing batches that follow.
                stb.Append(" CREATE TABLE [Belrator_CusStock] (  ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillNumberID] [varchar] (100) NOT NULL , ");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [STypeID2_] [varchar] (100)  default '' , ");
                stb.Append(" [LoginID] [varchar] (100)  default '' , ");
                stb.Append(" [LoginName] [varchar] (100)  default '' , ");
                stb.Append(" [UserTypeID] [varchar] (100)  default '' , ");
                stb.Append(" [UserFullName] [varchar] (100)  default '' , ");
                // SQL Server converts the empty-string default of a datetime column to its base
                // datetime value. An insert that leaves LoginDate out therefore stores that base
                // value rather than NULL. ArriveDate below behaves the same way.
                stb.Append(" [LoginDate] [datetime] NULL  DEFAULT (''), ");
                stb.Append(" [BillDate]  [varchar] (100) default '' ,  ");
                stb.Append(" [DeviceName] [varchar] (100)  default '' , ");
                stb.Append(" [BillType] [varchar] (100)  default '' , ");
                stb.Append(" [BillTypeID] [varchar] (100)  default '' ,");
                stb.Append(" [BillName] [varchar] (100)  default '' , ");
                // numeric(20,0) stores whole numbers of up to 20 digits. A fractional value such
                // as 12.5 is rounded to 13 on insert.
                stb.Append(" [Vchcode] [numeric] (20,0)  default '0' ,");
                stb.Append(" [BillCode] [varchar] (100) default '' , ");
                stb.Append(" [BillCheckID] [varchar] (100) default '' , ");
                stb.Append(" [BillCheckCode] [varchar] (100) default '' , ");
                stb.Append(" [BTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [BTypeName] [varchar] (200)  default '' , ");
                stb.Append(" [KTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeName] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeID2_] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeName2] [varchar] (100)  default '' , ");
                stb.Append(" [ETypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [ETypeName] [varchar] (100)  default '' , ");
                stb.Append(" [DTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [DTypeName] [varchar] (100)  default '' , ");
                stb.Append(" [ArriveDate] [datetime] NULL  DEFAULT (''),   ");
                stb.Append(" [BarterType]  [varchar] (300)  default '0' ,  ");
                // numeric(20,8) keeps 12 digits before the point and 8 after it, so the largest
                // value is 999999999999.99999999. A quantity of 1.123456789 is stored as
                // 1.12345679.
                stb.Append(" [DlySumQty] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [DlySumTotal] [numeric] (20,8)  default '0' ,");
                stb.Append(" [PreferenceMoney] [numeric] (20,8)  default '0' ,");
                stb.Append(" [PayATypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [PayATypeName] [varchar] (100)  default '' , ");
                stb.Append(" [PayMoney] [numeric] (20,8)  default '0' ,");
                // PriceTrack holds at most two characters. A longer value is rejected with a
                // truncation error under the default ANSI_WARNINGS ON setting.
                stb.Append(" [PriceTrack][varchar] (2) default '0',");
                stb.Append(" [Comment] [varchar] (300)  default '' , ");
                stb.Append(" [Deleted] [Int] default '0' ,  ");
                stb.Append(" [State] [numeric] (5,0)  default '0' ,  ");
                stb.Append(" [Feld2] [varchar] (200)  default '' , ");
                stb.Append(" [VipCardID] [varchar] (200)  default '' , ");
                stb.Append(" [OrderCode] [nvarchar] (100) default '' ,");
                // The image type holds binary data up to 2,147,483,647 bytes. Columns of this type
                // cannot be compared or indexed.
                stb.Append(" [Pictuers] [image] NULL, ");
                // Chinese_PRC_CI_AS is case-insensitive and accent-sensitive. In this column 'ab'
                // and 'AB' compare equal, whatever the default collation of the database.
                stb.Append(" [BillGuid] [varchar] (100) COLLATE Chinese_PRC_CI_AS NULL  DEFAULT (''), ");

                stb.Append(" [Size] [varchar] (100) COLLATE Chinese_PRC_CI_AS NULL  DEFAULT (''), ");
                stb.Append(" [DetailCounts] [numeric] (20,0)   default '0' , ");
                // BillNumberID is the clustered primary key. It must be present on every insert,
                // and a second row with the same BillNumberID is rejected.
                stb.Append(" CONSTRAINT [PK_Belrator_CusStock] PRIMARY KEY ");
                stb.Append(" CLUSTERED  ([BillNumberID] )  ON [PRIMARY]  ) ON [PRIMARY] ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // This add-if-missing step serves databases whose Belrator_CusStock was created
                // before OrderCode was in the CREATE above. New tables already have the column.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_CusStock') and name='OrderCode') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_CusStock add [OrderCode] [nvarchar] (100) default '' ");
                stb.Append(" End  ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Unguarded, like Belrator_CusStock. Detail rows are keyed by Num, not
                // BillNumberID, so one BillNumberID can appear on many rows. No foreign key ties
                // them to Belrator_CusStock.
                stb.Append(" CREATE TABLE [Belrator_CusStock_List] (  ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillNumberID] [varchar] (100) NOT NULL ,");
                stb.Append(" [DetailRowID] [Int]  default '0' , ");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [IsPayAType] [numeric] (12,0)  default '0' ,  ");
                stb.Append(" [PTypeID_] [varchar] (100) default '' ,  ");
                stb.Append(" [PTypeUserCode] [varchar] (100) default '' ,  ");
                stb.Append(" [PTypeName] [varchar] (100) default '' ,  ");
                stb.Append(" [KTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeID2_] [varchar] (100)  default '' , ");
                stb.Append(" [UnitID_] [varchar] (100)  default '' , ");
                stb.Append(" [UintNum] [varchar] (100)  default '' , ");
                stb.Append(" [UintName] [varchar] (100)  default '' , ");
                // UintRate defaults to 1 rather than 0. A detail row that leaves it out therefore
                // carries a rate of 1.
                stb.Append(" [UintRate] [numeric] (20,8)  default '1' ,  ");

                stb.Append(" [PDAQty] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [PDAPrice] [numeric] (20,8) default '0' , ");
                // PDADiscount and Discount further down default to 1, while the price and quantity
                // columns default to 0.
                stb.Append(" [PDADiscount] [numeric] (20,8) default '1' , ");
                stb.Append(" [PDADistPrice] [numeric] (20,8) default '0' , ");
                stb.Append(" [UnitPrice] [numeric] (20,8) default '0' , ");
                stb.Append(" [GoodsNumber] [nvarchar] (120) default '' ,  ");
                stb.Append(" [ProduceDate] [nvarchar] (120) default '' ,  ");
                stb.Append(" [ValidDate] [nvarchar] (120) default '' ,  ");
                // 8000 is the largest fixed varchar length SQL Server allows. Longer serial text
                // would need varchar(max).
                stb.Append(" [Serial] [varchar] (8000) default '' ,  ");

                stb.Append(" [ColorID] [nvarchar] (100) default '' ,  ");
                stb.Append(" [ColorName] [nvarchar] (100) default '' ,  ");
                stb.Append(" [SizeID] [nvarchar] (100) default '' ,  ");
                stb.Append(" [SizeName] [nvarchar] (100) default '' ,  ");
                stb.Append(" [OrderCode] [varchar] (100)  default '' , ");
                stb.Append(" [OrderDlyID] [varchar] (100)  default '' , ");
                stb.Append(" [OrderBakID] [varchar] (100)  default '' , ");
                stb.Append(" [CostPrice] [numeric] (20,8) default '0' , ");
                stb.Append(" [StockQty] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [RetailPrice] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [Discount] [numeric] (20,8) default '1' , ");
                stb.Append(" [BillQTY] [numeric] (20,8) default '0' ,  ");
                stb.Append(" [BillPrice] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [BillDistPrice] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [BillTotal] [Numeric] (20,8)  default '0' , ");
                stb.Append(" [BillDistTotal] [Numeric] (20,8)  default '0' , ");
                stb.Append(" [TaxRate] [Numeric] (20,8)  default '0' , ");
                // Tax keeps 4 decimals while TaxRate and TaxTotal keep 8, so a tax of 0.123456 is
                // stored as 0.1235.
                stb.Append(" [Tax] [Numeric] (20,4)  default '0' , ");
                stb.Append(" [TaxTotal] [Numeric] (20,8)  default '0' , ");
                stb.Append(" [PriceTrack][nvarchar](2) default '0', ");
                stb.Append(" [DlyOrder] [nvarchar] (100) default '' ,");
                stb.Append(" [OrderID] [nvarchar] (100) default '' ,");
                stb.Append(" [DetailType] [nvarchar] (100) default '' ,");
                stb.Append(" [UsedType] [nvarchar] (100) default '' ,");
                stb.Append(" [Comment] [varchar] (300)  default '' ,      ");
                stb.Append(" [Uint2Rate] [Numeric] (20,8)  default '0' , ");
                stb.Append(" CONSTRAINT [PK_Belrator_CusStock_List] PRIMARY KEY ");
                stb.Append("  CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY] ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Older copies of the table may lack DetailType or UsedType. This batch and the
                // next add them, each guarded by its own syscolumns check. A column added here is
                // varchar(400), while a fresh table has nvarchar(100), so the type depends on when
                // the table was made.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_CusStock_List') and name='DetailType') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_CusStock_List add DetailType varchar(400) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_CusStock_List') and name='UsedType') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_CusStock_List add UsedType varchar(400) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());


                //初始化用户表
                string tablename = null;
                tablename = "Belrator_User";
                // The builder was not cleared after the UsedType batch, so that check on
                // Belrator_CusStock_List goes out again with this batch. It is guarded by IF NOT
                // EXISTS, so the repeat leaves the column as it is.
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                // tablename is concatenated straight into the object_id literal. In this method it
                // only ever holds fixed names assigned just before use.
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append("CREATE TABLE [dbo].[Belrator_User] (");
                // Num is bigint and, through the constraint at the end, the clustered primary key.
                stb.Append("[Num] [bigint] IDENTITY (1, 1) NOT NULL , ");
                stb.Append("[SysType] [int] DEFAULT ('0'), ");
                stb.Append("[STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [LoginID] [varchar](100) DEFAULT (''),");
                stb.Append(" [LoginName] [nvarchar](60) DEFAULT (''),  ");
                stb.Append("[TypeID_] [varchar] (120)   DEFAULT (''), ");
                stb.Append("[PassWord] [nvarchar] (120)   DEFAULT (''),");
                stb.Append("[FullName] [nvarchar] (120)   DEFAULT (''),");
                stb.Append("[ETypeID_] [varchar] (120)   DEFAULT (''), ");
                stb.Append("[EFullName] [nvarchar] (120)   DEFAULT (''),");
                // IsStop and Deleted are int flags that default to 0. WeiXinIsStop and loginset
                // below are text flags that default to '0'.
                stb.Append("[IsStop] [int] DEFAULT (0), ");
                stb.Append("[Deleted] [int] DEFAULT (0),");
                stb.Append("[Say] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" WeiXinIsStop varchar(100)   DEFAULT ('0'),");
                stb.Append(" loginset varchar(100)   DEFAULT ('0'),");
                stb.Append(" xiwamaxtime varchar(100)   DEFAULT (''),");
                stb.Append("[Comment] nvarchar (150) DEFAULT (''),");
                stb.Append("CONSTRAINT [PK_Belrator_User] PRIMARY KEY ");
                stb.Append("CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY];");
                // The seed insert sits inside Begin ... End. The row with SysType 8 and TypeID_
                // 'Admin' is therefore added once, in the run that creates the table, and never
                // afterwards. SQL Server converts the quoted '8' to int.
                stb.Append(" Insert Into Belrator_User(SysType,TypeID_,FullName,PassWord) ");
                stb.Append(" Values('8','Admin','SuperUser','');");
                stb.Append(" End ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //初始化订货端用户表
                tablename = "Belrator_DealersUser";
                // The builder still holds the Belrator_User block appended above, so this batch
                // runs that block again before the Belrator_DealersUser one. Because each block
                // starts with an existence check, the repeat adds nothing. Any further block
                // appended to this builder needs the same guard.
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                // Same columns as Belrator_User, plus BTypePriceType, with xiwamaxtime placed
                // before Say.
                stb.Append("CREATE TABLE [dbo].[Belrator_DealersUser] (");
                stb.Append("[Num] [bigint] IDENTITY (1, 1) NOT NULL , ");
                stb.Append("[SysType] [int] DEFAULT ('0'), ");
                stb.Append("[STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [LoginID] [varchar](100) DEFAULT (''),");
                stb.Append(" [LoginName] [nvarchar](60) DEFAULT (''),  ");
                stb.Append("[TypeID_] [varchar] (120)   DEFAULT (''), ");
                stb.Append("[PassWord] [nvarchar] (120)   DEFAULT (''),");
                stb.Append("[FullName] [nvarchar] (120)   DEFAULT (''),");
                stb.Append("[ETypeID_] [varchar] (120)   DEFAULT (''), ");
                stb.Append("[EFullName] [nvarchar] (120)   DEFAULT (''),");
                stb.Append("[BTypePriceType] [nvarchar] (120)   DEFAULT (''),");
                stb.Append("[IsStop] [int] DEFAULT (0), ");
                stb.Append("[Deleted] [int] DEFAULT (0),");
                stb.Append(" xiwamaxtime varchar(100)   DEFAULT (''),");
                stb.Append("[Say] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" WeiXinIsStop varchar(100)   DEFAULT ('0'),");
                stb.Append(" loginset varchar(100)   DEFAULT ('0'),");
                stb.Append("[Comment] nvarchar (150) DEFAULT (''),");
                stb.Append("CONSTRAINT [PK_Belrator_DealersUser] PRIMARY KEY ");
                stb.Append("CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY];");
                // As with Belrator_User, the seed row goes in only in the run that creates the
                // table.
                stb.Append(" Insert Into Belrator_DealersUser(SysType,TypeID_,FullName,PassWord) ");
                stb.Append(" Values('8','Admin','SuperUser','');");
                stb.Append(" End ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                //多单位表
                stb = new StringBuilder();
                // Unguarded CREATE, with index Units1 on UnitID_ made in the same batch. Lookups
                // by unit id can then use the index instead of scanning the table.
                stb.Append(" CREATE TABLE Belrator_Units( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [UnitID_] [nvarchar](150),");
                stb.Append(" [UserCode] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [FullName] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [xiwamaxtime] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [Comment] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");
                stb.Append(" Create index Units1 on Belrator_Units(UnitID_);");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================市场活动表========================\\
                stb = new StringBuilder();
                // Unguarded. Every column is nvarchar(150), dates and flags included, so sorting
                // on them is textual. deleted and isstop start as '0'.
                stb.Append(" CREATE TABLE Belrator_HttpBillindex( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillId] [nvarchar](150),");
                stb.Append(" [Billhttpname] [nvarchar](150),");
                stb.Append(" [BTypeid] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [BillDate] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [BillArriveDate] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [Etypeid] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [comment] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [deleted] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [isstop] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [obgate1] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate2] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate3] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate4] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate5] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                // Guarded. Nub is the identity column, but there is no primary key, so several
                // image rows can share one PtypeID_.
                stb.Append(" id = object_id(N'[dbo].[Belrator_PtypeImage]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE [Belrator_PtypeImage] (  ");
                stb.Append(" [Nub]  [int] IDENTITY (1, 1) NOT NULL ,   ");
                stb.Append(" [PtypeID_]  [varchar] (3000) default '' ,  ");
                stb.Append(" [NubCount]  [varchar] (100) default '' ,  ");
                stb.Append(" [Image] [image] );  ");
                stb.Append(" End ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Unguarded detail table for Belrator_HttpBillindex. It has the same flag and
                // reserve columns, and BillId ties the two tables only by value.
                stb.Append(" CREATE TABLE Belrator_HttpBillindex_list( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillId] [nvarchar](150),");
                stb.Append(" [PTypeid] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [httpprice] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [httpqty] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [comment] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [deleted] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [isstop] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [obgate1] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate2] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate3] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate4] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate5] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // One guard on UnitID_ decides all four ALTERs. A table that already has UnitID_
                // gets none of them, so the four columns are expected to arrive together.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_HttpBillindex_list') and name='UnitID_') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_HttpBillindex_list add UnitID_ varchar(100) default ('');");
                stb.Append(" alter table Belrator_HttpBillindex_list add UnitNum varchar(100) default ('');");
                stb.Append(" alter table Belrator_HttpBillindex_list add UnitName varchar(100) default ('');");
                stb.Append(" alter table Belrator_HttpBillindex_list add UnitRate varchar(100) default ('');");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================电子客户签到计划表========================\\
                stb = new StringBuilder();
                // Unguarded. It has the same text-only layout as the other bill tables, with
                // ETypeid, Name and ETypeName added.
                stb.Append(" CREATE TABLE Belrator_EmBaiCusPlan( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillId] [nvarchar](150),");
                stb.Append(" [ETypeid] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [Name] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [ETypeName] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [BillDate] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [comment] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [deleted] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [isstop] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [obgate1] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate2] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate3] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate4] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate5] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // The image column allows NULL. Its name is also the name of its type, which is
                // why both are written in brackets.
                stb.Append(" CREATE TABLE Belrator_EmBaiCusPlan_list( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillId] [nvarchar](150),");
                stb.Append(" [Customerid] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [CustomerName] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [comment] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [deleted] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [isstop] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [image] [image] NULL,");
                stb.Append(" [obgate4] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate5] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //=============================电子客户上传拍照表========================\\
                stb = new StringBuilder();
                // Unguarded. GPS and address are free text of up to 150 characters. The detail
                // rows live in Belrator_UpLoadImage_list, which gets its indexes further down.
                stb.Append(" CREATE TABLE Belrator_UpLoadImage( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillId] [nvarchar](150),");
                stb.Append(" [Btypeid] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [ImageTypeID] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [billdate] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [DeviceID] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [GPS] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [address] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [etypeid] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [COMMENT] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [deleted] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [isstop] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [zt] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate1] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate2] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================电子客户上传拍照明细表========================\\
                stb = new StringBuilder();
                // Unguarded. The indexes on BillID and ImageTypeID are added by a separate guarded
                // batch near the end of this method.
                stb.Append(" CREATE TABLE Belrator_UpLoadImage_list( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillId] [nvarchar](150),");
                stb.Append(" [ImageTypeID] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [Times] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [ImgIn] [varchar] (200)  default '' , ");
                stb.Append(" [DetailRowID] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [COMMENT] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [deleted] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [isstop] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [obgate1] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate2] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================拍照类型表========================\\
                stb = new StringBuilder();
                // The IF guards the whole Begin ... End block, so the CREATE and all the seed
                // inserts run together or not at all.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_ImageType')) ");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE Belrator_ImageType( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                // SysType is a real INT, unlike the text flags deleted and isstop in the same
                // table. The seed inserts pass it as quoted text, which SQL Server converts.
                stb.Append(" [SysType] INT DEFAULT 0 ,  ");
                stb.Append(" [TypelId] [nvarchar](150),");
                stb.Append(" [Typeusercode] [nvarchar](150),");
                stb.Append(" [Typename] [varchar] (200)  default '' , ");
                stb.Append(" [COMMENT] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [deleted] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [isstop] [nvarchar](150) DEFAULT ('0'),");
                stb.Append(" [obgate1] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [obgate2] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                //加载自带数据
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                // The row with SysType 1 and TypelId '99999' is the one seeded as a system type.
                // The others are SysType 0. The seed rows go in only in the run that creates the
                // table.
                stb.Append(" SELECT '1','99999','qdpz','签到拍照','系统类型','0','0'; ");
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                stb.Append(" values('0','00001','hjcl','货架陈列','','0','0'); ");
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                stb.Append(" values('0','00004','mt','门头','','0','0'); ");
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                stb.Append(" values('0','00005','jp','竞品','','0','0'); ");
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                stb.Append(" values('0','00002','dtcl','堆头陈列','','0','0'); ");
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                stb.Append(" values('0','00003','cxp','促销品','','0','0'); ");
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                stb.Append(" values('0','00006','pop','POP','','0','0'); ");
                stb.Append("  insert into Belrator_ImageType(SysType,TypelId ,Typeusercode,Typename,COMMENT ,deleted ,isstop ) ");
                stb.Append(" values('0','00000','lssj','历史数据','','0','0'); ");
                stb.Append(" End ");

                // This one batch carries eight seed inserts, so a table made here starts with
                // exactly eight rows. A table that already existed gets none of them.
                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================价格类型表========================\\
                stb = new StringBuilder();
                // Unguarded. UnitRate and unitprice are text, so code reading them must convert.
                // unitprice allows 4000 characters, the largest fixed nvarchar length.
                stb.Append(" CREATE TABLE Belrator_PTypeUnits( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [PTypeID_] [nvarchar](150),");
                stb.Append(" [UnitID_] [nvarchar](150),");
                stb.Append(" [UnitNum] [nvarchar](150),");
                stb.Append(" [UnitName] [nvarchar](150),");
                stb.Append(" [UnitRate] [nvarchar](150),");
                stb.Append(" [RateType] [nvarchar](150),");
                stb.Append(" [unitprice] [nvarchar](4000),");
                stb.Append(" [IsDefault] [nvarchar](150),");
                stb.Append(" [Comment] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Unguarded. Index PriceType11 covers the PriceType column and is made in the same
                // batch as the table.
                stb.Append(" CREATE TABLE Belrator_PriceType( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [PriceTypeID] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [PriceType] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [PriceName] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [Type] [nvarchar](150) DEFAULT (''), ");
                stb.Append(" [SaleOrBuy] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [FullName] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [IsUsed] [nvarchar](150) DEFAULT (''),");
                stb.Append(" [Comment] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");
                stb.Append(" Create index PriceType11 on Belrator_PriceType(PriceType);");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Price is numeric(18,4), so 12.34567 is stored as 12.3457. The index leads with
                // PTypeID_, so it serves lookups by product alone or by product and unit together,
                // but not by unit alone.
                stb.Append(" CREATE TABLE Belrator_PTypePrice( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [PTypeID_] [nvarchar](150),");
                stb.Append(" [UnitID_] [nvarchar](150),");
                stb.Append(" [PriceType] [nvarchar](150),");
                stb.Append(" [Price] [Numeric](18,4), ");
                stb.Append(" [Comment] [nvarchar](150) DEFAULT ('')");
                stb.Append(" );");
                stb.Append(" Create index Belrator_PTypePricePriceType11 on Belrator_PTypePrice(PTypeID_,UnitID_);");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================订货端单据用数据表========================\\
                stb = new StringBuilder();
                // Unguarded, like the other bill tables. BillNumberID is again the clustered
                // primary key, so each bill number can appear only once.
                stb.Append(" CREATE TABLE [Belrator_Billindex] (  ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillNumberID] [varchar] (100) NOT NULL , ");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [STypeID2_] [varchar] (100)  default '' , ");
                stb.Append(" [LoginID] [varchar] (100)  default '' , ");
                stb.Append(" [LoginName] [varchar] (100)  default '' , ");
                stb.Append(" [UserTypeID] [varchar] (100)  default '' , ");
                stb.Append(" [UserFullName] [varchar] (100)  default '' , ");
                stb.Append(" [LoginDate] [datetime] NULL  DEFAULT (''), ");
                stb.Append(" [BillDate]  [varchar] (100) default '' ,  ");
                stb.Append(" [DeviceName] [varchar] (100)  default '' , ");
                stb.Append(" [BillType] [varchar] (100)  default '' , ");
                stb.Append(" [BillTypeID] [varchar] (100)  default '' ,");
                stb.Append(" [BillName] [varchar] (100)  default '' , ");
                stb.Append(" [Vchcode] [numeric] (20,0)  default '0' ,");
                stb.Append(" [BillCode] [varchar] (100) default '' , ");
                stb.Append(" [BillCheckID] [varchar] (100) default '' , ");
                stb.Append(" [BillCheckCode] [varchar] (100) default '' , ");
                stb.Append(" [BTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [BTypeName] [varchar] (200)  default '' , ");
                stb.Append(" [KTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeName] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeID2_] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeName2] [varchar] (100)  default '' , ");
                stb.Append(" [ETypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [ETypeName] [varchar] (100)  default '' , ");
                stb.Append(" [DTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [DTypeName] [varchar] (100)  default '' , ");
                stb.Append(" [ArriveDate] [datetime] NULL  DEFAULT (''),   ");
                stb.Append(" [BarterType]  [varchar] (300)  default '0' ,  ");
                stb.Append(" [DlySumQty] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [DlySumTotal] [numeric] (20,8)  default '0' ,");
                stb.Append(" [PreferenceMoney] [numeric] (20,8)  default '0' ,");
                stb.Append(" [PayATypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [PayATypeName] [varchar] (100)  default '' , ");
                // PayMoney here is varchar(200), while Belrator_CusStock keeps numeric(20,8).
                // Older databases have numeric here until the conversion at the end of this method
                // runs.
                stb.Append(" [PayMoney] [varchar] (200)  default '' ,");
                stb.Append(" [PriceTrack][varchar] (2) default '0',");
                stb.Append(" [Comment] [varchar] (300)  default '' , ");
                stb.Append(" [Deleted] [Int] default '0' ,  ");
                stb.Append(" [State] [numeric] (5,0)  default '0' ,  ");
                stb.Append(" [Feld2] [varchar] (200)  default '' , ");
                stb.Append(" [VipCardID] [varchar] (200)  default '' , ");
                stb.Append(" [OrderCode] [nvarchar] (100) default '' ,");
                stb.Append(" [IfEditBill] [nvarchar] (100) default '' ,");
                stb.Append(" [Pictuers] [image] NULL, ");
                stb.Append(" [BillGuid] [varchar] (100) COLLATE Chinese_PRC_CI_AS NULL  DEFAULT (''), ");

                stb.Append(" [Size] [varchar] (100) COLLATE Chinese_PRC_CI_AS NULL  DEFAULT (''), ");
                // DetailCounts is numeric(12,0) here, against numeric(20,0) in Belrator_CusStock.
                stb.Append(" [DetailCounts] [numeric] (12,0)   default '0' , ");
                stb.Append(" CONSTRAINT [PK_Belrator_Billindex] PRIMARY KEY ");
                stb.Append(" CLUSTERED  ([BillNumberID] )  ON [PRIMARY]  ) ON [PRIMARY] ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // The CREATE above has no PHID column, so this batch adds PHID even to a table
                // made moments earlier. Every database ends up with PHID as varchar(50).
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Billindex') and name='PHID') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Billindex  add PHID   varchar(50) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Unguarded. It is keyed by Num, so many detail rows share one BillNumberID, just
                // as in Belrator_CusStock_List.
                stb.Append(" CREATE TABLE [Belrator_Billindex_List] (  ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillNumberID] [varchar] (100) NOT NULL ,");
                stb.Append(" [DetailRowID] [Int]  default '0' , ");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [IsPayAType] [numeric] (12,0)  default '0' ,  ");
                stb.Append(" [PTypeID_] [varchar] (100) default '' ,  ");
                stb.Append(" [PTypeUserCode] [varchar] (100) default '' ,  ");
                stb.Append(" [PTypeName] [varchar] (100) default '' ,  ");
                stb.Append(" [KTypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [KTypeID2_] [varchar] (100)  default '' , ");
                stb.Append(" [UnitID_] [varchar] (100)  default '' , ");
                stb.Append(" [UintNum] [varchar] (100)  default '' , ");
                stb.Append(" [UintName] [varchar] (100)  default '' , ");
                stb.Append(" [UintRate] [numeric] (20,8)  default '1' ,  ");

                // The PDA quantity is numeric(12,2) here, against (20,8) in
                // Belrator_CusStock_List. A quantity of 1.125 is stored here as 1.13.
                stb.Append(" [PDAQty] [numeric] (12,2)  default '0' ,  ");
                // numeric(12,4) keeps 8 digits before the point, so the largest PDAPrice is
                // 99999999.9999. A larger price is rejected with an arithmetic overflow error.
                stb.Append(" [PDAPrice] [numeric] (12,4) default '0' , ");
                stb.Append(" [PDADiscount] [numeric] (12,2) default '1' , ");
                stb.Append(" [PDADistPrice] [numeric] (12,4) default '0' , ");
                stb.Append(" [UnitPrice] [numeric] (12,4) default '0' , ");
                stb.Append(" [GoodsNumber] [nvarchar] (120) default '' ,  ");
                stb.Append(" [ProduceDate] [nvarchar] (120) default '' ,  ");
                stb.Append(" [ValidDate] [nvarchar] (120) default '' ,  ");
                stb.Append(" [Serial] [varchar] (8000) default '' ,  ");

                stb.Append(" [ColorID] [nvarchar] (100) default '' ,  ");
                stb.Append(" [ColorName] [nvarchar] (100) default '' ,  ");
                stb.Append(" [SizeID] [nvarchar] (100) default '' ,  ");
                stb.Append(" [SizeName] [nvarchar] (100) default '' ,  ");
                stb.Append(" [OrderCode] [varchar] (100)  default '' , ");
                stb.Append(" [OrderDlyID] [varchar] (100)  default '' , ");
                stb.Append(" [OrderBakID] [varchar] (100)  default '' , ");
                stb.Append(" [CostPrice] [numeric] (20,8) default '0' , ");
                stb.Append(" [StockQty] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [RetailPrice] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [Discount] [numeric] (20,8) default '1' , ");
                // BillQTY keeps 4 decimals here, against 8 in Belrator_CusStock_List, so 2.123456
                // is stored as 2.1235.
                stb.Append(" [BillQTY] [numeric] (20,4) default '0' ,  ");
                stb.Append(" [BillPrice] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [BillDistPrice] [numeric] (20,8)  default '0' ,  ");
                stb.Append(" [BillTotal] [Numeric] (20,8)  default '0' , ");
                stb.Append(" [BillDistTotal] [Numeric] (20,8)  default '0' , ");
                stb.Append(" [TaxRate] [Numeric] (20,8)  default '0' , ");
                stb.Append(" [Tax] [Numeric] (20,4)  default '0' , ");
                stb.Append(" [TaxTotal] [Numeric] (20,8)  default '0' , ");
                stb.Append(" [PriceTrack][nvarchar](2) default '0', ");
                stb.Append(" [DlyOrder] [nvarchar] (100) default '' ,");
                // GoodSorder is nvarchar(1000) in a fresh table. The guarded ALTER further down
                // gives older tables varchar(2000) instead.
                stb.Append(" [GoodSorder] [nvarchar] (1000) default '' ,");
                stb.Append(" [OrderID] [nvarchar] (100) default '' ,");
                stb.Append(" [DetailType] [nvarchar] (100) default '' ,");
                stb.Append(" [UsedType] [nvarchar] (100) default '' ,");
                stb.Append(" [ParBarcode] [nvarchar] (1000) default '' ,");
                stb.Append(" [stockuniqueid] [nvarchar] (1000) default '' ,");
                stb.Append(" [Feld3] [nvarchar] (100) default '' ,");
                stb.Append(" [PackQty] [nvarchar] (1000) default '' ,");
                stb.Append(" [Comment] [varchar] (300)  default '' ,      ");
                stb.Append(" [Uint2Rate] [Numeric] (20,8)  default '0' , ");
                stb.Append(" CONSTRAINT [PK_Belrator_Billindex_List] PRIMARY KEY ");
                stb.Append("  CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY] ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Same DetailType and UsedType upgrade as for Belrator_CusStock_List, with the
                // same varchar(400) type for older tables.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Billindex_List') and name='DetailType') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Billindex_List add DetailType varchar(400) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Billindex_List') and name='UsedType') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Billindex_List add UsedType varchar(400) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Only older tables reach this ALTER, because the CREATE above already includes
                // GoodSorder.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Billindex_List') and name='GoodSorder') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Billindex_List add GoodSorder varchar(2000) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // The CREATE above already has IfEditBill, so only tables made before that column
                // was added are changed here.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Billindex') and name='IfEditBill') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Billindex  add IfEditBill varchar(100) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // In syscolumns, xtype 34 is the image type. A BillImage column of any other type
                // is dropped, and the next batch then adds it back as Image. Whatever data the
                // dropped column held is lost.
                stb.Append(" if  exists(select 1 from syscolumns  where id=object_id('belrator_billindex') and name='BillImage' and xtype<>34) ");
                stb.Append(" Begin  ");
                stb.Append(" alter table belrator_billindex drop column BillImage");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // This add runs after the drop above. It fills in BillImage both for a fresh
                // table, whose CREATE has no BillImage, and for a table whose old column was just
                // dropped.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('belrator_billindex') and name='BillImage') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table belrator_billindex add BillImage Image");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Same drop-then-add pair for BillImage2, and below for BillImage3. Each pair must
                // keep the drop first, since the add only fires once the name is gone.
                stb.Append(" if  exists(select 1 from syscolumns  where id=object_id('belrator_billindex') and name='BillImage2' and xtype<>34) ");
                stb.Append(" Begin  ");
                stb.Append(" alter table belrator_billindex drop column BillImage2");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('belrator_billindex') and name='BillImage2') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table belrator_billindex add BillImage2 Image");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if  exists(select 1 from syscolumns  where id=object_id('belrator_billindex') and name='BillImage3' and xtype<>34) ");
                stb.Append(" Begin  ");
                stb.Append(" alter table belrator_billindex drop column BillImage3");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('belrator_billindex') and name='BillImage3') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table belrator_billindex add BillImage3 Image");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //=============================客户端单据数据表========================\\
                stb = new StringBuilder();
                // Unguarded. The key is Num, not BillNumberID, so the same bill number may appear
                // on more than one row even though the column is NOT NULL.
                stb.Append(" CREATE TABLE Belrator_BillCheckIndex(");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillNumberID] [nvarchar] (100) NOT NULL ,");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [BillType] [nvarchar] (100) default '' ,");
                stb.Append(" [BillName] [nvarchar] (100) default '' ,");
                stb.Append(" [BillDate]  [nvarchar] (100) default '' , ");
                stb.Append(" [BillCode] [nvarchar] (100) default '' ,");
                stb.Append(" [BTypeID_] [nvarchar] (100) default '' ,");
                stb.Append(" [BTypeName] [nvarchar] (200) default '' ,");
                stb.Append(" [KTypeID_] [nvarchar] (100) default '' ,");
                stb.Append(" [KTypeName] [nvarchar] (100) default '' ,");
                stb.Append(" [KTypeID2_] [nvarchar] (100) default '' ,");
                stb.Append(" [KTypeName2] [nvarchar] (100) default '' ,");
                stb.Append(" [ETypeID_] [nvarchar] (100) default '' ,");
                stb.Append(" [ETypeName] [nvarchar] (100) default '' ,");
                stb.Append(" [CheckID] [nvarchar] (100) default '' ,");
                stb.Append(" [CheckName] [nvarchar] (100) default '' ,");
                stb.Append(" [Comment] [nvarchar] (200) default '' ,");
                stb.Append(" [Deleted] [numeric] (5,0) default '0' , ");
                stb.Append(" [State] [numeric] (5,0)  default '0' , ");
                // Sum_Qty is numeric(12,2), so it holds up to 9999999999.99. Sum_Total keeps 4
                // decimals within the same 12 digits.
                stb.Append(" [Sum_Qty] [numeric] (12,2)  default '0' ,");
                stb.Append(" [Sum_Total] [numeric] (12,4)  default '0' ,");
                stb.Append(" [Feld1] [nvarchar] (200) default '' ,");
                stb.Append(" [Feld2] [nvarchar] (200) default '' ,");
                stb.Append(" [Feld3] [nvarchar] (200) default '' ,");
                stb.Append(" [Feld4] [nvarchar] (200) default '' ,");
                stb.Append(" [Feld5] [nvarchar] (200) default '',");
                stb.Append(" CONSTRAINT [PK_Belrator_BillCheckIndex] PRIMARY KEY ");
                stb.Append(" CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY] ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" CREATE TABLE Belrator_BillCheckIndex_List ( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillNumberID] [nvarchar] (100) default '' ,");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [BillType] [nvarchar] (100) default '' ,");
                stb.Append(" [BarCode] [nvarchar] (100) default '' ,");
                stb.Append(" [PTypeID_] [nvarchar] (100) default '' ,");
                stb.Append(" [PUserCode] [nvarchar] (100) default '' ,");
                stb.Append(" [PFullName] [nvarchar] (100) default '' ,");
                stb.Append(" [KTypeID_] [nvarchar] (100) default '' ,");
                stb.Append(" [KFullName] [nvarchar] (100) default '',");
                stb.Append(" [KTypeID2_] [nvarchar] (100) default '' ,");
                stb.Append(" [KFullName2] [nvarchar] (100) default '' ,");
                stb.Append(" [UintNum] [nvarchar] (100)  default '' ,");
                stb.Append(" [UintName] [nvarchar] (100) default '' ,");
                // UintRate and BigUintRate are numeric(12,0), so a rate of 1.5 is stored as 2. The
                // detail tables above keep 8 decimals for their rates.
                stb.Append(" [UintRate] [numeric] (12,0) default '0' ,");
                stb.Append(" [UnitQty] [numeric] (12,2) default '0' ,");
                stb.Append(" [PassQty] [numeric] (12,2) default '0' ,");
                stb.Append(" [UnitPrice] [numeric] (12,4) default '0' ,");
                stb.Append(" [Total] [numeric] (12,4) default '0' ,");
                stb.Append(" [BigUintName] [nvarchar] (100) default '' ,");
                stb.Append(" [BigUintRate] [numeric] (12,0) default '0' ,");
                stb.Append(" [BigUnitQty] [numeric] (12,2) default '0' ,");
                stb.Append(" [InOutFactoryDate] [nvarchar] (120) default '' ,  ");
                stb.Append(" [GoodsNumber] [nvarchar] (120) default '' ,  ");
                stb.Append(" [ProduceDate] [nvarchar] (120) default '' ,  ");
                stb.Append(" [ValidDate] [nvarchar] (120) default '' ,  ");
                stb.Append(" [Serial] [varchar] (8000) default '' ,  ");

                stb.Append(" [ColorID] [nvarchar] (100) default '' ,");
                stb.Append(" [ColorName] [nvarchar] (100) default '' ,");
                stb.Append(" [SizeID] [nvarchar] (100) default '' ,");
                stb.Append(" [SizeName] [nvarchar] (100) default '',");
                stb.Append(" [State] [numeric] (5,0)  default '0' , ");
                stb.Append(" [Comment] [nvarchar] (500)  default '' ,");
                stb.Append(" [Feld1] [nvarchar] (200) default '' ,");
                stb.Append(" [Feld2] [nvarchar] (200) default '' ,");
                stb.Append(" [Feld3] [nvarchar] (200) default '' ,");
                stb.Append(" [Feld4] [nvarchar] (200) default '',");
                stb.Append(" [Feld5] [nvarchar] (200) default '',");
                stb.Append(" CONSTRAINT [PK_Belrator_BillCheckIndex_List] PRIMARY KEY ");
                stb.Append(" CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY] ");

                DbHelperSQL.ExecuteSql(stb.ToString());


                //=============================追加一张价格跟踪表=========================
                stb = new StringBuilder();
                // Unguarded, with no identity and no key, so identical rows can be stored twice.
                // The prices and discounts are numeric(18,2), so 3.456 is stored as 3.46.
                stb.Append(" CREATE table [dbo].[Belrator_TrackPrice](");
                stb.Append(" [BTypeID_] [varchar](150) DEFAULT (''),");
                stb.Append(" [PTypeID_] [varchar](150) DEFAULT (''),");
                stb.Append(" [Ucode] [int],");
                stb.Append(" [CostPrice]  [numeric](18, 2),");
                stb.Append(" [SalePrice][numeric](18, 2),");
                stb.Append(" [BuyDiscount] [numeric](18, 2),");
                stb.Append(" [SaleDiscount] [numeric](18, 2),");
                stb.Append(" [BuyDate] [varchar](150) DEFAULT (''),");
                stb.Append(" [SaleDate] [varchar](150) DEFAULT (''));");
                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================主管端用单据数据表========================\\
                stb = new StringBuilder();
                // Guarded. CheckQty is text, so any arithmetic on it needs a conversion in the
                // reading code.
                tablename = "Belrator_BillCheck_PTypeSum";
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE [dbo].[Belrator_BillCheck_PTypeSum] (");
                stb.Append(" [Num] [bigint] IDENTITY (1, 1) NOT NULL , ");
                stb.Append(" [BillNumberID] [nvarchar] (500)   DEFAULT (''),");
                stb.Append(" [BillCheckID] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [CheckQty] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [PTypeID_] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [CargoID] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [GoodsNumber] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [ColorID] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld1] [varchar] (120)   DEFAULT (''));");
                stb.Append(" End ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //=============================主管端系统数据表========================\\
                stb = new StringBuilder();
                // Unguarded. SortNum is part of the CREATE as varchar(100).
                stb.Append(" CREATE TABLE [dbo].[Belrator_SysdataType] (  ");
                stb.Append(" [SysID] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [TypeClass] [varchar] (120) default '' , ");
                stb.Append(" [SysValues] [Int]  default '0' , ");
                stb.Append(" [ValueType] [varchar] (120) default '' , ");
                stb.Append(" [Deleted] [Int]  default '0' , ");
                stb.Append(" [TypeName] [varchar] (200) default '' , ");
                stb.Append(" [FullName] [varchar] (200) default '' , ");
                stb.Append(" [TypeValues] [varchar] (200) default '' , ");
                stb.Append(" [Comment] [varchar] (500) default '', ");
                stb.Append(" [Say] [varchar] (500) default '', ");
                stb.Append(" [Feld1] [varchar] (100) default '', ");
                stb.Append(" [Feld2] [varchar] (100) default '', ");
                stb.Append(" [Feld3] [varchar] (100) default '', ");
                stb.Append(" [SortNum] [varchar] (100) default '', ");
                stb.Append(" CONSTRAINT [PK_Belrator_SysdataType_SysID] PRIMARY KEY  ");
                stb.Append(" CLUSTERED  ([SysID] )  ON [PRIMARY]  ) ON [PRIMARY]; ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Fresh tables have SortNum as varchar(100) from the CREATE above. Tables made
                // before that column existed get varchar(50) here.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_SysdataType') and name='SortNum') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_SysdataType  add SortNum   varchar(50) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Unguarded. Unlike Belrator_SysdataType, it has no SortNum column, and no batch
                // in this method adds one.
                stb.Append(" CREATE TABLE [dbo].[Belrator_DealersSysdataType] (  ");
                stb.Append(" [SysID] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [STypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [TypeClass] [varchar] (120) default '' , ");
                stb.Append(" [SysValues] [Int]  default '0' , ");
                stb.Append(" [ValueType] [varchar] (120) default '' , ");
                stb.Append(" [Deleted] [Int]  default '0' , ");
                stb.Append(" [TypeName] [varchar] (200) default '' , ");
                stb.Append(" [FullName] [varchar] (200) default '' , ");
                stb.Append(" [TypeValues] [varchar] (200) default '' , ");
                stb.Append(" [Comment] [varchar] (500) default '', ");
                stb.Append(" [Say] [varchar] (500) default '', ");
                stb.Append(" [Feld1] [varchar] (100) default '', ");
                stb.Append(" [Feld2] [varchar] (100) default '', ");
                stb.Append(" [Feld3] [varchar] (100) default '', ");
                stb.Append(" CONSTRAINT [PK_Belrator_DealersSysdataType_SysID] PRIMARY KEY  ");
                stb.Append(" CLUSTERED  ([SysID] )  ON [PRIMARY]  ) ON [PRIMARY]; ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                tablename = "Belrator_Sysdata";
                // Guarded. xiwamaxtime has no default, so rows that leave it out hold NULL.
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE [dbo].[Belrator_Sysdata] (  ");
                stb.Append(" [SysID] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [TypeClass] [varchar] (120) default '' , ");
                stb.Append(" [SysValues] [Int]  default '0' , ");
                stb.Append(" [ValueType] [varchar] (120) default '' , ");
                stb.Append(" [Deleted] [Int]  default '0' , ");
                stb.Append(" [TypeName] [varchar] (200) default '' , ");
                stb.Append(" [FullName] [varchar] (200) default '' , ");
                stb.Append(" [TypeValues] [varchar] (200) default '' , ");
                stb.Append(" [Comment] [varchar] (500) default '', ");
                stb.Append(" [Say] [varchar] (500) default '', ");
                stb.Append(" [Feld1] [varchar] (100) default '', ");
                stb.Append(" [Feld2] [varchar] (100) default '', ");
                stb.Append(" xiwamaxtime varchar(100)   ,");
                stb.Append(" [Feld3] [varchar] (100) default '', ");
                stb.Append(" [SortNum] [varchar] (100) default '', ");
                stb.Append(" CONSTRAINT [PK_Belrator_Sysdata_SysID] PRIMARY KEY  ");
                stb.Append(" CLUSTERED  ([SysID] )  ON [PRIMARY]  ) ON [PRIMARY]; ");
                stb.Append(" End ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // As with Belrator_SysdataType, older tables get SortNum here as varchar(50).
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Sysdata') and name='SortNum') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Sysdata  add SortNum   varchar(50) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                tablename = "Belrator_DealersSysdata";
                // Guarded counterpart of Belrator_Sysdata for the dealer side. It has no SortNum,
                // and nothing here adds one.
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE [dbo].[Belrator_DealersSysdata] (  ");
                stb.Append(" [SysID] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [TypeClass] [varchar] (120) default '' , ");
                stb.Append(" [SysValues] [Int]  default '0' , ");
                stb.Append(" [ValueType] [varchar] (120) default '' , ");
                stb.Append(" [Deleted] [Int]  default '0' , ");
                stb.Append(" [TypeName] [varchar] (200) default '' , ");
                stb.Append(" [FullName] [varchar] (200) default '' , ");
                stb.Append(" [TypeValues] [varchar] (200) default '' , ");
                stb.Append(" [Comment] [varchar] (500) default '', ");
                stb.Append(" [xiwamaxtime] [varchar] (500)  , ");
                stb.Append(" [Say] [varchar] (500) default '', ");
                stb.Append(" [Feld1] [varchar] (100) default '', ");
                stb.Append(" [Feld2] [varchar] (100) default '', ");
                stb.Append(" [Feld3] [varchar] (100) default '', ");
                stb.Append(" CONSTRAINT [PK_Belrator_DealersSysdata_SysID] PRIMARY KEY  ");
                stb.Append(" CLUSTERED  ([SysID] )  ON [PRIMARY]  ) ON [PRIMARY]; ");
                stb.Append(" End ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                tablename = "Belrator_DealersUserLimit";
                // Guarded. LimitValue and Deleted are ints defaulting to 0, while xiwamaxtime has
                // no default and starts as NULL.
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE [dbo].[Belrator_DealersUserLimit] (");
                stb.Append(" [Num] [bigint] IDENTITY (1, 1) NOT NULL , ");
                stb.Append(" [TypeID_] [varchar] (120)   DEFAULT (''), ");
                stb.Append(" [Sort] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [SortName] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitType] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitName] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitValue] [int] DEFAULT ('0'), ");
                stb.Append(" [Deleted] [int] DEFAULT ('0'), ");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [Comment] nvarchar (150) DEFAULT (''),");
                stb.Append(" [Feld1] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld2] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld3] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld4] [varchar] (120)   DEFAULT (''), ");
                stb.Append(" [Feld5] [varchar] (120)   DEFAULT (''),");
                stb.Append(" CONSTRAINT [PK_Belrator_DealersUserLimit] PRIMARY KEY ");
                stb.Append(" CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY] ");
                stb.Append(" End ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Same as Belrator_DealersUserLimit, plus a SortNum column.
                tablename = "Belrator_UserLimit";
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE [dbo].[Belrator_UserLimit] (");
                stb.Append(" [Num] [bigint] IDENTITY (1, 1) NOT NULL , ");
                stb.Append(" [TypeID_] [varchar] (120)   DEFAULT (''), ");
                stb.Append(" [Sort] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [SortName] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitType] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitName] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitValue] [int] DEFAULT ('0'), ");
                stb.Append(" xiwamaxtime varchar(100)   ,");
                stb.Append(" [Deleted] [int] DEFAULT ('0'), ");
                stb.Append(" [Comment] nvarchar (150) DEFAULT (''),");
                stb.Append(" [Feld1] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld2] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld3] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld4] [varchar] (120)   DEFAULT (''), ");
                stb.Append(" [Feld5] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [SortNum] [varchar] (100) default '', ");
                stb.Append(" CONSTRAINT [PK_Belrator_UserLimit] PRIMARY KEY ");
                stb.Append(" CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY] ");
                stb.Append(" End ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Unguarded. It adds an IsUsed int flag defaulting to 0 to the limit columns.
                stb.Append(" CREATE TABLE [dbo].[Belrator_DealersUserLimitType] (");
                stb.Append(" [Num] [bigint] IDENTITY (1, 1) NOT NULL , ");
                stb.Append(" [Sort] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [SortName] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitType] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitName] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitValue] [int] DEFAULT ('0'), ");
                stb.Append(" [IsUsed] [int] DEFAULT ('0'), ");
                stb.Append(" [Deleted] [int] DEFAULT ('0'), ");
                stb.Append(" [Comment] nvarchar (150) DEFAULT (''),");
                stb.Append(" [Feld1] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld2] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld3] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld4] [varchar] (120)   DEFAULT (''), ");
                stb.Append(" [Feld5] [varchar] (120)   DEFAULT (''),");
                stb.Append(" CONSTRAINT [PK_Belrator_DealersUserLimitType] PRIMARY KEY");
                stb.Append(" CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY]");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Unguarded. Same as Belrator_DealersUserLimitType, plus SortNum.
                stb.Append(" CREATE TABLE [dbo].[Belrator_UserLimitType] (");
                stb.Append(" [Num] [bigint] IDENTITY (1, 1) NOT NULL , ");
                stb.Append(" [Sort] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [SortName] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitType] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitName] [nvarchar] (120)   DEFAULT (''),");
                stb.Append(" [LimitValue] [int] DEFAULT ('0'), ");
                stb.Append(" [IsUsed] [int] DEFAULT ('0'), ");
                stb.Append(" [Deleted] [int] DEFAULT ('0'), ");
                stb.Append(" [Comment] nvarchar (150) DEFAULT (''),");
                stb.Append(" [Feld1] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld2] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld3] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [Feld4] [varchar] (120)   DEFAULT (''), ");
                stb.Append(" [Feld5] [varchar] (120)   DEFAULT (''),");
                stb.Append(" [SortNum] [varchar] (100) default '', ");
                stb.Append(" CONSTRAINT [PK_Belrator_UserLimitType] PRIMARY KEY");
                stb.Append(" CLUSTERED   ([Num] )  ON [PRIMARY]  ) ON [PRIMARY]");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Unguarded. SysID is the clustered primary key, and nothing stops two rows from
                // having the same BillTypeID.
                stb.Append(" CREATE TABLE [dbo].[Belrator_BillName] (  ");
                stb.Append(" [SysID] [int] IDENTITY (1, 1) NOT NULL ,  ");
                stb.Append(" [BillType] [varchar] (120)  default '' , ");
                stb.Append(" [BillTypeID] [varchar] (120) default '' , ");
                stb.Append(" [BillName] [varchar] (120)  default '' , ");
                stb.Append(" [BillHead] [varchar] (120)  default '' , ");
                stb.Append(" [Type] [varchar] (120)  default '' , ");
                stb.Append(" [TypeName] [varchar] (120)  default '' , ");
                stb.Append(" [InOutType] [varchar] (120)  default '' , ");
                stb.Append(" [Deleted] [int] DEFAULT ('0'), ");
                stb.Append(" [Say] nvarchar (200) DEFAULT (''),");
                stb.Append(" [Comment] nvarchar (200) DEFAULT (''),");
                stb.Append(" CONSTRAINT [PK_Belrator_BillName_SysID] PRIMARY KEY  ");
                stb.Append(" CLUSTERED  ([SysID] )  ON [PRIMARY]  ) ON [PRIMARY]; ");
                DbHelperSQL.ExecuteSql(stb.ToString());


                stb = new StringBuilder();
                // Guarded, and both indexes sit inside the same Begin ... End, so they are made
                // only together with the table.
                tablename = "Belrator_BillCode_Seed";
                stb.Append(" IF Not exists (Select * From dbo.sysobjects where ");
                stb.Append(" id = object_id(N'[dbo].[" + tablename + "]') And xtype='U')");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE [Belrator_BillCode_Seed] (");
                stb.Append(" [_ID] [int] IDENTITY(1,1) NOT NULL,");
                stb.Append(" [BillType] [varchar](100) DEFAULT (''),");
                stb.Append(" [BillTypeID] [varchar](100) DEFAULT (''),");
                stb.Append(" [STypeID_] [varchar](100) DEFAULT (''),");
                stb.Append(" [KTypeID_] [varchar](100) DEFAULT (''),");
                stb.Append(" [ETypeID_] [varchar](100) DEFAULT (''),");
                stb.Append(" [BillDate] [varchar](100) DEFAULT (''),");
                // Seed is NOT NULL and has no default, so every insert into this table must supply
                // it.
                stb.Append(" [Seed] [numeric](18, 0) NOT NULL,");
                stb.Append(" [Comment] [nvarchar] (500)  default '');");
                stb.Append(" Create index G_BillCode1 on Belrator_BillCode_Seed(BillTypeID);");
                stb.Append(" Create index G_BillCode2 on Belrator_BillCode_Seed(STypeID_);");
                stb.Append(" End ");
                DbHelperSQL.ExecuteSql(stb.ToString());


                //=============================客户拜访表单========================\\
                stb = new StringBuilder();
                // Unguarded. The three indexes on CusTypeID, EmpTypeID and DeviceID are made in
                // the same batch as the table.
                stb.Append(" CREATE TABLE [Belrator_DispatchVisit] ( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,");
                stb.Append(" [VisitType] [varchar] (100)  default '' ,");
                stb.Append(" [VisitDateTime] [varchar] (100)  default '' ,");
                stb.Append(" [CusTypeID] [varchar] (100)  default '' , ");
                stb.Append(" [CusName] [varchar] (160)  default '' ,");
                stb.Append(" [EmpTypeID] [varchar] (100)  default '' ,");
                stb.Append(" [EmpName] [varchar] (160)  default '' ,");
                stb.Append(" [DeviceID] [varchar] (100)  default '' ,");
                stb.Append(" [DeviceName] [varchar] (160)  default '' ,");
                stb.Append(" [Deleted] [Int]  default '0' ,");
                stb.Append(" [GPS] [varchar] (200)  default '' , ");
                stb.Append(" [productInformation ] [varchar] (200)  default '' , ");
                stb.Append(" [Price ] [varchar] (200)  default '' , ");
                stb.Append(" [ImgIn] [varchar] (200)  default '' , ");
                stb.Append(" [Explain] [varchar] (200)  default '' ,");
                stb.Append(" [Comment] [varchar] (200)  default '', ");
                stb.Append(" [obligate] [varchar] (200)  default '' , ");
                stb.Append(" [obligate1] [varchar] (200)  default '' , ");
                stb.Append(" [obligate2] [varchar] (200)  default '' ,");
                stb.Append(" [obligate3] [varchar] (200)  default '' , ");
                stb.Append(" [obligate4] [varchar] (200)  default '' , ");
                stb.Append(" [obligate5] [varchar] (200)  default '' , ");
                stb.Append(" [obligate6] [varchar] (200)  default '' , ");
                stb.Append(" [obligate7] [varchar] (200)  default '' , ");
                stb.Append(" [obligate8] [varchar] (200)  default '' , ");
                stb.Append(" [obligate9] [varchar] (200)  default '' , ");
                stb.Append(" [obligate10] [varchar] (200)  default '' , ");
                stb.Append(" [obligate11] [varchar] (200)  default '' , ");
                stb.Append(" [obligate12] [varchar] (200)  default ''  ");
                stb.Append(" CONSTRAINT [PK_Belrator_DispatchVisit] PRIMARY KEY");
                stb.Append(" CLUSTERED  ([Num] )  ON [PRIMARY]  ) ON [PRIMARY];");
                stb.Append(" Create index DispatchVisitIndex1 on Belrator_DispatchVisit(CusTypeID);");
                stb.Append(" Create index DispatchVisitIndex2 on Belrator_DispatchVisit(EmpTypeID);");
                stb.Append(" Create index DispatchVisitIndex3 on Belrator_DispatchVisit(DeviceID);");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================员工表==============\\
                stb = new StringBuilder();
                // Unguarded. The index on TypeID_ is created in the same batch.
                stb.Append(" CREATE TABLE [Belrator_Employee] (  ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL , ");
                // TypeID_ and ParID are NOT NULL with no default, so every insert must supply
                // both.
                stb.Append(" [TypeID_] [varchar] (100) NOT NULL , ");
                stb.Append("  [ParID] [varchar] (100) NOT NULL , ");
                stb.Append(" [Leveal] [numeric] (5,0)  default '0' , ");
                stb.Append(" [Sonnum] [numeric] (5,0)  default '0' , ");
                stb.Append("  [Soncount] [numeric] (5,0)  default '0' , ");
                stb.Append(" [UserCode] [varchar] (100)  default '' , ");
                stb.Append(" [FullName] [varchar] (160)  default '' , ");
                stb.Append(" [NamePy] [varchar] (100)  default '' , ");
                stb.Append(" [Rec] [varchar] (20)  default '0' , ");
                stb.Append(" [ParRec] [varchar] (20)  default '0', ");
                stb.Append(" [IsUsed] [Int]  default '0' , ");
                stb.Append("  [Address] [varchar] (200)  default '' , ");
                stb.Append("  [Tel] [varchar] (100)  default '' , ");
                stb.Append("  [MoPhone] [varchar] (100)  default '' , ");
                stb.Append("  [Explain] [varchar] (200)  default '' , ");
                // A timestamp column is a rowversion that the server sets on every insert and
                // update. An insert must not give it a value.
                stb.Append("  [DBTimesTamp] [TimesTamp], ");
                stb.Append("  [Comment] [varchar] (200)  default '' , ");
                stb.Append("  [obligate] [varchar] (200)  default '' , ");
                stb.Append(" [obligate1] [varchar] (200)  default '' , ");
                stb.Append(" [obligate2] [varchar] (200)  default '' ,");
                stb.Append(" [obligate3] [varchar] (200)  default '' , ");
                stb.Append(" [obligate4] [varchar] (200)  default '' , ");
                stb.Append(" [obligate5] [varchar] (200)  default '' , ");
                stb.Append(" [obligate6] [varchar] (200)  default '' , ");
                stb.Append(" [obligate7] [varchar] (200)  default '' , ");
                stb.Append(" [obligate8] [varchar] (200)  default '' , ");
                stb.Append(" [obligate9] [varchar] (200)  default ''  ");
                stb.Append("  CONSTRAINT [PK_Belrator_Employee] PRIMARY KEY ");
                stb.Append("  CLUSTERED  ([Num] )  ON [PRIMARY]  ) ON [PRIMARY]; ");
                stb.Append("  Create index Belrator_EmployeeIndex on Belrator_Employee(TypeID_); ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================客户信息表==============\\
                stb = new StringBuilder();
                // Unguarded. Like Belrator_Employee, it is keyed by Num, with a separate index on
                // TypeID_.
                stb.Append(" CREATE TABLE [Belrator_Customer] ( ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL , ");
                // As with Belrator_Employee, TypeID_ and ParID must be supplied on every insert.
                // DBTimesTamp below is likewise server-maintained.
                stb.Append(" [TypeID_] [varchar] (100) NOT NULL ,  ");
                stb.Append(" [ParID] [varchar] (100) NOT NULL ,  ");
                stb.Append(" [Leveal] [numeric] (5,0)  default '0' , ");
                stb.Append(" [Sonnum] [numeric] (5,0)  default '0' ,   ");
                stb.Append(" [Soncount] [numeric] (5,0)  default '0' ,   ");
                stb.Append(" [UserCode] [varchar] (100)  default '' ,  ");
                stb.Append(" [FullName] [varchar] (160)  default '' , ");
                stb.Append(" [NamePy] [varchar] (100)  default '' , ");
                stb.Append(" [CustomerID] [varchar] (100)  default '' , ");
                stb.Append(" [ETypeID_] [varchar] (100)  default '' , ");
                stb.Append(" [AreaID_] [varchar] (100)  default '' , ");
                stb.Append(" [Rec] [varchar] (20)  default '0' , ");
                stb.Append(" [ParRec] [varchar] (20)  default '0', ");
                stb.Append(" [Address] [varchar] (200)  default '' , ");
                stb.Append(" [Tel] [varchar] (100)  default '' , ");
                stb.Append(" [Person] [varchar] (100)  default '' , ");
                stb.Append(" [Explain] [varchar] (200)  default '' ,  ");
                stb.Append(" [DBTimesTamp] [TimesTamp], ");
                stb.Append(" [Comment] [varchar] (200)  default '',   ");
                stb.Append(" [BtypeLode] [varchar] (200)  default '',   ");
                stb.Append(" [MonSignNum] [varchar] (200)  default '' , ");
                stb.Append(" [obligate] [varchar] (200)  default '' , ");
                stb.Append(" [obligate1] [varchar] (200)  default '' , ");
                stb.Append(" [obligate2] [varchar] (200)  default '' ,");
                stb.Append(" [obligate3] [varchar] (200)  default '' , ");
                stb.Append(" [obligate4] [varchar] (200)  default '' , ");
                stb.Append(" [obligate5] [varchar] (200)  default '' , ");
                stb.Append(" [obligate6] [varchar] (200)  default '' , ");
                stb.Append(" [obligate7] [varchar] (200)  default '' , ");
                stb.Append(" [obligate8] [varchar] (200)  default '' , ");
                stb.Append(" [obligate9] [varchar] (200)  default '' ");
                stb.Append("  CONSTRAINT [PK_Belrator_Customer] PRIMARY KEY ");
                stb.Append("  CLUSTERED  ([Num] )  ON [PRIMARY]  ) ON [PRIMARY]; ");
                stb.Append("  Create index Belrator_CustomerIndex on Belrator_Customer(TypeID_); ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================产品信息表==============\\
                stb = new StringBuilder();
                // Unguarded, with no identity and no key. TypeID_ allows NULL, and Leveal, Sonnum
                // and Soncount are nvarchar(10) here, while the other tree tables store them as
                // numbers.
                stb.Append("  CREATE TABLE [Belrator_PType](   ");
                stb.Append(" [STypeID_] [varchar](100)  default '',  ");
                stb.Append("  [TypeID_] [nvarchar](500),     ");
                stb.Append("  [ParID] [nvarchar](600),  ");
                stb.Append("  [Leveal] [nvarchar](10),  ");
                stb.Append("  [Sonnum] [nvarchar](10),   ");
                stb.Append("  [Soncount] [nvarchar](10),   ");
                stb.Append(" [UserCode] [nvarchar](2000) DEFAULT (''),  ");
                stb.Append("  [FullName] [nvarchar](600) DEFAULT (''),   ");
                stb.Append(" [BarCode] [nvarchar](600)  DEFAULT (''),  ");
                stb.Append(" [Standard] [nvarchar](600) DEFAULT (''),   ");
                stb.Append(" [Type] [nvarchar](60) DEFAULT (''), ");
                stb.Append("  [Area] [nvarchar](60) DEFAULT (''),    ");
                stb.Append(" [NamePy] [nvarchar](60) DEFAULT (''),   ");
                stb.Append(" [Unit1] [nvarchar](60) DEFAULT (''),   ");
                stb.Append(" [ColorIdList] [nvarchar](2000) DEFAULT (''),   ");
                stb.Append(" [SizeIdList] [nvarchar](2000) DEFAULT (''),  ");
                // UseLifeDay is numeric(6,0), so it holds whole numbers up to 999999.
                stb.Append(" [UseLifeDay] [Numeric](6,0),   ");
                stb.Append(" [PerMitNo] [nvarchar](200),   ");
                stb.Append(" [Comment] [nvarchar](300) DEFAULT ('') , ");
                stb.Append(" [Address] [nvarchar](3000) DEFAULT ('') , ");
                stb.Append(" [Tel] [nvarchar](3000) DEFAULT ('') , ");
                stb.Append("  [obligate] [varchar] (500)  default '' ,  ");
                stb.Append("  [obligate1] [varchar] (500)  default '' ,  ");
                stb.Append("  [obligate2] [varchar] (500)  default '' ");
                stb.Append("  );  ");
                stb.Append("  create index PType_Index  on Belrator_PType(TypeID_);  ");
                stb.Append("  create index PType_Index1 on Belrator_PType(ParID);  ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                // Setting Length to 0 empties the builder in place, so the earlier CREATE is not
                // sent again.
                stb.Length = 0;
                // When Belrator_PType does not exist, the outer IF skips the whole block. Each of
                // obligate3 to obligate12 has its own check, so a table missing only some of them
                // gets just those.
                stb.Append(" IF  EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_PType')) ");
                stb.Append(" BEGIN ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate3') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate3 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate4') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate4 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate5') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate5 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate6') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate6 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate7') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate7 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate8') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate8 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate9') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate9 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate10') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate10 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate11') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate11 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_PType' And a.xtype='U' and b.name='obligate12') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_PType add obligate12 [varchar] (500) default ''; ");
                stb.Append(" End  ");
                stb.Append(" END ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================推荐新品表==============\\
                stb = new StringBuilder();
                // Unguarded. The index is on PTypeID_, and DBTimesTamp is a server-set rowversion.
                stb.Append("   CREATE TABLE [Belrator_ManageRecommended] (   ");
                stb.Append("  [Num] [int] IDENTITY (1, 1) NOT NULL ,   ");
                stb.Append("  [PTypeID_] [varchar] (100) default '' ,   ");
                stb.Append("  [ParID] [varchar] (100) default '' ,   ");
                stb.Append("  [Leveal] [numeric] (5,0)  default '0' ,   ");
                stb.Append("  [Sonnum] [numeric] (5,0)  default '0' ,   ");
                stb.Append("  [Soncount] [numeric] (5,0)  default '0' ,   ");
                stb.Append("   [UserCode] [varchar] (100)  default '' ,   ");
                stb.Append("   [FullName] [varchar] (320)  default '' ,   ");
                stb.Append("  [NamePy] [varchar] (100)  default '' ,   ");
                stb.Append("  [Price] [varchar] (100)  default '' ,   ");
                stb.Append("  [ImagesAddress] [varchar] (100)  default '' ,   ");
                stb.Append("  [Time] [varchar] (100)  default '' ,   ");
                stb.Append("  [EmployeeID] [varchar] (100)  default '' ,   ");
                stb.Append("  [EmployeeName] [varchar] (100)  default '' ,   ");
                stb.Append("  [Priority] [varchar] (100)  default '' ,   ");
                stb.Append("  [DBTimesTamp] [TimesTamp],   ");
                stb.Append("  [Comment] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate1] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate2] [varchar] (200)  default '' ,  ");
                stb.Append("  [obligate3] [varchar] (200)  default '' ,   ");
                stb.Append("   [obligate4] [varchar] (200)  default ''    ");
                stb.Append("   CONSTRAINT [PK_Belrator_ManageRecommended] PRIMARY KEY   ");
                stb.Append("    CLUSTERED  ([Num] )  ON [PRIMARY]  ) ON [PRIMARY];   ");
                stb.Append("    Create index Belrator_ManageRecommendedIndex on Belrator_ManageRecommended(PTypeID_);   ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                // ==============促销表=================//
                stb = new StringBuilder();
                // Unguarded. Content allows 3500 characters, and the index is on ContentID_.
                stb.Append("  CREATE TABLE [Belrator_ManagePromotion] (   ");
                stb.Append("  [Num] [int] IDENTITY (1, 1) NOT NULL ,   ");
                stb.Append("  [ContentID_] [varchar] (100) default '' ,   ");
                stb.Append("  [ContentTitle] [varchar] (160)  default '' ,   ");
                stb.Append("  [Content] [varchar] (3500)  default '' ,   ");
                stb.Append("  [ContentTime] [varchar] (100)  default '' ,   ");
                stb.Append("  [Time] [varchar] (100)  default '' ,   ");
                stb.Append("  [EmployeeID] [varchar] (100)  default '' ,   ");
                stb.Append("  [EmployeeName] [varchar] (100)  default '' ,   ");
                stb.Append("  [Priority] [varchar] (100)  default '' ,   ");
                stb.Append("  [DBTimesTamp] [TimesTamp],   ");
                stb.Append("  [Comment] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate1] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate2] [varchar] (200)  default '' ,  ");
                stb.Append("   [obligate3] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate4] [varchar] (200)  default ''    ");
                stb.Append("   CONSTRAINT [PK_Belrator_ManagePromotion] PRIMARY KEY   ");
                stb.Append("   CLUSTERED  ([Num] )  ON [PRIMARY]  ) ON [PRIMARY];   ");
                stb.Append("    Create index Belrator_ManagePromotionIndex on Belrator_ManagePromotion(ContentID_);   ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================公告信息表==============\\
                stb = new StringBuilder();
                // Unguarded. The ReciveName column is added by the guarded batch that follows, not
                // by this CREATE.
                stb.Append("  CREATE TABLE [Belrator_ManageNotice] (   ");
                stb.Append("  [Num] [int] IDENTITY (1, 1) NOT NULL ,   ");
                stb.Append("  [NoticeID_] [varchar] (100) default '' ,   ");
                stb.Append("   [NoticeTitle] [varchar] (160)  default '' ,   ");
                stb.Append("  [Content] [varchar] (3500)  default '' ,   ");
                stb.Append(" [NoticeTime] [varchar] (100)  default '' ,   ");
                stb.Append("   [Time] [varchar] (100)  default '' ,   ");
                stb.Append("  [EmployeeID] [varchar] (100)  default '' ,   ");
                stb.Append("  [EmployeeName] [varchar] (100)  default '' ,   ");
                stb.Append("  [Priority] [varchar] (100)  default '' ,   ");
                stb.Append("  [DBTimesTamp] [TimesTamp],   ");
                stb.Append(" [Comment] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate] [varchar] (200)  default '' ,   ");
                stb.Append(" [obligate1] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate2] [varchar] (200)  default '' ,  ");
                stb.Append("  [obligate3] [varchar] (200)  default '' ,   ");
                stb.Append("  [obligate4] [varchar] (200)  default ''    ");
                stb.Append("   CONSTRAINT [PK_Belrator_ManageNotice] PRIMARY KEY   ");
                stb.Append("   CLUSTERED  ([Num] )  ON [PRIMARY]  ) ON [PRIMARY];   ");
                stb.Append("   Create index Belrator_ManageNoticeIndex on Belrator_ManageNotice(NoticeID_);   ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                // Clears the builder so the notice CREATE is not sent again with the upgrade.
                stb.Length = 0;
                // ReciveName is added only when Belrator_ManageNotice exists and lacks the column.
                stb.Append(" IF  EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_ManageNotice')) ");
                stb.Append(" BEGIN ");
                stb.Append(" IF Not exists (Select * From sysobjects a,syscolumns b where a.id=b.id and  ");
                stb.Append(" a.name='Belrator_ManageNotice' And a.xtype='U' and b.name='ReciveName') ");
                stb.Append(" Begin  ");
                stb.Append(" Alter Table Belrator_ManageNotice add ReciveName [varchar] (4000) default ''; ");
                stb.Append(" End  ");
                stb.Append(" END ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================签到人数表==============\\
                stb = new StringBuilder();
                // Unguarded. Nub is an identity column but not a key, and CountNum is stored as
                // text.
                stb.Append(" CREATE TABLE [Belrator_SignCount] (   ");
                stb.Append(" [Nub]  [int] IDENTITY (1, 1) NOT NULL ,    ");
                stb.Append(" [EmployeeID]  [varchar] (100) default '' ,   ");
                stb.Append(" [EmployeeName]  [varchar] (100) default '' ,   ");
                stb.Append(" [DepartmentID]  [varchar] (100) default '' ,   ");
                stb.Append(" [DepartmentName]  [varchar] (100) default '' ,   ");
                stb.Append(" [Time]  [varchar] (100) default '' ,   ");
                stb.Append(" [BtypeId]  [varchar] (100) default '' ,   ");
                stb.Append(" [CountNum]  [varchar] (100) default '' ,   ");
                stb.Append(" [Comment]  [varchar] (100) default '' ,   ");
                stb.Append(" [obligate]  [varchar] (100) default '' ,   ");
                stb.Append(" [obligate1]  [varchar] (100) default '' ,   ");
                stb.Append(" [obligate2]  [varchar] (100) default '' ,   ");
                stb.Append(" [obligate3]  [varchar] (100) default '' ,   ");
                stb.Append(" [obligate4]  [varchar] (100) default '' ,   ");
                stb.Append(" [obligate5]  [varchar] (100) default '' ,   ");
                stb.Append(" [obligate6]  [varchar] (100) default '' );   ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================签到记录表==============\\
                stb = new StringBuilder();
                // Unguarded. longitude, latitude and Accuracy are text, so distance checks must
                // convert them first.
                stb.Append(" CREATE TABLE [Belrator_Signing] (  ");
                stb.Append(" [Nub]  [int] IDENTITY (1, 1) NOT NULL ,   ");
                stb.Append(" [EmployeeID]  [varchar] (100) default '' ,  ");
                stb.Append(" [EmployeeName]  [varchar] (100) default '' ,  ");
                stb.Append(" [DepartmentID] [varchar] (100) default '' ,  ");
                stb.Append(" [DepartmentName]  [varchar] (100) default '' ,  ");
                stb.Append(" [BtypeID]  [varchar](100) DEFAULT '',  ");
                stb.Append(" [Time]  [varchar] (100) default '' ,  ");
                stb.Append(" [EndTime]  [varchar](100) DEFAULT '',  ");
                stb.Append(" [longitude] [varchar] (100) default '' ,  ");
                stb.Append(" [latitude]  [varchar] (100) default '' ,  ");
                stb.Append(" [Address]  [varchar] (100) default '' ,  ");
                stb.Append(" [Accuracy]  [varchar] (100) default '' ,  ");
                stb.Append(" [SignTimeCount]  [varchar] (100) default '' ,  ");
                stb.Append(" [Comment]  [varchar] (300) default '' ,  ");
                stb.Append(" [obligate] [varchar] (100) default '' ,  ");
                stb.Append(" [obligate1]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate2]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate3] [varchar] (100) default '' ,  ");
                stb.Append(" [obligate4]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate5]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate6]  [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //======================================签到客户表==============\\
                stb = new StringBuilder();
                // Unguarded. UserCode and FullName allow only 60 characters, against 100 to 300 in
                // most other tables.
                stb.Append(" CREATE TABLE [Belrator_BtypeLode] ( ");
                stb.Append(" [Num]  [int] IDENTITY (1, 1) NOT NULL ,   ");
                stb.Append(" [UserCode] [nvarchar](60) DEFAULT (''),");
                stb.Append(" [FullName] [nvarchar](60) DEFAULT (''),");
                stb.Append(" [Comment] [nvarchar] (500)  default '' ,");
                stb.Append(" [ETypeId] [varchar] (100) default '' ,  ");
                stb.Append(" [obligate1]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate2]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate3] [varchar] (100) default '' ,  ");
                stb.Append(" [obligate4]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate5]  [varchar] (100) default '' ,  ");
                stb.Append(" [obligate6]  [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());



                stb = new StringBuilder();
                // The first of eight rights tables with the same four columns and no key. The same
                // Etypeid and RightID pair can be stored more than once.
                stb.Append(" CREATE TABLE Belrator_PRight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Dealer copy of the layout above. The other rights tables below follow the same
                // pattern.
                stb.Append(" CREATE TABLE Belrator_DealersPRight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" CREATE TABLE Belrator_BRight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" CREATE TABLE Belrator_KRight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" CREATE TABLE Belrator_ARight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" CREATE TABLE Belrator_DealersARight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" CREATE TABLE Belrator_SRight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                stb.Append(" CREATE TABLE Belrator_DealersSRight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [RState] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // Unguarded, with no key. A login can hold several PriceType rows.
                stb.Append(" CREATE TABLE Belrator_UserPriceLimit( ");
                stb.Append(" [loginid] [nvarchar](150),");
                stb.Append(" [PriceType] [nvarchar](150),");
                stb.Append(" xiwamaxtime varchar(100)    ,");
                stb.Append(" [FullName] [varchar] (100) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());


                //月计划表
                stb = new StringBuilder();
                // Here the key is declared inline: Nub is INT, an identity and the primary key.
                stb.Append("CREATE TABLE Belrator_Plan ( ");
                stb.Append("Nub  INT PRIMARY KEY IDENTITY(1,1), ");
                stb.Append("EmployeeID  varchar(150), ");
                stb.Append("EmployeeName  varchar(150), ");
                stb.Append("DepartmentID  varchar(150), ");
                stb.Append("DepartmentName  varchar(150), ");
                stb.Append("Theme varchar(150), ");
                stb.Append("[Time]  varchar(150), ");
                stb.Append("Content  varchar(8000), ");
                stb.Append("CustomerID  varchar(150), ");
                stb.Append("CustomerName  varchar(150), ");
                stb.Append("obligate  varchar(150), ");
                stb.Append("obligate1  varchar(150), ");
                stb.Append("obligate2  varchar(150), ");
                stb.Append("obligate3  varchar(150), ");
                stb.Append("obligate4  varchar(150), ");
                stb.Append("obligate5  varchar(150) ");
                stb.Append("); ");

                // Belrator_Plan must exist before the PlanView statement that follows this call,
                // because the view selects from it.
                DbHelperSQL.ExecuteSql(stb.ToString());
                //日志视图 (GetPlan 读): 日志不记删除, Status 为空
                DbHelperSQL.ExecuteSql("if object_id('PlanView') is null exec('create view PlanView as select *, cast('''' as varchar(20)) as Status from Belrator_Plan')");
                //日报表
                stb = new StringBuilder();
                // Content is only varchar(150) here, against varchar(8000) in Belrator_Plan.
                // Longer daily text is rejected with a truncation error.
                stb.Append("CREATE TABLE Belrator_Daily ( ");
                stb.Append("Nub  INT PRIMARY KEY IDENTITY(1,1), ");
                stb.Append("EmployeeID  varchar(150), ");
                stb.Append("EmployeeName  varchar(150), ");
                stb.Append("DepartmentID  varchar(150), ");
                stb.Append("DepartmentName  varchar(150), ");
                stb.Append("Theme  varchar(150), ");
                stb.Append("[Time]  varchar(150), ");
                stb.Append("PlanTime  varchar(150), ");
                stb.Append("Content  varchar(150), ");
                stb.Append("CustomerID  varchar(150), ");
                stb.Append("CustomerName  varchar(150), ");
                stb.Append("obligate  varchar(150), ");
                stb.Append("obligate1  varchar(150), ");
                stb.Append("obligate2  varchar(150), ");
                stb.Append("obligate3 varchar(150), ");
                stb.Append("obligate4  varchar(150) ");
                stb.Append("); ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // When Belrator_DealersImieInfo does not exist, object_id gives NULL, the NOT
                // EXISTS is true and the ALTER targets a table that is not there. These two
                // batches go through ExecuteSqltest rather than ExecuteSql.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_DealersImieInfo') and name='Virtual') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_DealersImieInfo add Virtual varchar(1000) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSqltest(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_DealersImieInfo') and name='IsStop') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_DealersImieInfo add IsStop varchar(1000) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSqltest(stb.ToString());
                stb = new StringBuilder();
                // DistTotal is not in the CREATE, so every database gets it through this ALTER as
                // varchar(1000).
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Billindex_List') and name='DistTotal') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Billindex_List add DistTotal varchar(1000) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // PosID is not in the CREATE either, so every database gets it here as
                // varchar(100).
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_Billindex') and name='PosID') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_Billindex add PosID varchar(100) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // The name literal ends in a space. SQL Server ignores trailing spaces when
                // comparing strings with =, so the test still matches a column named isDiscount.
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_PriceType') and name='isDiscount ') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_PriceType add isDiscount  varchar(100) default ('')");
                stb.Append(" End  ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // Unguarded. Unlike the other rights tables, its xiwamaxtime allows 2000
                // characters and defaults to ''.
                stb.Append(" CREATE TABLE Belrator_ERight( ");
                stb.Append(" [Etypeid] [nvarchar](150),");
                stb.Append(" [RightID] [nvarchar](150),");
                stb.Append(" [RState] [varchar] (100) default '' ,  ");
                stb.Append(" [xiwamaxtime] [varchar] (2000) default '' );  ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_UserRight') and name='isDiscount ') ");
                stb.Append(" Begin  ");
                stb.Append(" alter table Belrator_UserRight add xiwamaxtime  varchar(2000) default ('')");
                stb.Append(" End  ");

                DbHelperSQL.ExecuteSql(stb.ToString());
                //客户分类表
                stb = new StringBuilder();
                // Guarded. TypeID is the primary key, and the '00000' seed row with empty ParID
                // and level 0 forms the root. The seed goes in only when the table is created.
                // Style 120 stamps XiWaMaxTime as yyyy-mm-dd hh:mi:ss, 19 characters, which fits
                // VARCHAR(20).
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_BTypeClass')) ");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE Belrator_BTypeClass(  ");
                stb.Append(" [Num][int] IDENTITY(1, 1) NOT NULL,  ");
                stb.Append(" [TypeID][varchar](100) PRIMARY KEY DEFAULT '',  ");
                stb.Append(" [ParID][varchar](100) DEFAULT '',  ");
                stb.Append(" [Leveal][int] DEFAULT '0',  ");
                stb.Append(" [Sonnum][int] DEFAULT '0',  ");
                stb.Append(" [Soncount][int] DEFAULT '0',  ");
                stb.Append(" [UserCode][varchar](100) DEFAULT '',  ");
                stb.Append(" [FullName][varchar](300) DEFAULT '',  ");
                stb.Append(" [NamePy][varchar](300) DEFAULT '', ");
                stb.Append(" [Deleted][int] DEFAULT '0',  ");
                stb.Append(" [Comment][nvarchar](2000) DEFAULT '',  ");
                stb.Append(" [ImgIndex] [varchar](10) DEFAULT '0',  ");
                stb.Append(" [XiWaMaxTime][varchar](100) DEFAULT '' );");
                stb.Append("  CREATE INDEX Belrator_BTypeClass_TypeID ON Belrator_BTypeClass(TypeID);");
                stb.Append(" INSERT INTO dbo.Belrator_BTypeClass ");
                stb.Append(" (TypeID, ParID, Leveal, Sonnum, Soncount, UserCode, FullName, NamePy, Deleted, Comment, XiWaMaxTime) ");
                stb.Append(" SELECT '00000','','0',0,0,'00000','全部类型','qblx',0,'',Convert(VARCHAR(20), GETDATE(), 120) ");
                stb.Append(" End");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //客户区域表
                stb = new StringBuilder();
                // Same guarded shape and root seed as Belrator_BTypeClass, for areas.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_BTypeArea')) ");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE Belrator_BTypeArea( ");
                stb.Append(" [Num][int] IDENTITY(1, 1) NOT NULL, ");
                stb.Append(" [TypeID][varchar](100) PRIMARY KEY DEFAULT '', ");
                stb.Append(" [ParID][varchar](100) DEFAULT '', ");
                stb.Append(" [Leveal][int] DEFAULT '0', ");
                stb.Append(" [Sonnum][int] DEFAULT '0', ");
                stb.Append(" [Soncount][int] DEFAULT '0', ");
                stb.Append(" [UserCode][varchar](100) DEFAULT '', ");
                stb.Append(" [FullName][varchar](300) DEFAULT '', ");
                stb.Append(" [NamePy][varchar](300) DEFAULT '', ");
                stb.Append(" [Deleted][int] DEFAULT '0', ");
                stb.Append(" [Comment][nvarchar](2000) DEFAULT '', ");
                stb.Append(" [XiWaMaxTime][varchar](100) DEFAULT ''  ); ");
                stb.Append(" CREATE INDEX Belrator_BTypeArea_TypeID ON Belrator_BTypeArea(TypeID); ");
                stb.Append(" INSERT INTO dbo.Belrator_BTypeArea ");
                stb.Append(" (TypeID, ParID, Leveal, Sonnum, Soncount, UserCode, FullName, NamePy, Deleted, Comment, XiWaMaxTime) ");
                stb.Append(" SELECT '00000','','0',0,0,'00000','所有地区','qbdq',0,'',Convert(VARCHAR(20), GETDATE(), 120) ");
                stb.Append(" End");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //客户扩展信息表
                stb = new StringBuilder();
                // Guarded. BTypeID is the primary key, so each customer id has at most one
                // extension row. The four indexes are created inside the same block as the table.
                stb.Append("  IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_BTypeExtendInfo')) ");
                stb.Append("  Begin ");
                stb.Append("  CREATE TABLE Belrator_BTypeExtendInfo( ");
                stb.Append("  [Num][int] IDENTITY(1, 1) NOT NULL, ");
                stb.Append("  [BTypeID][varchar](100) PRIMARY KEY DEFAULT '', ");
                stb.Append("  [ClassID][varchar](100) DEFAULT '',  ");
                stb.Append("  [AreaID][varchar](100) DEFAULT '',  ");
                stb.Append("  [VisitDay][int] DEFAULT '0', ");
                stb.Append("  [Comment][nvarchar](2000) DEFAULT '', ");
                stb.Append("  [LevelID] [varchar] (100) DEFAULT '', ");
                stb.Append("  [BillDate] [varchar](100) DEFAULT '', ");
                stb.Append(" [VisitDate] [varchar](100) DEFAULT '', ");
                stb.Append("  [XiWaMaxTime][varchar](100) DEFAULT '');  ");
                stb.Append("  CREATE INDEX BTypeExtendInfo_BTypeID ON Belrator_BTypeExtendInfo(BTypeID); ");
                stb.Append("  CREATE INDEX BTypeExtendInfo_ClassID ON Belrator_BTypeExtendInfo(ClassID); ");
                stb.Append("  CREATE INDEX BTypeExtendInfo_AreaID ON Belrator_BTypeExtendInfo(AreaID); ");
                stb.Append("  CREATE INDEX BTypeExtendInfo_LevelID ON Belrator_BTypeExtendInfo(LevelID); ");
                stb.Append(" End");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //客户级别表
                stb.Append(" CREATE TABLE Belrator_BTypeLevel(  ");
                stb.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL , ");
                stb.Append(" [TypeID] [varchar] (100) PRIMARY KEY DEFAULT '', ");
                stb.Append(" [ParID] [varchar] (100) DEFAULT '', ");
                stb.Append(" [Leveal] [int] DEFAULT '0', ");
                stb.Append(" [Sonnum] [int] DEFAULT '0', ");
                stb.Append(" [Soncount] [int] DEFAULT '0', ");
                stb.Append(" [UserCode] [varchar] (100) DEFAULT '', ");
                stb.Append(" [FullName] [varchar] (300) DEFAULT '', ");
                stb.Append(" [NamePy] [varchar] (300) DEFAULT '', ");
                stb.Append(" [Deleted] [int] DEFAULT '0', ");
                stb.Append(" [Comment] [nvarchar](2000) DEFAULT '', ");
                stb.Append(" [XiWaMaxTime] [varchar] (100) DEFAULT '' ");
                stb.Append(" ); ");
                stb.Append(" CREATE INDEX Belrator_BTypeLevel_TypeID ON Belrator_BTypeLevel(TypeID); ");
                stb.Append(" INSERT INTO dbo.Belrator_BTypeLevel ");
                stb.Append(" (TypeID,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Deleted,Comment,XiWaMaxTime) ");
                // TypeID is the primary key, so the '00000' seed row can exist only once in the
                // table.
                stb.Append(" SELECT '00000','','0',0,0,'00000','全部级别','qblx',0,'',Convert(VARCHAR(20),GETDATE(),120) ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //促销表
                stb = new StringBuilder();
                // These promotion tables are only altered, never created, in this method. One
                // check on TypeUseruuID decides all three ALTERs, so the three columns arrive
                // together.
                stb.Append(" if exists(select * from sysobjects WHERE id=OBJECT_ID('promoptype'))");
                stb.Append("    begin");
                stb.Append("     if not exists(select * from syscolumns where id = object_id('promoptype') and name = 'TypeUseruuID')");
                stb.Append("        begin");
                stb.Append("            alter table promoptype add TypeUseruuID varchar(200);");
                stb.Append("            alter table promoptype add inserttime varchar(200);");
                stb.Append("            alter table promoptype add BillType varchar(200);");
                stb.Append("       end");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if exists(select * from sysobjects WHERE id=OBJECT_ID('PromoStock'))");
                stb.Append("    begin");
                stb.Append("     if not exists(select * from syscolumns where id = object_id('PromoStock') and name = 'TypeUseruuID')");
                stb.Append("        begin");
                stb.Append("            alter table PromoStock add TypeUseruuID varchar(200);");
                stb.Append("            alter table PromoStock add inserttime varchar(200);");
                stb.Append("            alter table PromoStock add BillType varchar(200);");
                stb.Append("       end");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if exists(select * from sysobjects WHERE id=OBJECT_ID('PromoBtype'))");
                stb.Append("    begin");
                stb.Append("     if not exists(select * from syscolumns where id = object_id('PromoBtype') and name = 'TypeUseruuID')");
                stb.Append("        begin");
                stb.Append("            alter table PromoBtype add TypeUseruuID varchar(200);");
                stb.Append("            alter table PromoBtype add inserttime varchar(200);");
                stb.Append("            alter table PromoBtype add BillType varchar(200);");
                stb.Append("       end");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if exists(select * from sysobjects WHERE id=OBJECT_ID('PromoEtype'))");
                stb.Append("    begin");
                stb.Append("     if not exists(select * from syscolumns where id = object_id('PromoEtype') and name = 'TypeUseruuID')");
                stb.Append("        begin");
                stb.Append("            alter table PromoEtype add TypeUseruuID varchar(200);");
                stb.Append("            alter table PromoEtype add inserttime varchar(200);");
                stb.Append("            alter table PromoEtype add BillType varchar(200);");
                stb.Append("       end");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append(" if exists(select * from sysobjects WHERE id=OBJECT_ID('PromoPtype_List'))");
                stb.Append("    begin");
                stb.Append("     if not exists(select * from syscolumns where id = object_id('PromoPtype_List') and name = 'TypeUseruuID')");
                stb.Append("        begin");
                stb.Append("            alter table PromoPtype_List add TypeUseruuID varchar(200);");
                stb.Append("            alter table PromoPtype_List add inserttime varchar(200);");
                stb.Append("            alter table PromoPtype_List add BillType varchar(200);");
                stb.Append("       end");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                // When HttpPromoPtype exists but has no UnitName column, the whole table is
                // dropped with its rows. Nothing in this method creates it again.
                stb.Append(" if exists(select * from sysobjects WHERE id=OBJECT_ID('HttpPromoPtype'))");
                stb.Append("    begin");
                stb.Append("     if not exists(select * from syscolumns where id = object_id('HttpPromoPtype') and name = 'UnitName')");
                stb.Append("        begin");
                stb.Append("            drop table HttpPromoPtype");
                stb.Append("       end");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //文件分类表
                stb = new StringBuilder();
                // Guarded. It has the same tree shape as Belrator_BTypeClass, with an extra index
                // on ParID and its own '00000' root seed row.
                stb.Append("  IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_DocumentClass')) ");
                stb.Append("  Begin ");
                stb.Append("  CREATE TABLE Belrator_DocumentClass(  ");
                stb.Append("  [Num][int] IDENTITY(1, 1) NOT NULL, ");
                stb.Append("  [TypeID][varchar](100) PRIMARY KEY DEFAULT '', ");
                stb.Append("  [ParID][varchar](100) DEFAULT '', ");
                stb.Append("  [Leveal][int] DEFAULT '0', ");
                stb.Append("  [Sonnum][int] DEFAULT '0', ");
                stb.Append("  [Soncount][int] DEFAULT '0', ");
                stb.Append("  [UserCode][varchar](100) DEFAULT '', ");
                stb.Append("  [FullName][varchar](300) DEFAULT '', ");
                stb.Append("  [NamePy][varchar](300) DEFAULT '', ");
                stb.Append("  [Deleted][int] DEFAULT '0', ");
                stb.Append("  [Comment][nvarchar](2000) DEFAULT '', ");
                stb.Append("  [XiWaMaxTime][varchar](100) DEFAULT '' ); ");
                stb.Append("  CREATE INDEX Belrator_DocumentClass_TypeID ON Belrator_DocumentClass(TypeID); ");
                stb.Append("  CREATE INDEX Belrator_DocumentClass_ParID ON Belrator_DocumentClass(ParID); ");
                stb.Append("  INSERT INTO dbo.Belrator_DocumentClass ");
                stb.Append("  (TypeID, ParID, Leveal, Sonnum, Soncount, UserCode, FullName, NamePy, Deleted, Comment, XiWaMaxTime) ");
                stb.Append("  SELECT '00000','','0',0,0,'00000','全部分类','qbfl',0,'',Convert(VARCHAR(20), GETDATE(), 120) ");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //文件表
                stb = new StringBuilder();
                // Guarded, with indexes on ClassID and LoginID made inside the same block.
                stb.Append("  IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_Document')) ");
                stb.Append("  Begin ");
                stb.Append(" CREATE TABLE Belrator_Document( ");
                stb.Append(" [Num][int] IDENTITY(1, 1) NOT NULL, ");
                stb.Append(" [ClassID][varchar](100) DEFAULT '', ");
                stb.Append(" [LoginID][varchar](100) DEFAULT '', ");
                stb.Append(" [UploadDate][varchar](100) DEFAULT '', ");
                stb.Append(" [FileID][varchar](200) DEFAULT '', ");
                stb.Append(" [FileName][varchar](500) DEFAULT '', ");
                stb.Append(" [FileUrl][varchar](2000) DEFAULT '', ");
                stb.Append(" [FileSize][varchar](100) DEFAULT '', ");
                stb.Append(" [FileType][varchar](100) DEFAULT '', ");
                stb.Append(" [ModifyDate][varchar](100) DEFAULT '', ");
                stb.Append(" [Deleted][int] DEFAULT '0', ");
                stb.Append(" [Comment][nvarchar](2000) DEFAULT '', ");
                stb.Append(" [XiWaMaxTime][varchar](100) DEFAULT ''); ");
                stb.Append(" CREATE INDEX Belrator_Document_ClassID ON Belrator_Document(ClassID); ");
                stb.Append(" CREATE INDEX Belrator_Document_LoginID ON Belrator_Document(LoginID); ");
                stb.Append("   end ");
                DbHelperSQL.ExecuteSql(stb.ToString());
                //======================================考勤表==============\\
                stb = new StringBuilder();
                // COUNT(*) always returns exactly one row, so Rows[0][0] always exists. It is 1
                // when TeamID is present and 0 when it is not.
                stb.Append("select COUNT(*) from syscolumns where id = object_id('Belrator_UserKaoQinSet') and name = 'TeamID'");
                int count = (int)DbHelperSQL.Query(stb.ToString()).Tables[0].Rows[0][0];
                if (count < 1)
                {
                    stb = new StringBuilder();
                    // ADD with a DEFAULT gives existing rows NULL in the new columns. The UPDATE
                    // in the next batch fills them.
                    stb.Append("   ALTER TABLE Belrator_UserKaoQinSet ADD TeamID VARCHAR(100) DEFAULT '';");
                    stb.Append("   ALTER TABLE Belrator_UserKaoQinSet ADD TeamCode VARCHAR(300) DEFAULT '';");
                    stb.Append("   ALTER TABLE Belrator_UserKaoQinSet ADD TeamName VARCHAR(1000) DEFAULT '';");
                    stb.Append("   ALTER TABLE Belrator_UserKaoQinSet ADD Deleted INT DEFAULT 0;");
                    DbHelperSQL.ExecuteSql(stb.ToString());

                    // The UPDATE is sent as a separate batch because SQL Server compiles a whole
                    // batch first. An UPDATE naming TeamID would fail to compile in the same batch
                    // as the ALTER that adds it. Each existing row becomes its own group: a row
                    // with Num 3 gets TeamID '3', TeamCode '000' and Deleted 0.
                    stb = new StringBuilder();
                    stb.Append("   UPDATE Belrator_UserKaoQinSet SET TeamID=Num,TeamCode='000',TeamName='默认考勤组',Deleted=0;");
                    stb.Append("   CREATE INDEX Belrator_UserKaoQinSet_TeamID ON Belrator_UserKaoQinSet(TeamID);");
                    DbHelperSQL.ExecuteSql(stb.ToString());
                }
                stb = new StringBuilder();
                // Guarded. The XiWaMaxTime default is worked out at insert time with style 120.
                // The copying INSERT lies inside the same block, so it runs only in the run that
                // creates the table, one row per Belrator_UserKaoQinSet row.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_UserKaoQinTime')) ");
                stb.Append(" Begin ");
                stb.Append(" CREATE TABLE Belrator_UserKaoQinTime( ");
                stb.Append(" [TimeID][int] IDENTITY(1, 1) NOT NULL, ");
                stb.Append(" [TeamID][varchar](100) DEFAULT '', ");
                stb.Append(" [TimeCode][varchar](100) DEFAULT '', ");
                stb.Append(" [TimeName][varchar](300) DEFAULT '', ");
                stb.Append(" [BeginTime][varchar](100) DEFAULT '', ");
                stb.Append(" [EndTime][varchar](100) DEFAULT '', ");
                stb.Append(" [Deleted][int] DEFAULT '0', ");
                stb.Append(" [Comment][nvarchar](2000) DEFAULT '', ");
                stb.Append(" [XiWaMaxTime][varchar](100) DEFAULT CONVERT(VARCHAR(20), GETDATE(), 120) );");
                stb.Append(" CREATE INDEX Belrator_UserKaoQinTime_TeamID ON Belrator_UserKaoQinTime(TeamID);");
                stb.Append(" INSERT INTO Belrator_UserKaoQinTime(TeamID, TimeCode, TimeName, BeginTime, EndTime) ");
                // This must come after the TeamID upgrade of Belrator_UserKaoQinSet above, because
                // the SELECT reads TeamID from that table. Each group's old KaoqinBeginTime and
                // KaoqinEndTime become its time slot '01'.
                stb.Append(" SELECT TeamID,'01','默认时段',KaoqinBeginTime,KaoqinEndTime ");
                stb.Append(" FROM Belrator_UserKaoQinSet ");
                stb.Append(" End ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // TeamID is added together with its index when missing. Existing rows keep NULL
                // there, since no UPDATE follows.
                stb.Append(" if not exists(select * from syscolumns where id = object_id('Belrator_UserKaoQinDate') and name = 'TeamID')");
                stb.Append("    begin");
                stb.Append("        ALTER TABLE Belrator_UserKaoQinDate ADD TeamID VARCHAR(100) DEFAULT '';");
                stb.Append("        CREATE INDEX Belrator_UserKaoQinDate_TeamID ON Belrator_UserKaoQinDate(TeamID);");
                stb.Append("    end");
                DbHelperSQL.ExecuteSql(stb.ToString());
                stb = new StringBuilder();
                stb.Append("select COUNT(*) from syscolumns where id = object_id('Belrator_UserKaoQinData') and name = 'TeamID'");
                // Same one-row COUNT probe as above, now for Belrator_UserKaoQinData.
                count = (int)DbHelperSQL.Query(stb.ToString()).Tables[0].Rows[0][0];
                if (count < 1)
                {
                    stb = new StringBuilder();
                    stb.Append("   ALTER TABLE Belrator_UserKaoQinData ADD TeamID VARCHAR(100) DEFAULT '';");
                    DbHelperSQL.ExecuteSql(stb.ToString());

                    stb = new StringBuilder();
                    // Separate batch for the same compile reason as above. Every existing row is
                    // set to TeamID 1, the group made from the Belrator_UserKaoQinSet row whose
                    // Num is 1, if that row exists.
                    stb.Append("   UPDATE Belrator_UserKaoQinData SET TeamID=1;");
                    stb.Append("   CREATE INDEX Belrator_UserKaoQinData_TeamID ON Belrator_UserKaoQinData(TeamID);");
                    DbHelperSQL.ExecuteSql(stb.ToString());
                }

                stb = new StringBuilder();
                stb.Append("select COUNT(*) from syscolumns where id = object_id('Belrator_UserKaoQin') and name = 'TeamID'");
                // Same probe for Belrator_UserKaoQin. If TeamID is missing, both TeamID and TimeID
                // are added with their indexes.
                count = (int)DbHelperSQL.Query(stb.ToString()).Tables[0].Rows[0][0];
                if (count < 1)
                {
                    stb = new StringBuilder();
                    stb.Append("    ALTER TABLE Belrator_UserKaoQin ADD TeamID VARCHAR(100) DEFAULT '';");
                    stb.Append("    ALTER TABLE Belrator_UserKaoQin ADD TimeID VARCHAR(100) DEFAULT '';");
                    stb.Append("    CREATE INDEX Belrator_UserKaoQin_TeamID ON Belrator_UserKaoQin(TeamID);");
                    stb.Append("    CREATE INDEX Belrator_UserKaoQin_TimeID ON Belrator_UserKaoQin(TimeID);");
                    DbHelperSQL.ExecuteSql(stb.ToString());

                    stb = new StringBuilder();
                    // Existing rows all move to group 1. TimeID is left as NULL on existing rows.
                    stb.Append("    UPDATE Belrator_UserKaoQin SET TeamID=1;");
                    DbHelperSQL.ExecuteSql(stb.ToString());
                }

                //======================================查询图片是否有索引BillID==============\\
                stb = new StringBuilder();
                // The check looks only for the BillID index by name. If it is missing, both
                // indexes are created, and if it exists, neither is.
                stb.Append("if not exists(select * from sysindexes where id=object_id('Belrator_UpLoadImage_List') and name='Belrator_UpLoadImage_List_BillID') ");
                stb.Append("    begin ");
                stb.Append("         CREATE INDEX Belrator_UpLoadImage_List_BillID ON Belrator_UpLoadImage_List(BillID); ");
                stb.Append("         CREATE INDEX Belrator_UpLoadImage_List_ImageTypeID ON Belrator_UpLoadImage_List(ImageTypeID); ");
                stb.Append("    end ");
                DbHelperSQL.ExecuteSql(stb.ToString());


                //======================================电子巡店系统，回复信息表==============\\
                stb = new StringBuilder();
                // Only the CREATE TABLE falls under this IF. The DateTime default stamps each new
                // row with style 120 text at insert time.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_UpLoadImage_Reply')) ");
                stb.Append("    CREATE TABLE Belrator_UpLoadImage_Reply( ");
                stb.Append("    [Num][int] IDENTITY(1, 1) NOT NULL, ");
                stb.Append("    [BillID][varchar](100) DEFAULT '', ");
                stb.Append("    [ImageTypeID][varchar](100) DEFAULT '', ");
                stb.Append("    [LoginID][varchar](100) DEFAULT '', ");
                stb.Append("    [DateTime][varchar](100) DEFAULT CONVERT(VARCHAR(20), GETDATE(), 120), ");
                stb.Append("    [Content][varchar](8000) DEFAULT '', ");
                stb.Append("    [Deleted][int] DEFAULT '0', ");
                stb.Append("    [Comment][varchar](1000) DEFAULT '');  ");
                stb.Append("    CREATE INDEX Belrator_UpLoadImage_Reply_BillID ON Belrator_UpLoadImage_Reply(BillID); ");
                stb.Append("    CREATE INDEX Belrator_UpLoadImage_Reply_ImageTypeID ON Belrator_UpLoadImage_Reply(ImageTypeID); ");
                stb.Append("    CREATE INDEX Belrator_UpLoadImage_Reply_LoginID ON Belrator_UpLoadImage_Reply(LoginID); ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                //======================================单据支付类型记录表==============\\
                stb = new StringBuilder();
                // Num is the primary key. PayTotal is numeric(28,6), so 12.3456789 is stored as
                // 12.345679.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_BillPayData')) ");
                stb.Append("    CREATE TABLE Belrator_BillPayData( ");
                stb.Append("    [Num] INT IDENTITY(1, 1) PRIMARY KEY, ");
                stb.Append("    [BillID] VARCHAR(100) DEFAULT '', ");
                stb.Append("    [PayID] VARCHAR(500) DEFAULT '', ");
                stb.Append("    [PayTotal] NUMERIC(28, 6) DEFAULT 0, ");
                stb.Append("    [Comment] VARCHAR(1000) DEFAULT ''); ");
                stb.Append("    CREATE INDEX Belrator_BillPayData_BillID ON Belrator_BillPayData(BillID); ");
                DbHelperSQL.ExecuteSql(stb.ToString());

                //======================================公告指定用户表==============\\
                stb = new StringBuilder();

                // IsRead is an int defaulting to 0, and ReadDate is text defaulting to ''.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_NoticeReciveUser')) ");
                stb.Append("  CREATE TABLE  [Belrator_NoticeReciveUser] ");
                stb.Append("    ([Num]  [int] NOT NULL  IDENTITY(1, 1), ");
                stb.Append("    [NoticeID] [varchar] (100)  DEFAULT(''), ");
                stb.Append("    [ReciveID] [varchar] (100)  DEFAULT(''), ");
                stb.Append("    [ReciveName] [varchar] (100)  DEFAULT(''), ");
                stb.Append("[IsRead] [Int] DEFAULT (0), ");
                stb.Append("[ReadDate] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [Comment] [varchar] (2000)  DEFAULT('')) ");
                stb.Append("   CREATE INDEX Belrator_NoticeReciveUser_NoticeID ON Belrator_NoticeReciveUser(NoticeID);");
                stb.Append("   CREATE INDEX Belrator_NoticeReciveUser_ReciveID ON Belrator_NoticeReciveUser(ReciveID);");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //======================================用户表加入关联仓库和客户==============\\
                stb = new StringBuilder();
                // One check on DefKTypeID decides all four ALTERs, so these columns are expected
                // to arrive together.
                stb.Append(" IF NOT EXISTS(SELECT * FROM syscolumns where id=object_id('Belrator_User') and name='DefKTypeID') ");
                stb.Append("    begin");
                stb.Append("        ALTER TABLE Belrator_User ADD DefKTypeID [varchar] (100) DEFAULT '';");
                stb.Append("        ALTER TABLE Belrator_User ADD DefKTypeName [varchar] (100) DEFAULT '';");
                stb.Append("        ALTER TABLE Belrator_User ADD DefETypeID [varchar] (100) DEFAULT '';");
                stb.Append("        ALTER TABLE Belrator_User ADD DefETypeName [varchar] (100) DEFAULT '';");
                stb.Append("    end");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // A separate check on DefKTypeIDIn adds the second pair, so a table that already
                // has the first four still gets these two.
                stb.Append(" IF NOT EXISTS(SELECT * FROM syscolumns where id=object_id('Belrator_User') and name='DefKTypeIDIn') ");
                stb.Append("    begin");
                stb.Append("        ALTER TABLE Belrator_User ADD DefKTypeIDIn [varchar] (100) DEFAULT '';");
                stb.Append("        ALTER TABLE Belrator_User ADD DefKTypeNameIn [varchar] (100) DEFAULT '';");
                stb.Append("    end");
                DbHelperSQL.ExecuteSql(stb.ToString());

                stb = new StringBuilder();
                // ALTER TABLE ... ADD with a DEFAULT applies the default only to rows inserted
                // later, so rows already in Belrator_User get NULL in the new columns. These
                // updates turn those NULLs into '' so readers can treat the six columns as never
                // null. They run on every start-up and change nothing once no NULL remains.
                stb.Append(" UPDATE Belrator_User SET DefKTypeID='' WHERE DefKTypeID IS NULL; ");
                stb.Append(" UPDATE Belrator_User SET DefKTypeName='' WHERE DefKTypeName IS NULL;");
                stb.Append(" UPDATE Belrator_User SET DefKTypeIDIn='' WHERE DefKTypeIDIn IS NULL; ");
                stb.Append(" UPDATE Belrator_User SET DefKTypeNameIn='' WHERE DefKTypeNameIn IS NULL;");
                stb.Append(" UPDATE Belrator_User SET DefETypeID='' WHERE DefETypeID IS NULL;");
                stb.Append(" UPDATE Belrator_User SET DefETypeName='' WHERE DefETypeName IS NULL;");
                DbHelperSQL.ExecuteSql(stb.ToString());

                // The document library (documentInfo) and its root folder Public (PublicTree, level 0), below which
                // the web back office creates its folders.
                stb = new StringBuilder();
                // Each IF here governs a single statement: the first the CREATE, the second the
                // INSERT. So the root row is checked for on every run, not only when the table is
                // made.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('documentInfo')) ");
                stb.Append("    CREATE TABLE [dbo].[documentInfo] ([id] [int] NOT NULL IDENTITY(1, 1), [DocTree] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [DocName] [nvarchar] (200) DEFAULT (''), [DocDescription] [nvarchar] (500) DEFAULT (''), [url] [nvarchar] (500) DEFAULT (''), ");
                stb.Append("    [Creator] [varchar] (100) DEFAULT (''), [parentId] [varchar] (100) DEFAULT (''), [DocType] [int] DEFAULT 0, ");
                stb.Append("    [FileType] [varchar] (100) DEFAULT (''), [DocClass] [int] DEFAULT 0, [DocAlias] [nvarchar] (200) DEFAULT (''), ");
                stb.Append("    [DocSpell] [varchar] (200) DEFAULT (''), [DocSrc] [nvarchar] (500) DEFAULT (''), [CreateTime] [datetime] DEFAULT GETDATE()) ;");
                // The PublicTree row with DocClass 0 is inserted only if no such row exists. It is
                // stored with DocType 10 and an empty DocSrc.
                stb.Append(" IF NOT EXISTS (SELECT * FROM documentInfo WHERE DocTree='PublicTree' AND DocClass=0) ");
                stb.Append("    INSERT INTO documentInfo (DocTree, DocName, DocType, DocClass, DocAlias, DocSrc) VALUES ('PublicTree', 'Public', 10, 0, 'Public', '');");
                DbHelperSQL.ExecuteSql(stb.ToString());

                //客户未走访表
                stb = new StringBuilder();
                // Guarded. The DateTime default stamps new rows with style 120 text, and
                // VisitComment allows 6000 characters.
                stb.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_CusNotVisitList')) ");
                stb.Append("    CREATE TABLE [dbo].[Belrator_CusNotVisitList] ");
                stb.Append("    ([SysID] [int] NOT NULL IDENTITY(1, 1), ");
                stb.Append("    [BillID] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [LoginID] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [BTypeID] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [LodeID] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [BillDate] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [DateTime] [varchar] (50) DEFAULT CONVERT(VARCHAR(20),GETDATE(),120), ");
                stb.Append("    [ReasonID] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [State] [Int] DEFAULT 0, ");
                stb.Append("    [StateDate] [varchar] (100) DEFAULT (''), ");
                stb.Append("    [Comment] [varchar] (2000) DEFAULT (''), ");
                stb.Append("    [VisitComment] [varchar] (6000) DEFAULT ('') ");
                stb.Append(") ;");

                DbHelperSQL.ExecuteSql(stb.ToString());

                //DealerCs客户端单据的支付方式长度需要修改为varchar（200）

                stb = new StringBuilder();
                // Finds the name of the default constraint bound to PayMoney in
                // Belrator_Billindex. SQL Server refuses ALTER COLUMN on a column that a default
                // constraint depends on, so the constraint has to be dropped before the type
                // change below. LIKE 'DF%' matches system-made names such as DF__... and any
                // default given a DF prefix by hand. A default under any other name is not found,
                // and the column keeps its old type.
                stb.Append(" select  b.name from syscolumns a,sysobjects b where a.id=object_id('Belrator_Billindex') and b.id=a.cdefault and a.name='PayMoney' and b.name like 'DF%';  ");
                // Returns at most the default constraints on PayMoney whose names start with DF.
                // Only the first row's name is used.
                DataTable dtPayMoney = DbHelperSQL.Query(stb.ToString()).Tables[0];
                if (dtPayMoney.Rows.Count > 0)
                {
                    stb = new StringBuilder();
                    // Closing brackets in the name are doubled so the bracketed identifier stays
                    // intact. A name DF__a]b is sent as [DF__a]]b].
                    stb.Append(" alter table Belrator_Billindex drop constraint [" + dtPayMoney.Rows[0][0].ToString().Replace("]", "]]") + "]");
                    DbHelperSQL.ExecuteSql(stb.ToString());
                    stb = new StringBuilder();
                    // Existing numeric(20,8) values become text with all eight decimals, so 12.5
                    // turns into '12.50000000'. A fresh table from the CREATE above is already
                    // varchar(200) but has a system-named DF default. The first run drops that
                    // default and re-applies the same type. From then on the column has no
                    // default, and the query above returns no rows.
                    stb.Append(" Alter Table Belrator_Billindex ALTER COLUMN PayMoney [varchar] (200); ");
                    DbHelperSQL.ExecuteSql(stb.ToString());
                }
            }
            catch (Exception ep)
            {
                // Any exception from the schema block ends here. The batches sent before it stay
                // applied, and the ones after it wait for the next call.
                return false;
            }
            // Reached only when every step in the schema block finished without throwing.
            return true;
        }

    }
}
