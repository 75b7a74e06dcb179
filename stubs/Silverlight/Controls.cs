// Stand-in for Silverlight's runtime: the controls and shapes that the game's XAML names.
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Navigation;

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        UIElement content;

        public UIElement Content
        {
            get { return content; }
            set { content = Replace(content, value); }
        }

        internal override UIElement[] Kids => content == null ? base.Kids : new[] { content };
    }

    public class Page : UserControl
    {
        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }
    }

    public class UIElementCollection : Collection<UIElement>
    {
        readonly UIElement owner;

        internal UIElementCollection(UIElement owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Only insertion is tracked: a child removed or replaced through the collection stays
        /// marked live, so adding it again raises no second Loaded, unlike Silverlight, which
        /// raises Loaded each time an element joins the tree.
        /// </summary>
        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            UIElement.SetLive(item, owner.live);
        }
    }

    public class Canvas : FrameworkElement
    {
        public static readonly DependencyProperty LeftProperty = new DependencyProperty();
        public static readonly DependencyProperty TopProperty = new DependencyProperty();

        public Canvas()
        {
            Children = new UIElementCollection(this);
        }

        public UIElementCollection Children { get; }

        internal override UIElement[] Kids => Children.ToArray();

        public static double GetLeft(UIElement element)
        {
            return (double)element.GetValue(LeftProperty);
        }

        public static void SetLeft(UIElement element, double length)
        {
            element.SetValue(LeftProperty, length);
        }

        public static double GetTop(UIElement element)
        {
            return (double)element.GetValue(TopProperty);
        }

        public static void SetTop(UIElement element, double length)
        {
            element.SetValue(TopProperty, length);
        }
    }

    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Starts as null here, where Silverlight's TextBlock starts with an empty string.
        /// </summary>
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
    }

    public class Border : FrameworkElement
    {
        UIElement child;

        public UIElement Child
        {
            get { return child; }
            set { child = Replace(child, value); }
        }

        internal override UIElement[] Kids => child == null ? base.Kids : new[] { child };
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        internal void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Shapes
{
    public class Ellipse : FrameworkElement
    {
    }

    public class Path : FrameworkElement
    {
    }

    public class Line : FrameworkElement
    {
        public double X2 { get; set; }
        public double Y2 { get; set; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }
}
