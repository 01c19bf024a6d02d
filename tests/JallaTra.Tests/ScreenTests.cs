/*
 * UI tests drive the app through the host with taps, menu picks, swipes, tab changes and back
 * presses, then read the text dump from Host.Screen. Column and Numbers pull one field out of
 * every row line in that dump, so assertions compare lists of names, salaries or sort values. Most
 * tests start on the MLB pool screen from App.OpenMlbPool, whose eight players are listed by
 * salary, highest first.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Android.Content;
using AndroidHost;
using JallaTra.Android;
using Xunit;

namespace JallaTra.Tests
{
    public class ScreenTests
    {
        /// <summary>
        /// Matches lines that start with two spaces and "row N:", then captures the value after
        /// "id=" lazily, up to a double space or the line end. For "  row 0: name=J. Park
        /// salary=3500" and id salary, it gives "3500".
        /// </summary>
        private static string[] Column(string screen, string id) =>
            Regex.Matches(screen, $@"^  row \d+:.*\b{id}=(.+?)(  |$)", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// float.Parse throws FormatException if a captured value is not numeric.
        /// </summary>
        private static float[] Numbers(string screen, string id) => Column(screen, id).Select(float.Parse).ToArray();

        [Fact]
        public void Tapping_a_sport_opens_its_pool_sorted_by_salary()
        {
            var screen = App.OpenMlbPool();

            Assert.StartsWith("== LHQPlayerPoolActivity", screen);
            Assert.Contains("tabs: [YOUR FULL PLAYER POOL] | YOUR EXCLUDED PLAYERS", screen);
            var salaries = Numbers(screen, "salary");
            Assert.Equal(8, salaries.Length);
            Assert.Equal(salaries.OrderByDescending(s => s), salaries);
        }

        [Fact]
        public void The_position_and_sort_menus_change_the_list()
        {
            App.OpenMlbPool();
            Host.Tap("player_position_button");
            Host.Menu("MI");
            var screen = Host.Screen();
            Assert.Contains("player_position_button [Position: MI]", screen);
            Assert.Equal(new[] { "J. Park", "R. Castillo", "T. Vega" }, Column(screen, "name"));

            Host.Tap("sort_type_button");
            Host.Menu("Projected Points");
            screen = Host.Screen();
            Assert.Contains("sort_type_button [Sort: Projected Points]", screen);
            Assert.All(Column(screen, "sortTypeLabel"), label => Assert.Equal("Projected Points", label));
            var points = Numbers(screen, "sortTypeValue");
            Assert.Equal(points.OrderByDescending(p => p), points);
            // The sort value column must differ from salary, which shows the rows now display
            // projected points.
            Assert.NotEqual(Column(screen, "salary"), Column(screen, "sortTypeValue"));
        }

        [Fact]
        public void Swiping_left_moves_a_player_to_the_excluded_tab()
        {
            App.OpenMlbPool();
            // A left swipe on row 0 excludes that player. The pool drops from eight to seven, and
            // the excluded tab lists only Hartman, the top-salary row.
            Host.Swipe("left", 0);
            Assert.Equal(7, Column(Host.Screen(), "name").Length);

            Host.Tab(1);
            var screen = Host.Screen();
            Assert.Contains("tabs: YOUR FULL PLAYER POOL | [YOUR EXCLUDED PLAYERS]", screen);
            Assert.Equal(new[] { "C. Hartman" }, Column(screen, "name"));
        }

        [Fact]
        public void Swiping_right_fills_the_lineup_and_with_no_open_slot_shows_an_error()
        {
            App.OpenMlbPool();
            // Hartman fills the P slot. Swiping row 1 then finds no open slot and shows an alert,
            // and dismissing it leaves Hartman in place.
            Host.Swipe("right", 0);
            Assert.Contains("\nP C. Hartman\n", Host.Screen());

            Host.Swipe("right", 1);
            Assert.Contains("-- alert: Error Adding Projection [OK]", Host.Screen());
            Host.Button("OK");
            var screen = Host.Screen();
            Assert.DoesNotContain("-- alert", screen);
            Assert.Contains("\nP C. Hartman\n", screen);
        }

        [Fact]
        public void Tapping_a_row_opens_the_player_card_with_news_and_game_logs()
        {
            App.OpenMlbPool();
            var park = LHQManager.Manager.optimalList.Single(p => p.player.last_name == "Park");
            // Row 4 in salary order is Park. The card shows his short name and news, and its
            // second tab shows his game logs. Back closes the dialog.
            Host.Tap("name", 4);
            var screen = Host.Screen();
            Assert.Contains("-- dialog BottomSheetCardFragment", screen);
            Assert.Contains("card_name: J. Park", screen);
            Assert.Contains("news_text: " + park.news, screen);

            Host.Tab(1);
            Assert.Contains("game_log_text: " + park.gameLogs, Host.Screen());
            Host.Back();
            Assert.DoesNotContain("-- dialog", Host.Screen());
        }

        [Fact]
        public void A_pool_opened_on_a_position_lists_that_position()
        {
            App.OpenMlbPool();
            // Opening a pool with selectedPosKey "OF" presets the position filter, so only Moore
            // is listed.
            Host.Run(() => Host.Top.StartActivity(new Intent(Host.Top, typeof(LHQPlayerPoolActivity)).PutExtra(LHQPlayerPoolActivity.selectedPosKey, "OF")));

            var screen = Host.Screen();
            Assert.Contains("player_position_button [Position: OF]", screen);
            Assert.Equal(new[] { "I. Moore" }, Column(screen, "name"));
        }

        [Fact]
        public void A_sport_without_a_pool_shows_a_toast_and_stays_on_the_main_screen()
        {
            App.Launch();
            // NFL has no pool, so tapping it only shows a toast, and MainActivity stays on top.
            Host.Tap("NFL");

            var screen = Host.Screen();
            Assert.StartsWith("== MainActivity", screen);
            Assert.Contains("toast: No player pool for NFL", screen);
        }
    }
}
