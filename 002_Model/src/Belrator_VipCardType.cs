/*
 * Holds one VIP card type record as eight string values, each kept in a private field and exposed
 * through a plain get/set property with no checks or conversion.
 */
namespace Model
{
     /// <summary>
    /// Belrator_VipCardType:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Belrator_VipCardType
    {
        /// <summary>
        /// Leaves every field at its initializer, so a new instance reads back empty strings, not
        /// null, from all eight properties until they are set.
        /// </summary>
        public Belrator_VipCardType()
        { }
        #region Model
        /// <summary>
        /// Each backing field starts as an empty string, but a setter can still store null because
        /// no property rejects it.
        /// </summary>
        private string _VipTypeID="";
        private string _VipCardName="";
        private string _DisType="";
        private string _DisName="";
        private string _PriceType="";
        private string _PriceName="";
        private string _VipCardJF="";
        private string _Comment="";
        /// <summary>
        /// The setter and getter pass the value straight through, so a read returns exactly the
        /// last value assigned.
        /// </summary>
        public string VipTypeID
        {
            set { _VipTypeID = value; }
            get { return _VipTypeID; }
        }
        public string VipCardName
        {
            set { _VipCardName = value; }
            get { return _VipCardName; }
        }
        public string DisType
        {
            set { _DisType = value; }
            get { return _DisType; }
        }
        public string DisName
        {
            set { _DisName = value; }
            get { return _DisName; }
        }
        public string PriceType
        {
            set { _PriceType = value; }
            get { return _PriceType; }
        }
        public string PriceName
        {
            set { _PriceName = value; }
            get { return _PriceName; }
        }
        public string VipCardJF
        {
            set { _VipCardJF = value; }
            get { return _VipCardJF; }
        }
        public string Comment
        {
            set { _Comment = value; }
            get { return _Comment; }
        }
        #endregion Model

    }
}
