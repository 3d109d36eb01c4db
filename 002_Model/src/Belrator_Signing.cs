/*
 * String-only entities for one sign record and for per-employee sign counts; coordinates, mileage
 * and times are all text.
 */
namespace Model
{
    /// <summary>
    /// Belrator_Signing:实体类 (table Belrator_Signing, one sign-in or sign-out)
    /// </summary>
    public class Belrator_Signing
    {
        /// <summary>
        /// latitude and longitude are lowercase here, while Model.JsonClass.DispatchBill uses
        /// Latitude and Longitude, so a case-sensitive mapping by name will not match them.
        /// </summary>
        public string Accuracy { get; set; }
        public string Address { get; set; }
        public string BetweenTime { get; set; }
        public string BtypeId { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// DayMileage and Mileage are separate strings, and nothing here keeps one in step with the
        /// other.
        /// </summary>
        public string DayMileage { get; set; }
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public string LoadTime { get; set; }
        public string Lodeid { get; set; }
        public string Mileage { get; set; }
        public string OnLinetype { get; set; }
        public string QianType { get; set; }
        public string Time { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string obligate { get; set; }
        public string obligate1 { get; set; }
        public string obligate2 { get; set; }
        public string obligate3 { get; set; }
    }

    /// <summary>
    /// Belrator_SignCount:实体类 (table Belrator_SignCount, sign-ins per employee and day)
    /// </summary>
    public class Belrator_SignCount
    {
        /// <summary>
        /// All six properties also exist with the same names on Belrator_Signing, so a count row
        /// can be filled from a sign row by name.
        /// </summary>
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public string Time { get; set; }
        public string obligate { get; set; }
    }
}
