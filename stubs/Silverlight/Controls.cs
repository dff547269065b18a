// Stand-in for Silverlight: the controls of System.Windows.Controls and the SDK that the views use.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Browser;
using System.Windows.Data;
using System.Windows.Media;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
        internal override IEnumerable<FrameworkElement> LogicalChildren => Children;
        internal override void AddChild(FrameworkElement pChild) => Children.Add(pChild);
    }

    public class StackPanel : Panel { }

    public class Border : FrameworkElement
    {
        public FrameworkElement Child
        {
            get;
            set
            {
                field = value;
                // Loaded is raised at once on every assignment, whereas Silverlight raises it when
                // the element joins the live tree.
                value.Parent = this;
                value.RaiseLoaded();
            }
        }

        internal override IEnumerable<FrameworkElement> LogicalChildren => Child == null ? base.LogicalChildren : new[] { Child };
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
        internal override string Shows => Text;
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
        internal override IEnumerable<FrameworkElement> LogicalChildren => Content is FrameworkElement pContent ? new[] { pContent } : base.LogicalChildren;
        internal override string Shows => Content as string;
        internal override void AddChild(FrameworkElement pChild) => Content = pChild;
    }

    public class UserControl : ContentControl { }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;
    }

    public class HyperlinkButton : Button
    {
        public Uri NavigateUri { get; set; }
        public string TargetName { get; set; }

        internal override void Raised(string strEvent)
        {
            if (strEvent == "Click") { HtmlPage.Window.Navigate(NavigateUri, TargetName); }
        }
    }

    public class CheckBox : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Checked;
        public event EventHandler<RoutedEventArgs> Unchecked;

        public bool? IsChecked
        {
            get;
            set
            {
                if (value == field) { return; }
                field = value;
                (value == true ? Checked : Unchecked)?.Invoke(this, new RoutedEventArgs());
            }
        } = false;

        internal override string Shows => Content + " IsChecked=" + IsChecked;
    }

    public class ItemsControl : FrameworkElement
    {
        public List<object> Items { get; } = new List<object>();
        public IEnumerable ItemsSource { get; set; }
        internal override string Shows => string.Join(" | ", (ItemsSource ?? Items).Cast<object>());
    }

    public class ListBox : ItemsControl { }

    public class SelectionChangedEventArgs : RoutedEventArgs { }

    public class ComboBox : ItemsControl
    {
        public object SelectedItem { get; private set; }
        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public int SelectedIndex
        {
            get;
            set
            {
                field = value;
                // SelectedItem comes from Items only, never ItemsSource, and SelectionChanged
                // fires even when the index is unchanged, unlike Silverlight.
                SelectedItem = value < 0 ? null : Items[value];
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
            }
        } = -1;

        internal override string Shows => base.Shows + " [" + SelectedItem + "]";
    }

    public enum AutoCompleteFilterMode
    {
        None, StartsWith, StartsWithCaseSensitive, StartsWithOrdinal, StartsWithOrdinalCaseSensitive, Contains, ContainsCaseSensitive,
        ContainsOrdinal, ContainsOrdinalCaseSensitive, Equals, EqualsCaseSensitive, EqualsOrdinalCaseSensitive
    }

    public class AutoCompleteBox : FrameworkElement
    {
        private List<string> _astrSuggestions = new List<string>();
        public AutoCompleteFilterMode FilterMode { get; set; } = AutoCompleteFilterMode.StartsWith;
        public bool IsTextCompletionEnabled { get; set; }
        public IEnumerable ItemsSource { get; set; }

        public string Text
        {
            get;
            set
            {
                field = value;
                // Suggestions are filtered at once on every set; Silverlight's box also honours
                // MinimumPrefixLength and MinimumPopulateDelay, which this stub lacks.
                _astrSuggestions = string.IsNullOrEmpty(value) ? new List<string>() : ItemsSource.Cast<object>().Select(pItem => pItem.ToString()).Where(Matches).ToList();
                if (IsTextCompletionEnabled)
                {
                    field = _astrSuggestions.FirstOrDefault(strItem => strItem.StartsWith(value, StringComparison.CurrentCultureIgnoreCase)) ?? value;
                }
            }
        }

        internal override string Shows => Text + " [" + string.Join(" | ", _astrSuggestions) + "]";

        private bool Matches(string strItem)
        {
            string strMode = FilterMode.ToString();
            bool bCaseSensitive = strMode.EndsWith("CaseSensitive");
            StringComparison eComparison = strMode.Contains("Ordinal")
                ? (bCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase)
                : (bCaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
            if (FilterMode == AutoCompleteFilterMode.None) { return true; }
            if (strMode.StartsWith("StartsWith")) { return strItem.StartsWith(Text, eComparison); }
            if (strMode.StartsWith("Contains")) { return strItem.Contains(Text, eComparison); }
            return string.Equals(strItem, Text, eComparison);
        }
    }

    public class DataPager : FrameworkElement
    {
        /// <summary>
        /// PageSize reaches the view only when Source is assigned, so it must be set first;
        /// Silverlight's pager passes later changes on too.
        /// </summary>
        public int PageSize { get; set; }

        public IEnumerable Source
        {
            get;
            set
            {
                field = value;
                if (value is PagedCollectionView pView) { pView.PageSize = PageSize; }
            }
        }

        public int PageIndex
        {
            get => (Source as PagedCollectionView)?.PageIndex ?? 0;
            set => (Source as PagedCollectionView)?.MoveToPage(value);
        }
    }

    public class DeepZoomImageTileSource(Uri pSourceUri)
    {
        public Uri UriSource { get; } = pSourceUri;
    }

    public class MultiScaleImage : FrameworkElement
    {
        public DeepZoomImageTileSource Source { get; set; }
        public double ViewportWidth { get; private set; } = 1;
        public event EventHandler<RoutedEventArgs> MotionFinished;

        public Point ViewportOrigin
        {
            get;
            set
            {
                field = value;
                Moved();
            }
        }

        public Point ElementToLogicalPoint(Point ptElement) =>
            new Point(ViewportOrigin.X + ptElement.X / ActualWidth * ViewportWidth, ViewportOrigin.Y + ptElement.Y / ActualWidth * ViewportWidth);

        public void ZoomAboutLogicalPoint(double dZoomIncrementFactor, double dLogicalX, double dLogicalY)
        {
            // The viewport jumps at once; Silverlight animates it with springs unless UseSprings
            // is false.
            ViewportWidth /= dZoomIncrementFactor;
            ViewportOrigin = new Point(dLogicalX - (dLogicalX - ViewportOrigin.X) / dZoomIncrementFactor,
                dLogicalY - (dLogicalY - ViewportOrigin.Y) / dZoomIncrementFactor);
        }

        // A motion ends after the handler that started it: MotionFinished follows on the next pass.
        private void Moved() => Deployment.Current.Dispatcher.BeginInvoke(() => MotionFinished?.Invoke(this, new RoutedEventArgs()));

        internal override string Shows => Source?.UriSource.ToString();
    }

    public class ChildWindow : ContentControl
    {
        public string Title { get; set; }
        public Brush OverlayBrush { get; set; }
        public bool HasCloseButton { get; set; }
        public event EventHandler<CancelEventArgs> Closing;
        public event EventHandler Closed;

        public bool? DialogResult
        {
            get;
            set
            {
                field = value;
                CancelEventArgs pArgs = new CancelEventArgs();
                Closing?.Invoke(this, pArgs);
                if (pArgs.Cancel) { return; }
                Application.Current.Windows.Remove(this);
                Closed?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Show()
        {
            // The window opens synchronously and Loaded fires right away; Silverlight shows it
            // later in a popup over the page.
            Application.Current.Windows.Add(this);
            RaiseLoaded();
        }

        internal override string Shows => Title;
    }
}
