/*
 * Business-layer facade for sign-in and visit records. Every public method except DataTableToList
 * asks PhoneInterfaceManger.getPhoneInterfaceVersion for a BasePhoneInterface using EditionName,
 * then forwards its other arguments to the same-named method on it. The edition string therefore
 * decides which data-access implementation serves each call. The class holds no fields, so calls
 * need no set order and each one looks the implementation up again. List results are mapped to
 * Model.Belrator_Signing through DataTableToList, and GetBtypeLastSign maps a single row into the
 * nested BtypeLastSign type.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DBUtility.PhoneInterface;
using Model;
namespace BLL.Interface
{
	public partial class Belrator_Signing
	{
		public Belrator_Signing()
		{}

		/// <summary>
		/// Only the first table of the returned DataSet is mapped; any further tables are ignored.
		/// strWhere is passed to the data layer untouched.
		/// </summary>
		public List<Model.Belrator_Signing> BelratorSigningGetList(string EditionName, string DbName,string strWhere)
		{
			BasePhoneInterface dal=PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			DataSet ds=dal.BelratorSigningGetList(DbName, strWhere);
			return DataTableToList(ds.Tables[0]);
		}
		
        /// <summary>
        /// Same mapping as BelratorSigningGetList, with SignType forwarded as an extra argument
        /// after strWhere.
        /// </summary>
        public List<Model.Belrator_Signing> GetListBySignType(string EditionName, string DbName, string strWhere, string SignType)
        {
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataSet ds = dal.GetListBySignType( DbName, strWhere, SignType);
            return DataTableToList(ds.Tables[0]);
        }

		/// <summary>
		/// The returned int comes straight from the data layer for the given employee, time and
		/// SomeID, with no checks added here.
		/// </summary>
		public int GetMaxId(string EditionName, string DbName, string EmployeeID, string Time, string SomeID)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.GetMaxId(DbName, EmployeeID,Time,SomeID);
		}

		public bool BelratorSignCountUpdate(string EditionName, string DbName, string EmployeeID, string Time, string obligate)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.BelratorSignCountUpdate(DbName, EmployeeID,Time,obligate);
		}

		public int Belrator_SignCountAdd(string EditionName, string DbName, Model.Belrator_SignCount model)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.Belrator_SignCountAdd(DbName, model);
		}

		public bool BelratorSignCountExists(string EditionName, string DbName, Model.Belrator_SignCount model)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.BelratorSignCountExists(DbName, model);
		}

		public bool TodayExists(string EditionName, string DbName, Model.Belrator_Signing Signing)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.TodayExists(DbName, Signing);
		}

		/// <summary>
		/// The arguments reach the data layer in the same order as here, with EditionName removed.
		/// </summary>
		public bool AddBtypeSign(string EditionName, string DbName, string EtypeId, string BtypeId, string BetweenTime, string LeaveAddress)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.AddBtypeSign(DbName, EtypeId, BtypeId, BetweenTime, LeaveAddress);
		}

		public string GetBetweenTime(string EditionName, string DbName, Model.Belrator_Signing model)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.GetBetweenTime(DbName, model);
		}

		/// <summary>
		/// LoginID is the first parameter here and stays first in the data-layer call, ahead of
		/// DbName.
		/// </summary>
		public int BelratorSigningAdd(string LoginID, string EditionName, string DbName, Model.Belrator_Signing model)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.BelratorSigningAdd(LoginID, DbName, model);
		}

        public string GetLoadTime(string EditionName, string DbName, Model.Belrator_Signing model)
        {
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            return dal.GetLoadTime(DbName, model);
        }

        public bool TodayendtimeExists(string EditionName, string DbName, Model.Belrator_Signing model)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.TodayendtimeExists(DbName, model);
		}

		public string[] GetDstance(string EditionName, string DbName, Model.Belrator_Signing model)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.GetDstance(DbName, model);
		}

		/// <summary>
		/// Unlike most methods here, btypeid comes first and EditionName sits in the middle. The
		/// data layer receives btypeid, DbName, BeginDate, EndDate, LoginID, UserID in that order.
		/// </summary>
		public DataTable GetSignTotalDatadal(string btypeid, string DbName, string EditionName, string BeginDate, string EndDate, string LoginID,string UserID)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.GetSignTotalDatadal(btypeid, DbName, BeginDate, EndDate,LoginID,UserID);
		}

		/// <summary>
		/// The parameters arrive as visitDate then btypeid, but they are passed on as btypeid then
		/// visitDate. Callers must follow this signature, not the data-layer one.
		/// </summary>
		public bool updateVisitDate(string DbName, string EditionName, string visitDate, string btypeid)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.updateVisitDate(DbName, btypeid, visitDate);
		}

		/// <summary>
		/// Only row 0 of the first table is read; if the query returns three rows, the other two
		/// are dropped. With no rows, a new BtypeLastSign is returned whose properties are all
		/// null, not an empty result or an exception.
		/// </summary>
		public BtypeLastSign GetBtypeLastSign(string EditionName, string DbName, string sqlstr, string SignType)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			DataTable dt = dal.GetBtypeLastSign(DbName, sqlstr, SignType).Tables[0];
			if (dt.Rows.Count > 0)
			{
				BtypeLastSign EntityObj = new BtypeLastSign();
				// The column "Type" fills QianType; every other property takes the column with its
				// own name. DBNull values become empty strings through ToString, so a null column
				// reads "" while the no-row case leaves null. A column missing from the table
				// makes the DataRow indexer throw. obligate2 has no column read and stays null.
				EntityObj.QianType = dt.Rows[0]["Type"].ToString();
				EntityObj.LodeID = dt.Rows[0]["LodeID"].ToString();
				EntityObj.LoadTime = dt.Rows[0]["LoadTime"].ToString();
				EntityObj.BetweenTime = dt.Rows[0]["BetweenTime"].ToString();
				EntityObj.Mileage = dt.Rows[0]["Mileage"].ToString();
				EntityObj.OnLineType = dt.Rows[0]["OnLineType"].ToString();
				EntityObj.EmployeeID = dt.Rows[0]["EmployeeID"].ToString();
				EntityObj.BtypeName = dt.Rows[0]["BtypeName"].ToString();
				EntityObj.DepartmentID = dt.Rows[0]["DepartmentID"].ToString();
				EntityObj.DepartmentName = dt.Rows[0]["DepartmentName"].ToString();
				EntityObj.Time = dt.Rows[0]["Time"].ToString();
				EntityObj.longitude = dt.Rows[0]["longitude"].ToString();
				EntityObj.latitude = dt.Rows[0]["latitude"].ToString();
				EntityObj.Address = dt.Rows[0]["Address"].ToString();
				EntityObj.Accuracy = dt.Rows[0]["Accuracy"].ToString();
				EntityObj.Comment = dt.Rows[0]["Comment"].ToString();
				EntityObj.EndTime = dt.Rows[0]["EndTime"].ToString();
				EntityObj.LeaveAddress = dt.Rows[0]["LeaveAddress"].ToString();
				EntityObj.obligate = dt.Rows[0]["obligate"].ToString();
				EntityObj.obligate1 = dt.Rows[0]["obligate1"].ToString();
				EntityObj.obligate3 = dt.Rows[0]["obligate3"].ToString();
				EntityObj.BtypeID = dt.Rows[0]["BtypeID"].ToString();
				return EntityObj;
			}
			else
			{
				return new BtypeLastSign();
			}
		}

		/// <summary>
		/// DbName comes before EditionName here, as in the methods below it. The three image
		/// strings and the model go to the data layer unchanged, and its string result is returned
		/// as is.
		/// </summary>
		public string SaveSignImage(string DbName, string EditionName, string Image1, string Image2, string Image3, Model.Belrator_Signing model)
		{
			BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
			return dal.SaveSignImage(DbName, Image1,Image2,Image3,model);
		}

		public bool CompleteVisit(string DbName, string EditionName, string SignID, string LoginID, string BTypeID, string LodeID)
        {
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            return dal.CompleteVisit(DbName, SignID, LoginID, BTypeID, LodeID);
        }

        public bool SigOutVisit(string DbName, string EditionName, string LoginID, string BTypeID, string LodeID)
        {
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            return dal.SigOutVisit(DbName, LoginID, BTypeID, LodeID);
        }

        /// <summary>
        /// The call returns nothing, so callers get no sign of whether the data layer applied the
        /// update.
        /// </summary>
        public void SelectBtypeAddress(string DbName, string EditionName, string BtypeID, string Longitude, string Latitude, string Address)
        {
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            dal.SelectBtypeAddress(DbName, BtypeID, Longitude, Latitude, Address);
        }

        /// <summary>
        /// This method is shared by both list methods. Row-to-property mapping is left to
        /// CommonManager.DataTableToList, so column names must match what that helper expects for
        /// Model.Belrator_Signing.
        /// </summary>
        public List<Model.Belrator_Signing> DataTableToList(DataTable dt)
        {
            return CommonManager.DataTableToList<Model.Belrator_Signing>(dt);
        }

        /// <summary>
        /// A flat holder for the last sign record of a BtypeID, filled only by GetBtypeLastSign.
        /// Every property is a string, so times, coordinates, Mileage and Accuracy keep their text
        /// form and callers must parse them.
        /// </summary>
        public class BtypeLastSign
		{
			public BtypeLastSign()
			{
			}

			public string QianType { get; set; }
			public string LodeID { get; set; }
			public string LoadTime { get; set; }
			public string BetweenTime { get; set; }
			public string Mileage { get; set; }
			public string OnLineType { get; set; }
			public string EmployeeID { get; set; }
			public string BtypeName { get; set; }
			public string DepartmentID { get; set; }
			public string DepartmentName { get; set; }
			public string Time { get; set; }
			public string longitude { get; set; }
			public string latitude { get; set; }
			public string Address { get; set; }
			public string Accuracy { get; set; }
			public string Comment { get; set; }
			public string EndTime { get; set; }
			public string LeaveAddress { get; set; }
			public string obligate { get; set; }
			public string obligate1 { get; set; }
			public string obligate2 { get; set; }
			public string obligate3 { get; set; }
			public string BtypeID { get; set; }
		}
	}
}
