/*
 * Hosts the player pool screen. It reads a starting position and a coming-from-lineup flag from
 * its launch intent, builds an LHQPlayerPoolParentFragment from them and adds it to
 * fragment_container. The pool pages reach mUserLineupFragment and mLHQPlayerPoolParentFragment
 * through this activity, so both must point at live fragments while those pages run.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;
using JallaTra.Core.Models;
using Object = Java.Lang.Object;
using AndroidX.RecyclerView.Widget;
using Android.Util;
using Debug = Android.Util.Log;
using Xamarin.Essentials;

namespace JallaTra.Android
{
    [Activity(Label = "LHQPlayerPoolActivity", ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustNothing )]
    public class LHQPlayerPoolActivity : AppCompatActivity
    {
        /// <summary>
        /// Names of the intent extras read in OnCreate. The selectedPosKey extra holds a position
        /// string and the comingFromLineupKey extra holds a bool.
        /// </summary>
        public static readonly string selectedPosKey = "selectedPosKey";

        public static readonly string comingFromLineupKey = "comingFromLineupKey";

        public LHQPlayerPoolParentFragment mLHQPlayerPoolParentFragment;

        public LHQUserLineupFragment mUserLineupFragment { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.player_pool_layout);
            
            // Without a position extra the lineup flag is ignored, so the fragment gets no
            // starting position and false. With a position, a missing lineup extra counts as
            // false.
            if (Intent.GetStringExtra(selectedPosKey) == null)
            {
                mLHQPlayerPoolParentFragment = new LHQPlayerPoolParentFragment(null, false);
            }
            else if (Intent.GetBooleanExtra(comingFromLineupKey, false))
            {
                mLHQPlayerPoolParentFragment = new LHQPlayerPoolParentFragment(Intent.GetStringExtra(selectedPosKey), true);
            }
            else
            {
                mLHQPlayerPoolParentFragment = new LHQPlayerPoolParentFragment(Intent.GetStringExtra(selectedPosKey), false);
            }

            // After a restore the fragment manager already holds the parent fragment; the field
            // points at that one instead of adding a second.
            if (savedInstanceState != null)
            {
                mLHQPlayerPoolParentFragment = (LHQPlayerPoolParentFragment)SupportFragmentManager.FindFragmentById(Resource.Id.fragment_container);
                return;
            }

            // Only a fresh start reaches this Add, so a single parent fragment sits in the
            // container.
            SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragment_container, mLHQPlayerPoolParentFragment).Commit();
        }
    }
}
