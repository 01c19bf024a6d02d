/*
 * Feeds a two-tab player card pager, with news at position 0 and game logs at position 1. The
 * constructor stores the two strings, and each GetItem call builds a new fragment from the
 * matching string through NewInstance.
 */
using System;
using AndroidX.Fragment.App;

using JavaString = Java.Lang.String;
using JavaICharSequence = Java.Lang.ICharSequence;

namespace JallaTra.Android
{
    public class LHQPlayerCardPagerAdapter : FragmentPagerAdapter
    {
        private string mNews;
        private string mGameLogData;
        public LHQPlayerCardPagerAdapter(FragmentManager fm, string news, string gameLogData)
            : base(fm)
        {
            mNews = news;
            mGameLogData = gameLogData;
        }
        /// <summary>
        /// Positions 0 and 1 match the cases handled in GetItem and GetPageTitleFormatted.
        /// </summary>
        public override int Count => 2;

        public override Fragment GetItem(int position)
        {
            switch (position)
            {
                case 0:
                    return LHQPLayerCardNewsFragment.NewInstance(mNews);

                case 1:
                    return LHQGameLogFragment.NewInstance(mGameLogData);
            }
            return null;
        }

        public override JavaICharSequence GetPageTitleFormatted(int position)
        {
            // Positions other than 0 and 1 leave title null.
            string title = null;
            switch (position)
            {
                case 0:
                    title = "News";
                    break;
                case 1:
                    title = "Game Logs";
                    break;
            }
            return new JavaString(title);
        }
    }
}
