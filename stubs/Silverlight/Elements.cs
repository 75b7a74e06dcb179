// Stand-in for Silverlight's runtime: the element base types. Nothing is drawn; the live tree is
// kept so that Loaded, keys, clicks and Plugin.Show reach the elements.
using System.Collections.Generic;
using System.Windows.Input;

namespace System.Windows
{
    public class DependencyProperty
    {
        internal DependencyProperty()
        {
        }
    }

    public class DependencyObject
    {
        internal Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        // The only properties kept here are Canvas.Left and Canvas.Top, which read 0.0 until set.
        public object GetValue(DependencyProperty dp)
        {
            return values.TryGetValue(dp, out object value) ? value : 0.0;
        }

        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement : DependencyObject
    {
        internal bool live;

        public double Opacity { get; set; } = 1;

        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        internal virtual UIElement[] Kids => new UIElement[0];

        internal void RaiseKey(bool down, Key key)
        {
            (down ? KeyDown : KeyUp)?.Invoke(this, new KeyEventArgs { Key = key });
        }

        // Takes the old child out of the live tree and joins the new one to it where this element is live.
        internal UIElement Replace(UIElement old, UIElement value)
        {
            SetLive(old, false);
            SetLive(value, live);
            return value;
        }

        // Joins the element and its descendants to the live tree, or takes them out of it. Each
        // element that joins gets Loaded, after its descendants.
        internal static void SetLive(UIElement element, bool live)
        {
            if (element == null || element.live == live)
            {
                return;
            }
            element.live = live;
            foreach (UIElement kid in element.Kids)
            {
                SetLive(kid, live);
            }
            if (live && element is FrameworkElement framework)
            {
                Plugin.Call(framework.RaiseLoaded);
            }
        }
    }

    public class FrameworkElement : UIElement
    {
        internal Dictionary<string, object> names;

        public string Name { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        public event RoutedEventHandler Loaded;

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        public object FindName(string name)
        {
            return names != null && names.TryGetValue(name, out object found) ? found : null;
        }
    }
}
