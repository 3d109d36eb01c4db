/*
 * Exposes two JSON web methods for a client, built on a shared pattern: deserialize the posted
 * JSON string into a model, compare the model's CodeWord with the value CodeWordCheck.getHardWare
 * returns for its DbName, and only on a match call the business layer and serialize its result
 * back to JSON. A mismatch yields an empty string rather than an error object. The Newtonsoft
 * helpers jsonToObject and toJson carry every payload in and out, and ToDataTable turns a list of
 * objects into a DataTable.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Collections;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Web.Script.Serialization;
using System.Web.Script.Services;

namespace EVTAVIA
{
     /// <summary>
    /// 仓库管理系统提供给客户端调用的接口
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public partial class AndroidWebSevice : System.Web.Services.WebService
    {
        public AndroidWebSevice () 
        {
        }

        /// <summary> 
        /// 把IList 转成 DataTable 
        /// </summary> 
        /// <param name="list"> 要转换的 IList </param> 
        /// <returns> 返回转换完成后的 DataTable </returns> 
        public static DataTable ToDataTable(IList list)
        {
            // An empty list returns a table with no columns and no rows.
            DataTable result = new DataTable();
            if (list.Count > 0)
            {
                // The column set comes from the first element's runtime type, and every later
                // element is read with these same PropertyInfo objects, so all elements are
                // expected to share that type's properties.
                PropertyInfo[] propertys = list[0].GetType().GetProperties();
                PropertyInfo[] arrayPropertyInfo = propertys;
                int i = 0;
                
                while (i < arrayPropertyInfo.Length)
                {
                    PropertyInfo propertyInfo = arrayPropertyInfo[i];
                    // A nullable property becomes a column of its underlying type, e.g. an int? Id
                    // property gives an Int32 column named Id, so null values are stored in a
                    // column of that underlying type.
                    result.Columns.Add(propertyInfo.Name, Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType);
                    i++;
                }

                int j = 0;
                while (j < list.Count)
                {
                    ArrayList tempList = new ArrayList();
                    
                    PropertyInfo[] arrayPropertyInfo2 = propertys;
                    int k = 0;
                    
                    while (k < arrayPropertyInfo2.Length)
                    {
                        PropertyInfo propertyInfo2 = arrayPropertyInfo2[k];
                        // Values are added in property order, which matches the column order
                        // created above, so position k in the array lands in column k.
                        object objValue = propertyInfo2.GetValue(list[j], null);
                        int h = tempList.Add(objValue);
                        k++;
                    }
                    object[] arrValue = tempList.ToArray();
                    // Passing true accepts the changes, so loaded rows are left in the Unchanged
                    // state rather than Added.
                    result.LoadDataRow(arrValue, true);
                    j++;
                }
            }

            return result;
        }

        public object jsonToObject(string json, Type type)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject(json, type);
        }

        public string toJson(object obj)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
        }

        /// <summary>The service's own text table is not shipped with this build.</summary>
        public string Language(string key)
        {
            throw new NotSupportedException("The service's language string table (" + key + ") is not shipped with this build.");
        }
        [WebMethod(Description = "提交单据配送数据"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string SubmitDispatchBill(string BelratorValue)
        {
            Model.JsonClass.DispatchBill DispatchBill = (Model.JsonClass.DispatchBill)jsonToObject(BelratorValue, typeof(Model.JsonClass.DispatchBill));
            // A mismatched CodeWord returns an empty string rather than a JSON body, so the client
            // sees no error detail.
            if (!CodeWordCheck.getHardWare(DispatchBill.DbName).Equals(DispatchBill.CodeWord))
            {
                return "";
            }
			else{
				BLL.Interface.SubmitBill bll = new BLL.Interface.SubmitBill();
				return toJson(bll.SubmitDispatchBill(DispatchBill.EditionName, DispatchBill.DbName,DispatchBill.LoginID,DispatchBill.LoginName, DispatchBill.BillType, DispatchBill.BillID, DispatchBill.BTypeID, DispatchBill.BillDate, DispatchBill.BillCode, DispatchBill.Address, DispatchBill.Longitude, DispatchBill.Latitude, DispatchBill.Comment));
			}
        }
		
		[WebMethod(Description = "单据过账"), ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string GraspBillDlyAccount(string BelratorValue)
        {
			// The reply object is created before the try so that every failure path below can
			// still fill and serialize it.
			BLL.Interface.BillPosting.GraspBillDlyAccount msg=new BLL.Interface.BillPosting.GraspBillDlyAccount();
			
			try{
				BLL.Interface.BillPosting bllInPosting = new BLL.Interface.BillPosting();
				Model.JsonClass.GraspBillDlyAccountObject GraspBillDlyAccount = (Model.JsonClass.GraspBillDlyAccountObject)jsonToObject(BelratorValue, typeof(Model.JsonClass.GraspBillDlyAccountObject));
				// As in SubmitDispatchBill, a CodeWord mismatch returns an empty string instead of
				// a JSON reply.
				if (!CodeWordCheck.getHardWare(GraspBillDlyAccount.DbName).Equals(GraspBillDlyAccount.CodeWord))
				{
					return "";
				}
				DataTable dt=bllInPosting.Posting(GraspBillDlyAccount.DbName,GraspBillDlyAccount.BillID, GraspBillDlyAccount.EditionName);
				if(dt.Rows.Count>0){
					try{
						// The first row's last three columns are read by position from the end:
						// with five columns, index 2 is the message type, index 3 the status flag
						// and index 4 the detail.
						string message=dt.Rows[0][dt.Rows[0].ItemArray.Length-2].ToString();
						// Only the flag "1" maps to Success "1"; any other value maps to "100"
						// with the same type and detail copied through.
						if(message.Equals("1"))
						{
							msg.Success="1";
							msg.MsgType=dt.Rows[0][dt.Rows[0].ItemArray.Length-3].ToString();
							msg.Detail=dt.Rows[0][dt.Rows[0].ItemArray.Length-1].ToString();
							return toJson(msg);							
						}else{
							msg.Success="100";
							msg.MsgType=dt.Rows[0][dt.Rows[0].ItemArray.Length-3].ToString();
							
							msg.Detail=dt.Rows[0][dt.Rows[0].ItemArray.Length-1].ToString();
							return toJson(msg);	
						}
					}catch
					{
						// Reached when reading or converting the first row's trailing columns
						// throws.
						msg.Success="100";
						msg.MsgType="数据类型错误";
						msg.Detail="数据类型错误";
						return toJson(msg);	
					}
				}else{
					// An empty result table is reported as failure code "100".
					msg.Success="100";
					msg.MsgType="数据类型错误";
					
					msg.Detail="输入数据错误或者本系统没有此类型数据";
					
					return toJson(msg);	
				}
			}catch (Exception )
			{
				// Catches failures from deserialization, the CodeWord check or Posting, so the
				// client always gets a "100" reply instead of a fault.
				msg.Success="100";
				msg.MsgType="数据类型错误";
				
				msg.Detail="输入数据错误或者本系统没有此类型数据";
				
				return toJson(msg);	
			}
        }
    }
    
}
