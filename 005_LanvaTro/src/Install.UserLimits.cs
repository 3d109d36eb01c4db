/*
 * Seeds two permission catalogues, one for dealer accounts and one for operators, and then brings
 * each account's per-permission rows into line with them. One long method builds SQL batches in a
 * StringBuilder and sends each through DbHelperSQL.ExecuteSql in a fixed order. The dealer steps
 * come first: catalogue inserts, a label refresh, row creation and full rights for SysType=1
 * accounts. The operator steps follow: catalogue inserts partly chosen by EditionName, then dedup,
 * gap fill, label sync, full rights for SysType=1 and a final cleanup. Each …LimitType catalogue
 * is the source, and the matching limit table copies Sort, SortName, LimitName and Comment from
 * it, joined on LimitType.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using Maticsoft.DBUtility;

namespace LanvaTro
{
    public partial class Install
    {
        /// <summary>
        /// 初始化企业管理员及操作员权限表
        /// </summary>
        public bool Initial_Belrator_UserLimit(string EditionName)
        {
            // strSql is replaced with a new StringBuilder before every batch, so each ExecuteSql
            // call sends only the statements appended since the last reset. Without a reset, the
            // next call would send all the earlier statements again along with the new ones.
            StringBuilder strSql = new StringBuilder();
            // bb is overwritten after every batch and never combined with earlier results. The
            // value returned at the end therefore comes only from the final cleanup batch. A batch
            // that changed no rows earlier in the method does not change what the caller sees.
            bool bb = false;

            //*******处理Belrator_DealersUserLimitType企业管理员设置权限基础数据开始****
            //Belrator_DealersUserLimitType数据初始化Start   
            strSql = new StringBuilder();            
            // These rows fill the dealer catalogue. Sort is the group letter, SortName its label,
            // LimitType the key that every later join matches on, and LimitName the display text.
            // LimitValue and IsUsed are not listed, so they take whatever defaults the table
            // defines. The dealer insert further down copies B.LimitValue and filters on
            // B.IsUsed='0', so it relies on those defaults.
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('A','业务开单','SaleOrder','要货订单','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('A','业务开单','Sale','要货下单','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('A','业务开单','CollectionBill','支付款项','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('C','数据报表','BTypeApArReport','款项查询','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('C','数据报表','Woolprocess','要货查询','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('C','数据报表','WoolOrder','订单查询','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('E','平台管理','PictureOrder','看图开单','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('E','平台管理','CusStockQty','存量上报','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('F','其他权限','LinkSet','连接配置','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('F','其他权限','UpdatePwd','修改密码','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('F','其他权限','BillSet','单据设置','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('G','其他权限','System','系统设置','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('G','其他权限','UserSet','用户配置','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('K','注册','WltRegister','软件注册','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('K','注册','WltRegisterInfo','注册信息','');");
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('K','注册','WltRegisterUserLogin','登录信息','');");
            // StockQty is the one dealer entry with a non-empty Comment. Like every other column
            // copied here, that Comment reaches each user's row through the label refresh below.
            strSql.Append(" Insert Into Belrator_DealersUserLimitType(Sort,SortName,LimitType,LimitName,Comment) Values('F','其他权限','StockQty','开单时查看库存数量的权限','不勾选：开单选择商品界面时商品的库存以*号显示');");           
            

            // All seventeen dealer catalogue inserts go out as one batch. bb becomes true only if
            // the count ExecuteSql returns is above zero.
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            //Belrator_DealersUserLimitType数据初始化End
            strSql = new StringBuilder();
            // This refreshes every existing dealer limit row whose LimitType matches a catalogue
            // row: it sets Sort, SortName, LimitName and Comment from the catalogue and stamps the
            // time. The timestamp is the application machine's DateTime.Now, embedded as a literal
            // and evaluated when the line runs. Rows whose LimitType has no catalogue match are
            // left untouched.
            strSql.Append(" Update Belrator_DealersUserLimit Set xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', Sort=B.Sort,SortName=B.SortName,LimitName=B.LimitName,Comment=B.Comment   From Belrator_DealersUserLimitType B where B.LimitType=Belrator_DealersUserLimit.LimitType;");          

            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();
            // The same refresh runs again as its own batch. This time the count is compared with
            // >= 0, so a refresh that matches no rows still leaves bb true.
            strSql.AppendLine(" Update Belrator_DealersUserLimit Set xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', Sort=B.Sort,SortName=B.SortName,LimitName=B.LimitName,Comment=B.Comment   From Belrator_DealersUserLimitType B where B.LimitType=Belrator_DealersUserLimit.LimitType;");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;
            //添加企业管理员限量表Start 


            strSql = new StringBuilder();
            // A catalogue type is flagged IsUsed='1' once any dealer limit row with that LimitType
            // exists. The insert that follows picks only types still at '0', so this step comes
            // first to keep types that users already hold from being inserted again.
            strSql.AppendLine(" Update Belrator_DealersUserLimitType Set IsUsed='1' where LimitType In (Select LimitType From Belrator_DealersUserLimit Group by LimitType);");
            // The comma join pairs every dealer user with every catalogue type still at
            // IsUsed='0'. For example, four users, one of them with TypeID_ 'Admin', and two
            // unused types give 3 × 2 = 6 new rows. Distinct collapses only pairs that are fully
            // identical. Unlike the operator insert further down, this one does not filter on
            // deleted or isstop.
            strSql.AppendLine(" Insert Into Belrator_DealersUserLimit(TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment,xiwamaxtime)   Select Distinct A.LoginID,B.Sort,B.SortName,B.LimitType,B.LimitName,B.LimitValue,B.Comment,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'   From Belrator_DealersUser A,Belrator_DealersUserLimitType B where B.IsUsed='0'  ");
            // The INSERT continues across two AppendLine calls. The newline between them is only
            // whitespace to SQL, and the semicolon here ends the statement before the rights
            // UPDATE begins.
            strSql.AppendLine("    and A.TypeID_<>'Admin';");
            // This sets LimitValue=1 on every row of each account returned by the subquery, which
            // must have SysType=1 and be neither deleted nor stopped. With no such account, no row
            // changes.
            strSql.AppendLine(" UPDATE Belrator_DealersUserLimit  SET xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', LimitValue=1 WHERE typeid_ in (SELECT LoginID FROM dbo.Belrator_DealersUser WHERE SysType=1 and deleted='0' and isstop='0'); ");
            // Mark, insert and update run in that order in one batch, so the LimitValue=1 update
            // also reaches rows the insert just created. The >= 0 test keeps bb true even when
            // nothing changed.
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;
            //添加企业管理员限量表End 

            

            //*******处理Belrator_DealersUserLimitType企业管理员设置权限基础数据结束****

            //Belrator_UserLimitType数据初始化Start   
            strSql = new StringBuilder();

            // The operator catalogue is built group by group. Within a Sort letter, SortNum sets
            // the order, and the label sync further down copies it onto each user's row. As in the
            // dealer catalogue, LimitValue, IsUsed and Deleted are omitted here and take the
            // table's defaults.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','Retail','零售单','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','BuyOrder','进货订单','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','Buy','进货开单','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','BuyBack','进货退货','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','SaleOrder','销售订单','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','Sale','销售开单','','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','SaleBack','销售退货','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','SaleBackChange','销售换货','','8');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','OtherInBill','其它入库','','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','OtherOutBill','其它出库','','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','SameMove','同价调拨单','','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','StockCheck','盘点单','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','CollectionBill','收款单','','13');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','PayBill','付款单','','14');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','CashBill','现金费用','','15');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','QtsrBill','其他收入','','16');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','MoneyBill','一般费用','','17');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','BillCenter','单据中心','','18');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','PictureOrder','看图开单','','19');");
            

            // Contains checks substrings with case-sensitive ordinal matching, so any edition name
            // holding "HH" anywhere qualifies, for example "HHIIOrTop110". This is the first place
            // EditionName is dereferenced. If it is null, a NullReferenceException is thrown here,
            // after the dealer batches have already run and before any operator catalogue row is
            // sent.
            if (EditionName.Contains("ERPA8Top") || EditionName.Contains("CM") || EditionName.Contains("ERPV") || EditionName.Contains("HH"))
            {
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','YuCollectionBill','预收款单','','20');");
                // This insert names a different column list. It gives LimitValue, IsUsed and
                // Deleted explicitly as 0 and leaves Comment out. Its SortNum is 24, while
                // YuCollectionBill sits at 20.
                strSql.AppendLine(" INSERT INTO Belrator_UserLimitType (Sort,SortName,LimitType,LimitName,LimitValue,IsUsed,Deleted,SortNum) VALUES('A','业务开单','ColligateSale','综合开单',0,0,0,'24');");
            }

            // A second, independent substring test. An edition containing both "QFBJ" and one of
            // the earlier markers receives both pairs of extra rows.
            if (EditionName.Contains("QFBJ"))
            {
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','CargoCheck','货位盘点','','21');");
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('A','业务开单','InstantStockCheck','实时盘点','','22');");
            }
            // The nineteen fixed 'A' rows and whichever edition-specific rows were appended go out
            // together in one batch.
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();


            // Group B starts a fresh batch because strSql was reset just above.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','InsertCustomer','新增客户','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','InsertPtype','新增商品','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','InsertVip','新增会员卡','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','PTypeInfo','商品信息','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','BTypeInfo','客户信息','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','UpdateCustomer','修改客户','','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','UpdatePType','修改商品','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','LookJiFen','会员信息','','8');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','PriceTrack','价格跟踪','','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','WltCollection','收藏品','','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','WoolOrder','订单查询','','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','Wooldraft','草稿查询','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('B','信息查询','Woolprocess','经营历程','','13');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // Group C reports. The optional BossReport row is appended before this batch is sent,
            // so it lands in the same batch.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','PTypeStock','库存状况','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','BTypeApArReport','应收应付','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','AType','现金银行','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','BTypeSaleReport','客户销售','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','PTypeSaleReport','商品销售','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','EmployeeTotalReport','职员销售','','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','DTypeSaleReport','部门销售','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','SalePaiHang','销售排行','','8');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','TodayData','经营报表','','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','CostRport','费用报表','','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','BusinessProfile','经营概况','','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','VirtualStock','虚拟库存','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','SerialStockSearch','序列号库存','','13');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','SerialTrack','序列号跟踪','','14');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','BatchTrack','批次跟踪','','15');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','PTypeBuyReport','商品采购','','16');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','BTypeBuyReport','供应商采购','','17');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','QtyStock','车载库存','','18');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','TodayPtypeSale','当日商品','','19');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','TodayBtypeSale','当日客户','','20');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','BtypeDailyReport','业务员日报表','','21');");

            // Unlike the Contains test above, this one needs an exact, case-sensitive match
            // against a fixed list. Tracing "HHIIOrTop110": it contains "HH", so it gets
            // YuCollectionBill and ColligateSale, but it is not in this list, so it gets no
            // BossReport. "HHPuJI120" is in this list but not in the posting-rights list below.
            if (EditionName == "HHIIOrTop120" || EditionName == "HHIIOrTop125" || EditionName == "HHIIOrTop126" || EditionName == "HHPuJI120" || EditionName == "ERPA8Top97" || EditionName == "ERPA8Top98" || EditionName == "ERPA8Top981" || EditionName == "ERPV3IITop97" || EditionName == "ERPV3IITop98" || EditionName == "ERPV3IITop981" || EditionName == "ERPV1V10")
            {
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('C','数据报表','BossReport','老板一张表','','22');");
            }
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // Groups D and E are appended to the same builder with no reset between them, so the
            // one ExecuteSql call below sends both groups.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','BaiduSign','定点签到','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','Promotion','拍照管理','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','CusStockQty','存量上报','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','CustomerBill','客户卡单','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','ShowSign','轨迹查询','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','BusinessTrip','业务行程','','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','LookPeiHuo','配货协议','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','LookMyCustomer','商机客户','','8');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','CustomerLayout','客户分布','','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','MyDaily','我的日程','','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','DailyCount','日程统计','','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','AddBTypeVisit','新增拜访','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','PhotoQuery','照片查看','','13');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('D','巡店管理','SignNeedNotPhoto','工作台和定点签到无需拍照','','14');");
           

            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('E','平台管理','WorkBench','工作台','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('E','平台管理','AttenCount','考勤','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('E','平台管理','PhoneBook','通讯录','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('E','平台管理','Notice','通知信息','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('E','平台管理','Woolaudit','审核中心','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('E','平台管理','LookBaiFang','客户拜访','','6');");
            // The Comment text here is copied onto each operator's row by the label sync, together
            // with the other catalogue columns.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('E','平台管理','DocumentManage','文档管理','用于此图标功能看见与否','7');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // Group F holds general rights. Several rows carry explanatory Comment text, and the
            // sync copies that text to each user's row.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','Cost','成本查看','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','ScanLimit','工作台客户允许扫描或手工选择','勾选后，既可以扫描又可以手工选择客户；不勾选，只能扫描选择客户','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','MyCustomerNetwork','只查看自己的客户网','设置只可查看自己所提交的客户网客户信息','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','LookSignData','轨迹查询时，查看全部类型数据','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','JianceBanben','检测版本','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','Powerss','基本信息授权','是后台权限： 勾选：用户权限中可查看到基本信息功能','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','UpdatePwd','修改密码','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','BTypeAccount','查询单位账款信息','设置往来单位应收应付的显示','8');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','PTypePrice','查询商品价格信息','设置商品预设单价的显示','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','Message','推送消息权限','','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','UserLimitSett','用户权限管理','','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','FarDayinSet','打印配置','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','LinkSet','连接配置','','13');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','shezhi','系统配置','','14');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F','其他权限','UserSet','用户配置','','15');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;


            // The reset happens before the edition test, so the F1 batch holds the six posting
            // rows only when the edition matches. Otherwise it holds just the rows with SortNum 8
            // to 27.
            strSql = new StringBuilder();
            // This is an exact-match list again, and it differs from the BossReport list: it
            // includes "HHIIOrTop110" and leaves out "HHPuJI120". An edition can therefore get
            // posting rights without BossReport, or the other way round.
            if (EditionName == "HHIIOrTop110" || EditionName == "HHIIOrTop120" || EditionName == "HHIIOrTop125" || EditionName == "HHIIOrTop126"||EditionName=="ERPV3IITop97" || EditionName == "ERPV3IITop98" || EditionName == "ERPV3IITop981" || EditionName == "ERPV1V10" || EditionName == "ERPA8Top97" || EditionName == "ERPA8Top98" || EditionName == "ERPA8Top981")
            {
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SaleAccount','销售单过账','','2');");
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SameMoveAccount','同价调拨单过账','','3');");
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','BuyAccount','进货单过账','','4');");
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SaleBackAccount','销售退货单过账','','5');");
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','CollectionBillAccount','收款单过账','','6');");
                strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','PayBillAccount','付款单过账','','7');");
               
                
            }
            // These twenty rows are appended whatever the edition, so every install has the F1
            // modify, discount, pricing, stock-display and printing rights.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SaleBackModify','销售退货修改','用途：修改管家婆软件中草稿单据；用法：手机端，草稿查询中修改','8');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SaleModify','销售开单修改','用途：修改管家婆软件中草稿单据；用法：手机端，草稿查询中修改','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SaleOrderModify','销售订单修改','用途：修改管家婆软件中订单单据；用法：手机端，订单查询中修改','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SameMoveModify','仓库调拨单修改','用途：修改管家婆软件中草稿单据；用法：手机端，草稿查询中修改','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','BillDateModify','修改单据日期权限','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','PreferenceMoney','单据优惠权限','','13');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','AllowDiscount','允许折扣销售','','14');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','AllowGive','允许赠送','','15');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','NotPullDownPrice','允许开单时下拉单价','','16');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','ThanStockQtySale','允许超出库存数销售','勾选：可以负库存开单，销售订单除外','17');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','ZeroPrice','允许零单价开单','','18');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','ChangePrice','修改单价权限','勾选：可以修改单价；不勾选：单价无法修改','19');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','LowPrice','低于最低售价销售','','20');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','StockQty','开单时查看库存数量的权限','不勾选：开单选择商品界面库存显示为*号','21');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SubmitBeforePrint','打印时无需提交单据','','22');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','SubmitEndUpdate','打印后继续修改权限','','23');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','UpdateBill','已提交单据修改权限','','24');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','BillPrintDelete','打印后删除单据权限','','25');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','RepeatSubmit','单据重复提交权限','','26');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('F1','其他权限II','AllUserBillLimit','查看所有操作员单据','不勾选：只能看到自己开的单据，以制单人为统计依据','27');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // The operator catalogue's 'G' group is unrelated to the dealer catalogue's 'G'. They
            // live in different tables and are never joined.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltUserSet','用户配置','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltPhoneSet','手机配置','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltUserLimit','用户权限','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltSignSet','签到设置','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltPromotion','促销管理','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltPartnerGift','搭赠销售','','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltPtype','商品信息','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltCus','客户信息','','8');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltUpdateCus','修改客户','','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltWorkBench','工作台设置','','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltCollection','收藏商品','','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','PricetypeSet','价格权限设置','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltServerQrCode','地址二维码','','13');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('G','物联通管理','WltPushManager','推送管理','','14');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();
            
            // Group H entries carry usage notes in Comment. Every later step matches on the
            // LimitType strings exactly as written here.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltPtypeAgreement','配货协议','用途：制作配货协议单据，手机端可直接调用配货单据开单','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltLodeSet','线路设置','用途：规划每一条需拜访的线路名称','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltCusLode','客户线路','用途：给操作员设置每条线路上的客户','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltEmpCusSet','拜访规划','用途：给操作员设置某一时间端的拜访客户清单，方便业务员手机端签到拜访','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltLookEmpCus','查看拜访','用途：查看拜访情况','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltSetUserRight  ','管辖人员','用途：设置管辖人员','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltLookDaily','日程查询','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('H','巡店管理','WltMemo','备忘查询','','8');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // Group I, sent as its own batch.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltDocumentManage','文档管理','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltAttence','考勤设置','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltPhoneBook','通讯录','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltNoticeManager','通知管理','用途：用于公司内部通知，推送到手机端','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltPigeonManager','推送管理','用途：绑定推送者的手机','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltPigeon','单据推送','用途：设置对应单据的推送状态和操作员，单据状态改变后，对应的操作员手机可收到单据状态改变后的信息','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltAttenceDetail','打卡清单','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('I','信息平台','WltSignCountData','考勤统计','','8');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // Group J holds query and deletion rights for photos, sign-ins and the various sales
            // and visit tables.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltPicManager','照片管理','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltPicDetail','照片查询','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltCusinfoo','商机客户','','3');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltCusAddress','客户布局图','','4');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltSignCountt','签到统计','','5');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltSignDetaill','签到明细','','6');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltCustomerBill','客户卡单','','7');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltCusPtypeQty','客户商品库存量','','9');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltCusPicCount','客户照片签到汇总表','','10');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltEmpLodeData','业务拜访行程表','','11');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltFinishData','客户拜访任务达成表','','12');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltPtypeSaleData','业务品项销售铺市表','','13');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltPtypeFinisnData','业务铺市拜访达成表','','14');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltPtypeSale','业务品项销售表','','15');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','DelImage','照片删除','','16');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','DelSign','签到信息删除','','17');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltChangePriceSale','客户变价销售表','','18');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('J','数据查询','WltBusinessAccount','业务交账表','','19');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // Group L is sent before K. Batch order does not decide display order, because the
            // Sort letter and SortNum carry that.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('L','微信助手','WltWeChatSet','信息设置','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('L','微信助手','WltWeChatCompanyInfo','公司信息','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('L','微信助手','WltWeChatUser','新增用户','','3');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            strSql = new StringBuilder();

            // Group K is the last catalogue batch. From here on, every catalogue type the later
            // steps rely on is in place.
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('K','注册','WltRegister','软件注册','','1');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('K','注册','WltRegisterInfo','注册信息','','2');");
            strSql.AppendLine(" Insert Into Belrator_UserLimitType(Sort,SortName,LimitType,LimitName,Comment,SortNum) Values('K','注册','WltRegisterUserLogin','登录信息','','3');");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;
            //Belrator_UserLimitType数据初始化End

            //======Start先删除重复的LimitType值
            strSql = new StringBuilder();
            // Every operator row of this LimitType is removed before dedup, whatever its user. The
            // >= 0 test keeps bb true when no such row exists.
            strSql.AppendLine(" delete from Belrator_UserLimit where LimitType='LookTJP' ");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;

            //去除重复的权限记录
            strSql = new StringBuilder();
            // Rows whose LimitType is not in the catalogue go first, so dedup never copies them.
            // Rows with an empty TypeID_ are dropped next, so they do not form their own group.
            strSql.AppendLine("DELETE FROM Belrator_UserLimit WHERE LimitType NOT IN (SELECT LimitType FROM Belrator_UserLimitType);  ");
            strSql.AppendLine("DELETE FROM Belrator_UserLimit WHERE TypeID_='';");
            // Dedup works by copying. One marked row per group is inserted, every unmarked row is
            // deleted, and then the marker is cleared. The five GROUP BY columns define a
            // duplicate, so rows for the same user and type that differ in SortName or LimitName
            // stay separate.
            strSql.AppendLine("INSERT INTO dbo.Belrator_UserLimit");
            strSql.AppendLine("(TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,");
            strSql.AppendLine("xiwamaxtime,Deleted,Comment,Feld1,Feld2,Feld3,Feld4,Feld5)");
            // For each group, the copy keeps the highest LimitValue and the latest xiwamaxtime.
            // For example, two rows for the same user and 'Cost' with LimitValue 0 and 1 become
            // one row with 1, so a right held by either duplicate is kept.
            strSql.AppendLine("SELECT TypeID_,Sort,SortName,LimitType,LimitName,MAX(LimitValue),MAX(xiwamaxtime),");
            // The copy gets Deleted '0', an empty Comment, empty Feld1 to Feld4 and Feld5 '1' as
            // the marker. SortNum is not listed, so the copy gets the column default. The label
            // sync further down restores both Comment and SortNum from the catalogue.
            strSql.AppendLine("'0','','','','','','1'");
            strSql.AppendLine("FROM dbo.Belrator_UserLimit");
            strSql.AppendLine("GROUP BY TypeID_,Sort,SortName,LimitType,LimitName;");
            // ISNULL maps NULL to empty, so every row whose Feld5 is NULL or empty goes, which
            // removes the original rows and keeps the marked copies. An original row already
            // holding a non-empty Feld5 would survive next to its copy.
            strSql.AppendLine("DELETE FROM Belrator_UserLimit WHERE ISNULL(Feld5,'')='';");
            // Clearing the marker returns the copies to the same state as ordinary rows, so the
            // next run of this method treats them as originals to regroup.
            strSql.AppendLine("UPDATE Belrator_UserLimit SET Feld5='' WHERE Feld5='1';");
            // The whole dedup runs as one batch, and bb reflects the count ExecuteSql returns for
            // it.
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0;

            //======End



            //添加操作员限量表Start 基础类型开始
            strSql = new StringBuilder();
            // This is the gap fill. Every operator in Belrator_User, including deleted, stopped
            // and Admin accounts, gets one row for each catalogue type they lack, with the
            // catalogue's default LimitValue. With 100 catalogue types, a user holding 97 of them
            // gets 3 new rows. An empty user table inserts nothing.
            strSql.AppendLine(" INSERT INTO dbo.Belrator_UserLimit");
            strSql.AppendLine(" (TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Deleted,xiwamaxtime,Comment)");
            // This insert stamps xiwamaxtime with the database server's clock, using GETDATE and
            // style 120 (yyyy-mm-dd hh:mi:ss). The other statements embed the application
            // machine's DateTime.Now, so the two sources can differ if the clocks disagree.
            strSql.AppendLine(" SELECT WU.LoginID,Sort,SortName,LimitType,LimitName,LimitValue,'0',Convert(varchar(100),GETDATE(),120),''");
            // The comma join crosses every catalogue type with every user. NOT EXISTS, correlated
            // on both LimitType and LoginID, keeps only the pairs that have no row yet, so running
            // this twice adds nothing the second time.
            strSql.AppendLine(" FROM dbo.Belrator_UserLimitType WUT,dbo.Belrator_User WU");
            strSql.AppendLine(" WHERE NOT EXISTS (SELECT * FROM Belrator_UserLimit WUL ");
            strSql.AppendLine(" WHERE WUT.LimitType=WUL.LimitType AND WU.LoginID=WUL.TypeID_) ");
            // The >= 0 test keeps bb true when every user already has every type.
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;
            //添加操作员限量表End 基础类型开始

            //更新基础类型限量表Start
            strSql = new StringBuilder();
            // The sync runs after dedup and after the gap fill. It restores the Comment and
            // SortNum that dedup blanked and gives rows created by either step the catalogue's
            // current labels and order.
            strSql.AppendLine(" Update Belrator_UserLimit Set xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', Sort=B.Sort,SortName=B.SortName,LimitName=B.LimitName,Comment=B.Comment,SortNum=B.SortNum     From Belrator_UserLimitType B where B.LimitType=Belrator_UserLimit.LimitType  ;");
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;
            strSql = new StringBuilder();

            // Types that any operator row now uses are flagged '1'. The next insert considers only
            // types still at '0'.
            strSql.AppendLine(" Update Belrator_UserLimitType Set IsUsed='1' where LimitType In (Select LimitType From Belrator_UserLimit Group by LimitType);");
            // This insert pairs each active user, with deleted='0' and isstop='0' and TypeID_ not
            // 'Admin', with each catalogue type still flagged '0', and carries SortNum over
            // directly. Deleted and stopped users get their rows only from the gap fill above.
            strSql.AppendLine(" Insert Into Belrator_UserLimit(TypeID_,Sort,SortName,LimitType,LimitName,LimitValue,Comment,xiwamaxtime,SortNum)   Select Distinct A.LoginID,B.Sort,B.SortName,B.LimitType,B.LimitName,B.LimitValue,B.Comment,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',B.SortNum   From Belrator_User A,Belrator_UserLimitType B where B.IsUsed='0' and A.deleted='0' AND A.isstop='0' and A.TypeID_<>'Admin';");
            // Every SysType=1 operator gets full rights, whatever their deleted or isstop flags,
            // unlike the active accounts in the dealer step. This is placed after all
            // inserts so the rows just added are included.
            strSql.AppendLine(" UPDATE Belrator_UserLimit  SET xiwamaxtime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "', LimitValue=1 WHERE typeid_ in (SELECT LoginID FROM dbo.Belrator_User WHERE SysType=1); ");
            // Flag, insert and full-rights update go out as one batch, so the update also covers
            // rows the insert just added.
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;
            strSql = new StringBuilder();
            // The final cleanup repeats the earlier deletions, so rows of types no longer
            // catalogued and rows with an empty TypeID_ are gone when the method returns.
            strSql.AppendLine(" DELETE FROM Belrator_UserLimit WHERE LimitType NOT IN (SELECT LimitType FROM Belrator_UserLimitType);");
            strSql.AppendLine("DELETE FROM Belrator_UserLimit WHERE TypeID_='';");
            // This batch's >= 0 result is the value the method returns. It is true whenever
            // ExecuteSql returns a non-negative count, whatever happened in the earlier batches.
            bb = DbHelperSQL.ExecuteSql(strSql.ToString()) >= 0;
            //*****更新基础类型限量操作员表End***********

            return bb;
        }
    }
}
