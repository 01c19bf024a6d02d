/*
 * Holds shared string keys, package ids and subscription product ids, with helpers that group the
 * product ids by app. Nested static classes hold colors, drawables and intent or app-link key
 * names. Their values come from Application.Context resources in static initializers, so the
 * context must be ready before any of these nested classes is first touched.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;

namespace JallaTra.Android
{
    public static class Constants
    {
        /// <summary>
        /// Tag string for the root entry of a fragment back stack.
        /// </summary>
        public const string BACK_STACK_ROOT_TAG = "root_fragment";
        public const string dk_app_id = "com.jallatra.rg_lineups_dk";
        public const string fd_app_id = "com.jallatra.rg_lineups_fd";
        public const string main_app_id = "com.jallatra.rg_lineups";

        /// <summary>
        /// Key strings for saving and restoring list filter settings and the salary range.
        /// </summary>
        public const string POSITION_FILTERS = "positionFilters";
        public const string STATS_FILTERS = "statsFilters";
        public const string TEAM_FILTERS = "teamFilters";
        public const string USE_OPTIMAL = "useOptimal";
        public const string MIN_SALARY = "minSalary";
        public const string MAX_SALARY = "maxSalary";

        //lhq combo
        public const string COMBO_PRICE = "COMBO_PRICE";

        //lhq-x
        public const string LHQX_SINGLE_COMBO_PRICE = "COMBO_PRICE";
        /// <summary>
        /// LHQX_SINGLE_COMBO_PRICE holds the same text as COMBO_PRICE, so both names refer to one
        /// key.
        /// </summary>
        public const string LHQX_SINGLE_DK_PRICE = "DK_PRICE";
        public const string LHQX_SINGLE_FD_PRICE = "FD_PRICE";
        public const string LHQX_SINGLE_FDFT_PRICE = "FDFT_PRICE";

        /// <summary>
        /// The MULTI keys use the same strings as the SINGLE keys, so the key text alone does not
        /// separate single from multi values.
        /// </summary>
        public const string LHQX_MULTI_COMBO_PRICE = "COMBO_PRICE";
        public const string LHQX_MULTI_DK_PRICE = "DK_PRICE";
        public const string LHQX_MULTI_FD_PRICE = "FD_PRICE";
        public const string LHQX_MULTI_FDFT_PRICE = "FDFT_PRICE";


        public const string HOME_SPORT = "homeSport";
        /// <summary>
        /// Key for the flag that marks single versus multi mode.
        /// </summary>
        public const string IS_MULTI_KEY = "IS_MULTI_KEY";

        // LHQ iAP Products
        public const string combo_prod_id = "com.jallatra.rgcombonotrial.subscription.duration1month";
        public const string single_dk_prod_id = "com.jallatra.lhqdraftkings.subscription.duration1month";
        public const string single_fd_prod_id = "com.jallatra.lhqfanduel.subscription.duration1month";
        public const string single_main_dk_prod_id = "com.jallatra.mainlhqdraftkings.subscription.duration1month";
        public const string single_main_fd_prod_id = "com.jallatra.mainlhqfanduel.subscription.duration1month";
        public const string multi_main_combo_prod_id = "com.jallatra.mainlhqcombo.multi.subscription.multi.duration1month";
        public const string multi_combo_dk_prod_id = "com.jallatra.dkcombo.multi.subscription.duration1month";
        public const string multi_combo_fd_prod_id = "com.jallatra.fdcombo.multi.subscription.duration1month";

        // LHQ-X iAP Products Main
        public const string main_single_builder_prod_id = "com.jallatra.singlebuilder.subscription.duration1month";
        public const string main_core_four_prod_id = "com.jallatra.corefour.subscription.duration1month";
        public const string main_specialist_prod_id = "com.jallatra.specialist.subscription.duration1month";
        public const string main_core_four_plus_specialist_prod_id = "com.jallatra.corefourplus.subscription.duration1month";

        // LHQ-X iAP Products DK
        public const string lhqdk_single_builder_prod_id = "com.lhqdk.singlebuilder.subscription.duration1month";
        public const string lhqdk_core_four_prod_id = "com.lhqdk.corefour.subscription.duration1month";
        public const string lhqdk_specialist_prod_id = "com.lhqdk.specialist.subscription.duration1month";
        public const string lhqdk_core_four_plus_specialist_prod_id = "com.lhqdk.corefourplus.subscription.duration1month";

        // LHQ-X iAP Products FD
        public const string lhqfd_single_builder_prod_id = "com.lhqfd.singlebuilder.subscription.duration1month";
        public const string lhqfd_core_four_prod_id = "com.lhqfd.corefour.subscription.duration1month";
        public const string lhqfd_specialist_prod_id = "com.lhqfd.specialist.subscription.duration1month";
        public const string lhqfd_core_four_plus_specialist_prod_id = "com.lhqfd.corefourplus.subscription.duration1month";

        /// <summary>
        /// Returns a new list on each call, so a caller can change it without affecting other
        /// callers; the order is single builder, core four, specialist, core four plus.
        /// </summary>
        public static List<string> GetMainAppProductIds()
        {
            return new[]
            {
                main_single_builder_prod_id,
                main_core_four_prod_id,
                main_specialist_prod_id,
                main_core_four_plus_specialist_prod_id
            }.ToList();
        }

        /// <summary>
        /// Same four tiers and order as GetMainAppProductIds, using the ids under the com.lhqdk
        /// prefix.
        /// </summary>
        public static List<string> GetLHQDKProductIds()
        {
            return new[]
            {
                lhqdk_single_builder_prod_id,
                lhqdk_core_four_prod_id,
                lhqdk_specialist_prod_id,
                lhqdk_core_four_plus_specialist_prod_id
            }.ToList();
        }

        /// <summary>
        /// Same four tiers and order, using the ids under the com.lhqfd prefix.
        /// </summary>
        public static List<string> GetLHQFDProductIds()
        {
            return new[]
            {
                lhqfd_single_builder_prod_id,
                lhqfd_core_four_prod_id,
                lhqfd_specialist_prod_id,
                lhqfd_core_four_plus_specialist_prod_id
            }.ToList();
        }

        /// <summary>
        /// Both colors are resolved once through ColorHelper, when the class is first used, and
        /// kept for the life of the process.
        /// </summary>
        public static class Colors
        {
            public static readonly Color Confirmed = ColorHelper.GetColor(Application.Context, Resource.Color.secondary);
            public static readonly Color Unconfirmed = ColorHelper.GetColor(Application.Context, Resource.Color.unconfirmed_light);
        }

        public static class Drawables
        {
            /// <summary>
            /// Each drawable is loaded once and the same instance is returned to every caller that
            /// reads the field.
            /// </summary>
            public static class Weather
            {
                public static readonly Drawable Stormy = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.round_stormy_24);
                public static readonly Drawable Rainy = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.round_rainy_24);
                public static readonly Drawable Cloudy = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.round_cloudy_24);
                public static readonly Drawable Sunny = ContextCompat.GetDrawable(Application.Context, Resource.Drawable.round_wb_sunny_24);
            }
        }

        /// <summary>
        /// Key names are read from string resources at class initialization, so changing a key
        /// means editing the resource, not this code.
        /// </summary>
        public static class DataKeys
        {
            public static class Intent
            {
                public static class GamesList
                {
                    /// <summary>
                    /// Reads the same resource as GameDetail.SportId, so the two keys are always
                    /// equal.
                    /// </summary>
                    public static string SportId = Application.Context.Resources.GetString(Resource.String.intent_gamedetail_sportid);
                }

                public static class GameDetail
                {
                    /// <summary>
                    /// Plain static fields rather than readonly ones, so they can be reassigned at
                    /// runtime.
                    /// </summary>
                    public static string ShouldRefresh = Application.Context.Resources.GetString(Resource.String.intent_gamedetail_shouldrefresh);
                    public static string SportId = Application.Context.Resources.GetString(Resource.String.intent_gamedetail_sportid);
                    public static string GameId = Application.Context.Resources.GetString(Resource.String.intent_gamedetail_gameid);
                    public static string TeamId = Application.Context.Resources.GetString(Resource.String.intent_gamedetail_teamid);
                }

                public static class LineupBuilder
                {
                    /// <summary>
                    /// Intent keys for the lineup builder screen, each taken from its own
                    /// intent_lineupbuilder string resource.
                    /// </summary>
                    public static string LBListId = Application.Context.Resources.GetString(Resource.String.intent_lineupbuilder_lblistid);
                    public static string LBStringId = Application.Context.Resources.GetString(Resource.String.intent_lineupbuilder_lbstringid);
                    public static string SiteId = Application.Context.Resources.GetString(Resource.String.intent_lineupbuilder_site_id);
                    public static string UseOptimal = Application.Context.Resources.GetString(Resource.String.intent_lineupbuilder_useoptimal);
                }

                public static class WebView
                {
                    /// <summary>
                    /// Intent key for the URL given to the web view screen.
                    /// </summary>
                    public static string Url = Application.Context.Resources.GetString(Resource.String.intent_webview_url);
                }
            }

            public static class AppLink
            {
                public static class GameDetail
                {
                    /// <summary>
                    /// App-link keys come from separate applink_ resources, so they can differ from
                    /// the intent keys with the same names.
                    /// </summary>
                    public static string SportId = Application.Context.Resources.GetString(Resource.String.applink_gamedetail_sportid);
                    public static string GameId = Application.Context.Resources.GetString(Resource.String.applink_gamedetail_gameid);
                    public static string TeamId = Application.Context.Resources.GetString(Resource.String.applink_gamedetail_teamid);
                }
            }
        }
    }
}
