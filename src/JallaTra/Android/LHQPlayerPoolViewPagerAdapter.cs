/*
 * Feeds a two-page ViewPager. Page 0 is the full player pool, which opens on an optional starting
 * position, and page 1 is the excluded players list. InstantiateItem records whichever fragment
 * the base class returns for each page. After a restore that can be a fragment the manager already
 * held rather than one GetItem made, so the two fields name the pages actually on screen.
 */
using Object = Java.Lang.Object;
using Java.Lang;
using AndroidX.Fragment.App;

namespace JallaTra.Android
{
    public class LHQPlayerPoolViewPagerAdapter : FragmentPagerAdapter
    {
        private string startingPos;
        
        private readonly bool comingFromLineup;
        
        private LHQPlayerPool playerPoolFragment;

        public LHQRemovedPlayerPool excludedPlayersFragment;

        /// <summary>
        /// With this constructor there is no starting position and the lineup flag is false.
        /// </summary>
        public LHQPlayerPoolViewPagerAdapter(FragmentManager fm) : base(fm)
        {
        }
        
        public LHQPlayerPoolViewPagerAdapter(FragmentManager fm, string pos, bool lineup = false) : base(fm)
        {
            comingFromLineup = lineup;
            startingPos = pos;
        }

        public override int Count => 2;
        
        public override AndroidX.Fragment.App.Fragment GetItem(int position)
        {
            AndroidX.Fragment.App.Fragment fragment = null;

            switch (position)
            {
                case 0:
                    // A cached page is returned as it is. A new pool page uses the position
                    // overload only when startingPos is set.
                    if (playerPoolFragment == null)
                    {
                        if (startingPos != null)
                        {
                            fragment = new LHQPlayerPool(startingPos, comingFromLineup);
                        }
                        else
                        {
                            fragment = new LHQPlayerPool(comingFromLineup);
                        }
                    }
                    else
                    {
                        fragment = playerPoolFragment;
                    }
                    break;
                case 1:
                    if (excludedPlayersFragment == null)
                    {
                        fragment = new LHQRemovedPlayerPool(); 
                    }
                    else
                    {
                        fragment = excludedPlayersFragment;
                    }
                    break;
            }

            return fragment;
        }
        
        public override Object InstantiateItem(global::Android.Views.ViewGroup container, int position)
        {
            // The base class first looks for a fragment already in the manager and calls GetItem
            // only when none is found.
            Object obj = base.InstantiateItem(container, position);

            switch (position)
            {
                case 0:
                    playerPoolFragment = (LHQPlayerPool)obj;
                    break;
                case 1:
                    excludedPlayersFragment = (LHQRemovedPlayerPool) obj;
                    break;
            }

            return obj;
        } 

        /// <summary>
        /// Positions other than 0 and 1 get an empty title.
        /// </summary>
        public override ICharSequence GetPageTitleFormatted(int position)
        {
            string output;

            switch (position)
            {
                case 0:
                    output = "YOUR FULL PLAYER POOL";
                    break;
                case 1:
                    output = "YOUR EXCLUDED PLAYERS";
                    break;
                default:
                    output = "";
                    break;
            }

            return new String(output);
        }
    }
}
