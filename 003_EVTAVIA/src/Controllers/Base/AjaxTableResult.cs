/*
 * Reply wrappers for controllers. Only AjaxTableResult serializes itself, turning all its
 * properties, the DataTable included, into JSON through Json.NET.
 */
using System.Data;
using Newtonsoft.Json;

namespace EVTAVIA.Controllers
{
    public class AjaxTableResult<T>
    {
        public DataTable dTable { get; set; }
        public int Total { get; set; }
        public bool Result { get; set; }
        public string ToJson() { return JsonConvert.SerializeObject(this); }
    }

    public class DocumentReturnResult<T>
    {
        public bool success { get; set; }
        public string error { get; set; }
    }

    public class DocumentList
    {
        public DataTable DocTable { get; set; }
    }

    public class FileContentResult<T>
    {
        public string Result { get; set; }
    }
}
