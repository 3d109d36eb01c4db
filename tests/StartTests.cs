/*
 * Runs BundleConfig.RegisterBundles on a new BundleCollection and checks the ignore list, the
 * bundle count and the first two bundles.
 */
using System.Linq;
using System.Web.Optimization;
using Xunit;

namespace EVTAVIA.Tests
{
    public class StartTests
    {
        [Fact]
        public void RegisterBundlesAddsTheSiteBundlesInOrder()
        {
            var bundles = new BundleCollection();
            // Seeded so that the empty check below proves RegisterBundles clears the ignore list.
            bundles.IgnoreList.Add("*.min.js");
            BundleConfig.RegisterBundles(bundles);
            Assert.Empty(bundles.IgnoreList);
            Assert.Equal(8, bundles.Count);
            Assert.Equal("~/Content/ligerUI/css", bundles[0].Path);
            Assert.Equal("~/LigerUI/js/jquery-{version}.js", bundles[1].Files.First());
        }
    }
}
