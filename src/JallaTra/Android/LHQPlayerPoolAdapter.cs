/*
 * Backs a RecyclerView of player projections, used for both the full pool and the excluded list.
 * updateSortAndPosition rebuilds the shown list from the manager's optimal list minus excluded
 * players. It narrows that list by position and optional search text, orders it by one sort
 * column, then redraws. Binding gives each row's holder its projection and a click listener that
 * opens the player's bottom sheet. currentSort and currentPosition are public so callers can
 * change one and pass the other back unchanged.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using JallaTra.Core.Models;
using Android.Content;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Widget;
using Java.Lang;
using Android.Views;
using AndroidX.Fragment.App;
using Square.Picasso;
using JallaTra;
using XamarinItemTouchHelper;

namespace JallaTra.Android
{
    public class LHQPlayerPoolAdapter : RecyclerView.Adapter, IItemTouchHelperAdapter
    {
        /// <summary>
        /// Values run 0 to 5 in this order. updateSortAndPosition receives them as plain ints and
        /// casts them back.
        /// </summary>
        public enum PlayerPoolSortingColumns
        {
            SALARY,
            PROJ_PTS,
            PTS_PER_SALARY,
            RGVALUE,
            POWN,
            TEAM
        }

        private List<IProjection> projections;

        /// <summary>
        /// Stays "ALL" until updateSortAndPosition sets a position.
        /// </summary>
        public string currentPosition = "ALL";

        public int currentSort;

        private Context context;

        public LHQUserLineupFragment userLineupFragment;

		public LHQPlayerPoolAdapter(Context context, List<IProjection> projections, LHQUserLineupFragment userLineupFragment)
		{
		    this.projections = projections;
            this.context = context;
            this.userLineupFragment = userLineupFragment;
		}
        
        public void ItemViewChanged(object sender, System.EventArgs e)
        {
            NotifyDataSetChanged();
        }

        
        public override int ItemCount
        {
            // A null list counts as empty.
            get { return projections?.Count ?? 0; }
        }

        /// <summary>
        /// Removes the entry from this adapter's list only and notifies that one position. pos must
        /// be a current index.
        /// </summary>
        public void RemovePlayer(int pos)
        {
            projections.RemoveAt(pos);
            NotifyItemRemoved(pos);

            var playerPoolFragments = userLineupFragment.Activity.SupportFragmentManager.Fragments;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            IProjection proj = projections[position];

            // Holders of any other type are left unbound.
            if (!(holder is PlayerItemViewHolder vh))
                return;

            // A recycled holder is bound again, so its handler is dropped before it is added.
            vh.ItemChanged -= ItemViewChanged;
            vh.ItemChanged += ItemViewChanged;
            vh.SetProjection(proj);
            vh.BindData();
            // Each bind creates a new listener holding this row's projection, replacing any
            // listener left from an earlier bind.
            vh.ItemView.SetOnClickListener(new PlayerClickListener(proj, userLineupFragment));
            vh.sortTypeValue.Text = vh.GetSortTypeValue(currentSort);
            vh.sortTypeLabel.Text = vh.GetSortTypeLabel(currentSort);
        }

        public override RecyclerView.ViewHolder
            OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View v = LayoutInflater.From(parent.Context)
                .Inflate(Resource.Layout.row_player_item, parent, false);

            return new PlayerItemViewHolder(v);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            base.OnViewRecycled(holder);
            if (!(holder is PlayerItemViewHolder vh))
                return;

            // Clears every text field so a recycled row shows nothing stale before it is bound
            // again.
            vh.opposingPitcher.Text = null;
            vh.name.Text = null;
            vh.opponent.Text = null;
            vh.position.Text = null;
            vh.salary.Text = null;
            vh.team.Text = null;
            vh.battingOrderValue.Text = null;
            vh.pOwn.Text = null;
            vh.sortTypeValue.Text = null;
            vh.vegasLineValue.Text = null;
            vh.weatherText.Text = null;
        }

        /// <summary>
        /// Rebuilds the list from the manager on every call, so rows removed by RemovePlayer and
        /// lists set through UpdateList do not carry over.
        /// </summary>
        public void updateSortAndPosition(int sortId, string position, string search = null)
        {
            currentSort = sortId;
            
            currentPosition = position;

            var sorted = new List<IProjection>();

            // This match is exact and case-sensitive, unlike the slot lookup below.
            if (currentPosition.Equals("ALL"))
            {
                sorted = LHQManager.Manager.optimalList.Except(LHQManager.Manager.excludedPlayers).ToList();
            }
            else
            {
                // This will find all LHQ Slots that are equal to the selected position

                List<LHQSlots> slots = LHQManager.Manager.current_slots
                    .Where(arg => arg.posName.ToLower() == currentPosition.ToLower()).ToList();

                // Only the first matching slot's options count. Each option is a substring test on
                // the player's position string for the preferred site. For a slot with options A
                // and B, a player whose string contains both is added twice until Distinct.
                if (slots.Count > 0)
                {
                    foreach (string pos in slots[0].posOpts)
                    {
                        var new_sort = LHQManager.Manager.optimalList.Where(proj => proj.schedule.GetPositionString(DataManager.Manager.PreferredSite.Id).Contains(pos)).Except(LHQManager.Manager.excludedPlayers).ToList();

                        sorted.AddRange(new_sort);
                    }
                }
                else
                {
                    // When no slot is named after the position, the position itself is matched as
                    // a substring of each player's position string.
                    sorted = LHQManager.Manager.optimalList
                        .Where(proj => proj.schedule.GetPositionString(DataManager.Manager.PreferredSite.Id).Contains(currentPosition))
                        .Except(LHQManager.Manager.excludedPlayers).ToList();
                }
            }

            // Removes the repeats that several slot options can add.
            sorted = sorted.Distinct().ToList();

            // A null or empty search keeps every player. Otherwise a player stays when the
            // lower-cased search appears in the first name, last name, "first last" or team
            // hashtag. For example, "n s" matches only through the joined form.
            if (search != null && !search.Equals(""))
            {
                sorted = sorted.Where(proj => proj.player.first_name.ToLower().Contains(search.ToLower()) ||
                                              proj.player.last_name.ToLower().Contains(search.ToLower()) ||
                                              (proj.player.first_name.ToLower() + " " + proj.player.last_name.ToLower())
                                          .Contains(search.ToLower()) || proj.getTeamHashTag().ToLower().Contains(search.ToLower()))
                                            .ToList();
            }

            // Every column sorts high to low except TEAM. An int with no matching member hits no
            // case and leaves the filtered order.
            switch ((PlayerPoolSortingColumns)sortId)
            {
                // sorts by salary
                case PlayerPoolSortingColumns.SALARY:
                    sorted = sorted.OrderByDescending(o =>
                        o.schedule.GetSalaryFloatForSlate(DataManager.Manager.PreferredSite.Id,
                            LHQManager.Manager.currentSlate.importId)).ToList();
                    break;
                // sorts by projection
                case PlayerPoolSortingColumns.PROJ_PTS:

                    sorted = sorted.OrderByDescending(o => o.projection).ToList();
                    break;
                // sorts by points per dollar
                case PlayerPoolSortingColumns.PTS_PER_SALARY:

                    sorted = sorted.OrderByDescending(o => o.ptsPerSalary).ToList();
                    break;
                // sorts by RGValue
                case PlayerPoolSortingColumns.RGVALUE:

                    sorted = sorted.OrderByDescending(o =>
                        o.getRGValue(DataManager.Manager.PreferredSite.Id, DataManager.Manager.PreferredSport.Id)).ToList();
                    break;
                // sorts by projected ownership
                case PlayerPoolSortingColumns.POWN:
                    sorted = sorted.OrderByDescending(o =>
                        o.getOwnership(DataManager.Manager.PreferredSite.Id)).ToList();
                    break;
                // sorts by teams
                case PlayerPoolSortingColumns.TEAM:
                    // The player's team is the home team when team_id, parsed as a long, equals
                    // the home id, and the away team otherwise. team_id must be numeric text, or
                    // Parse throws. Ties within a team are ordered by salary, highest first.
                    sorted = sorted.OrderBy(o =>
                        long.Parse(o.player.team_id) == o.schedule.team_home.id
                            ? o.schedule.team_home.hashtag
                            : o.schedule.team_away.hashtag)
                        .ThenByDescending(arg => arg.schedule.GetSalaryFloatForSlate(DataManager.Manager.PreferredSite.Id,
                            LHQManager.Manager.currentSlate.importId)).ToList();
                    break;
            }

            projections = sorted;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Returning false tells the touch helper the move was refused, so drags never reorder the
        /// list.
        /// </summary>
        public bool OnItemMove(int fromPosition, int toPosition)
        {
            Toast.MakeText(context, "item removed", ToastLength.Short).Show();
            return false;
        }

        public void OnItemDismiss(int position)
        {
            // Only redraws; the list itself is left as it is.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Reads the current sorted list, so the index must come from that same ordering.
        /// </summary>
        public IProjection GetProjFromPosition(int position)
        {
            return projections[position];
        }

        public void UpdateList(List<IProjection> projections)
        {
            this.projections = projections;
            NotifyDataSetChanged();

        }

        /// <summary>
        /// Holds one projection and the lineup fragment. A click shows a BottomSheetCardFragment
        /// for that projection, with no tag, through the lineup fragment's activity.
        /// </summary>
        private class PlayerClickListener : Java.Lang.Object, View.IOnClickListener
        {
            private IProjection proj;

            private LHQUserLineupFragment userLineupFragment;

            public PlayerClickListener(IProjection proj, LHQUserLineupFragment userLineupFragment)
            {
                this.proj = proj;
                this.userLineupFragment = userLineupFragment;
            }

            public void OnClick(View v)
            {
                var transaction = userLineupFragment.Activity.SupportFragmentManager.BeginTransaction();
                
                var dialog = BottomSheetCardFragment.NewInstance(proj, userLineupFragment);
                
                dialog.Show(transaction, null);
            }
        }
    }
}
