/*
 * Connects ItemTouchHelper's gesture callbacks to the pool adapter: GetMovementFlags allows both
 * directions on each axis, OnMove asks the adapter to reorder, and OnSwiped hands the row's
 * position and projection to the listener.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using JallaTra.Core.Models;

namespace JallaTra.Android
{
    /// <summary>
    /// Rows swipe left or right and drag up or down. Swipes go to swipeCallback, which must be set
    /// before the first swipe; moves go to the adapter.
    /// </summary>
    public class LHQItemTouchHelper : ItemTouchHelper.Callback
    {
        private LHQPlayerPoolAdapter adapter;

        public ISwipeCallback swipeCallback;

        /// <summary>
        /// The recycler view and context are not kept; only the adapter is stored.
        /// </summary>
        public LHQItemTouchHelper(LHQPlayerPoolAdapter adapter, RecyclerView recyclerView, Context context)
        {
            this.adapter = adapter;
        }

        public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
        {
            int dragFlags = ItemTouchHelper.Up | ItemTouchHelper.Down;
            int swipeFlags = ItemTouchHelper.Left | ItemTouchHelper.Right;
            return MakeMovementFlags(dragFlags, swipeFlags);
        }

        public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
        {
            // The adapter's answer tells ItemTouchHelper whether the drag moved the row.
            return adapter.OnItemMove(viewHolder.AdapterPosition, target.AdapterPosition);
        }

        public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
        {
            // The projection is looked up at the swiped row's adapter position, and both go out
            // with the Left or Right direction.
            int position = viewHolder.AdapterPosition;
            swipeCallback.SwipeFinished(direction, position, adapter.GetProjFromPosition(position));
        }

        public interface ISwipeCallback
        {
            void SwipeFinished(int direction, int position, IProjection projection);
        }
    }
}
