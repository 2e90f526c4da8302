/*
 * Custom star-width sizing for the tree grid's columns. It splits the remaining width evenly among
 * the columns still waiting for a width, and applies it one column at a time. Columns whose
 * applied width differs from the requested width are settled. Those that take the width unchanged
 * are set aside, then queued again once a later column is settled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Syncfusion.UI.Xaml.Grid;
using System.Runtime.CompilerServices;
using System.Collections;
using Windows.UI.Xaml.Controls;
using Syncfusion.UI.Xaml.TreeGrid;

namespace TreeGridSample
{
    public class VTreeGridColumSizer : TreeGridColumnSizer
    {
        public VTreeGridColumSizer(SfTreeGrid grid) : base(grid)
        {
        }

        protected override void SetStarWidth(double remainingColumnWidth, IEnumerable<TreeGridColumn> remainingColumns)
        {
            var notFittingColumns = new List<TreeGridColumn>();
            var unsetColumns = remainingColumns.ToList();

            double remWidth = remainingColumnWidth;
            var compactWidth = 0.0;

            while (unsetColumns.Count > 0)
            {
                var updated = false;
                compactWidth = 0;

                // Floored even share, for example floor(300 / 3) = 100.
                var columnWidth = Math.Floor(remWidth / unsetColumns.Count); 
              
                var removeItem = unsetColumns.First();
              
                // SetColumnWidth returns the width actually applied, which can differ from the
                // requested width.
                var result = SetColumnWidth(removeItem, columnWidth);

                // A changed width settles the column. Set-aside columns are queued again and their
                // ActualWidth goes back into the remaining width.
                if (columnWidth != result && columnWidth > 0 )
                {
                    updated = true;
                    unsetColumns.Remove(removeItem);

                    foreach (var column in notFittingColumns)
                    {
                        if (!unsetColumns.Contains(column))
                        {
                            compactWidth = compactWidth + column.ActualWidth;
                            unsetColumns.Add(column);
                        }
                    }

                    notFittingColumns.Clear();
                    remWidth = remWidth + compactWidth;
                }

                // Subtracted in both branches, so a set-aside column's width stays deducted until
                // it is queued again.
                remWidth = remWidth - result;

                // The width was taken unchanged or was zero, so the column is set aside. If the
                // next share is 100 but only 80 is applied, that column is settled.
                if (!updated)
                {
                    unsetColumns.Remove(removeItem);

                    if (!notFittingColumns.Contains(removeItem))
                        notFittingColumns.Add(removeItem);
                }
            }
        }
    }
}
