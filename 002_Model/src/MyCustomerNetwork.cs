/*
 * Holds plain data for the customer network: a customer record, a note of one contact with a
 * customer, and a phone registered for push. Every value is a string with public get and set and
 * no checks, so flags such as Deleted and Isstop carry whatever text was put in them.
 */
namespace Model
{
    /// <summary>
    /// MyCustomerNetwork:实体类 (a customer of the customer network)
    /// </summary>
    public class MyCustomerNetwork
    {
        public string Address { get; set; }
        public string BillNumberID { get; set; }
        public string Comment { get; set; }
        public string CustomID { get; set; }
        public string CustomName { get; set; }
        public string Deleted { get; set; }
        public string Isstop { get; set; }
        public string Latitude { get; set; }
        public string LoginID { get; set; }
        public string LoginName { get; set; }
        /// <summary>
        /// Kept as text like Latitude, so any numeric use needs parsing first.
        /// </summary>
        public string Longitude { get; set; }
        public string Person { get; set; }
        public string Tel { get; set; }
        public string TypeName { get; set; }
    }

    /// <summary>
    /// MyCustomerCommunicate:实体类 (a talk with a customer)
    /// </summary>
    public class MyCustomerCommunicate
    {
        public string Content { get; set; }
        public string CusName { get; set; }
        public string Date { get; set; }
        public string LoginID { get; set; }
        public string Person { get; set; }
        public string Tel { get; set; }
    }

    /// <summary>
    /// Pigeon:实体类 (a phone bound to the push service)
    /// </summary>
    public class Pigeon
    {
        public string AccessId { get; set; }
        public string DeviceToken { get; set; }
        public string IMIE { get; set; }
        /// <summary>
        /// Spelled LoginId with a lower-case d, while the other two classes here use LoginID.
        /// </summary>
        public string LoginId { get; set; }
        public string LoginName { get; set; }
        public string Logindate { get; set; }
        public string SecretKey { get; set; }
        public string TAG { get; set; }
    }
}
