// Stand-in for the Silverlight plug-in: it starts the application, runs frames, passes on keys
// and clicks, and prints the live element tree, since nothing is drawn.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace System.Windows
{
    public static class Plugin
    {
        const double FrameSeconds = 1.0 / 60;

        internal static double now;
        internal static List<DispatcherTimer> timers = new List<DispatcherTimer>();
        internal static List<Storyboard> storyboards = new List<Storyboard>();
        internal static Queue<Action> queued = new Queue<Action>();

        public static void Start(Application app)
        {
            CompositionTarget.handlers = null;
            timers.Clear();
            storyboards.Clear();
            queued.Clear();
            Call(app.RaiseStartup);
            UIElement.SetLive(app.RootVisual, true);
        }

        public static void Frame()
        {
            now += FrameSeconds;
            for (int n = queued.Count; n > 0; n--)
            {
                Call(queued.Dequeue());
            }
            foreach (DispatcherTimer timer in timers.ToArray().Where(t => now >= t.due))
            {
                timer.due = now + timer.Interval.TotalSeconds;
                Call(timer.RaiseTick);
            }
            foreach (Storyboard storyboard in storyboards)
            {
                storyboard.Advance(FrameSeconds);
            }
            foreach (EventHandler handler in CompositionTarget.handlers?.GetInvocationList() ?? new Delegate[0])
            {
                Call(() => handler(null, EventArgs.Empty));
            }
        }

        public static void KeyDown(Key key)
        {
            Call(() => Application.Current.RootVisual.RaiseKey(true, key));
        }

        public static void KeyUp(Key key)
        {
            Call(() => Application.Current.RootVisual.RaiseKey(false, key));
        }

        // Raises Click on the live Button of that name; false where there is none.
        public static bool Click(string name)
        {
            Button button = Live(Application.Current.RootVisual).OfType<Button>().FirstOrDefault(b => b.Name == name);
            if (button != null)
            {
                Call(button.RaiseClick);
            }
            return button != null;
        }

        // One line per live element, indented by depth: type, name, Canvas.Left,Canvas.Top where
        // set, and a TextBlock's Text or a Button's Content.
        public static void Show(TextWriter writer)
        {
            Show(writer, Application.Current.RootVisual, "");
        }

        static void Show(TextWriter writer, UIElement element, string indent)
        {
            string line = (element.GetType().Name + " " + (element as FrameworkElement)?.Name).TrimEnd();
            if (element.values.Count > 0)
            {
                line += string.Format(CultureInfo.InvariantCulture, " {0:0.##},{1:0.##}", Canvas.GetLeft(element), Canvas.GetTop(element));
            }
            line += element is TextBlock text ? " \"" + text.Text + "\"" : element is Button button ? " [" + button.Content + "]" : "";
            writer.WriteLine(indent + line);
            foreach (UIElement kid in element.Kids)
            {
                Show(writer, kid, indent + "  ");
            }
        }

        public static void Close()
        {
            Call(Application.Current.RaiseExit);
        }

        // Every handler that the plug-in calls goes through here: an exception out of it goes to
        // Application.UnhandledException and on up (the plug-in stops) where no handler sets Handled.
        internal static void Call(Action handler)
        {
            try
            {
                handler();
            }
            catch (Exception ex)
            {
                var args = new ApplicationUnhandledExceptionEventArgs(ex, false);
                Application.Current.RaiseUnhandledException(args);
                if (!args.Handled)
                {
                    throw;
                }
            }
        }

        static IEnumerable<UIElement> Live(UIElement element)
        {
            return new[] { element }.Concat(element.Kids.SelectMany(Live));
        }
    }
}
