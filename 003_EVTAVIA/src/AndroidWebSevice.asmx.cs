/*
 * Takes a bill from an Android client as a JSON string, with one header and a list of detail rows.
 * It deletes any stored header and detail rows with the same bill number in the database named in
 * the payload, then adds the header and each detail row through the BLL classes. The header and
 * detail stages each have their own catch, and an outer catch covers the rest, so a failure
 * returns a result instead of throwing to the client. The reply is always a JSON array with
 * exactly one ReturnValue: "1" when both the header insert and the last detail insert returned
 * nonzero ids, otherwise "0".
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using Model;
using System.Security.Cryptography;
using System.Web.Configuration;
using Newtonsoft.Json;
using Model.JsonClass;
namespace EVTAVIA
{
    /// <summary>
    /// Android 接口
    /// </summary>
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {

        /// <summary>
        /// The method serializes its own reply, so the client receives the JSON array as the
        /// returned string value.
        /// </summary>
        [WebMethod(Description = "打印接口")]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public string UpLoadPrintBelratorBillServer(string BelratorValue)
        {
            // Every return path adds exactly one entry to this list before serializing it.
            List<ReturnValue> ReturnValueList = new List<ReturnValue>();
            // Starts as "0" and becomes "1" only in the final success check, so every early return
            // reports "0".
            string ReturnValues = "0";
            try
            {
                // sumID holds the id returned by the header insert, and ListId holds the id from
                // the most recent detail insert; 0 in either means failure.
                int sumID = 0;
                int ListId = 0;

                // Carries the bill number from the header stage into the detail stage, so every
                // detail row gets the same BillNumberID as its header.
                string OrderNumcode = "";
                //将json字符串转化为对应的js对象并使用该方法解析 
                RootObject root = JsonConvert.DeserializeObject<RootObject>(BelratorValue);
                //插入主表
                try
                {
                    Model.Belrator_BillIndex Sum_Model = new Model.Belrator_BillIndex();
                    BLL.Interface.Belrator_BillIndex Sum_Bll = new BLL.Interface.Belrator_BillIndex();
                    BLL.Interface.Belrator_BillIndex_List SumList_Bll = new BLL.Interface.Belrator_BillIndex_List();
                    OrderNumcode = "";
                    OrderNumcode = root.Billndex.BillNumberID;
                    Sum_Model.BillNumberID = OrderNumcode;//单据编号
                    // Deleting an existing copy first means resending the same bill number
                    // replaces the stored bill instead of duplicating it.
                    if (Sum_Bll.Exists(root.DbName, OrderNumcode))
                    {
                        if (!Sum_Bll.Delete(root.DbName, OrderNumcode))
                        {
                            // A failed delete stops the upload before anything is inserted and
                            // reports "0".
                            ReturnValueList.Add(new ReturnValue { ReturnValues = ReturnValues });
                            return JsonConvert.SerializeObject(ReturnValueList);
                        }

                    }

                    // Detail rows are checked separately from the header, so stored rows for this
                    // bill number are cleared even when no header exists.
                    if (SumList_Bll.Exists(root.DbName, OrderNumcode))
                    {
                        if (!SumList_Bll.Delete(root.DbName, OrderNumcode))
                        {
                            // If the header delete above succeeded, it stays deleted when this
                            // detail delete fails.
                            ReturnValueList.Add(new ReturnValue { ReturnValues = ReturnValues });
                            return JsonConvert.SerializeObject(ReturnValueList);
                        }
                    }

                    Sum_Model.LoginId = root.Billndex.LoginId;//登录ID
                    Sum_Model.LoginName = root.Billndex.LoginName;//登录用户名
                    Sum_Model.BarterType = root.Billndex.BarterType;//送货单类型(0-D端来货1-D端送货2-零售)
                    Sum_Model.BillCode = root.Billndex.BillCode;//单号
                    Sum_Model.UserTypeID = root.Billndex.UserTypeID;
                    Sum_Model.UserFullName = root.Billndex.UserFullName;
                    Sum_Model.LoginDate = root.Billndex.Logindate;
                    Sum_Model.BillType = root.Billndex.BillType;//单据类型
                    Sum_Model.BillTypeID = root.Billndex.BillTypeID;//单据类型ID
                    Sum_Model.BillDate = root.Billndex.BillDate;//单据日期
                    Sum_Model.BTypeID_ = root.Billndex.BTypeID_;//往来单位1
                    // Only the empty string becomes "0"; a null value is passed through unchanged.
                    // For example, sumQty "" is stored as "0", and "5" stays "5".
                    Sum_Model.sumQty = root.Billndex.sumQty == "" ? "0" : root.Billndex.sumQty; //总数量
                    Sum_Model.sumTotal = root.Billndex.sumTotal == "" ? "0" : root.Billndex.sumTotal; //总金额
                    Sum_Model.Stypeid = root.Billndex.STypeID_;
                    Sum_Model.Stypeid2 = root.Billndex.STypeID2_;
                    Sum_Model.KTypeID_ = root.Billndex.KTypeID_;
                    Sum_Model.KTypeID2_ = root.Billndex.KTypeID2_;
                    Sum_Model.ETypeID_ = root.Billndex.ETypeID_;
                    Sum_Model.DTypeID_ = root.Billndex.DTypeID_;
                    Sum_Model.Comment = root.Billndex.Comment;//备注
                    Sum_Model.PriceTrack = root.Billndex.PriceTrack;//汇率
                    // Every uploaded header is stored with State "0", whatever the client sent.
                    Sum_Model.State = "0";
                    Sum_Model.PreferenceMoney = root.Billndex.PreferenceMoney;//优惠
                    Sum_Model.VipCardID = root.Billndex.VipCardID;
                    Sum_Model.PayATypeID_ = root.Billndex.PayATypeID_; //付款方式
                    Sum_Model.PayATypeName = root.Billndex.PayATypeName; //付款方式名称
                    Sum_Model.PayMoney = root.Billndex.PayMoney;//付款金额
                    // Equals is case-sensitive, so the cargo fields are copied only for exactly
                    // "ERP_BRI"; a null EditionName throws here and is caught below.
                    if (root.EditionName.Equals("ERP_BRI"))
                    {
                        Sum_Model.CargoID = root.Billndex.CargoID;//箱号
                        Sum_Model.CargoID2 = root.Billndex.CargoID2;//箱号2
                        Sum_Model.CargoName = root.Billndex.CargoName;
                        Sum_Model.CargoName2 = root.Billndex.CargoName2;
                    }
                    // Explain and PHID use the same edition test as the cargo fields.
                    if (root.EditionName.Equals("ERP_BRI"))
                    {
                        Sum_Model.Explain = root.Billndex.Explain;
                        Sum_Model.PHID = root.Billndex.PHID;
                    }
                    // A zero return is not treated as an error here; the detail rows are still
                    // inserted, and the final check then reports "0".
                    sumID = Sum_Bll.Add(root.DbName, Sum_Model, root.EditionName);
                }
                catch (Exception)
                {
                    // Any exception in the header stage, including a missing Billndex, returns "0"
                    // before any detail row is written.
                    ReturnValueList.Add(new ReturnValue { ReturnValues = ReturnValues });
                    return JsonConvert.SerializeObject(ReturnValueList);
                }
                //插入单身
                try
                {
                    // One model instance is reused for every row, and each mandatory field below
                    // is overwritten on every pass.
                    Model.Belrator_BillIndex_List List_Model = new Model.Belrator_BillIndex_List();
                    BLL.Interface.Belrator_BillIndex_List List_Bll = new BLL.Interface.Belrator_BillIndex_List();
                    // Columns are read by name, so each mandatory column must exist; a missing one
                    // throws and ends the detail stage with "0".
                    DataTable Datatable = ToDataTable(root.BillList);
                    //插入明细表
                    int ListCount = Datatable.Rows.Count;
                    for (int i = 0; i < ListCount; i = i + 1)
                    {
                        List_Model.BillNumberID = OrderNumcode;//单据编号
                        List_Model.DetailRowID = Datatable.Rows[i]["DetailRowID"].ToString().Trim();//单据体序号
                        List_Model.PTypeID_ = Datatable.Rows[i]["PTypeID_"].ToString().Trim();//商品编号
                        List_Model.PTypeName = Datatable.Rows[i]["PTypeName"].ToString().Trim();//商品名称
                        List_Model.KTypeID_ = Datatable.Rows[i]["KTypeID_"].ToString().Trim();//门店仓库ID
                        List_Model.KTypeID2_ = Datatable.Rows[i]["KTypeID2_"].ToString().Trim();//门店仓库ID2
                        List_Model.STypeID_ = Datatable.Rows[i]["STypeID_"].ToString().Trim();//门店柜台ID
                        List_Model.DetailType_ = Datatable.Rows[i]["DetailType_"].ToString().Trim();//明细状态(banbarter使用 0-平时商品 1-搭赠商品)
                        List_Model.UsedType = Datatable.Rows[i]["UsedType"].ToString().Trim();//商品类型1
                        List_Model.ColorID = Datatable.Rows[i]["ColorID"].ToString().Trim();//颜色
                        List_Model.ColorName = Datatable.Rows[i]["ColorName"].ToString().Trim();//颜色名称
                        List_Model.SizeID = Datatable.Rows[i]["SizeID"].ToString().Trim();//尺码
                        List_Model.SizeName = Datatable.Rows[i]["SizeName"].ToString().Trim();//尺码
                        List_Model.UnitID_ = Datatable.Rows[i]["UnitID_"].ToString().Trim();//单位
                        List_Model.UintNum = Datatable.Rows[i]["UintNum"].ToString().Trim();//数量
                        List_Model.UintName = Datatable.Rows[i]["UintName"].ToString().Trim();
                        // An empty unit rate is stored as "0", the same way PDAPrice is defaulted
                        // just below.
                        List_Model.UintRate = Datatable.Rows[i]["UintRate"].ToString().Trim() == "" ? "0" : Datatable.Rows[i]["UintRate"].ToString().Trim();//单位换算比例
                        List_Model.PDAQty = Datatable.Rows[i]["PDAQty"].ToString().Trim();//PDA要求数量
                        List_Model.PDAPrice = Datatable.Rows[i]["PDAPrice"].ToString().Trim();//PDA要求金额
                        if (List_Model.PDAPrice == "")
                        {
                            List_Model.PDAPrice = "0";
                        }
                        List_Model.PDADiscount = Datatable.Rows[i]["PDADiscount"].ToString().Trim();//PDA要求折扣1
                        List_Model.PDADistPrice = Datatable.Rows[i]["PDADistPrice"].ToString().Trim();//PDA要求折扣金额
                        List_Model.Comment = Datatable.Rows[i]["Comment"].ToString().Trim();//备注
                        // The trailing columns are optional. The inner catch lets a missing
                        // StockQty still be followed by ParBarcode, PackQty and PreferenTotal. The
                        // outer catch skips whatever remains after a failure. Fields skipped this
                        // way keep the previous row's values on the reused model.
                        try
                        {
                            try
                            {
                                if (string.IsNullOrEmpty(Datatable.Rows[i]["StockQty"].ToString().Trim()))
                                {
                                    List_Model.StockQty = "0";//库存量
                                }
                                else
                                {
                                    List_Model.StockQty = Datatable.Rows[i]["StockQty"].ToString().Trim();//库存量
                                }
                            }
                            catch { }
                            // Unlike the fields above, these three values are stored without
                            // trimming.
                            List_Model.ParBarcode = Datatable.Rows[i]["ParBarcode"].ToString();
                            List_Model.PackQty = Datatable.Rows[i]["PackQty"].ToString();
                            List_Model.PreferenTotal = Datatable.Rows[i]["PreferenTotal"].ToString();
                        }
                        catch { }
                        // ListId is overwritten on each pass, so only the last row's returned id
                        // reaches the final check.
                        ListId = List_Bll.Add(root.EditionName, root.DbName, List_Model);
                    }


                }
                catch (Exception)
                {
                    // Rows added before the exception, and the header, remain stored even though
                    // the reply is "0".
                    ReturnValueList.Add(new ReturnValue { ReturnValues = ReturnValues });
                    return JsonConvert.SerializeObject(ReturnValueList);
                }
                // For example, header id 12 with a last detail id of 40 gives "1"; header id 12
                // with an empty BillList leaves ListId at 0 and gives "0".
                if (sumID != 0 && ListId != 0)
                {
                    ReturnValues = "1";
                }
                else
                {
                    ReturnValues = "0";
                }
                #region Json
                ReturnValueList.Add(new ReturnValue { ReturnValues = ReturnValues });
                return JsonConvert.SerializeObject(ReturnValueList);
                #endregion
            }
            catch (Exception)
            {
                // Catches failures outside the two stages, such as JSON that cannot be
                // deserialized.
                ReturnValueList.Add(new ReturnValue { ReturnValues = ReturnValues });
                return JsonConvert.SerializeObject(ReturnValueList);
            }
        }

    }
}
