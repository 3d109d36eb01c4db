/*
 * Maps rows of the dbo.SType_UserConfig table onto objects through LINQ to SQL attributes, with
 * each column exposed as a property over a private backing field. The setters write the field only
 * when the new value differs, and they raise no change notifications.
 */
namespace EVTAVIA
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System;
	using System.Linq.Expressions;

	/// <summary>
	/// The TableAttribute binds this class to dbo.SType_UserConfig, so a DataContext can query it
	/// as a table of this type.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SType_UserConfig")]
	public class SType_UserConfig
	{
		
		private int _ConfigNo;
		
		private string _StypeId;
		
		private string _Value;
		
		private string _EtypeId;
		
		private System.Nullable<int> _SFYear;
		
		private System.Nullable<int> _SFPeriod;
		
		private System.Nullable<System.DateTime> _LastCostComputeDate;
		public SType_UserConfig()
		{
		}
		
		/// <summary>
		/// Storage names the private field, so LINQ to SQL fills _ConfigNo directly when it loads a
		/// row instead of calling the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfigNo", DbType="Int NOT NULL")]
		public int ConfigNo
		{
			get
			{
				return this._ConfigNo;
			}
			set
			{
				if ((this._ConfigNo != value))
				{
					this._ConfigNo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StypeId", DbType="VarChar(50)")]
		public string StypeId
		{
			get
			{
				return this._StypeId;
			}
			set
			{
				if ((this._StypeId != value))
				{
					this._StypeId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="VarChar(50)")]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this._Value = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EtypeId", DbType="VarChar(50)")]
		public string EtypeId
		{
			get
			{
				return this._EtypeId;
			}
			set
			{
				if ((this._EtypeId != value))
				{
					this._EtypeId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SFYear", DbType="Int")]
		public System.Nullable<int> SFYear
		{
			get
			{
				return this._SFYear;
			}
			set
			{
				// Nullable comparison is lifted, so null against null counts as equal and skips
				// the write, while null against 5 counts as different.
				if ((this._SFYear != value))
				{
					this._SFYear = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SFPeriod", DbType="Int")]
		public System.Nullable<int> SFPeriod
		{
			get
			{
				return this._SFPeriod;
			}
			set
			{
				if ((this._SFPeriod != value))
				{
					this._SFPeriod = value;
				}
			}
		}
		
		/// <summary>
		/// With no setter, callers cannot assign this property; its value arrives only through the
		/// _LastCostComputeDate storage field when a row is loaded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastCostComputeDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastCostComputeDate
		{
			get
			{
				return this._LastCostComputeDate;
			}
		}
	}
}
