/*
 * Builds the mobile app parameter settings page. It loads the MOBILE parameter codes and all code
 * detail rows, picks one key per data type, and turns the detail rows into a JSON-style
 * value-to-description map. Results reach the view through ViewBag entries, each set only when
 * non-empty.
 */
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Data.SqlClient;
using DBUtility.DBManager;


namespace EVTAVIA.Controllers
{
    //系统设置控制器
    public partial class WLTManageController : BaseController
    {
        //APP参数设置
        public ActionResult MobileConfiguration()
        {
            // Rows are ordered by code. When T_SUPER_SUBCOMPANY_XZ holds a MUTICOMPANY_XS value,
            // only keys linked to that company or listed as attached modes are kept; otherwise
            // every MOBILE code is returned. HaveBusiDic is 'Y' only for data types 2 or 3 that
            // have dictionary entries.
            DataTable dt = SQLDBManger.getDbHelper(DBName).Query("select ACT_KEY,ACT_NAME,ACT_REMARK,DATA_TYPE, case when (DATA_TYPE=2 or DATA_TYPE=3) and (select count(*) from V_DICTIONARY_NEW where CATEGORY_ID=ACT_KEY)>0 then 'Y' else 'N' end as HaveBusiDic from T_PLAT_ACTCODE where FLAG='MOBILE' and ( ( (select MUTICOMPANY_XS from T_SUPER_SUBCOMPANY_XZ) is not null  and (ACT_KEY  in (select CODE_KEY from T_PLAT_SUBCOMPANY_GN where UPLEVCOM=(select MUTICOMPANY_XS from T_SUPER_SUBCOMPANY_XZ) union select unnest(ATTACH_MODE) from t_plat_actcode_mbc where ACT_KEY not in (select CODE_KEY from T_PLAT_SUBCOMPANY_GN where UPLEVCOM=(select MUTICOMPANY_XS from T_SUPER_SUBCOMPANY_XZ)))  ) ) or (select MUTICOMPANY_XS from T_SUPER_SUBCOMPANY_XZ) is null ) order by code").Tables[0];
            DataTable dt1 = SQLDBManger.getDbHelper(DBName).Query("select ACT_KEY,ACT_TYPE,FLAG,VALUE,CODE_DESC,SEQNO from T_PLAT_ACTCODE_DETAIL order by SEQNO").Tables[0];
            string s1 = "";
            string s3 = "";
            string dropDown = "{";
            string s2 = "";

            ViewBag.ActKey = dt;

            if (dt.Rows.Count != 0)
            {
                // Each match overwrites the last, so s1, s2 and s3 end up with the final key of
                // data types 1, 2 and 4; type 3 is not picked.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["DATA_TYPE"].ToString() == "1")
                    {
                        s1 = dt.Rows[i]["ACT_KEY"].ToString();
                    }

                    if (dt.Rows[i]["DATA_TYPE"].ToString() == "2")
                    {
                        s2 = dt.Rows[i]["ACT_KEY"].ToString();
                    }

                    if (dt.Rows[i]["DATA_TYPE"].ToString() == "4")
                    {
                        s3 = dt.Rows[i]["ACT_KEY"].ToString();
                    }
                }

            }

            for (int j = 0; j < dt1.Rows.Count; j++)
            {
                // The last row gets no trailing comma, so rows (A,x),(B,y) give {"A":"x","B":"y"}.
                if (j == dt1.Rows.Count - 1)
                {
                    dropDown = dropDown + "\"" + dt1.Rows[j]["VALUE"] + "\":\"" + dt1.Rows[j]["CODE_DESC"] + "\"";
                }
                else
                {
                    dropDown = dropDown + "\"" + dt1.Rows[j]["VALUE"] + "\":\"" + dt1.Rows[j]["CODE_DESC"] + "\",";
                }
            }
            dropDown = dropDown + "}";

            // dropDown is at least "{}" here, so with no detail rows the view receives "{}".
            if (!string.IsNullOrEmpty(dropDown))
            {
                ViewBag.ValueDesc = dropDown;
            }
            if (!string.IsNullOrEmpty(s1))
            {
                ViewBag.valueExpression = s1;
            }
            if (!string.IsNullOrEmpty(s2))
            {
                ViewBag.dictionary = s2;
            }
            if (!string.IsNullOrEmpty(s3))
            {
                ViewBag.codeSelect = s3;
            }
            ViewBag.fzLimit = IsFzLimit();
            return View();
        }
    }
}
