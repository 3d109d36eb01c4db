/*
 * Imports System only for the DateTime type of Time. Plan and Daily share their string fields, and
 * Daily adds the int Nub and a PlanTime string. Both keep Time as a DateTime, which holds
 * DateTime.MinValue until set.
 */
using System;

namespace Model
{
    /// <summary>
    /// Plan:实体类 (table Belrator_Plan)
    /// </summary>
    public class Plan
    {
        public string Content { get; set; }
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        public string Theme { get; set; }
        public DateTime Time { get; set; }
        public string obligate { get; set; }
        public string obligate1 { get; set; }
    }

    /// <summary>
    /// Daily:实体类 (table Belrator_Daily)
    /// </summary>
    public class Daily
    {
        public int Nub { get; set; }
        public string Content { get; set; }
        public string CustomerID { get; set; }
        public string CustomerName { get; set; }
        public string DepartmentID { get; set; }
        public string DepartmentName { get; set; }
        public string EmployeeID { get; set; }
        public string EmployeeName { get; set; }
        /// <summary>
        /// A string, unlike the DateTime Time beside it, so its content is not checked as a date.
        /// </summary>
        public string PlanTime { get; set; }
        public string Theme { get; set; }
        public DateTime Time { get; set; }
        public string obligate { get; set; }
        public string obligate1 { get; set; }
    }
}
