/*
 * Maps one row of the dbo.OM_BackOrderDetail table to an object that LINQ to SQL can load, track
 * and save. Each public property stores its value in a private field named by its Column
 * attribute. Every setter follows the same path: compare the new value with the field, and only
 * when they differ raise PropertyChanging, write the field, then raise PropertyChanged with the
 * property's name. Assigning a value equal to the current one does nothing, so no change is
 * recorded for it.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Sql;
using System.Data.SqlTypes;
using System.ComponentModel;

namespace EVTAVIA.Models
{
	/// <summary>
	/// The Table attribute binds the class to dbo.OM_BackOrderDetail, and each Column attribute
	/// below binds one property to a column of that table; SQL types and nullability come from the
	/// DbType strings.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.OM_BackOrderDetail")]
	public class OM_BackOrderDetail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// A single static instance is shared by every object and every setter, so raising
		/// PropertyChanging allocates nothing. Because its property name is empty, a
		/// PropertyChanging handler cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ID;
		
		/// <summary>
		/// Decimal(18,0) holds whole numbers only, unlike the Decimal(24,10) columns below.
		/// </summary>
		private System.Nullable<decimal> _billNumberID;
		
		private string _ptypeid;
		
		private System.Nullable<decimal> _qty;
		
		private System.Nullable<decimal> _price;
		
		private System.Nullable<decimal> _total;
		
		private System.Nullable<decimal> _taxprice;
		
		private System.Nullable<decimal> _tax;
		
		private string _comment;
		
		private System.Nullable<decimal> _Discount;
		
		private System.Nullable<decimal> _DiscountPrice;
		
		private System.Nullable<decimal> _SaleTotal;
		
		private System.Nullable<int> _UnitID;
		
		private System.Nullable<long> _ItemID;
		
		private System.Nullable<int> _IsCombined;
		
		private System.Nullable<decimal> _ReachQty;
		
		private System.Nullable<decimal> _ConfirmQty;
		
		private System.Nullable<decimal> _StopQty;
		
		/// <summary>
		/// The field is a nullable byte mapped to TinyInt, so it holds null or 0 to 255.
		/// </summary>
		private System.Nullable<byte> _STATUS;
		
		private System.Nullable<int> _InventoryInfoId;
		
		/// <summary>
		/// This field and _OrderId are not nullable, so a newly built object holds 0 in both until
		/// they are assigned, and 0 is what gets written if they are never set.
		/// </summary>
		private int _OrderIndexId;
		
		private int _OrderId;
		
    
    /// <summary>
    /// Sets no fields, so a new instance starts with ID, OrderIndexId and OrderId at 0 and every
    /// nullable field and string at null.
    /// </summary>
    public OM_BackOrderDetail()
    {
    }
	
		/// <summary>
		/// The key is an identity column that the database fills in. Because AutoSync is OnInsert,
		/// the generated value is read back into _ID after the row is inserted and is applied
		/// through the storage field, not through this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ID
		{
			get
			{
				return this._ID;
			}
			set
			{
				// Skipping equal values keeps the change tracker from marking the entity as
				// modified when the same key is assigned again.
				if ((this._ID != value))
				{
					// PropertyChanging must be raised before the field is overwritten, so that a
					// listener such as the change tracker can still see the old value. Raising it
					// after the write would let that listener capture the new value in place of
					// the original.
					this.SendPropertyChanging();
					this._ID = value;
					this.SendPropertyChanged("ID");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_billNumberID", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> billNumberID
		{
			get
			{
				return this._billNumberID;
			}
			set
			{
				// This uses lifted nullable comparison: null against null counts as equal and
				// raises nothing, while null against any number counts as a change. Decimal
				// equality ignores scale, so assigning 5.00 when 5.0 is stored raises no events
				// and leaves 5.0 in the field.
				if ((this._billNumberID != value))
				{
					this.SendPropertyChanging();
					this._billNumberID = value;
					this.SendPropertyChanged("billNumberID");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ptypeid", DbType="VarChar(50)")]
		public string ptypeid
		{
			get
			{
				return this._ptypeid;
			}
			set
			{
				// String != compares by content, ordinally, so assigning an equal string from
				// another instance raises nothing, while a change in letter case alone counts as a
				// change.
				if ((this._ptypeid != value))
				{
					this.SendPropertyChanging();
					this._ptypeid = value;
					this.SendPropertyChanged("ptypeid");
				}
			}
		}
		

		/// <summary>
		/// Decimal(24,10) keeps ten digits after the point and up to fourteen before it. For
		/// example, 1234.5 is stored as 1234.5000000000.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qty", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> qty
		{
			get
			{
				return this._qty;
			}
			set
			{
				if ((this._qty != value))
				{
					this.SendPropertyChanging();
					this._qty = value;
					this.SendPropertyChanged("qty");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_price", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> price
		{
			get
			{
				return this._price;
			}
			set
			{
				if ((this._price != value))
				{
					this.SendPropertyChanging();
					this._price = value;
					this.SendPropertyChanged("price");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_total", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> total
		{
			get
			{
				return this._total;
			}
			set
			{
				if ((this._total != value))
				{
					this.SendPropertyChanging();
					this._total = value;
					this.SendPropertyChanged("total");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_taxprice", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> taxprice
		{
			get
			{
				return this._taxprice;
			}
			set
			{
				if ((this._taxprice != value))
				{
					this.SendPropertyChanging();
					this._taxprice = value;
					this.SendPropertyChanged("taxprice");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tax", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> tax
		{
			get
			{
				return this._tax;
			}
			set
			{
				if ((this._tax != value))
				{
					this.SendPropertyChanging();
					this._tax = value;
					this.SendPropertyChanged("tax");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_comment", DbType="VarChar(250)")]
		public string comment
		{
			get
			{
				return this._comment;
			}
			set
			{
				if ((this._comment != value))
				{
					this.SendPropertyChanging();
					this._comment = value;
					this.SendPropertyChanged("comment");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Discount", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> Discount
		{
			get
			{
				return this._Discount;
			}
			set
			{
				if ((this._Discount != value))
				{
					this.SendPropertyChanging();
					this._Discount = value;
					this.SendPropertyChanged("Discount");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DiscountPrice", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> DiscountPrice
		{
			get
			{
				return this._DiscountPrice;
			}
			set
			{
				if ((this._DiscountPrice != value))
				{
					this.SendPropertyChanging();
					this._DiscountPrice = value;
					this.SendPropertyChanged("DiscountPrice");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SaleTotal", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> SaleTotal
		{
			get
			{
				return this._SaleTotal;
			}
			set
			{
				if ((this._SaleTotal != value))
				{
					this.SendPropertyChanging();
					this._SaleTotal = value;
					this.SendPropertyChanged("SaleTotal");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UnitID", DbType="Int")]
		public System.Nullable<int> UnitID
		{
			get
			{
				return this._UnitID;
			}
			set
			{
				if ((this._UnitID != value))
				{
					this.SendPropertyChanging();
					this._UnitID = value;
					this.SendPropertyChanged("UnitID");
				}
			}
		}
		

		/// <summary>
		/// Unlike the other identifier-like columns, this one is a BigInt, so it holds a nullable
		/// long, not an int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ItemID", DbType="BigInt")]
		public System.Nullable<long> ItemID
		{
			get
			{
				return this._ItemID;
			}
			set
			{
				if ((this._ItemID != value))
				{
					this.SendPropertyChanging();
					this._ItemID = value;
					this.SendPropertyChanged("ItemID");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsCombined", DbType="Int")]
		public System.Nullable<int> IsCombined
		{
			get
			{
				return this._IsCombined;
			}
			set
			{
				if ((this._IsCombined != value))
				{
					this.SendPropertyChanging();
					this._IsCombined = value;
					this.SendPropertyChanged("IsCombined");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReachQty", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> ReachQty
		{
			get
			{
				return this._ReachQty;
			}
			set
			{
				if ((this._ReachQty != value))
				{
					this.SendPropertyChanging();
					this._ReachQty = value;
					this.SendPropertyChanged("ReachQty");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConfirmQty", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> ConfirmQty
		{
			get
			{
				return this._ConfirmQty;
			}
			set
			{
				if ((this._ConfirmQty != value))
				{
					this.SendPropertyChanging();
					this._ConfirmQty = value;
					this.SendPropertyChanged("ConfirmQty");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StopQty", DbType="Decimal(24,10)")]
		public System.Nullable<decimal> StopQty
		{
			get
			{
				return this._StopQty;
			}
			set
			{
				if ((this._StopQty != value))
				{
					this.SendPropertyChanging();
					this._StopQty = value;
					this.SendPropertyChanged("StopQty");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_STATUS", DbType="TinyInt")]
		public System.Nullable<byte> STATUS
		{
			get
			{
				return this._STATUS;
			}
			set
			{
				if ((this._STATUS != value))
				{
					this.SendPropertyChanging();
					this._STATUS = value;
					this.SendPropertyChanged("STATUS");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InventoryInfoId", DbType="Int")]
		public System.Nullable<int> InventoryInfoId
		{
			get
			{
				return this._InventoryInfoId;
			}
			set
			{
				if ((this._InventoryInfoId != value))
				{
					this.SendPropertyChanging();
					this._InventoryInfoId = value;
					this.SendPropertyChanged("InventoryInfoId");
				}
			}
		}
		

		/// <summary>
		/// Declared Int NOT NULL without a null-capable type, so every row must carry a value here,
		/// and an unassigned object supplies 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderIndexId", DbType="Int NOT NULL")]
		public int OrderIndexId
		{
			get
			{
				return this._OrderIndexId;
			}
			set
			{
				if ((this._OrderIndexId != value))
				{
					this.SendPropertyChanging();
					this._OrderIndexId = value;
					this.SendPropertyChanged("OrderIndexId");
				}
			}
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OrderId", DbType="Int NOT NULL")]
		public int OrderId
		{
			get
			{
				return this._OrderId;
			}
			set
			{
				if ((this._OrderId != value))
				{
					this.SendPropertyChanging();
					this._OrderId = value;
					this.SendPropertyChanged("OrderId");
				}
			}
		}
		
		/// <summary>
		/// Raised by SendPropertyChanging from every setter just before a field changes, always
		/// with the shared empty-name arguments.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised by SendPropertyChanged from every setter after a field has changed, naming the
		/// property that changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Does nothing when no handler is attached, so an object never attached to a tracker or a
		/// view changes its fields without raising any event. Being virtual, a subclass can replace
		/// how the event is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this allocates a fresh argument object on each call,
		/// because the property name differs per setter. With no subscriber attached, it returns
		/// without allocating anything.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
