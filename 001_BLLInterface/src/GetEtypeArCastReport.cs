/*
 * Declares an empty report class, with no members or behavior yet.
 */
using Newtonsoft.Json;
using System.Web.UI;
using System.Data.SqlClient;

namespace BLL.Interface
{
    public class GetEtypeArCastReport
    {
    }
}
