/*
 * Prepares the data for a settings form page and then renders its default view. One check on a
 * request value chooses between two paths. The first fills every field with fixed defaults. The
 * second rebuilds the form from the submitted request. On that path, seven flags come from which
 * tokens appear in one request value, and two flags come from a second request value. Text fields
 * are copied straight from the request into view data.
 */
using Microsoft.VisualBasic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Mvc;
using Singletons;

namespace EVTAVIA.Controllers
{
    public partial class WLTManageController : BaseController
    {
        /// <summary>
        /// Takes no parameters and reads all of its input from Request. The two branches do not
        /// fill the same set of view data keys, because the first also sets two keys that the
        /// second leaves unset.
        /// </summary>
        public ActionResult AttendanceSetting()
        {
            // When the request value matches the second table string, the page shows defaults and
            // nothing submitted is read back.
            if (SingletonHolder092.IsMatch(Request[StringTable.GetString(21482)], StringTable.GetString(64474)))
            {
                ViewData[StringTable.GetString(21482)] = StringTable.GetString(64474);
                ViewData[StringTable.GetString(31928)] = StringTable.GetString(2015);
                ViewData[StringTable.GetString(90431)] = "";
                // Each flag is true exactly when its looked-up constant is nonzero, so any nonzero
                // value turns the flag on.
                ViewData[StringTable.GetString(93147)] = IntConstants.GetInt(140164) != 0;
                ViewData[StringTable.GetString(93156)] = IntConstants.GetInt(140168) != 0;
                ViewData[StringTable.GetString(93165)] = IntConstants.GetInt(140172) != 0;
                ViewData[StringTable.GetString(93174)] = IntConstants.GetInt(140176) != 0;
                ViewData[StringTable.GetString(93183)] = IntConstants.GetInt(140180) != 0;
                ViewData[StringTable.GetString(93192)] = IntConstants.GetInt(140184) != 0;
                ViewData[StringTable.GetString(93201)] = IntConstants.GetInt(140188) != 0;
                // Empty strings make these keys exist with blank text, rather than leaving them
                // missing from view data.
                ViewData[StringTable.GetString(75324)] = "";
                ViewData[StringTable.GetString(33294)] = "";
                ViewData[StringTable.GetString(79491)] = "";
                ViewData[StringTable.GetString(79502)] = "";
                ViewData[StringTable.GetString(24580)] = "";
                ViewData[StringTable.GetString(2267)] = "";
                ViewData[StringTable.GetString(93210)] = "";
                ViewData[StringTable.GetString(93223)] = IntConstants.GetInt(140360) != 0;
                ViewData[StringTable.GetString(93236)] = IntConstants.GetInt(140364) != 0;
            }
            else
            {
                // This stores a different mode string than the defaults branch stores. The
                // following echo is null when the request lacks that key.
                ViewData[StringTable.GetString(21482)] = StringTable.GetString(6762);
                ViewData[StringTable.GetString(31928)] = Request[StringTable.GetString(31928)];

                string selected = Request[StringTable.GetString(88470)];
                // The boolean becomes 1 or 0 and is compared with a constant, so the constant's
                // value decides which result of the check leads into the per-token branch.
                if ((SingletonHolder1472.IsAllowed(selected) ? 1 : 0) == IntConstants.GetInt(140416))
                {
                    // Each of the seven flags tests a different token in the same selection
                    // string, and both outcomes come from constants. For example, if selection
                    // includes the first token, this flag takes the truth of constant 140420,
                    // otherwise that of 140424.
                    ViewData[StringTable.GetString(93147)] = SingletonHolder1452.Includes(selected, StringTable.GetString(32071)) ? IntConstants.GetInt(140420) != 0 : IntConstants.GetInt(140424) != 0;
                    ViewData[StringTable.GetString(93156)] = SingletonHolder1452.Includes(selected, StringTable.GetString(32076)) ? IntConstants.GetInt(140428) != 0 : IntConstants.GetInt(140432) != 0;
                    ViewData[StringTable.GetString(93165)] = SingletonHolder1452.Includes(selected, StringTable.GetString(32081)) ? IntConstants.GetInt(140436) != 0 : IntConstants.GetInt(140440) != 0;
                    ViewData[StringTable.GetString(93174)] = SingletonHolder1452.Includes(selected, StringTable.GetString(32086)) ? IntConstants.GetInt(140444) != 0 : IntConstants.GetInt(140448) != 0;
                    ViewData[StringTable.GetString(93183)] = SingletonHolder1452.Includes(selected, StringTable.GetString(32091)) ? IntConstants.GetInt(140452) != 0 : IntConstants.GetInt(140456) != 0;
                    ViewData[StringTable.GetString(93192)] = SingletonHolder1452.Includes(selected, StringTable.GetString(32096)) ? IntConstants.GetInt(140460) != 0 : IntConstants.GetInt(140464) != 0;
                    ViewData[StringTable.GetString(93201)] = SingletonHolder1452.Includes(selected, StringTable.GetString(32066)) ? IntConstants.GetInt(140468) != 0 : IntConstants.GetInt(140472) != 0;
                }
                else
                {
                    // When the check fails, the seven flags fall back to constants and ignore the
                    // selection string.
                    ViewData[StringTable.GetString(93147)] = IntConstants.GetInt(140476) != 0;
                    ViewData[StringTable.GetString(93156)] = IntConstants.GetInt(140480) != 0;
                    ViewData[StringTable.GetString(93165)] = IntConstants.GetInt(140484) != 0;
                    ViewData[StringTable.GetString(93174)] = IntConstants.GetInt(140488) != 0;
                    ViewData[StringTable.GetString(93183)] = IntConstants.GetInt(140492) != 0;
                    ViewData[StringTable.GetString(93192)] = IntConstants.GetInt(140496) != 0;
                    ViewData[StringTable.GetString(93201)] = IntConstants.GetInt(140500) != 0;
                }

                string mode = Request[StringTable.GetString(90483)];
                // This uses the same 1-or-0 comparison as the selection check, against its own
                // constant.
                if ((SingletonHolder1472.IsAllowed(mode) ? 1 : 0) == IntConstants.GetInt(140504))
                {
                    // One token in the mode value picks which constant pair sets both flags
                    // together.
                    if (SingletonHolder1452.Includes(mode, StringTable.GetString(1100)))
                    {
                        ViewData[StringTable.GetString(93223)] = IntConstants.GetInt(140508) != 0;
                        ViewData[StringTable.GetString(93236)] = IntConstants.GetInt(140512) != 0;
                    }
                    else
                    {
                        ViewData[StringTable.GetString(93223)] = IntConstants.GetInt(140516) != 0;
                        ViewData[StringTable.GetString(93236)] = IntConstants.GetInt(140520) != 0;
                    }
                }
                else
                {
                    // This pair applies when the mode check itself fails.
                    ViewData[StringTable.GetString(93223)] = IntConstants.GetInt(140524) != 0;
                    ViewData[StringTable.GetString(93236)] = IntConstants.GetInt(140528) != 0;
                }

                // Four of these six fields are read from a request key that differs from the view
                // data key they are stored under.
                ViewData[StringTable.GetString(90431)] = Request[StringTable.GetString(90431)];
                ViewData[StringTable.GetString(79491)] = Request[StringTable.GetString(90498)];
                ViewData[StringTable.GetString(79502)] = Request[StringTable.GetString(93249)];
                ViewData[StringTable.GetString(24580)] = Request[StringTable.GetString(24580)];
                ViewData[StringTable.GetString(2267)] = Request[StringTable.GetString(90455)];
                ViewData[StringTable.GetString(93210)] = Request[StringTable.GetString(90448)];
            }

            // Renders the action's default view with the view data filled above.
            return View();
        }
    }
}
