/*
 * Maps rows of the dbo.Belrator_UserPriceLimit table onto plain objects for LINQ to SQL, with four
 * string columns. Each Column attribute names a private field as Storage, so the data context
 * reads and fills those fields directly rather than going through the property setters.
 */
using System.Data.Linq.Mapping;
using System.Data.Linq;


namespace EVTAVIA.Models
{
    [Table(Name = "dbo.Belrator_UserPriceLimit")]
    public class Belrator_UserPriceLimit
    {

        private string _loginid;

        private string _PriceType;

        private string _xiwamaxtime;

        private string _FullName;

        /// <summary>
        /// LINQ to SQL needs this parameterless constructor to create instances when it turns query
        /// results into objects.
        /// </summary>
        public Belrator_UserPriceLimit()
        {
        }

        [Column(DbType = "NVarChar(150)", Storage = "_loginid")]
        public string loginid
        {
            get
            {
                return this._loginid;
            }
            set
            {
                // The assignment is skipped when the value is unchanged. No change notification is
                // raised, so skipping it has no other effect.
                if ((this._loginid != value))
                {
                    this._loginid = value;
                }
            }
        }

        [Column(DbType = "NVarChar(150)", Storage = "_PriceType")]
        public string PriceType
        {
            get
            {
                return this._PriceType;
            }
            set
            {
                if ((this._PriceType != value))
                {
                    this._PriceType = value;
                }
            }
        }

        /// <summary>
        /// This column is declared as VarChar, unlike the NVarChar columns above, and is exposed as
        /// a string with no parsing.
        /// </summary>
        [Column(DbType = "VarChar(100)", Storage = "_xiwamaxtime")]
        public string xiwamaxtime
        {
            get
            {
                return this._xiwamaxtime;
            }
            set
            {
                if ((this._xiwamaxtime != value))
                {
                    this._xiwamaxtime = value;
                }
            }
        }

        /// <summary>
        /// This follows the same pattern as the other columns, and a null value maps to SQL NULL.
        /// </summary>
        [Column(DbType = "VarChar(100)", Storage = "_FullName")]
        public string FullName
        {
            get
            {
                return this._FullName;
            }
            set
            {
                if ((this._FullName != value))
                {
                    this._FullName = value;
                }
            }
        }

    }
}
