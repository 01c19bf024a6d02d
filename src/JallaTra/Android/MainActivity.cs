/*
 * Launches the app's main portrait screen. OnCreate must request the action bar feature before
 * SetContentView, then sets the shared data manager's preferred site, trims the sport list when
 * running as the main build, and finally places LBMainFragment in the content frame. Because the
 * sport list is trimmed before the fragment is attached, the main screen only ever sees the
 * trimmed list. Back-stack changes switch the drawer toggle's indicator, and updateActionBar
 * resyncs the toggle when one exists. The configuration, post-create and menu overrides only
 * forward to the base class.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using JallaTra.Core.Data;
using JallaTra.Core.Models;
using JallaTra.Core.Networking;
using Square.Picasso;
using JallaTra.Android;
using Android.Graphics;

namespace JallaTra.Android
{
    [Activity(MainLauncher = true,
        Icon = "@drawable/icon",
        ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : AppCompatActivity
    {

        public ProgressDialog progressDialog;
        public DrawerLayout DrawerLayout;
        private AndroidX.AppCompat.App.ActionBarDrawerToggle DrawerToggle;
        public int count;
        private global::Android.App.Fragment alertsFragment;
        protected readonly ISettingsManager SettingsManager = new SettingsManager();

        public List<IProjection> optimalList = new List<IProjection>();

        /// <summary>
        /// Android requires window features to be requested before content is added, so
        /// RequestWindowFeature has to stay ahead of SetContentView.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            RequestedOrientation = ScreenOrientation.Portrait;
            RequestWindowFeature(WindowFeatures.ActionBar);
            base.OnCreate(bundle);
            SetContentView(JallaTra.Android.Resource.Layout.Main);
            // This writes to the process-wide DataManager.Manager, so every later reader of
            // PreferredSite, such as ProjectionUtils.GetSalaryFloat, sees site 2 unless something
            // changes it.
            DataManager.Manager.PreferredSite = DataManager.Manager.GetSite(2);
            // The main build trims its sports before the main screen lists them.
            if (PackageName == Constants.main_app_id)
                SharedQB.LHQXUtils.UpdateSportListForRGApp();

            SetMainContentFragment(new LBMainFragment());
        }

        protected override void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
        }

        /// <summary>
        /// Serializes with camelCase property names, so a property such as PlayerName is written as
        /// playerName.
        /// </summary>
        private static JsonSerializerSettings DefaultSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };

        /// <summary>
        /// A null fragment is ignored; otherwise it replaces whatever the content frame held,
        /// without adding to the back stack.
        /// </summary>
        private void SetMainContentFragment(AndroidX.Fragment.App.Fragment fragment)
        {
            if (fragment != null)
            {
                var transaction = SupportFragmentManager.BeginTransaction();
                transaction.Replace(JallaTra.Android.Resource.Id.content_frame, fragment);
                transaction.Commit();
            }
        }


        protected void OnBackStackChanged(object sender, EventArgs e)
        {
            // The drawer icon shows only when the back stack is empty; any pushed entry switches
            // it off.
            DrawerToggle.DrawerIndicatorEnabled = (SupportFragmentManager.BackStackEntryCount == 0);

        }


        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        void updateActionBar()
        {
            if (DrawerToggle != null)
                DrawerToggle.SyncState();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }

    }
}
