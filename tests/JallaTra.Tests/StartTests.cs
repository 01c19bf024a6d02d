/*
 * Checks the state right after launch: MainActivity is on top and shows site FD, a single
 * LBMainFragment sits in content_frame, and the preferred site has id 2.
 */
using System.Linq;
using AndroidHost;
using JallaTra.Android;
using Xunit;

namespace JallaTra.Tests
{
    public class StartTests
    {
        [Fact]
        public void The_app_boots_to_the_main_screen_on_site_2()
        {
            var screen = App.Launch();

            Assert.StartsWith("== MainActivity", screen);
            Assert.Contains("site_name: FD", screen);
            var main = Host.Run(() => ((MainActivity)Host.Top).SupportFragmentManager.Fragments.Single());
            Assert.IsType<LBMainFragment>(main);
            Assert.Equal(Resource.Id.content_frame, main.View.Parent.Id);
            Assert.Equal(2, DataManager.Manager.PreferredSite.Id);
        }
    }
}
