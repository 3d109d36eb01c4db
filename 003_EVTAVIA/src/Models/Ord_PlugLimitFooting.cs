/*
 * Maps each row of the dbo.Ord_PlugLimitFooting table to an object through LINQ to SQL attributes,
 * so a DataContext can query, insert and update rows as instances of this class. Each column
 * property reads and writes the private field named in its Storage setting, and each setter stores
 * a value only when it differs from the current one.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace EVTAVIA.Models
{
    [Table(Name = "dbo.Ord_PlugLimitFooting")]
    public class Ord_PlugLimitFooting
    {
        private int _Id;

        private int _plugid;

        private int _LimitId;

        private string _EtypeId;

        private int _Lim;

        public Ord_PlugLimitFooting()
        {

        }


        /// <summary>
        /// The database assigns Id as an identity, so a value set before an insert is not stored.
        /// AutoSync.Always makes LINQ to SQL read the generated value back after inserts and
        /// updates.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "Int NOT NULL IDENTITY", AutoSync = AutoSync.Always, Storage = "_Id")]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    this._Id = value;
                }
            }
        }

        
        [Column(DbType = "Int NOT NULL", Storage = "_plugid")]
        public int plugid
        {
            get
            {
                return this._plugid;
            }
            set
            {
                if ((this._plugid != value))
                {
                    this._plugid = value;
                }
            }
        }
        
        
        [Column(DbType = "Int NOT NULL", Storage = "_LimitId")]
        public int LimitId
        {
            get
            {
                return this._LimitId;
            }
            set
            {
                if ((this._LimitId != value))
                {
                    this._LimitId = value;
                }
            }
        }
        
        
        /// <summary>
        /// EtypeId starts as null from the empty constructor, but the column is NOT NULL and
        /// CanBeNull is false, so it must be set before a row is inserted. The != in the setter
        /// compares string contents, not references.
        /// </summary>
        [Column(DbType = "VarChar(50) NOT NULL", Storage = "_EtypeId", CanBeNull = false)]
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
        
        [Column(DbType = "Int NOT NULL", Storage = "_Lim")]
        public int Lim
        {
            get
            {
                return this._Lim;
            }
            set
            {
                if ((this._Lim != value))
                {
                    this._Lim = value;
                }
            }
        }
    }
}
