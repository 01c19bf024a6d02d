/*
 * Feeds a two-tab pager, with player exposures at position 0 and lineups at position 1. Both
 * fragments are built once and returned by GetItem, so the data methods can fill those fragments'
 * list adapters directly. Exposure data arrives as a JSON string and is parsed first, lineup data
 * arrives as a list, and ClearAllData empties both.
 */
using Android.Util;
using Android.Widget;
using AndroidX.Fragment.App;
using System.Collections.Generic;

using JavaString = Java.Lang.String;
using JavaICharSequence = Java.Lang.ICharSequence;
using Newtonsoft.Json;
using JallaTra.Core.Models;
using System;

namespace JallaTra.Android
{
    public class LHQMultiLineupPagerAdapter : FragmentPagerAdapter
    {
        private string mPlayerExposureData;
        private List<MultiLineupType> mMultiLineupData;
        private LHQPlayerExposureFragment lhqPlayerExposureFragment;
        private LHQMultiLineupFragment lhqMultiLineupFragment;
        /// <summary>
        /// Creating the fragments here means AddExposureData and AddMultiLineupData write to the
        /// same instances the pager shows.
        /// </summary>
        public LHQMultiLineupPagerAdapter(FragmentManager fm)
            : base(fm)
        {
            lhqPlayerExposureFragment = new LHQPlayerExposureFragment();
            lhqMultiLineupFragment = new LHQMultiLineupFragment();
        }
        /// <summary>
        /// Must agree with GetItem and GetPageTitleFormatted, which handle only positions 0 and 1.
        /// </summary>
        public override int Count => 2;

        public override Fragment GetItem(int position)
        {
            switch (position)
            {
                case 0:
                    return lhqPlayerExposureFragment; 

                case 1:
                    return lhqMultiLineupFragment;
            }
            return null;
        }

        public override JavaICharSequence GetPageTitleFormatted(int position)
        {
            switch (position)
            {
                case 0:
                    return new JavaString("PLAYER EXPOSURES");
                case 1:
                    return new JavaString("LINEUPS");
            }
            return new JavaString("");
        }

        public void AddExposureData(string playerExposures)
        {
            // A null string shows a short toast and leaves the adapter unchanged.
            if (playerExposures == null)
            {
                Toast.MakeText(global::Android.App.Application.Context, "Player exposures not available", ToastLength.Short).Show();
                return;
            }
            // Parses the JSON into Projection objects with the camelCase settings defined below.
            var exposureList = JsonConvert.DeserializeObject<List<Projection>>(playerExposures, DefaultSerializerSettings);
            Log.Debug(Class.SimpleName, "Adding data to exposure fragment");
            // If the fragment's adapter is still null, the ?. chain skips AddAll and the parsed
            // list is not stored.
            lhqPlayerExposureFragment?.mPlayerExposureAdapter?.AddAll(exposureList);
        }

        public void AddMultiLineupData(List<MultiLineupType> multiLineupData)
        {
            // Null input is ignored without a message, unlike AddExposureData.
            if (multiLineupData != null)
            {
                lhqMultiLineupFragment?.mLhqMultiLineupAdapter?.AddAll(multiLineupData);
            }
        }

        public void ClearAllData()
        {
            lhqMultiLineupFragment?.mLhqMultiLineupAdapter?.Clear();
            lhqPlayerExposureFragment?.mPlayerExposureAdapter?.Clear();
        }

        /// <summary>
        /// The resolver maps C# property names to camelCase JSON names.
        /// </summary>
        private static JsonSerializerSettings DefaultSerializerSettings = new JsonSerializerSettings
        {
            ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
        };
    }
}
