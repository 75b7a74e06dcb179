// Stand-in for Silverlight's runtime: keys, the dispatcher, timers, the frame event and the
// hosting page's script engine, all driven by Plugin.

namespace System.Windows.Input
{
    public enum Key
    {
        Up,
        Down,
        Left,
        Right,
        C
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; internal set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        // The call runs at the start of the next Plugin.Frame.
        public void BeginInvoke(Action a)
        {
            Plugin.queued.Enqueue(a);
        }
    }

    public class DispatcherTimer
    {
        internal double due;

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start()
        {
            due = Plugin.now + Interval.TotalSeconds;
            if (!Plugin.timers.Contains(this))
            {
                Plugin.timers.Add(this);
            }
        }

        internal void RaiseTick()
        {
            Tick?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace System.Windows.Media
{
    public static class CompositionTarget
    {
        internal static EventHandler handlers;

        // Raised once a frame, after the timers and storyboards.
        public static event EventHandler Rendering
        {
            add { handlers += value; }
            remove { handlers -= value; }
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // The hosting page runs the script; here it goes to standard error, as to the page's error console.
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}

namespace System.Windows.Ink
{
    // Imported by the game and not used.
    public class Stroke
    {
    }
}

namespace System.Windows.Documents
{
    // Imported by the game and not used.
    public class Run
    {
    }
}
