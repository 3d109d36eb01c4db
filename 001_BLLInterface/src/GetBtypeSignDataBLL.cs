/*
 * Fetches sign-in records for one edition's database through the phone-interface layer and returns
 * one ten-row page of them as flat string objects. The whole result set is loaded first, then
 * sliced by page number in memory, and each row is copied column by column into a GetTableByDataa.
 */
using System;

using System.Collections.Generic;








using System.Data;

namespace BLL.Interface
{
    public class GetBtypeSignDataBLL
    {
        /// <summary>
        /// CountNub is the 1-based page number and must parse as an integer, or Convert.ToInt32
        /// throws.
        /// </summary>
        public List<GetTableByDataa> GetTableByData(string DbName, string EditionName, string starttime, string endtime, string EtypeId, string BtypeId, string CountNub, string loginid)
        {
            List<GetTableByDataa> Data = new List<GetTableByDataa>();
            // The edition name picks which interface implementation runs the query; every matching
            // row comes back before any paging.
            System.Data.DataTable dt = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName).GetBtypeSignData(DbName, starttime, endtime, EtypeId, BtypeId, loginid);
            int PKk = dt.Rows.Count;
            int currpage = Convert.ToInt32(CountNub);
            int In, Out;
            if (currpage == 1)
            {
                In = 0; Out = 10;
            }
            else
            {
                // Example: page 3 gives In 20 and Out 30, so rows 20 to 29 are taken.
                In = 10 * (currpage - 1); Out = 10 * currpage;

            }
            // A start past the last row yields an empty list; a start equal to the row count also
            // yields an empty list, because the loop below never runs.
            if (In > PKk)
            { return Data; }
            else
            {
                if (Out > PKk)
                {
                    // With 23 rows, page 3 is clamped to Out 23, giving three rows.
                    Out = PKk;
                }
                for (int i = In; i < Out; i++)
                {
                    // StartTime reformats the Date column, and both times become "yyyy-MM-dd
                    // HH:mm", or stay empty when the column text is empty.
                    Data.Add(new GetTableByDataa()
                    {
                        Date = dt.Rows[i]["Date"].ToString(),
                        LodeName = dt.Rows[i]["LodeName"].ToString(),
                        BtypeName = dt.Rows[i]["BtypeName"].ToString(),
                        LoginName = dt.Rows[i]["LoginName"].ToString(),
                        StartTime = dt.Rows[i]["Date"].ToString() != "" ? Convert.ToDateTime(dt.Rows[i]["Date"].ToString()).ToString("yyyy-MM-dd HH:mm") : "",
                        EndTime = dt.Rows[i]["EndTime"].ToString() != "" ? Convert.ToDateTime(dt.Rows[i]["EndTime"].ToString()).ToString("yyyy-MM-dd HH:mm") : "",
                        LeaveAddress = dt.Rows[i]["LeaveAddress"].ToString(),
                        Mileage = dt.Rows[i]["Mileage"].ToString(),
                        DayMileage = dt.Rows[i]["DayMileage"].ToString(),
                        BetweenTime = dt.Rows[i]["BetweenTime"].ToString(),
                        LoadTime = dt.Rows[i]["LoadTime"].ToString(),
                        Address = dt.Rows[i]["Address"].ToString(),
                        BtypeId = dt.Rows[i]["BtypeId"].ToString(),
                        Longitude = dt.Rows[i]["Longitude"].ToString(),
                        Latitude = dt.Rows[i]["Latitude"].ToString(),
                        Distance = dt.Rows[i]["Distance"].ToString(),
                    });
                }
                return Data;
            }
        }
        /// <summary>
        /// Every field holds the row's column text as a string.
        /// </summary>
        public class GetTableByDataa
        {
            public string Date;
            public string LodeName;
            public string BtypeName;
            public string LoginName;
            public string StartTime;
            public string EndTime;
            public string BetweenTime;
            public string LoadTime;
            public string Address;
            public string Distance;
            public string Longitude;
            public string Latitude;
            public string BtypeId;
            public string LeaveAddress;
            public string Mileage;
            public string DayMileage;
           
        }
    }
}
