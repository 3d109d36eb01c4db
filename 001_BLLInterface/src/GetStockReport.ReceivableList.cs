/*
 * Fetches a receivable list from a backend chosen by EditionName, pages it 20 rows at a time and
 * returns each row as a BTypeDetailReport whose fields are DES-encrypted strings. Columns the
 * backend may leave out are added first, so that the per-row lookups by name do not throw.
 * CountNub selects the page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Model;
using System.Data.SqlClient;
using DBUtility.PhoneInterface;
using Newtonsoft.Json;
using System.Data.SqlTypes;

namespace BLL.Interface
{
    public partial class GetStockReport : BaseInterfaceBLL
    {
        public List<BTypeDetailReport> GetReceivableList(string EditionName, string STypeID_, string BeginDate, string EndDate, string BTypeID_, string CountNub, string DbName)
        {
            BasePhoneInterface b = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();
            List<BTypeDetailReport> list = new List<BTypeDetailReport>();

            // The shape of the table depends on the backend variant returned for EditionName.
            dt = b.GetReceivableList(DbName, STypeID_, BeginDate, EndDate, BTypeID_);

            // Columns added here are empty, so every row reads DBNull for them and the encrypted
            // value is built from an empty string.
            if (!dt.Columns.Contains("order10")) { dt.Columns.Add("order10", typeof(decimal)); }
            if (!dt.Columns.Contains("C_Number")) { dt.Columns.Add("C_Number", typeof(decimal)); }
            if (!dt.Columns.Contains("order8")) { dt.Columns.Add("order8", typeof(decimal)); }
            if (!dt.Columns.Contains("order7")) { dt.Columns.Add("order7", typeof(decimal)); }
            if (!dt.Columns.Contains("order6")) { dt.Columns.Add("order6", typeof(decimal)); }
            if (!dt.Columns.Contains("LimitMoney")) { dt.Columns.Add("LimitMoney", typeof(decimal)); }
            if (!dt.Columns.Contains("order4")) { dt.Columns.Add("order4", typeof(decimal)); }
            if (!dt.Columns.Contains("order3")) { dt.Columns.Add("order3", typeof(decimal)); }
            if (!dt.Columns.Contains("BillType")) { dt.Columns.Add("BillType", typeof(decimal)); }
            int count = dt.Rows.Count;//总数
            // A null CountNub converts to 0; non-numeric text throws.
            int CountNub_Int = Convert.ToInt32(CountNub);
            int start = 0;//开始行数
            int end;//结束行数
            // CountNub 0 and 1 both give rows 0 to 19.
            if (CountNub_Int == 0)//分页请求
            {
                start = 0;
                end = 20;
            }
            else
            {
                // With CountNub 3, start = 40 and end = 60.
                start = 20 * (CountNub_Int - 1);
                end = 20 * CountNub_Int;
            }
            // With 45 rows, page 4 starts at 60 and returns null. When start equals count, for
            // example 40 rows on page 3, the method returns an empty list instead.
            if (start > count)
            {
                return null;
            }
            // Clamping turns 40..60 into 40..45, so the last page can be short.
            if (end > count)
            {
                end = count;
            }
            for (int i = start; i < end; i++)
            {
                // BillType is encrypted before it is passed to GetBillType with EditionName. Every
                // other field is only encrypted.
                list.Add(new BTypeDetailReport { BillNumberId = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["BillNumberId"].ToString()), BillDate = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["BillDate"].ToString()), UserCode = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["UserCode"].ToString()), FullName = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["FullName"].ToString()), BillCode = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["BillCode"].ToString()), BillType = DBUtility.Billtype.GetBillType(EditionName, DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["BillType"].ToString())), BillName = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["BillName"].ToString()), Comment = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["Comment"].ToString()), BtypeId = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["BtypeId"].ToString()), Addtotal = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["C_Number"].ToString()), Naddtotal = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["TaxPrice"].ToString()), Rectotal = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["LimitMoney"].ToString()), Nystotal = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["order10"].ToString()), Rate = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["order8"].ToString()), RedWord = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["order7"].ToString()), Cfullname = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["order6"].ToString()), BeforeData = DBUtility.String.DESEncrypt.EncryptString(dt.Rows[i]["order4"].ToString()) });
            }

            return list;
        }
    }
}
