/*
 * Shows one player of the pool in a recycled row. The adapter first gives the holder a projection
 * with SetProjection and then calls BindData. The values that depend on the site use the preferred
 * site at the moment of the bind. GetSortTypeValue and GetSortTypeLabel turn a sort id into a
 * column value and its label from the same enum, so the two always agree.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using JallaTra.Core.Models;
using SharedQB;

namespace JallaTra.Android
{
    /// <summary>
    /// One row of the player pool. The sort column (sortTypeValue, sortTypeLabel) is filled by the
    /// adapter, not by BindData.
    /// </summary>
    public class PlayerItemViewHolder : RecyclerView.ViewHolder
    {
        /// <summary>
        /// All twelve views are looked up once in the constructor; FindViewById gives null for an
        /// id the row layout lacks.
        /// </summary>
        public TextView opposingPitcher;
        public TextView name;
        public TextView opponent;
        public TextView position;
        public TextView salary;
        public TextView team;
        public TextView battingOrderValue;
        public TextView pOwn;
        public TextView sortTypeValue;
        public TextView sortTypeLabel;
        public TextView vegasLineValue;
        public TextView weatherText;

        public event EventHandler ItemChanged;

        /// <summary>
        /// Read by BindData and GetSortTypeValue and never checked, so SetProjection must run
        /// before either of them.
        /// </summary>
        private IProjection projection;

        public PlayerItemViewHolder(View itemView)
            : base(itemView)
        {
            opposingPitcher = itemView.FindViewById<TextView>(Resource.Id.opposingPitcher);
            name = itemView.FindViewById<TextView>(Resource.Id.name);
            opponent = itemView.FindViewById<TextView>(Resource.Id.opponent);
            position = itemView.FindViewById<TextView>(Resource.Id.position);
            salary = itemView.FindViewById<TextView>(Resource.Id.salary);
            team = itemView.FindViewById<TextView>(Resource.Id.team);
            battingOrderValue = itemView.FindViewById<TextView>(Resource.Id.battingOrderValue);
            pOwn = itemView.FindViewById<TextView>(Resource.Id.pOwn);
            sortTypeValue = itemView.FindViewById<TextView>(Resource.Id.sortTypeValue);
            sortTypeLabel = itemView.FindViewById<TextView>(Resource.Id.sortTypeLabel);
            vegasLineValue = itemView.FindViewById<TextView>(Resource.Id.vegasLineValue);
            weatherText = itemView.FindViewById<TextView>(Resource.Id.weatherText);
        }

        /// <summary>
        /// Only stores the projection. A recycled holder shows its previous player until BindData
        /// runs again.
        /// </summary>
        public void SetProjection(IProjection projection)
        {
            this.projection = projection;
        }

        /// <summary>
        /// Fills the row from the projection set last. It does not raise ItemChanged, since the
        /// adapter answers that with a full refresh, which would bind again.
        /// </summary>
        public void BindData()
        {
            // Read once, so every value in the row that depends on the site comes from the same
            // site.
            int siteId = DataManager.Manager.PreferredSite.Id;

            name.Text = ProjectionUtils.GetNameFromProjection(projection);
            salary.Text = ProjectionUtils.GetSalaryFloat(projection).ToString();
            // Position names differ by site, e.g. "2B/SS" on one site.
            position.Text = projection.schedule.GetPositionString(siteId);
            team.Text = projection.getTeamHashTag();
            opponent.Text = projection.getOpponentHashTag();
            // Ownership is per site, like the position.
            pOwn.Text = projection.getOwnership(siteId).ToString();
            // These four strings are shown exactly as the projection holds them.
            opposingPitcher.Text = projection.opposingPitcher;
            battingOrderValue.Text = projection.battingOrder;
            vegasLineValue.Text = projection.vegasLine;
            weatherText.Text = projection.weather;
        }

        /// <summary>
        /// The value of the sort's column; sort ids follow LHQPlayerPoolAdapter.updateSortAndPosition
        /// (0 to 5), and any other id gives an empty string.
        /// </summary>
        public string GetSortTypeValue(int sort)
        {
            // Read only for the RG value and ownership cases, but fetched for every call.
            int siteId = DataManager.Manager.PreferredSite.Id;

            // Casting an int to an enum never throws in C#, so an unknown id simply matches no
            // case.
            switch ((LHQPlayerPoolAdapter.PlayerPoolSortingColumns)sort)
            {
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.SALARY:
                    return ProjectionUtils.GetSalaryFloat(projection).ToString();
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.PROJ_PTS:
                    return projection.projection.ToString();
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.PTS_PER_SALARY:
                    return projection.ptsPerSalary.ToString();
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.RGVALUE:
                    // Unlike the other columns, RG value also depends on PreferredSport, so it
                    // must be set before this is called.
                    return projection.getRGValue(siteId, DataManager.Manager.PreferredSport.Id).ToString();
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.POWN:
                    return projection.getOwnership(siteId).ToString();
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.TEAM:
                    return projection.getTeamHashTag();
            }

            // Reached by any id outside the six cases, giving an empty column.
            return "";
        }

        /// <summary>
        /// The sort's label, as the titles of menu_dfs_player_pool_sor name it.
        /// </summary>
        public string GetSortTypeLabel(int sort)
        {
            // Same cases as GetSortTypeValue, so a value and its label always come from the same
            // column.
            switch ((LHQPlayerPoolAdapter.PlayerPoolSortingColumns)sort)
            {
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.SALARY:
                    return "Salary";
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.PROJ_PTS:
                    return "Projected Points";
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.PTS_PER_SALARY:
                    return "Points Per Salary";
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.RGVALUE:
                    return "RG Value";
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.POWN:
                    return "Projected Ownership";
                case LHQPlayerPoolAdapter.PlayerPoolSortingColumns.TEAM:
                    return "Team";
            }

            // Reached by unknown ids, so the label is empty just like the value.
            return "";
        }
    }
}
