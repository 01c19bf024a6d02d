/*
 * Tests of single Android pieces of the app run on the host: the multi-lineup pager, contest
 * filter, sticky header decoration, web clients, constants, circle transformation, image download,
 * Bundle reading and null-tolerant view setters. Results are read back from the text dump of
 * Host.Screen, the host log, or bitmap pixels. UI changes on the pager are made inside Host.Run.
 */
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidHost;
using AndroidX.RecyclerView.Widget;
using JallaTra.Android;
using SharedQB;
using SkiaSharp;
using Xunit;
using static JallaTra.Android.Constants;

namespace JallaTra.Tests;

public class PartsTests
{
    /// <summary>
    /// Opaque red as a signed ARGB int, the form Color and GetPixel use. unchecked is needed
    /// because 0xFFFF0000 is above int.MaxValue.
    /// </summary>
    const int Red = unchecked((int)0xFFFF0000);

    /// <summary>
    /// Ten rows 48 px high, where rows 0 and 3 are headers. Rows 0 to 2 map to header 0 and later
    /// rows to header 3, and each header is bound as a solid red 48 px view.
    /// </summary>
    class Rows : RecyclerView.Adapter, StickyItemDecoration.IStickyHeaderInterface
    {
        public override int ItemCount => 10;
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup p, int t) => new LHQContestViewHolder(new View(null) { LayoutParameters = new(-1, 48) });
        public override void OnBindViewHolder(RecyclerView.ViewHolder h, int p) { }
        public int getHeaderPositionForItem(int i) => i < 3 ? 0 : 3;
        public int getHeaderLayout(int p) => Resource.Layout.lhq_player_card_news_layout;
        public void bindHeaderData(View h, int p) { h.LayoutParameters = new(-1, 48); h.SetBackgroundColor(new Color(Red)); }
        public bool isHeader(int i) => i == 0 || i == 3;
    }

    [Fact]
    public void Pager_shows_exposures_toast_lineups_and_clears()
    {
        App.Launch();
        var p = new LHQMultiLineupPagerAdapter(((MainActivity)Host.Top).SupportFragmentManager);
        Host.Run(() =>
        {
            _ = new AndroidX.ViewPager.Widget.ViewPager(Host.Top) { Id = Resource.Id.content_frame, Adapter = p };
            // The exposure JSON uses single quotes and is shown as "M. Trout" with 0.35. The null
            // payload that follows is expected to raise the "not available" toast.
            p.AddExposureData("[{'player':{'first_name':'Mike','last_name':'Trout'},'exposure':0.35}]");
            p.AddExposureData(null);
            p.AddMultiLineupData([new() { players = [new() { player = new() { last_name = "Ohtani" } }], totalSalary = 500, totalProjection = 42.5f }]);
        });
        var s = Host.Screen();
        Assert.Contains("row 0: exposure_player_name=M. Trout  exposure_value=0.35\n", s);
        Assert.Contains("toast: Player exposures not available", s);
        Assert.Contains("row 0: player_id=Ohtani\nSalary: 500 Projection: 42.5\n", s);
        // ClearAllData must leave both recycler views with zero rows.
        Host.Run(p.ClearAllData);
        Assert.Contains("exposure_recycler_view: 0 rows\nmulti_lineup_recycler_view: 0 rows", Host.Screen());
    }

    [Fact]
    public void Contest_filter_narrows_and_widens()
    {
        App.Launch();
        var a = new LHQContestAdapter(new JavaList<string> { "NBA A", "NBA B", "NFL" });
        var rv = new RecyclerView(Host.App);
        rv.SetAdapter(a);
        // Applies the filter, then joins the contest names of the bound child views in display
        // order.
        string Filter(string f) { a.Filter.InvokeFilter(f); return string.Join(",", Enumerable.Range(0, rv.ChildCount).Select(i => rv.GetChildAt(i).FindViewById<TextView>(Resource.Id.contest_name).Text)); }
        // Matching ignores case: "NBA b" keeps only "NBA B", "nba" keeps both NBA rows, and an
        // empty filter restores all three.
        Assert.Equal(["NBA B", "NBA A,NBA B", "NBA A,NBA B,NFL"], new[] { "NBA b", "nba", "" }.Select(Filter));
    }

    [Fact]
    public void Sticky_header_is_pinned_then_pushed_up()
    {
        App.Launch();
        var rows = new Rows();
        var rv = new RecyclerView(Host.App);
        // The 100x300 layout gives the list a size, so rows are laid out and can scroll.
        rv.Layout(0, 0, 100, 300);
        rv.SetAdapter(rows);
        // Scrolls are cumulative because the view keeps its offset. Each call draws only the
        // decoration onto a fresh transparent bitmap and samples x=50 at y 20, 30, 40 and 60.
        int[] Draw(int scroll)
        {
            rv.ScrollBy(0, scroll);
            var b = Bitmap.CreateBitmap(100, 300, Bitmap.Config.ARGB_8888);
            new StickyItemDecoration(rows).OnDrawOver(new Canvas(b), rv, new());
            return new[] { 20, 30, 40, 60 }.Select(y => b.GetPixel(50, y)).ToArray();
        }
        // At scroll 0, pinned header 0 covers y 0 to 47, so y 20 to 40 are red and y 60 is clear.
        Assert.Equal([Red, Red, Red, 0], Draw(0));
        // At scroll 120, row 2 (header 0) is on top and header row 3 starts at y 24. Header 0 is
        // pushed up to y -24..24, so only y 20 stays red.
        Assert.Equal([Red, 0, 0, 0], Draw(120));
    }

    [Fact]
    public void Web_clients_raise_events_and_answer_choosers()
    {
        var (url, server) = App.Serve(_ => (200, "<title>Hi</title>"u8.ToArray()));
        using var _ = server;
        // Nothing listens on port 1, so this load must end in an error.
        var bad = "http://127.0.0.1:1/";
        var e = "";
        var c = new WebViewClient();
        var wc = new WebChromeClient((cb, t, d) => e += "chooser");
        c.PageStarted += (v, u, f) => e += $"start {u};";
        wc.ProgressChanged += (v, p) => e += $"progress {p};";
        wc.ReceivedTitle += (v, t) => e += $"title {t};";
        c.PageFinished += (v, u) => e += $"finish {u};";
        c.ReceivedError += (v, r, x) => e += $"error {r.Url};";
        var web = new global::Android.Webkit.WebView(null);
        web.SetWebViewClient(c);
        web.SetWebChromeClient(wc);
        web.LoadUrl(url);
        web.LoadUrl(bad);
        Assert.True(wc.OnShowFileChooser(web, null, null));
        // The good URL fires start, progress, title and finish, while the bad one fires start then
        // error with no finish. The chooser callback runs last.
        Assert.Equal($"start {url};progress 100;title Hi;finish {url};start {bad};error {bad};chooser", e);
        // Starting a page under this premium path is expected to log the teaser-clicked event.
        c.OnPageStarted(web, "https://jallatra.com/premium/nba", null);
        Assert.Contains("D/EventLogger: event: native_post_page_teaser_clicked", Host.LogLinesSoFar);
        // With a null callback the chooser returns false and logs through
        // Crashlytics.LogException, which writes an E line tagged Crashlytics to the host log.
        Assert.False(new WebChromeClient(null).OnShowFileChooser(web, null, null));
        Assert.StartsWith("E/Crashlytics: WebChromeClient\n", Host.LogLinesSoFar.Last());
    }

    [Fact]
    public void Constants_read_resources_and_copy_product_ids()
    {
        App.Launch();
        // The cast to uint keeps the opaque alpha byte from making the expected value negative.
        Assert.Equal(0xFF2E7D32, (uint)Colors.Confirmed.ToArgb());
        Assert.Equal("round_rainy_24", Drawables.Weather.Rainy.Name);
        Assert.Equal("gameDetailSportId", DataKeys.Intent.GamesList.SportId);
        // Clearing the returned list must not affect the next call, and two calls give different
        // objects, so each call returns a new list.
        GetMainAppProductIds().Clear();
        Assert.Equal(4, GetMainAppProductIds().Count);
        Assert.NotSame(GetLHQDKProductIds(), GetLHQDKProductIds());
    }

    [Fact]
    public void Circle_has_clear_corners_and_a_filled_centre()
    {
        var source = Bitmap.CreateBitmap(30, 20, Bitmap.Config.ARGB_8888);
        new Canvas(source).DrawRect(0, 0, 30, 20, new Paint { Color = new Color(Red) });
        // The 30x20 red source becomes a 20x20 image, the shorter side, with transparent corners
        // and a red centre.
        var c = new IxroRia.Transformations.CircleTransformation(0, "#000000").Transform(source);
        Assert.Equal((20, 20), (c.Width, c.Height));
        Assert.Equal([0, 0, Red], new[] { (0, 0), (19, 19), (10, 10) }.Select(p => c.GetPixel(p.Item1, p.Item2)));
    }

    [Fact]
    public void Image_is_fetched_or_null_on_failure()
    {
        var png = new SKBitmap(3, 2).Encode(SKEncodedImageFormat.Png, 100).ToArray();
        // The server returns the PNG for /a.png and 404 for anything else, so b.png must give null
        // instead of throwing.
        var (url, server) = App.Serve(r => (r.Url.AbsolutePath == "/a.png" ? 200 : 404, png));
        using var _ = server;
        var b = ImageUtils.GetImageBitmapFromUrl(url + "a.png");
        Assert.Equal((3, 2), (b.Width, b.Height));
        Assert.Null(ImageUtils.GetImageBitmapFromUrl(url + "b.png"));
    }

    [Fact]
    public void GetSafeLong_reads_numbers_not_junk()
    {
        var b = new Bundle();
        b.PutLong("n", 42);
        b.PutString("s", "5000000000");
        b.PutString("j", "12abc");
        // A stored long is returned as is, and a numeric string above int range parses to a long.
        // A string with trailing letters and a missing key both give null.
        Assert.Equal([42, 5000000000, null, null], new[] { "n", "s", "j", "none" }.Select(b.GetSafeLong));
    }

    [Fact]
    public void View_setters_tolerate_null()
    {
        var tv = new TextView(null);
        // On the first pass t is null, so every setter must return without throwing. The second
        // pass must apply all four values.
        foreach (var t in new[] { null, tv }) { t.SetVisibility(ViewStates.Gone); t.SetEnabled(false); t.SetSelected(true); t.SetText("x"); }
        Assert.Equal((ViewStates.Gone, false, true, "x"), (tv.Visibility, tv.Enabled, tv.Selected, tv.Text));
    }
}
