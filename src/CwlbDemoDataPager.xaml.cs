/*
 * Pages 150 generated strings, "1. Element" to "150. Element", through a single
 * PagedCollectionView that serves both the pager and the list box.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Data;

namespace QuasaRa.Samples
{
    public partial class CwlbDemoDataPager : UserControl
    {
        public CwlbDemoDataPager()
        {
            InitializeComponent();

            PagedCollectionView pPager = new PagedCollectionView(
                Enumerable.Range(1, 150)
                .Select(objData => string.Format("{0}. Element", objData)));

            // Both controls share the same view object, so moving to another page in the pager
            // changes the items the list box shows.
            _dbDemo.Source = pPager;

            _lbDemo.ItemsSource = pPager;
        }
    }
}
