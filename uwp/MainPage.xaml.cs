/*
 * Fills a Syncfusion SfTreeGrid on demand from a flat in-memory array of entities, where each row
 * names its parent by Key, and installs a custom column sizer. The grid raises RequestTreeItems
 * for the root level and again for each parent whose children it needs. The handler answers both
 * cases by filtering the same array.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Syncfusion.UI.Xaml.TreeGrid;
using Syncfusion.Linq;

namespace TreeGridSample
{
    public sealed partial class MainPage : Page
    {
        public MainPage()
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, which assigns the TreeGrid field from the XAML.
            TreeGrid.TreeGridColumnSizer = new VTreeGridColumSizer(TreeGrid);

            this.TreeGrid.RequestTreeItems += TreeGrid_RequestTreeItems;
        }

        private void TreeGrid_RequestTreeItems(object sender, TreeGridRequestTreeItemsEventArgs args)
        {
            // A null ParentItem means the grid wants the root level, which is every entity whose
            // ParentKey is "0"; in the array these are keys 1, 2 and 3.
            if (args.ParentItem == null)
            {
                args.ChildItems = array.Where(x => x.ParentKey.Equals("0"));
            }
            else
            {
                // If the parent is not a TreeSampleEntity, ChildItems is left unset.
                TreeSampleEntity item = args.ParentItem as TreeSampleEntity;
                if (item!=null)
                    args.ChildItems = array.Where(x => x.ParentKey.Equals(item.Key));
            }
        }
        public class TreeSampleEntity
        {
            public string Key { get; set; }

            public string ParentKey { get; set; }

            public string Name { get; set; }
        }

        /// <summary>
        /// Flat hierarchy linked by Key and ParentKey; for example, the children of "1.2" are only
        /// "1.2.1".
        /// </summary>
        TreeSampleEntity[] array = new TreeSampleEntity[]
              {
                      new TreeSampleEntity(){Key="1",ParentKey="0",Name="One"},
                      new TreeSampleEntity(){Key="1.1", ParentKey="1", Name="Two" },
                                new  TreeSampleEntity(){Key="1.2", ParentKey="1", Name="Three" },
                      new TreeSampleEntity(){Key="1.2.1", ParentKey="1.2", Name="Four" },
                      new TreeSampleEntity(){Key="2", ParentKey="0", Name="Five" },
                                new  TreeSampleEntity(){Key="3", ParentKey="0", Name="Six" },
              };

    }
}
