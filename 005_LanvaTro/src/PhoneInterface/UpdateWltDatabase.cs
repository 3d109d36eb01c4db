using System;
using System.Data;
using System.IO;
using DBUtility.DBManager;
using LanvaTro;
using static DBUtility.PhoneInterface.BillsDb;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机数据包: 把进销存的基础资料经 Belrator_ 中间表写入手机用的 SQLite 文件
    /// (SQLiteFill 与各版本类做填充; 包由站点 App_Data 下的建表脚本新建, 放在站点下 WLT_Data/DbName, 即回复地址所指)
    /// </summary>
    public class UpdateWltDatabase
    {
        private static readonly object packageLock = new object();

        private static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WLT_Data"); }
        }

        /// <summary>由建表脚本新建 DbName 的数据包, 返回包的路径</summary>
        private static string NewPackage(string dbname, string file)
        {
            string dir = Path.Combine(Folder, dbname);
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, file);
            SQLiteFill.CreatePackage(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", Path.ChangeExtension(file, ".sql")), path);
            return path;
        }

        /// <summary>填好的包的下载地址; 没填好时为 "0"</summary>
        private static string Result(bool ok, string dbname, string file)
        {
            return ok ? PhoneInterfacePackageKey.ActualDepyment + "/WLT_Data/" + dbname + "/" + file : "0";
        }

        /// <summary>按版本重建 Belrator_ 中间表并写入 SQLite</summary>
        private static bool FillEdition(string EditionName, string connectstr)
        {
            bool[] all = new bool[10];
            for (int i = 0; i < all.Length; i++) all[i] = true;
            switch (EditionName)
            {
                case "CMBV145":
                case "CMBV148":
                case "CMBV151":
                case "CMBV155":
                case "CMBV158":
                case "CMBV160":
                case "CMBV165":
                case "CMBV170":
                case "GMBV165":
                case "CMBV145J":
                case "CMNET148":
                case "GMBV148":
                    return LanvaTro.财贸.CMBV145.Belrator_PriceType_CMBV145(EditionName) && LanvaTro.财贸.CMBV145.Belrator_BasicInfoData_CMBV145()
                        && LanvaTro.财贸.CMBV145.SQLServerReadToSQLite_CMBV145(all, connectstr);
                case "ERPV3II60":
                    return LanvaTro.分销.ERPV3II60.Belrator_PriceType_ERPV3II60() && LanvaTro.分销.ERPV3II60.Belrator_BasicInfoData_ERPV3II60()
                        && LanvaTro.分销.ERPV3II60.SQLServerReadToSQLite_ERPV3II60(all, connectstr);
                case "ERPV3IITop815":
                    return LanvaTro.分销.ERPV3II815.Belrator_PriceType_ERPV3II815() && LanvaTro.分销.ERPV3II815.Belrator_BasicInfoData_ERPV3II815()
                        && LanvaTro.分销.ERPV3II815.SQLServerReadToSQLite_ERPV3II815(all, connectstr);
                case "ERPV3IITop82":
                case "ERPA8Top82":
                    return LanvaTro.分销.ERPV3II82.Belrator_PriceType_ERPV3II82() && LanvaTro.分销.ERPV3II82.Belrator_BasicInfoData_ERPV3II82()
                        && LanvaTro.分销.ERPV3II82.SQLServerReadToSQLite_ERPV3II82(all, connectstr);
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPA8Top94":
                    return LanvaTro.分销.ERPV3II90.Belrator_PriceType_ERPV3II90(EditionName) && LanvaTro.分销.ERPV3II90.Belrator_BasicInfoData_ERPV3II90()
                        && LanvaTro.分销.ERPV3II90.SQLServerReadToSQLite_ERPV3II90(all, connectstr, EditionName);
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                    return LanvaTro.分销.ERPV3II90.Belrator_PriceType_ERPV3II95(EditionName) && LanvaTro.分销.ERPV3II90.Belrator_BasicInfoData_ERPV3II90()
                        && LanvaTro.分销.ERPV3II90.SQLServerReadToSQLite_ERPV3II90(all, connectstr, EditionName);
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                    return LanvaTro.分销.ERPA8Top90.Belrator_PriceType_ERPV3II90() && LanvaTro.分销.ERPA8Top90.Belrator_BasicInfoData_ERPV3II90()
                        && LanvaTro.分销.ERPA8Top90.SQLServerReadToSQLite_ERPV3II90(all, connectstr, EditionName);
                case "HH2005J45":
                    return LanvaTro.辉煌.HH2005J45.Belrator_PriceType_HH2005J45() && LanvaTro.辉煌.HH2005J45.Belrator_BasicInfoData_HH2005J45()
                        && LanvaTro.辉煌.HH2005J45.SQLServerReadToSQLite_HH2005J45(all, connectstr);
                case "HH2008V60":
                    return LanvaTro.辉煌.HH2008V60.Belrator_PriceType_HH2008V60() && LanvaTro.辉煌.HH2008V60.Belrator_BasicInfoData_HH2008V60()
                        && LanvaTro.辉煌.HH2008V60.SQLServerReadToSQLite_HH2008V60(all, connectstr);
            }
            return false;
        }

        /// <summary>
        /// 整个数据包: 系统表(SQLiteFill.SQLServerReadToSQLite_Public)加本版本的基础资料; 返回包的下载地址, 失败为 "0"
        /// </summary>
        public string UpdateWltDatabases(string dbname, string EditionName, string ZTCode)
        {
            lock (packageLock)
            {
                string connectstr = "Data Source=" + NewPackage(dbname, "WLT_Data.db");
                Maticsoft.DBUtility.DbHelperSQL.connectionString = SQLDBManger.getDbHelper(dbname).connectionString;
                return Result(SQLiteFill.SQLServerReadToSQLite_Public(EditionName, connectstr) && FillEdition(EditionName, connectstr), dbname, "WLT_Data.db");
            }
        }

        /// <summary>
        /// 经销商数据包: 经销商的用户、系统数据和权限写入手机库的同名表, 再加本版本的基础资料
        /// </summary>
        public string UpdateWltDatabaseDealers(string DbName, string EditionName, string ZtCode)
        {
            lock (packageLock)
            {
                string connectstr = "Data Source=" + NewPackage(DbName, "WLT_Data.db");
                Maticsoft.DBUtility.DbHelperSQL.connectionString = SQLDBManger.getDbHelper(DbName).connectionString;
                bool ok = SQLiteFill.SQLiteDataFill(" Select SysID,TypeClass,SysValues,TypeName,FullName,TypeValues,Comment,Say From Belrator_DealersSysdata", "Belrator_Sysdata", connectstr)
                    && SQLiteFill.SQLiteDataFill(" Select STypeID_,LoginId,LoginName,TypeID_,PassWord,SysType as SysID From Belrator_DealersUser Where isstop!='1' and deleted!='1' and SysType<>'8'", "Belrator_User", connectstr)
                    && SQLiteFill.SQLiteDataFill(" Select Num,Sort,SortName,LimitType,LimitName,IsUsed,Comment From Belrator_DealersUserLimitType", "Belrator_LimitType", connectstr)
                    && SQLiteFill.SQLiteDataFill(" Select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment From Belrator_DealersUserLimit", "Belrator_UserLimit", connectstr)
                    && SQLiteFill.SQLiteDataFill(" Select SysID,BillType,BillTypeID,BillName,Type,TypeName,InOutType,Say,Comment From Belrator_BillName", "Belrator_BillName", connectstr)
                    && SQLiteFill.SQLiteDataFill(" Select UnitID_,UserCode,FullName,Comment From Belrator_Units", "Belrator_Units", connectstr)
                    && SQLiteFill.SQLiteDataFill(" Select PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment From Belrator_PriceType", "Belrator_PriceType", connectstr)
                    && FillEdition(EditionName, connectstr);
                return Result(ok, DbName, "WLT_Data.db");
            }
        }

        /// <summary>商品图片包: Belrator_PtypeImage 全部写入 WLT_Pic.db 的 PtypeImage 表</summary>
        public string UpdateWltPicDatabases(string dbname, string EditionName)
        {
            lock (packageLock)
            {
                string connectstr = "Data Source=" + NewPackage(dbname, "WLT_Pic.db");
                DataSet ds = Set(dbname, "select PtypeID_,NubCount,Image from Belrator_PtypeImage");
                foreach (DataRow row in ds.Tables[0].Rows) row.SetAdded();
                Maticsoft.DBUtility.DbHelperSQLite.ExecuteSqlUpte("select PtypeID_,NubCount,Image from PtypeImage", ds, connectstr);
                return Result(true, dbname, "WLT_Pic.db");
            }
        }

        /// <summary>差异下载: 表 Table 中 xiwamaxtime 晚于 xiwamaxtime 的行, 至多 xiwamaxnumber 行</summary>
        public object GetWltCYDatabase(string EditionName, string xiwamaxtime, string xiwamaxnumber, string Table, string DbName, string LoginID)
        {
            int top;
            if (!int.TryParse(xiwamaxnumber, out top) || top <= 0) top = int.MaxValue;
            return BillsDb.Table(DbName, "declare @sql nvarchar(4000);"
                + " if exists(select 1 from syscolumns where id=object_id(@table) and name='xiwamaxtime')"
                + " begin set @sql=N'select top (@top) * from '+quotename(@table)+N' where xiwamaxtime>@time order by xiwamaxtime';"
                + " exec sp_executesql @sql,N'@top int,@time varchar(100)',@top,@time end else select 0 xiwamaxtime where 1=0",
                P("@table", Table), P("@top", top), P("@time", xiwamaxtime));
        }

        /// <summary>一个商品的图片; nubcount 为图片序号, 空为全部</summary>
        public DataTable GetPTypeImage(string dbname, string EditionName, string ptypeid, string nubcount)
        {
            return BillsDb.Table(dbname, "select PtypeID_,NubCount,Image from Belrator_PtypeImage where PtypeID_=@id and (@nub='' or NubCount=@nub) order by NubCount",
                P("@id", ptypeid), P("@nub", nubcount));
        }
    }

    /// <summary>
    /// 数据库服务器时间
    /// </summary>
    public class GetDBtime
    {
        public string GetTimes(string DbName, string ZTCode)
        {
            return Table(DbName, "select convert(varchar(19),getdate(),120)").Rows[0][0].ToString();
        }

        public string GetTimesDealers(string DbName)
        {
            return Table(DbName, "select convert(varchar(19),getdate(),120)").Rows[0][0].ToString();
        }
    }
}
