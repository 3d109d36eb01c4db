// Stand-in for Microsoft.AspNet.Web.Optimization, which no registry here serves: it only keeps the
// bundles BundleConfig gives it (no minifying or serving of the bundled files).
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public class Bundle
    {
        public Bundle(string virtualPath) { Path = virtualPath; }
        public string Path { get; private set; }
        public IList<string> Files { get; } = new List<string>();
        public Bundle Include(params string[] virtualPaths)
        {
            foreach (string p in virtualPaths) Files.Add(p);
            return this;
        }
    }

    public class ScriptBundle : Bundle { public ScriptBundle(string virtualPath) : base(virtualPath) { } }

    public class StyleBundle : Bundle { public StyleBundle(string virtualPath) : base(virtualPath) { } }

    public class BundleCollection : List<Bundle>
    {
        public IList<string> IgnoreList { get; } = new List<string>();
    }

    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }
}
