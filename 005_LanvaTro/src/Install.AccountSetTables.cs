/*
 * Sets up the installer's support tables in SQL Server and queries a registration web service.
 * InsertPtypeImg copies product pictures from the source tables of the chosen edition into
 * Belrator_PtypeImage and numbers them in NubCount. CreateZt, NewCreateZt and NewCreateDB create
 * the Belrator tables when they are absent and add missing columns; NewCreateDB also copies rows
 * from the same-named tables in master into WltSystemData. isping uses GetDate to check the
 * RegisterServer host, and GetZhuCeinfo then sends that host an encrypted machine code. Every bool
 * method here returns true, so no caller learns whether a create or copy worked.
 */
using System;
using System.Linq;
using System.Text;
using Maticsoft.DBUtility;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Xml;
using System.IO;
namespace LanvaTro
{
    public partial class Install
    {
        #region 图片初始化
        /// <summary>
        /// 图片初始化
        /// 将各版本的商品图片插入到Belrator_PtypeImage表中，并按照NubCount列编号
        /// </summary>
        public bool InsertPtypeImg(string Editionname)
        {
            

            string sql = "";

            // The edition name picks which source tables feed Belrator_PtypeImage. An edition not
            // listed copies nothing. The method returns true in every case, so callers cannot tell
            // whether any rows were copied.
            switch (Editionname)
            {
                //已经加载好了的版本
                case "HHIIOrTop101":
                case "HHIIOrTop125":
                case "HHIIOrTop126":
                case "HHIIOrTop102":
                case "HHIIOrTop103":
                case "HHIIOrTop105":
                case "HHIIOrTop106":
                case "HHIIOrTopOnline103":
                case "HHIIOrTop107":
                case "HHIIOrTop110":
                case "HHIIOrTop120":
                case "HHPuJI120":
                case "HHPuJI916":
                case "HHIIOrTopOnline100":
                    {
                        #region  Php系列图片
                        sql = "";
                        // Fills slot 1 with the PTypeGraph picture for each product that has no
                        // NubCount '1' row yet. Slots 2 and 3 take the same Graph column, and each
                        // is tried only when the step before it inserted nothing. Each call
                        // therefore fills at most one slot number.
                        sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                       + "select Ptypeid,'1',Graph from PTypeGraph "
                       + "where Ptypeid not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='1')";

                        // Trace of three calls on an empty Belrator_PtypeImage: the first inserts
                        // slot 1 for every product and stops. The second finds nothing for slot 1,
                        // so it inserts slot 2. The third reaches slot 3. After that, calls insert
                        // nothing.
                        if (DbHelperSQL.ExecuteSql(sql) > 0)
                        {
                        }
                        else
                        {
                            sql = "";
                            sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                           + "select Ptypeid,'2',Graph from PTypeGraph "
                           + "where Ptypeid not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='2')";

                            if (DbHelperSQL.ExecuteSql(sql) > 0)
                            {
                            }
                            else
                            {
                                //如果2张都没有 ，插入第3张
                                sql = "";
                                sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                           + "select Ptypeid,'3',Graph from PTypeGraph "
                           + "where Ptypeid not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='3')";

                                DbHelperSQL.ExecuteSql(sql);
                            }
                        }
                        #endregion 
                    }
                    break;
           

                //已经加载好了的版本
                case "ERPA8Top90":
                case "ERPA8Top91":
                case "ERPA8Top92":
                case "ERPA8Top94":
                case "ERPA8Top95":
                case "ERPA8Top96":
                case "ERPA8Top97":
                case "ERPA8Top98":
                case "ERPA8Top981":
                case "ERPV3IITop815":
                case "ERPV3IITop82":
                case "ERPV3IITop90":
                case "ERPV3IITop91":
                case "ERPV3IITop92":
                case "ERPV3IITop94":
                case "ERPV3IITop95":
                case "ERPV3IITop97":
                case "ERPV3IITop98":
                case "ERPV3IITop981":
                case "QPTopV40":
                case "ERPV3IITop96":
                    {
                        #region  ASP系列图片
                        // Keeps the three highest orderid pictures of each product. A row survives
                        // when fewer than three rows of the same PTypeID have a larger orderid, so
                        // with orderids 1 to 5, rows 3, 4 and 5 stay. Equal orderids do not count
                        // against each other, so ties can let more than three through. Products
                        // that already have any row in Belrator_PtypeImage are left out, which
                        // keeps a rerun from copying them again.
                        sql = " SELECT  orderid,pic,PTypeID into #taball"
                            + " FROM PType_Picture a  WHERE (SELECT count(*) FROM PType_Picture b WHERE b.PTypeID=a.PTypeID AND b.orderid>a.orderid  )<3 "
                            + "and NOT exists (SELECT * FROM Belrator_PtypeImage c WHERE a.ptypeid=c.ptypeid_) "
                            + " ORDER BY PTypeID asc,orderid asc; select PTypeID,count(*) from #taball group by PTypeID;";
                        // SELECT INTO returns no result set, so Tables[0] holds the grouped
                        // select: one row per product still to copy, with PTypeID and an unnamed
                        // count. Only PTypeID is read from it.
                        DataTable dt = DbHelperSQL.Query(sql).Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            // NubCount is set again from j for each picture, so nothing from the
                            // product before carries over.
                            int NubCount = 0; int i = 0;
                            for (i = 0; i < dt.Rows.Count; i++)
                            {
                                // The lookup uses "ptypeid" against the PTypeID column. DataTable
                                // column lookups ignore case when the name is unambiguous.
                                string PtypeID = dt.Rows[i]["ptypeid"].ToString();

                                // Uses the same three-highest-orderid filter as #taball but not
                                // the existing-row test, because the product list already left out
                                // products that had rows. Single quotes in the id are doubled so
                                // the value stays inside the SQL literal.
                                sql = " SELECT  orderid,pic,PTypeID,a.pic as Graph FROM PType_Picture a "
                + " WHERE (SELECT count(*) FROM PType_Picture b WHERE b.PTypeID=a.PTypeID AND b.orderid>a.orderid  )<3 "
                + "and  ptypeid='" + PtypeID.Replace("'", "''") + "' ORDER BY PTypeID asc,orderid asc;";

                                DataTable dtt = DbHelperSQL.Query(sql).Tables[0];
                                if (dtt != null && dtt.Rows.Count != 0)
                                {
                                    for (int j = 0; j < dtt.Rows.Count; j++)
                                    {
                                        // Graph is the pic column under another name. The "as
                                        // Byte[]" cast gives null for a DBNull or non-binary
                                        // value, and such a row is skipped.
                                        object ob = dtt.Rows[j]["Graph"];
                                        Byte[] pix;
                                        pix = ob as Byte[];
                                        if (pix == null)
                                        {
                                            continue;
                                        }
                                        // NubCount is the row's position plus one, so a skipped
                                        // row leaves a gap. With orderids 3, 4 and 5, where the
                                        // picture for 4 is null, the inserted NubCounts are 1 and
                                        // 3.
                                        NubCount = j;
                                        NubCount++;
                                        MemoryStream stream = new MemoryStream(pix, 0, pix.Length, true);
                                        sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image)" + "values('" + dtt.Rows[j]["ptypeid"].ToString().Replace("'", "''") + "'"
                                             + ",'" + NubCount + "',@image);";
                                        // The statement refers to the picture as @image, and the
                                        // bytes go to Write along with it. The product id and
                                        // NubCount are written into the text itself.
                                        DbHelperSQL.Write(sql, pix);
                                    }
                                }
                            }
                        }
                        #endregion 
                    }
                
                    break;


                //已经加载好了的版本
                case "CMBV111PLUSPLUS":
                case "CMBV13":
                case "CMBNETV135":
                case "GMBV13":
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
                    {
                        #region C# 系列图片
                       sql = "";


                        // Pairs xw_image rows with PtypeGraph rows where xwImageOrder equals ord,
                        // then takes Img as the picture. The slot 1 to 3 order works as in the
                        // first group: a later slot is tried only when the earlier insert added
                        // nothing.
                        sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                            + "select Ptypeid,'1',Img from xw_image,PtypeGraph "
                            + "where xwImageOrder=ord "
                            + "and   PTypeID not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='1')";

                        // Any rows inserted for slot 1 end this group. Slot 2 is tried only when
                        // no product was missing a slot 1 row, or when the join matched none of
                        // them.
                        if (DbHelperSQL.ExecuteSql(sql) > 0)
                        {
                        }
                        else
                        {
                            sql = "";
                            sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                                + "select Ptypeid,'2',Img from xw_image,PtypeGraph "
                                + "where xwImageOrder=ord "
                                + "and   PTypeID not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='2')";

                            if (DbHelperSQL.ExecuteSql(sql) > 0)
                            {
                            }
                            else
                            {
                                //如果2张都没有 ，插入第3张
                                sql = "";
                                sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                                    + "select Ptypeid,'3',Img from xw_image,PtypeGraph "
                                    + "where xwImageOrder=ord "
                                    + "and   PTypeID not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='3')";

                                DbHelperSQL.ExecuteSql(sql);
                            }
                        }
                       #endregion 
                    }
                    break;


                case "FoodTopV81":
                case "FoodTopV82":
                case "FoodTopV85":
                case "FoodTopV94":
                case "SYLSV90":
                case "QFBJII74":
                case "QFBJII90":
                case "QFBJII80":
                    #region
                  // Slot n gets the xw_Image picture linked through the MultImage row whose ord is
                  // n, so each slot can hold a different picture. p.Rec=m.typeRec ties each
                  // MultImage row to its product.
                  sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                    + "SELECT p.typeId,'1', x.img as Graph "
                    + "FROM ptype p,MultImage m,xw_Image x "
                    + "WHERE p.Rec=m.typeRec AND x.ord=m.ord and m.ord=1 "
                    + " and   p.typeId not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='1')";

                  // Unlike the other groups, this one moves on only while inserts succeed. Slot 2
                  // is tried only after slot 1 added rows, and slot 3 only after slot 2 did. A
                  // call that adds no slot 1 rows stops here.
                  if (DbHelperSQL.ExecuteSql(sql) > 0)
                  {
                      sql = "";
                      sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                          + "SELECT p.typeId,'2', x.img as Graph "
                          + "FROM ptype p,MultImage m,xw_Image x "
                          + "WHERE p.Rec=m.typeRec AND x.ord=m.ord and m.ord=2 "
                          + " and   p.typeId not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='2')";

                      if (DbHelperSQL.ExecuteSql(sql) > 0)
                      {
                          sql = "";
                          sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                              + "SELECT p.typeId,'3', x.img as Graph "
                              + "FROM ptype p,MultImage m,xw_Image x "
                              + "WHERE p.Rec=m.typeRec AND x.ord=m.ord and m.ord=3 "
                              + " and   p.typeId not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='3')";

                          DbHelperSQL.ExecuteSql(sql);
                      }
                  }
                #endregion
                    break;

                case "FZNetII64":
                case "FZNetII66":
                case "FZNetII81":
                case "FZSIIV54":
                case "FZPJ55":
                case "FZSIIV30":
                case "FZBANV30":

                    #region
                    sql = "";
                    // Same pattern as the first group: each slot takes the same PTypeGraph Graph,
                    // and a later slot is tried only when the earlier insert added nothing.
                    sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                        + "SELECT ptypeId,'1', Graph FROM PTypeGraph "
                        + "WHERE ptypeId   not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='1')";

                    if (DbHelperSQL.ExecuteSql(sql) > 0)
                    {
                    }
                    else
                    {
                        sql = "";
                        sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                            + "SELECT ptypeId,'2', Graph FROM PTypeGraph "
                            + "WHERE ptypeId   not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='2')";

                        if (DbHelperSQL.ExecuteSql(sql) > 0)
                        {
                        }
                        else
                        {
                            //如果2张都没有 ，插入第3张
                            sql = "";
                            sql = "insert into Belrator_PtypeImage(PtypeID_,NubCount,Image) "
                                + "SELECT ptypeId,'3', Graph FROM PTypeGraph "
                                + "WHERE ptypeId   not in (select PtypeID_ from  Belrator_PtypeImage where NubCount='3')";

                            DbHelperSQL.ExecuteSql(sql);
                        }
                    }
                #endregion
                    break;
                // An edition that no case names falls through to here and copies no pictures.
                default:
                    break;
            }



            return true;
        }
        #endregion


        /// <summary>
        /// Creates Belrator_ZT, then adds the Virtual column so a table made without it gains one.
        /// An existing Virtual column is left untouched.
        /// </summary>
        public bool CreateZt()
        {
            StringBuilder strSql = new StringBuilder();
            //用来存储分中对应的本地数据库列表
            strSql.Append(" IF Not exists (Select * From dbo.sysobjects where ");
            // The existence test counts only a user table (xtype 'U') named Belrator_ZT in dbo. A
            // later call therefore skips the create.
            strSql.Append(" id = object_id(N'[dbo].[Belrator_ZT]') And xtype='U')");
            strSql.Append(" Begin ");
            strSql.Append(" CREATE TABLE [Belrator_ZT] (  ");
            strSql.Append(" [Nub]  [int] IDENTITY (1, 1) NOT NULL ,   ");
            strSql.Append(" [ZTCode]  [varchar] (100) default '' ,  ");
            strSql.Append(" [ZTname] [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionType]  [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [ShowEditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [SqlDatatBase]  [varchar] (100) default '' ,  ");
            strSql.Append(" [State]  [varchar] (100) default '0' );  ");
            strSql.Append(" End ");
            // Both batches here go through ExecuteSqltest, unlike NewCreateZt, which sends its
            // later batches through ExecuteSqltestNew.
            DbHelperSQL.ExecuteSqltest(strSql.ToString());

            strSql = new StringBuilder();
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_ZT') and name='Virtual') ");
            strSql.Append(" Begin  ");
            // Rows added after this get '' from the default. Rows already in the table get NULL,
            // because the column is nullable and added without WITH VALUES.
            strSql.Append(" alter table Belrator_ZT add Virtual varchar(1000) default ('')");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSqltest(strSql.ToString());

            return true;
        }




        /// <summary>
        /// Runs three batches: a create of Belrator_ZT without Virtual through ExecuteSqltest, then
        /// through ExecuteSqltestNew a step that adds Virtual and a create that already includes
        /// Virtual. On the ExecuteSqltestNew side, a table that exists without Virtual gets the
        /// column from the second batch, and the third does nothing.
        /// </summary>
        public bool NewCreateZt()
        {
            StringBuilder strSql = new StringBuilder();
            //用来存储分中对应的本地数据库列表
            strSql.Append(" IF Not exists (Select * From dbo.sysobjects where ");
            strSql.Append(" id = object_id(N'[dbo].[Belrator_ZT]') And xtype='U')");
            strSql.Append(" Begin ");
            strSql.Append(" CREATE TABLE [Belrator_ZT] (  ");
            strSql.Append(" [Nub]  [int] IDENTITY (1, 1) NOT NULL ,   ");
            strSql.Append(" [ZTCode]  [varchar] (100) default '' ,  ");
            strSql.Append(" [ZTname] [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionType]  [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [ShowEditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [SqlDatatBase]  [varchar] (100) default '' ,  ");
            strSql.Append(" [State]  [varchar] (100) default '0' );  ");
            strSql.Append(" End ");
            DbHelperSQL.ExecuteSqltest(strSql.ToString());

            strSql = new StringBuilder();
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_ZT') and name='Virtual') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_ZT add Virtual varchar(1000) default ('')");
            strSql.Append(" End  ");
            // From here on the batches go through ExecuteSqltestNew rather than ExecuteSqltest.
            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());

            // Creates Belrator_ZT with Virtual already declared, placed before State, when the
            // table is absent on the ExecuteSqltestNew side.
            strSql = new StringBuilder();
            strSql.Append(" IF Not exists (Select * From dbo.sysobjects where ");
            strSql.Append(" id = object_id(N'[dbo].[Belrator_ZT]') And xtype='U')");
            strSql.Append(" Begin ");
            strSql.Append(" CREATE TABLE [Belrator_ZT] (  ");
            strSql.Append(" [Nub]  [int] IDENTITY (1, 1) NOT NULL ,   ");
            strSql.Append(" [ZTCode]  [varchar] (100) default '' ,  ");
            strSql.Append(" [ZTname] [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionType]  [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [ShowEditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [SqlDatatBase]  [varchar] (100) default '' ,  ");
            strSql.Append(" [Virtual]  [varchar] (1000) default '' ,  ");
            strSql.Append(" [State]  [varchar] (100) default '0' ); ");

            strSql.Append(" end");
            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());


            return true;
        }





        //获取日期
        public string GetDate(string url)
        {
            try
            {
                // The host comes straight from the caller. isping passes RegisterServer, so that
                // value must be a bare host, with a port if needed, and no scheme or path.
                string lotteryResultXMLSource = "http://" + url + "/wlgjzc/MD5Decrypt.asmx";
                Hashtable hashTable = new Hashtable();


                // The empty Hashtable means GetDatetime is called with no parameters.
                XmlDocument result = Renrevex.DBUtility.LineWay.QuerySoapWebService(lotteryResultXMLSource, "GetDatetime", hashTable);
                XmlNodeList nodeList = null;
                XmlElement root = result.DocumentElement;
                nodeList = root.ChildNodes;
                string abc = string.Empty;
                // The reply is the joined InnerText of the root's direct children. An empty reply
                // gives "".
                foreach (XmlNode node in nodeList)
                {
                    abc += node.InnerText;
                }
                return abc;
            }
            catch
            {
                // Any exception, including a null reply reaching DocumentElement, becomes the
                // string "false". A service that answers with the text "false" looks the same to
                // callers.
                return "false";
            }
        }



        //返回ip地址 并且网络可以连通
        public string isping()
        {
            // Returns the host of the RegisterServer setting when its GetDatetime reply is neither
            // empty nor "false", asking it a second time on failure. Returns "false" when neither
            // answers. Each call can cost two web service round trips.
            try
            {
                // GetDate handles its own failures, so a failed call shows up here as "false"
                // rather than an exception.
                string a = GetDate(RegisterServer);
                if (a == "false" || a == "")
                {
                    string b = GetDate(RegisterServer);
                    if (b == "false" || b == "")
                    {
                        return "false";
                    }
                    else
                    {
                        return RegisterServer;

                    }

                }
                else
                {
                    return RegisterServer;

                }
            }
            catch
            {
                // This catch covers errors raised outside GetDate, such as while reading
                // RegisterServer.
                return "false";
            }
        }



        #region 插入旧数据
        /// <summary>
        /// True when Belrator_Register has at least one row whose Virtual is null or empty. Rows
        /// that carry a Virtual value are not counted. All columns are fetched only to count the
        /// rows.
        /// </summary>
        public bool IfReExistData()
        {
            //判断旧项目个人注册表的数据是不是有注册
            bool ifexist = false;
            // Null and empty both count as an unset Virtual, so rows from before the column held a
            // value are caught either way.
            string sql = " select * from Belrator_Register  where ( Virtual is null or Virtual='') ";
            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                ifexist = true;
            }
            return ifexist;
        }


        /// <summary>
        /// Same test as IfReExistData, run against Belrator_DealersData.
        /// </summary>
        public bool IfdeReExistData()
        {
            //判断旧项目经销商授权的数据是不是有注册
            bool ifexist = false;
            // Read through Querytest, the same helper IfReExistData uses.
            string sql = " select * from Belrator_DealersData  where ( Virtual is null or Virtual='') ";
            DataTable dt = DbHelperSQL.Querytest(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                ifexist = true;
            }
            return ifexist;
        }

        //用机器码获取旧项目数据
        public string GetZhuCeinfo()
        {
            string strcode = "";
            try
            {

                Hashtable Paras = new Hashtable();
                // The code sent is the trimmed MAC address text from GetPCMACaddress, encrypted by
                // MD5Encrypt with a fixed key.
                Paras.Add("codenumber", MD5Encrypt(GetPCMACaddress().ToString().Trim(), "YOUR_KEY"));
                // Whatever isping returns becomes the host. When it returns "false", that word is
                // the host name, and any exception from the call goes to the empty catch, so the
                // method returns "".
                string lotteryResultXMLSource = "http://" + isping() + "/wlgjzc/MD5Decrypt.asmx";
                XmlDocument xmlDoc = zhuce.QuerySoapWebService(lotteryResultXMLSource, "GetOldCodeNumber", Paras);
                XmlNodeList nodeList = null;
                XmlElement root = xmlDoc.DocumentElement;
                nodeList = root.ChildNodes;
                string abc = string.Empty;
                // The child nodes' text is joined the same way GetDate joins it.
                foreach (XmlNode node in nodeList)
                {
                    abc += node.InnerText;
                }

                string coedenumber = abc;
                string ststr = coedenumber;
                string[] striplist;
                // The reply is split on ':'. "ZCMD:ABC123" yields "ABC123", and "ZCMD:A:B" yields
                // only "A". A reply with any other first part gives "". A bare "ZCMD" throws when
                // index 1 is read, and the catch then gives "".
                striplist = ststr.Split(':');
                if (striplist[0].ToString() == "ZCMD")
                {
                    string ZCCODE = striplist[1];
                    strcode = ZCCODE;
                }
            }
            catch
            {

            }
            return strcode;
        }

        #endregion



        public bool NewCreateDB()
        {


            #region 直接复制
            // Each block below creates a table when it is absent, then copies rows from the
            // same-named table in master into WltSystemData.dbo. The create names no database, but
            // the copy does, so both point at one table only when the ExecuteSqltestNew connection
            // is on WltSystemData.
            StringBuilder strSql = new StringBuilder();
            //用来存储电脑的硬件信息
            strSql.Append(" IF Not exists (Select * From dbo.sysobjects where ");
            strSql.Append(" id = object_id(N'[dbo].[Belrator_Data]') And xtype='U')");
            strSql.Append(" Begin ");
            strSql.Append(" CREATE TABLE Belrator_Data( ");
            strSql.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
            strSql.Append(" [PCHardWareInfo] [nvarchar](4000) DEFAULT (''),");
            strSql.Append(" [FirstStartTime] [nvarchar](3000) DEFAULT (''), ");
            strSql.Append(" [NowLoginDate] [nvarchar](1000) DEFAULT (''), ");
            strSql.Append(" [RegisterTime] [nvarchar](1000) DEFAULT (''),");
            strSql.Append(" [RegisterEndTime] [nvarchar](700) DEFAULT (''),");
            strSql.Append(" [RegisterUsercount] [nvarchar](500) DEFAULT (''),");
            strSql.Append(" [RegisterHardWareInfo] [nvarchar](4000) DEFAULT (''),");
            strSql.Append(" [Type] [nvarchar](500) DEFAULT (''),");
            strSql.Append(" [RegisterType] [nvarchar](500) DEFAULT (''),");
            strSql.Append(" [Virtual] [nvarchar](100) DEFAULT (''),");
            strSql.Append(" [IsStop] [nvarchar](100) DEFAULT ('')");
            strSql.Append(" );");
            // The copy sits inside Begin...End, so it runs only in the call that creates the
            // table. Num is an identity column and is not copied, so new numbers start at 1 in
            // source num order: source nums 1, 2 and 5 become 1, 2 and 3.
            strSql.Append("   insert into  WltSystemData.dbo.belrator_data (PCHardWareInfo,FirstStartTime,NowLoginDate,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type,RegisterType,Virtual,IsStop ) ");
            strSql.Append(" SELECT PCHardWareInfo,FirstStartTime,NowLoginDate,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type,RegisterType,Virtual,IsStop  ");
            strSql.Append("  FROM  master.dbo.belrator_data  ORDER BY num ");
            strSql.Append(" end");

            // Every batch in this method goes through ExecuteSqltestNew, and its result is
            // ignored.
            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());

            strSql = new StringBuilder();
            //用来存储订货信息
            strSql.Append(" IF Not exists (Select * From dbo.sysobjects where ");
            strSql.Append(" id = object_id(N'[dbo].[Belrator_ImieInfo]') And xtype='U')");
            strSql.Append(" Begin ");
            strSql.Append(" CREATE TABLE Belrator_ImieInfo( ");
            strSql.Append(" [Num] [int] IDENTITY (1, 1) NOT NULL ,  ");
            strSql.Append(" [RegisterUniqueID] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [PCHardWareInfo] [nvarchar](3000) DEFAULT (''), ");
            strSql.Append(" [Cusercode] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [Company] [nvarchar](3000) DEFAULT (''), ");
            strSql.Append(" [Sheng] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [Shi] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [RegisterType] [nvarchar](600) DEFAULT (''),");
            strSql.Append(" [Person] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [Tel] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [Usercount] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [Payfor] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [banben] [nvarchar](3000) DEFAULT (''),");
            strSql.Append(" [Virtual]  [varchar] (1000) default '' ,  ");
            strSql.Append(" [IsStop] [nvarchar](3000) DEFAULT ('0')");
            strSql.Append(" );");
            // The insert and select lists both end with IsStop then Virtual. Columns match by
            // position, so the two lists must stay in the same order. IsStop's '0' default applies
            // only to rows that give no value, and the copy always gives one.
            strSql.Append("   insert into  WltSystemData.dbo.Belrator_ImieInfo (RegisterUniqueID,PCHardWareInfo,Cusercode,Company,Sheng,Shi,RegisterType,Person,Tel,Usercount,Payfor,banben,IsStop,Virtual ) ");
            strSql.Append("   SELECT RegisterUniqueID,PCHardWareInfo,Cusercode,Company,Sheng,Shi,RegisterType,Person,Tel,Usercount,Payfor,banben,IsStop,Virtual  FROM master.dbo.Belrator_ImieInfo  ");
            strSql.Append("    ORDER BY num ");
            strSql.Append(" end");

            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());

            strSql = new StringBuilder();
            //用来存储虚拟分中
            strSql.Append(" IF Not exists (Select * From dbo.sysobjects where ");
            // This table has no identity column and all its columns allow NULL. The copy has no
            // ORDER BY, so row order is not set.
            strSql.Append(" id = object_id(N'[dbo].[Belrator_VirtualZT]') And xtype='U')");
            strSql.Append(" Begin ");
            strSql.Append(" CREATE TABLE Belrator_VirtualZT( ");
            strSql.Append(" [SqlDatatBase] [nvarchar](150) NULL,  ");
            strSql.Append(" [ZTname] [nvarchar](150) NULL,");
            strSql.Append(" [EditionName] [nvarchar](150) NULL ");
            strSql.Append(" );");
            strSql.Append("   insert into  WltSystemData.dbo.Belrator_VirtualZT (SqlDatatBase,ZTname,EditionName  ) ");
            strSql.Append("SELECT SqlDatatBase,ZTname,EditionName  FROM master.dbo.Belrator_VirtualZT  ");
            strSql.Append(" end");

            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());

            strSql = new StringBuilder();
            //用来存储分中对应的本地数据库列表
            strSql.Append(" IF Not exists (Select * From dbo.sysobjects where ");
            strSql.Append(" id = object_id(N'[dbo].[Belrator_ZT]') And xtype='U')");
            strSql.Append(" Begin ");
            strSql.Append(" CREATE TABLE [Belrator_ZT] (  ");
            strSql.Append(" [Nub]  [int] IDENTITY (1, 1) NOT NULL ,   ");
            strSql.Append(" [ZTCode]  [varchar] (100) default '' ,  ");
            strSql.Append(" [ZTname] [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionType]  [varchar] (100) default '' ,  ");
            strSql.Append(" [EditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [ShowEditionName] [varchar] (100) default '' ,  ");
            strSql.Append(" [SqlDatatBase]  [varchar] (100) default '' ,  ");
            strSql.Append(" [Virtual]  [varchar] (1000) default '' ,  ");
            strSql.Append(" [State]  [varchar] (100) default '0' );  ");

            // Same pattern as Belrator_Data: Nub is renumbered from 1 in source nub order, and
            // State and Virtual carry over from master.
            strSql.Append("   insert into  WltSystemData.dbo.belrator_zt (ZTCode,ZTname,EditionType,EditionName,ShowEditionName,SqlDatatBase,State,Virtual ) ");
            strSql.Append(" SELECT ZTCode,ZTname,EditionType,EditionName,ShowEditionName,SqlDatatBase,State,Virtual  FROM master.dbo.belrator_zt  ");
            strSql.Append("    ORDER BY nub ");
            strSql.Append(" End ");

            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());




            strSql = new StringBuilder();
            //用来存储用户资料
            strSql.Append(" IF NOT EXISTS (SELECT * FROM sysobjects WHERE id=OBJECT_ID('Belrator_UserPCInfo')) ");
            strSql.Append(" Begin ");
            strSql.Append("  CREATE TABLE [Belrator_UserPCInfo]( ");
            strSql.Append("  [SysID] [varchar](50) NOT NULL, ");
            strSql.Append("  [Compary] [varchar](1000) NOT NULL, ");
            strSql.Append("  [Industry] [varchar](50)  NULL, ");
            strSql.Append("  [Area] [varchar](50)  NULL,  ");
            strSql.Append("  [Person] [varchar] (50) NULL, ");
            strSql.Append("  [Mobile] [varchar] (50) NULL, ");
            strSql.Append("  [PCUrl] [varchar](50) NULL, ");
            strSql.Append("  [PCPort] [varchar](50) NULL, ");
            strSql.Append("  [Comment] [varchar](500) NULL, ");
            strSql.Append("  [virtual] [varchar](500) NULL, ");
            strSql.Append("  [WXSerUrl] [varchar](500) NULL ");
            strSql.Append(" ) ");
            // SysID and Compary are NOT NULL, so the copy expects every source row to have both.
            strSql.Append("   insert into  WltSystemData.dbo.Belrator_UserPCInfo (SysID,Compary,Industry,Area,Person,Mobile,PCUrl,PCPort,Comment,WXSerUrl, virtual) ");
            strSql.Append("  SELECT SysID,Compary,Industry,Area,Person,Mobile,PCUrl,PCPort,Comment,WXSerUrl,virtual   FROM master.dbo.Belrator_UserPCInfo  ");
            strSql.Append("    ORDER BY SysID ");
            strSql.Append(" End ");
            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());


            strSql = new StringBuilder();
            // Adds virtual to a Belrator_UserPCInfo created before that column existed. A table
            // created just above already has it, so this step then does nothing.
            strSql.Append(" if not exists(select 1 from syscolumns  where id=object_id('Belrator_UserPCInfo') and name='virtual') ");
            strSql.Append(" Begin  ");
            strSql.Append(" alter table Belrator_UserPCInfo add virtual varchar(500) default ('')");
            strSql.Append(" End  ");
            DbHelperSQL.ExecuteSqltestNew(strSql.ToString());
            #endregion

            // Covers a Belrator_Data that already existed but is empty. In that case the create
            // block above skipped its copy, so the rows from master.dbo.belrator_data are copied
            // here instead. If the master table is empty as well, this table stays empty.
            string sql = " select * from Belrator_Data ";
            // Read through QuerytestNew, the same connection the creates above used. A table that
            // already had rows is left as it is.
            DataTable dt = DbHelperSQL.QuerytestNew(sql).Tables[0];
            //这边的首次写入数据是为了判断该电脑是不是第一次使用本项目
            if (dt.Rows.Count > 0)
            {

            }
            else
            {
                // Same copy as in the create block. It runs here when Belrator_Data existed but
                // was empty.
                strSql = new StringBuilder();
                strSql.Append("   insert into  WltSystemData.dbo.belrator_data (PCHardWareInfo,FirstStartTime,NowLoginDate,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type,RegisterType,Virtual,IsStop ) ");
                strSql.Append(" SELECT PCHardWareInfo,FirstStartTime,NowLoginDate,RegisterTime,RegisterEndTime,RegisterUsercount,RegisterHardWareInfo,Type,RegisterType,Virtual,IsStop  ");
                strSql.Append("  FROM  master.dbo.belrator_data  ORDER BY num ");
                DbHelperSQL.ExecuteSqltestNew(strSql.ToString());
            }

            // Returns true whether or not any batch worked, because the helper results are never
            // checked.
            return true;
        }
    }
}
