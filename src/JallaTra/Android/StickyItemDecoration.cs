/*
 * RecyclerView decoration that draws a pinned copy of the current section header over the list's
 * top edge. On each draw pass it finds the top visible child, asks the listener for that item's
 * header position, then inflates, binds, measures and lays out a new header view. Next it looks
 * for the child that crosses the header's bottom edge. If that child is itself a header, the
 * pinned header is shifted up so the next one appears to push it away; otherwise it is drawn at
 * the top. The listener supplies header positions, layouts, binding and the header test.
 */
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Views;

namespace JallaTra.Android
{
    public class StickyItemDecoration : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// Set by the constructor; OnDrawOver calls it without a null check.
        /// </summary>
        private StickyItemDecoration.IStickyHeaderInterface mListener;
        /// <summary>
        /// Height of the most recent header measured by fixLayoutSize; getChildInContact reads it
        /// later in the same draw pass.
        /// </summary>
        private int mStickyHeaderHeight;
        public StickyItemDecoration(IStickyHeaderInterface listener)
        {
            mListener = listener;
        }
        public override void OnDrawOver(
            Canvas c,
            RecyclerView parent,
            RecyclerView.State state)
        {
            base.OnDrawOver(c, parent, state);
            base.OnDrawOver(c, parent, state);
            // Child 0 is the first attached view, which is the top of the visible list; when the
            // list is empty nothing is drawn.
            View topChild = parent.GetChildAt(0);
            if (topChild == null)
            {
                return;
            }
            int topChildPosition = parent.GetChildAdapterPosition(topChild);
            // A child being removed has no adapter position; no header is drawn then.
            if (topChildPosition == RecyclerView.NoPosition)
            {
                return;
            }
            int headerPos = mListener.getHeaderPositionForItem(topChildPosition);
            // A new header view is inflated and bound on every draw pass; no view is reused
            // between passes.
            View currentHeader = GetHeaderViewForItem(headerPos, parent);
            // Must run before Bottom is read, because a view that has not been laid out reports
            // Bottom 0.
            fixLayoutSize(parent, currentHeader);
            // The header is laid out starting at y 0, so its Bottom equals its measured height.
            int contactPoint = currentHeader.Bottom;
            View childInContact = getChildInContact(parent, contactPoint,
                    headerPos);
            if (childInContact != null &&
                    mListener.isHeader(parent.GetChildAdapterPosition(childInContact)))
            {
                // The incoming header is touching the pinned one, so the pinned one is drawn
                // shifted up instead of at the top.
                moveHeader(c, currentHeader, childInContact);
                return;
            }
            drawHeader(c, currentHeader);
        }
        private View GetHeaderViewForItem(int headerPosition, RecyclerView parent)
        {
            int layoutResId = mListener.getHeaderLayout(headerPosition);
            // Inflating with the parent but not attaching gives the view LayoutParameters, which
            // fixLayoutSize reads.
            View header = LayoutInflater.From(parent.Context)
                    .Inflate(layoutResId, parent, false);
            mListener.bindHeaderData(header, headerPosition);
            return header;
        }
        private void drawHeader(Canvas c, View header)
        {
            c.Save();
            c.Translate(0, 0);
            header.Draw(c);
            c.Restore();
        }
        private void moveHeader(Canvas c, View currentHeader, View nextHeader)
        {
            c.Save();
            // Example: a header height of 50 and a next-header top of 30 give an offset of -20, so
            // the pinned header is drawn 20 pixels above the top edge.
            c.Translate(0, nextHeader.Top - currentHeader.Height);
            currentHeader.Draw(c);
            c.Restore();
        }
        private View getChildInContact(RecyclerView parent, int contactPoint,
                                                       int currentHeaderPos)
        {
            View childInContact = null;
            // Scans children in display order and stops at the first one whose span crosses
            // contactPoint.
            for (int i = 0; i < parent.ChildCount; i++)
            {
                int heightTolerance = 0;
                View child = parent.GetChildAt(i);
                //measure height tolerance with child if child is another header
                if (currentHeaderPos != i)
                {
                    bool isChildHeader = mListener.isHeader(parent.GetChildAdapterPosition(child));
                    if (isChildHeader)
                    {
                        // Extends a header child's reach by the gap between the pinned height and
                        // its own height; for example, a pinned height of 60 and a child height of
                        // 40 add 20.
                        heightTolerance = mStickyHeaderHeight - child.Height;
                    }
                }
                //add heightTolerance if child top be in display area
                int childBottomPosition;
                // The tolerance is applied only while the child's top is below the list's top
                // edge.
                if (child.Top > 0)
                {
                    childBottomPosition = child.Bottom + heightTolerance;
                }
                else
                {
                    childBottomPosition = child.Bottom;
                }
                // Example: with contactPoint 50, a child from top 30 to bottom 90 matches, while a
                // child from 60 to 120 does not, because its top lies below 50.
                if (childBottomPosition > contactPoint)
                {
                    if (child.Top <= contactPoint)
                    {
                        // This child overlaps the contactPoint
                        childInContact = child;
                        break;
                    }
                }
            }
            return childInContact;
        }
        private void fixLayoutSize(ViewGroup parent, View view)
        {
            // Width is fixed to the parent's width and height is unspecified, so the header takes
            // its natural height; GetChildMeasureSpec subtracts the parent's padding.
            int widthSpec = View.MeasureSpec.MakeMeasureSpec(parent.Width, MeasureSpecMode.Exactly);
            int heightSpec = View.MeasureSpec.MakeMeasureSpec(parent.Height, MeasureSpecMode.Unspecified);

            int childWidthSpec = ViewGroup.GetChildMeasureSpec(widthSpec,
                                   parent.PaddingLeft + parent.PaddingRight,
                                   view.LayoutParameters.Width);
            int childHeightSpec = ViewGroup.GetChildMeasureSpec(heightSpec,
                                    parent.PaddingTop + parent.PaddingBottom,
                                      view.LayoutParameters.Height);

            view.Measure(childWidthSpec, childHeightSpec);
            // The assignment inside the call stores the measured height in mStickyHeaderHeight.
            view.Layout(0, 0, view.MeasuredWidth, mStickyHeaderHeight = view.MeasuredHeight);
        }
        /// <summary>
        /// The adapter side implements this to map items to headers, supply a header's layout, bind
        /// its data and identify header rows.
        /// </summary>
        public interface IStickyHeaderInterface
        {
            int getHeaderPositionForItem(int itemPosition);
            int getHeaderLayout(int headerPosition);
            void bindHeaderData(View header, int headerPosition);
            bool isHeader(int itemPosition);
        }
    }
}
