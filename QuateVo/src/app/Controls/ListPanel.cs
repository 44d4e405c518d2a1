/*
 * Shows a vertical list of child controls, each stretched to the panel's width and stacked
 * directly below the previous one. Adding places an item under the bottom of the last child, and
 * removing shifts every later child up by the removed item's height. Scrolling moves every child
 * by the change in scroll value, tracked in a stored offset. RePositionItems restacks all children
 * from the top and clears that offset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace com.ralletro.sw.elmelin.app.Controls
{
    public class ListPanel : Panel
    {
        
        #region fields
        /// <summary>
        /// The last value given to SetVerticalScrollPosition; child Y positions are shifted by this
        /// amount from their stacked positions.
        /// </summary>
        private int _vScroll;
        #endregion

        #region constructors
        public ListPanel()
        {
            // Used by the one-argument AddListItem overload.
            ItemHeight = 50;
        }
        #endregion

        #region properties
        public int ItemHeight
        {
            get;
            set;
        }
        #endregion

        #region public methods
        /// <summary>
        /// Add an item to the bottom of the list
        /// </summary>
        /// <param name="item"></param>
        public void AddListItem(Control item, int controlHeight)
        {
            int yPos = 0;

            if(item.Height != controlHeight)
            {
                item.Height = controlHeight;
            }

            if (item.Width != this.Width)
            {
                item.Width = this.Width;
            }

            if (this.Controls.Count != 0)
            {
                // The new item goes at the bottom edge of the last child in the collection, e.g.
                // last child at Y=100 with height 50 gives yPos 150; with no children it stays 0.
                yPos = this.Controls[this.Controls.Count - 1].Height + this.Controls[this.Controls.Count -1].Location.Y;
            }
            this.Controls.Add(item);
            // The position is set after Add, from yPos worked out before the item joined the
            // collection.
            item.Location = new Point(0, yPos);
            item.TabIndex = 0;
        }

        public void AddListItem(Control item)
        {
            AddListItem(item, ItemHeight);
        }

        /// <summary>
        /// Remove an item from the list
        /// </summary>
        /// <param name="item"></param>
        public void RemoveListItem(Control item)
        {
            //find the list position of this item;
            int indexOfItem = -1;
            Point itemLocation;
            int itemHeight = 0;
            indexOfItem = this.Controls.GetChildIndex(item);
            itemHeight = item.Height;

            // After removal, the children that followed the item move down one index, so the loop
            // below starts at the removed item's old index.
            this.Controls.Remove(item);

            //re position all remaining controls
            if (indexOfItem != -1)
            {
                for (int i = indexOfItem; i < this.Controls.Count; i++)
                {
                    itemLocation = this.Controls[i].Location;
                    // Each following child moves up by the removed height, e.g. removing a 50-high
                    // item moves a child at Y=150 to Y=100.
                    itemLocation.Offset(0, (itemHeight * -1));
                    this.Controls[i].Location = itemLocation;
                }
            }
        }

        public void RemoveListItem(int deletedIndex)
        {
            
            Point itemLocation;
            
            Control deleteControl = this.Controls[deletedIndex];
            int itemHeight = deleteControl.Height;
            
            // Same shifting as the control-based overload, keyed by collection index instead.
            this.Controls.Remove(deleteControl);

            //re position all remaining controls
            if (deletedIndex != -1)
            {
                for (int i = deletedIndex; i < this.Controls.Count; i++)
                {
                    itemLocation = this.Controls[i].Location;
                    itemLocation.Offset(0, (itemHeight * -1));
                    this.Controls[i].Location = itemLocation;
                }
            }
        }

        /// <summary>
        /// Kill all the items in the list
        /// </summary>
        public void Clear()
        {
            this.Controls.Clear();
        }

        /// <summary>
        /// Sets the position of the list from the scroll control
        /// </summary>
        /// <param name="vScroll"></param>
        public void SetVerticalScrollPosition(int vScroll)
        {
            Point p;
            int vDiff = 0;
            // Old minus new, so moving the bar from 0 to 100 gives -100 and every child moves up
            // 100 pixels.
            vDiff = _vScroll - vScroll;
            _vScroll = vScroll;

            foreach (Control c in this.Controls)
            {
                p = c.Location;
                p.Offset(0, vDiff);
                c.Location = p;
            }
        }

        /// <summary>
        /// Get the height of the list by adding each item's height together
        /// </summary>
        /// <returns></returns>
        public int TotalHeight()
        {
            // Sum of child heights, 0 when empty; it equals the stacked extent only while items
            // sit edge to edge.
            int totalHeight = 0;
            foreach (Control c in this.Controls)
            {
                totalHeight += c.Height;
            }

            return totalHeight;
        }
        #endregion

        public void RePositionItems()
        {
            Control c;
            // The items are restacked from 0, so the stored scroll offset starts again from 0.
            _vScroll = 0;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                if (i == 0)
                {
                    this.Controls[i].Location = new Point(0, 0);
                }
                else
                {
                    c = this.Controls[i - 1];
                    // Each item is placed at the bottom edge of the previous item, which this loop
                    // has already moved.
                    this.Controls[i].Location = new Point(0, c.Location.Y + c.Height);
                }
            }
        }

        #region overrides
        protected override void  OnResize(EventArgs e)
        {
 	        if(this.Controls.Count != 0)
            {
                foreach (Control c in this.Controls)
                {
                    // Keeps every item as wide as the panel, matching the width AddListItem gives
                    // new items.
                    c.Width = this.Width;
                }
            }
        }
        #endregion


    }
}
