/*
 * Tests of the app's core services: settings persistence, request headers, the sports list, lineup
 * slot filling and exclusion, pool loading, update fetching, and projection formatting. Most tests
 * call App.Launch first, and several then call LoadPool(2, 3) so that the shared
 * LHQManager.Manager holds a fresh eight-player pool. The Player helper finds a player in that
 * pool by last name, so every other lookup depends on the pool being loaded.
 */
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using JallaTra.Android;
using JallaTra.Core.Models;
using SharedQB;
using Xunit;

namespace JallaTra.Tests
{
    public class CoreTests
    {
        /// <summary>
        /// Single throws when the pool has zero players, or more than one, with this last name, so
        /// each name used here must be unique in the loaded pool.
        /// </summary>
        private static IProjection Player(string lastName) => LHQManager.Manager.optimalList.Single(p => p.player.last_name == lastName);

        [Fact]
        public void Settings_are_read_back_by_a_new_instance_and_missing_keys_give_the_default()
        {
            App.Launch();
            var settings = new JallaTra.Android.SettingsManager();
            Assert.True(settings.Write("site", new Site { Id = 2, Name = "FD" }));
            settings.Write("homeSport", "MLB");

            // A second instance must read the values back, which shows they were persisted and not
            // just held by the first instance.
            var again = new JallaTra.Android.SettingsManager();
            Assert.Equal(2, again.Read<Site>("site").Id);
            Assert.Equal("MLB", again.Read<string>("homeSport"));
            // A missing key gives default(T): null for a class such as Site, and 0 for int.
            Assert.Null(again.Read<Site>("never"));
            Assert.Equal(0, again.Read<int>("never"));
        }

        [Fact]
        public async Task Every_request_carries_the_os_and_app_version()
        {
            App.Launch();
            // The handler echoes both headers, so the body shows what the client sent: "Android
            // 1.0.1" means OS header "Android" and version header "1.0.1".
            var (url, server) = App.Serve(request => (200, Encoding.UTF8.GetBytes(request.Headers["X-RG-Lineups-OS"] + " " + request.Headers["X-RG-Lineups-Version"])));
            using (server)
                Assert.Equal("Android 1.0.1", await new JallaTra.Android.HttpClient(url).GetStringAsync("any"));
            Assert.Equal("1.0 (1)", JallaTra.Android.Application.VersionString);
        }

        [Fact]
        public void The_main_build_trims_its_sports_the_same_however_often_it_runs()
        {
            App.Launch();
            var sports = DataManager.Manager.Sports.Select(sport => sport.Name).ToList();
            Assert.Equal(new[] { "NFL", "NBA", "MLB", "NHL", "ESPORTS" }, sports);

            // Running the trim again after launch must leave the same five sports in the same
            // order, so repeated runs add or remove nothing.
            LHQXUtils.UpdateSportListForRGApp();
            Assert.Equal(sports, DataManager.Manager.Sports.Select(sport => sport.Name));
        }

        [Fact]
        public async Task The_lineup_fills_flex_slots_refuses_full_ones_and_drops_excluded_players()
        {
            App.Launch();
            var manager = LHQManager.Manager;
            await manager.LoadPool(2, 3);

            // Castillo goes into the MI flex slot, which is then checked by reference to the same
            // projection object.
            manager.addPlayer(Player("Castillo"));
            Assert.Same(Player("Castillo"), manager.current_slots.Single(slot => slot.posName == "MI").player);
            // Castillo is already placed, and Vega has no slot while Castillo holds MI, so both
            // checks are false.
            Assert.False(manager.checkForSlotForPlayer(Player("Castillo")));
            Assert.False(manager.checkForSlotForPlayer(Player("Vega")));
            manager.addPlayer(Player("Hartman"));
            // After Hartman is added, Ruiz also has no open slot.
            Assert.False(manager.checkForSlotForPlayer(Player("Ruiz")));

            // Excluding the same player twice keeps one entry, and excluding Castillo frees his MI
            // slot, so Vega then fits.
            manager.excludePlayer(Player("Castillo"));
            manager.excludePlayer(Player("Castillo"));
            Assert.Single(manager.excludedPlayers);
            Assert.True(manager.checkForSlotForPlayer(Player("Vega")));
        }

        [Fact]
        public async Task A_pool_load_replaces_the_pool_and_a_failed_one_reaches_the_caller()
        {
            App.Launch();
            var manager = LHQManager.Manager;
            await manager.LoadPool(2, 3);
            manager.excludePlayer(Player("Moore"));
            manager.addPlayer(Player("Park"));

            // Reloading with the same arguments replaces the pool and resets exclusions and every
            // slot, even though the earlier exclusion and pick were made.
            await manager.LoadPool(2, 3);
            Assert.Equal(8, manager.optimalList.Count);
            Assert.Empty(manager.excludedPlayers);
            Assert.All(manager.current_slots, slot => Assert.Null(slot.player));
            Assert.Equal(48213, manager.currentSlate.importId);
            Assert.Equal(60, manager.max_exposure);

            // LoadPool(2, 1) fails with HttpRequestException, and the earlier eight-player pool is
            // kept rather than cleared.
            await Assert.ThrowsAsync<HttpRequestException>(() => manager.LoadPool(2, 1));
            Assert.Equal(8, manager.optimalList.Count);
        }

        [Fact]
        public void Update_data_is_fetched_from_the_address_set()
        {
            var (url, server) = App.Serve(request => (200, Encoding.UTF8.GetBytes("{\"path\":\"" + request.Url.AbsolutePath + "\"}")));
            using (server)
            {
                // CurrentVersionUrl is a settable static, so it points at the local server, and
                // the echoed path shows GetJson requested exactly that address. This test does not
                // launch the app.
                UpdateData.CurrentVersionUrl = url + "androidcurrentversion";
                Assert.Equal("{\"path\":\"/androidcurrentversion\"}", new UpdateData().GetJson());
            }
        }

        [Fact]
        public async Task A_projection_gives_its_short_name_and_its_salary_on_the_site_and_slate()
        {
            App.Launch();
            await LHQManager.Manager.LoadPool(2, 3);

            // The short name is the first initial plus the last name; with an empty first name
            // only the last name is returned, as the third assertion shows.
            Assert.Equal("J. Park", ProjectionUtils.GetNameFromProjection(Player("Park")));
            Assert.Equal(3500f, ProjectionUtils.GetSalaryFloat(Player("Park")));
            Assert.Equal("Park", ProjectionUtils.GetNameFromProjection(new Projection { player = new Player { first_name = "", last_name = "Park" } }));
        }
    }
}
