/*
 * Registers LigerUI and jQuery stylesheets and scripts as named bundles, each under its own
 * virtual path such as "~/Content/admin/js". Views render a bundle by that path, and the framework
 * serves the included files combined, and minified when optimization is on. The bundles come as
 * CSS and script pairs, each with its own set of LigerUI plugins.
 */
using System.Web;
using System.Web.Optimization;

namespace EVTAVIA
{
    public class BundleConfig
    {
        // 有关绑定的详细信息，请访问 http://go.microsoft.com/fwlink/?LinkId=254725
        public static void RegisterBundles(BundleCollection bundles)
        {
            // Clearing the ignore list drops the default filename patterns, so every file the
            // include paths match goes into the bundles instead of being skipped by name.
            bundles.IgnoreList.Clear();

            // Files are emitted in include order, so a later stylesheet overrides an earlier one
            // for rules of equal specificity.
            bundles.Add(new StyleBundle("~/Content/ligerUI/css").Include(
                        "~/LigerUI/css/ligerui-all.css",
                        "~/LigerUI/lib/ligerUI/skins/Aqua/css/ligerui-dialog.css",
                        "~/LigerUI/lib/ligerUI/skins/Gray2014/css/all.css",
                        "~/LigerUI/lib/jquery/themes/base/jquery-ui.css"
                        ));

            // The {version} token matches a version number in the file name, for example
            // jquery-1.10.2.js, so this path still matches when the jQuery file is replaced with
            // another version.
            bundles.Add(new ScriptBundle("~/Content/ligerUI/js").Include(
                        "~/LigerUI/js/jquery-{version}.js",
                        "~/LigerUI/js/jquery-ui-{version}.js",
                        "~/LigerUI/js/ligerui.js"
                        ));

            // Holds the same four stylesheets as "~/Content/ligerUI/css", under another virtual
            // path.
            bundles.Add(new StyleBundle("~/Content/themes/base/css").Include(
                        "~/LigerUI/css/ligerui-all.css",
                        "~/LigerUI/lib/ligerUI/skins/Aqua/css/ligerui-dialog.css",
                        "~/LigerUI/lib/ligerUI/skins/Gray2014/css/all.css",
                        "~/LigerUI/lib/jquery/themes/base/jquery-ui.css"
                        ));

            // Include order becomes execution order, so moving a plugin file changes which scripts
            // have already run when it executes.
            bundles.Add(new ScriptBundle("~/Content/ligerUI/js2").Include(
                "~/LigerUI/js/jquery-{version}.js",
                "~/LigerUI/js/jquery-ui-{version}.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerDropDown.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerGrid.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerTextBox.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerTip.js",
                "~/LigerUI/js/ligerui.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerGrid.editor.js"
                ));

            // The Aqua and Gray skin files come after Gray2014, so their rules win where they
            // conflict.
            bundles.Add(new StyleBundle("~/Content/new/css").Include(
                "~/LigerUI/css/ligerui-all.css",
                "~/LigerUI/lib/ligerUI/skins/Aqua/css/ligerui-dialog.css",
                "~/LigerUI/lib/ligerUI/skins/ligerui-icons.css",
                "~/LigerUI/lib/ligerUI/skins/Gray2014/css/all.css",
                "~/LigerUI/lib/jquery/themes/base/jquery-ui.css",
                "~/LigerUI/lib/ligerUI/skins/Tip/css/ligerui-tip.css",
                "~/LigerUI/lib/ligerUI/skins/Aqua/css/ligerui-all.css",
                "~/LigerUI/lib/ligerUI/skins/Gray/css/all.css"
            ));

            bundles.Add(new ScriptBundle("~/Content/new/js").Include(
                "~/LigerUI/js/jquery-{version}.js",
                "~/LigerUI/js/jquery-ui-{version}.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerAccordion.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerCheckBox.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerComboBox.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerDrag.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerForm.js",
                "~/LigerUI/lib/ligerUML/js/LigerTreeEx.js",
                "~/LigerUI/js/ligerui.js"
                ));
            
            bundles.Add(new StyleBundle("~/Content/admin/css").Include(
                "~/LigerUI/css/ligerui-all.css",
                "~/LigerUI/lib/ligerUI/skins/Aqua/css/ligerui-dialog.css",
                "~/LigerUI/lib/ligerUI/skins/Aqua/css/ligerui-common.css",
                "~/LigerUI/lib/ligerUI/skins/Gray2014/css/all.css",
                "~/LigerUI/lib/jquery/themes/base/jquery-ui.css"
            ));

            // Like every script bundle here, this one lists jQuery and jQuery UI before the
            // plugins.
            bundles.Add(new ScriptBundle("~/Content/admin/js").Include(
                "~/LigerUI/js/jquery-{version}.js",
                "~/LigerUI/js/jquery-ui-{version}.js",
                "~/LigerUI/lib/ligerUI/js/plugins/ligerButton.js",
                "~/LigerUI/lib/ligerUML/js/LigerTreeEx.js",
                "~/LigerUI/js/ligerui.js"
                ));
        }
    }
}
