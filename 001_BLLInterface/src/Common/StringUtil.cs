using System;
using System.Linq.Expressions;

namespace BLL.Interface
{
    /// <summary>Reads the stock-report rows by the names of StockReport's members.</summary>
    public static class StringUtil
    {
        public static readonly MemberTracker Track = new MemberTracker();

        public class MemberTracker
        {
            public string GetAssignMemberName(Expression<Func<GetStockReport.StockReport, object>> member)
            {
                Expression body = member.Body is UnaryExpression ? ((UnaryExpression)member.Body).Operand : member.Body;
                return ((MemberExpression)body).Member.Name;
            }
        }

        /// <summary>A number written as a string, converted to T (a bool is true when the number is not 0); default(T) when it is not a number.</summary>
        public static T Cast<T>(string value)
        {
            decimal d;
            return decimal.TryParse(value, out d) ? (T)Convert.ChangeType(d, typeof(T)) : default(T);
        }
    }
}
