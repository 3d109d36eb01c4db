/*
 * Builds the SQLite data package for the handset and fills it from SQL Server. CreatePackage
 * recreates the package file and runs a schema script, which creates the tables the fills write
 * into. SQLServerReadToSQLite_Public calls SQLiteDataFill once per table in a fixed order and
 * stops at the first failure. For each table, SQLiteDataFill reads rows from SQL Server with the
 * caller's query and marks every row as added. It then hands the rows, together with a local
 * select text chosen by the table key, to DbHelperSQLite.ExecuteSqlUpte for the given connection
 * string.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Maticsoft.DBUtility;//Please add references
namespace LanvaTro
{
    /// <summary>
    /// 数据访问类:SQLiteFill
    /// </summary>
    public class SQLiteFill
    {
        /// <summary>
        /// 新建手机数据包 packageFile (已有的先删去), 表由建表脚本 schemaFile 建好
        /// (站点 App_Data 下的 WLT_Data.sql / WLT_Pic.sql)
        /// </summary>
        public static void CreatePackage(string schemaFile, string packageFile)
        {
            // File.Delete does not throw when the file is absent, so the first run works too.
            // Removing an old package means the schema script always runs against an empty
            // database.
            File.Delete(packageFile);
            // Opening a SQLite connection on a path with no file creates a new database file
            // there.
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + packageFile))
            {
                connection.Open();
                // The whole schema file is executed as one command text. The using block closes
                // the connection afterwards, so the file is free for the fills that follow.
                new SQLiteCommand(File.ReadAllText(schemaFile), connection).ExecuteNonQuery();
            }
        }

        #region 填充
        /// <summary>
        /// sql代码
        /// </summary>
        /// <param name="TablesName"></param>
        /// <returns></returns>
        public static Boolean SQLiteDataFill(string sqlstr, string TablesName,string connectstr)
        {
            DataSet RsDt = new DataSet();
            string FillTableName = "";
            SQLiteTransaction trans = null;
            try
            {
                  // The caller's query runs on SQL Server, and TablesName names the table inside
                  // the returned DataSet. Any exception here returns false before anything is
                  // written to SQLite.
                  RsDt =Maticsoft.DBUtility.DbHelperSQL.Query(sqlstr, TablesName);
            }
            catch
            {
                return false;
            }
            int count = RsDt.Tables[0].Rows.Count;
            if (count < 0)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                // Rows loaded from a query are in the Unchanged state. SetAdded turns each into an
                // Added row, so the rows count as new data for the SQLite side rather than as rows
                // already stored there.
                RsDt.Tables[0].Rows[i].SetAdded();
            }

            // The key chooses the local select that is passed on with the rows. Most cases append
            // TablesName as the local table name; the rest name their table directly, sometimes a
            // different one than the key.
            switch (TablesName)
            {
                case "SType":
                    // Only this case and the AType case below are not used by
                    // SQLServerReadToSQLite_Public; the same holds for the product, stock and
                    // price-track keys further down.
                    FillTableName = " Select TypeID_,Type,TypeName,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Address,Person,Tel,MoPhone,NamePy,Comment From " + TablesName;
                    break;
                case "AType":
                    FillTableName = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment From " + TablesName;
                    break;
                case "Belrator_Units":
                    // The key is Belrator_Units, but the local table is Units. Belrator_PriceType
                    // likewise maps to PriceType.
                    FillTableName = " Select UnitID_,UserCode,FullName,Comment From Units;";
                    break;
                case "Belrator_PriceType":
                    FillTableName = " Select PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment From PriceType;";
                    break;
                case "PType":
                    FillTableName = " Select TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,BarCode,FullName,Standard,Type,Area,NamePy,UseLifeDay,PerMitNo, Unit1,ColorIdList,SizeIdList,Imagestr,Comment,ROWINDEX  From " + TablesName;
                    break;
                case "SIZE":
                    FillTableName = " Select SizeID,SizeName,BarCode,SysRow,Comment From " + TablesName;
                    break;
                case "Color":
                    FillTableName = " Select ColorID,ColorName,BarCode,SysRow,Comment From " + TablesName;
                    break;
                case "PTypeUnit":
                    FillTableName = " Select PTypeID_,UnitID_,UnitNum,UnitName,UnitRate,RateType,IsDefault,Comment From PTypeUnit;";
                    break;
                case "PTypePrice":
                    FillTableName = "Select PTypeID_,UnitID_,PriceType,Price,Comment From PTypePrice;";
                    break;
                case "PTypeBarCode":
                    FillTableName = " Select PTypeID_,FullBarCode,ColorID,ColorBar,SizeID,SizeBar,UnitID_,SysRow,Comment From PTypeBarCode;";
                    break;
                case "BType":
                    FillTableName = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,IsClient,Area,Tel,Person,MoPhone,PostCode,TaxNumber,BankAccount,BankName,Fax,Email,NamePy,PriceType,Comment, ROWINDEX,ARTotal,APTotal,ArApDate From " + TablesName;
                    break;
                case "Employee":
                    FillTableName = " Select STypeID_,IsEmployee,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,Tel,Area,Birthday,NamePy,Comment From " + TablesName;
                    break;
                case "Stock":
                    FillTableName = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment From " + TablesName;
                    break;
                case "Department":
                    FillTableName = " Select STypeID_,TypeID_,ParID,Leveal,Sonnum,Soncount,UserCode,FullName,NamePy,Comment From " + TablesName;
                    break;
                case "PriceTrack":
                    FillTableName = " Select BTypeID_,PTypeID_,Ucode,CostPrice,SalePrice,BuyDiscount,SaleDiscount,BuyDate,SaleDate From PriceTrack;";
                    break;
                case "Belrator_User":
                    FillTableName = " Select STypeID_,LoginId,LoginName,TypeID_,PassWord,SysID  From " + TablesName;
                    break;
                case "Belrator_LimitType":
                    FillTableName = " Select Num,Sort,SortName,LimitType,LimitName,IsUsed,Comment From Belrator_LimitType;";
                    break;
                // Belrator_UserLimit is one of the twelve keys that SQLServerReadToSQLite_Public
                // fills.
                case "Belrator_UserLimit":
                    FillTableName = " Select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment From " + TablesName;
                    break;
                case "GoodsStocks":
                    FillTableName = " Select KTypeID_,PTypeID_,Qty,Price,Total,ColorID,SizeID,InOutFactoryDate,GoodsNumber,ProduceDate,ValidDate,GoodsOrder From " + TablesName;
                    break;
                case "Belrator_Sysdata":
                    FillTableName = " Select SysID,TypeClass,SysValues,TypeName,FullName,TypeValues,Comment,Say  From " + TablesName;
                    break;
                case "Belrator_BasicInfoType":
                    FillTableName = "  Select Num,Type,BasicInfoType,BasicInfoTable,BasicInfoName,EditionName,Comment From " + TablesName;
                    break;
                case "Belrator_BillName":
                    FillTableName = " Select SysID,BillType,BillTypeID,BillName,Type,TypeName,InOutType,Say,Comment From " + TablesName;
                    break;
                case "SziePMMain":
                    FillTableName = " Select PMID,PMCode,PMName,Qty,Comment From SziePMMain;";
                    break;
                case "SziePMDetail":
                    FillTableName = " Select PMID,SizeID,Qty,Comment From SziePMDetail;";
                    break;

                case "Belrator_PRight":
                    FillTableName = "select Etypeid,RightID,RState from Belrator_PRight;";
                    break;
                case "Belrator_KRight":
                    FillTableName = "select Etypeid,RightID,RState from Belrator_KRight;";
                    break;
                case "Belrator_BRight":
                    // Only the Belrator_BRight copy carries xiwamaxtime; the other right tables
                    // have three columns.
                    FillTableName = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_BRight;";
                    break;
                case "Belrator_ARight":
                    FillTableName = "select Etypeid,RightID,RState from Belrator_ARight;";
                    break;
            }
            try
            {
                // Any exception from the SQLite write is swallowed and reported only as false,
                // with no detail passed to the caller.
                DbHelperSQLite.ExecuteSqlUpte(FillTableName, RsDt,connectstr);
            }
            catch
            {
               
                return false;
            }
            return true;
        }



        //================更新================
        #region 转入SQLite库中
        /// <summary>
        /// 数据转入SQLite库中
        /// </summary>
        /// <returns></returns>
        public  static Boolean SQLServerReadToSQLite_Public(string Type,string connectstr)
        {
            // Fills twelve tables in a fixed order: system data, basic info types, users, limit
            // types, user limits, bill names, units, price types, then the B, P, K and A right
            // tables. The first false return ends the run, and tables filled before it are left as
            // they are.
            string FillTableName = "";
            Boolean b = false;

            #region 系统表数据
            //系统基础数据
            FillTableName = " Select SysID,TypeClass,SysValues,TypeName,FullName,TypeValues,Comment,Say From Belrator_Sysdata";
            b = SQLiteDataFill(FillTableName, "Belrator_Sysdata", connectstr);
            if (!b)
            {
                return false;
            }
            //系统基础表
            FillTableName = " Select Num,Type,BasicInfoType,BasicInfoTable,BasicInfoName,EditionName,Comment From Belrator_BasicInfoType";
            b = SQLiteDataFill(FillTableName, "Belrator_BasicInfoType", connectstr);
            if (!b)
            {
                return false;
            }
            //管理员有效用户 有禁止或删除中记录那些管理员就不写入的，防止登陆成为管理员慎重处理
            FillTableName = " Select STypeID_,LoginId,LoginName,TypeID_,PassWord,SysType as SysID From Belrator_User Where isstop!='1' and deleted!='1' and SysType<>'8'";
            b = SQLiteDataFill(FillTableName, "Belrator_User", connectstr);
            if (!b)
            {
                return false;
            }
            //用户权限类型
            FillTableName = " Select Num,Sort,SortName,LimitType,LimitName,IsUsed,Comment From Belrator_UserLimitType;";
            // Read from the server table Belrator_UserLimitType, but filed under the local key
            // Belrator_LimitType.
            b = SQLiteDataFill(FillTableName, "Belrator_LimitType", connectstr);
            if (!b)
            {
                return false;
            }
            //用户权限数据
            FillTableName = " Select Num,TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment From Belrator_UserLimit;";
            b = SQLiteDataFill(FillTableName, "Belrator_UserLimit", connectstr);
            if (!b)
            {
                return false;
            }
            //单据种类
            FillTableName = " Select SysID,BillType,BillTypeID,BillName,Type,TypeName,InOutType,Say,Comment From Belrator_BillName;";
            b = SQLiteDataFill(FillTableName, "Belrator_BillName", connectstr);
            if (!b)
            {
                return false;
            }
            //单位档案
            FillTableName = " Select UnitID_,UserCode,FullName,Comment From Belrator_Units;";
            b = SQLiteDataFill(FillTableName, "Belrator_Units", connectstr);
            if (!b)
            {
                return false;
            }
            //价格类型档案
            FillTableName = " Select PriceTypeID,PriceType,PriceName,Type,SaleOrBuy,FullName,Comment From Belrator_PriceType;";
            // This query reads Belrator_PriceType, the same table that Install.Belrator_PriceType
            // fills with the edition's price types.
            b = SQLiteDataFill(FillTableName, "Belrator_PriceType", connectstr);
            if (!b)
            {
                return false;
            }

            //往来单位 类别 档案
            FillTableName = "select Etypeid,RightID,RState,xiwamaxtime from Belrator_BRight;";
            b = SQLiteDataFill(FillTableName, "Belrator_BRight", connectstr);
            if (!b)
            {
                return false;
            }
            //商品 类别 档案
            FillTableName = "select Etypeid,RightID,RState from Belrator_PRight;";
            b = SQLiteDataFill(FillTableName, "Belrator_PRight", connectstr);
            if (!b)
            {
                return false;
            }
            //仓库 类别 档案
            FillTableName = "select Etypeid,RightID,RState from Belrator_KRight;";
            b = SQLiteDataFill(FillTableName, "Belrator_KRight", connectstr);
            if (!b)
            {
                return false;
            }

            //收付款用途 类别 档案
            FillTableName = "select Etypeid,RightID,RState from Belrator_ARight;";
            // Belrator_ARight is the last of the twelve fills.
            b = SQLiteDataFill(FillTableName, "Belrator_ARight", connectstr);
            if (!b)
            {
                return false;
            }
            #endregion

            // Reached only after all twelve fills have returned true.
            return true;
        }
        #endregion
        #endregion
    }
}
