/*
 * Fetches a sales report as a DataTable from a phone interface chosen by edition name, then copies
 * its ATypeID, SonNum, ParID, FullName and Total columns into a list of all-string objects.
 * GetBossReportList is the row shape and GetBossReportListBLL does the fetch and mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Newtonsoft.Json;
using Model;
using DBUtility.PhoneInterface;


namespace BLL.Interface
{
    #region 老板首页主界面底部门店营业报表

    /// <summary>
    /// Each property holds the text of the table column with the same name, so numeric totals
    /// arrive as strings.
    /// </summary>
    public class GetBossReportList
    {
        public string ATypeID { get; set; }
        public string SonNum { get; set; }
        public string ParID { get; set; }
        public string FullName { get; set; }
        public string Total { get; set; }
    }


    public class GetBossReportListBLL
    {
        public List <GetBossReportList> GetBossReportList(string EditionName, string DbName, string LoginID, string STypeID_, string BeginDate, string EndDate, string UserID)
        {
            List<GetBossReportList> GetBossReportList_List = new List<GetBossReportList>();

            // The edition name decides which BasePhoneInterface implementation runs the query for
            // the given database and date range.
            BasePhoneInterface beb = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt_GetBossReportList = beb.GetBossReportList(DbName, LoginID, STypeID_, BeginDate, EndDate, UserID);
            if (dt_GetBossReportList != null)
            {
                if (dt_GetBossReportList.Columns.Contains("ATypeID".ToString()) == true)
                {
                    dt_GetBossReportList.Columns["ATypeID".ToString()].DataType = typeof(string);
                }

                if (dt_GetBossReportList != null && dt_GetBossReportList.Rows.Count >0)
                {
                    for (int i = 0; i < dt_GetBossReportList.Rows.Count; i++)
                    {
                        // ToString turns a DBNull value into an empty string rather than null.
                        GetBossReportList_List.Add(new GetBossReportList
                        {
                            ATypeID = dt_GetBossReportList.Rows[i]["ATypeID"].ToString(),
                            SonNum = dt_GetBossReportList.Rows[i]["SonNum"].ToString(),
                            ParID = dt_GetBossReportList.Rows[i]["ParID"].ToString(),
                            FullName = dt_GetBossReportList.Rows[i]["FullName"].ToString(),
                            Total = dt_GetBossReportList.Rows[i]["Total"].ToString()
                        });
                    }
                }
            }
            // A null or row-less table yields an empty list, never null.
            return GetBossReportList_List;
        }
    }

    #endregion
}
