// Stand-in for Silverlight's runtime: storyboards on the plug-in's clock. Each running storyboard
// sets its animations' values when Plugin.Frame advances the clock.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Media.Animation
{
    public class DoubleAnimation
    {
        internal string targetName;
        internal string targetProperty;

        /// <summary>
        /// From and To are plain doubles here, so an unset From animates from 0, unlike
        /// Silverlight, where a null From starts from the property's current value.
        /// </summary>
        public double From { get; set; }
        public double To { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public class Storyboard
    {
        internal Dictionary<string, object> names;
        internal List<DoubleAnimation> animations = new List<DoubleAnimation>();
        List<object> before;
        double time;
        bool paused;

        public bool AutoReverse { get; set; }
        public string RepeatBehavior { get; set; }

        public static void SetTargetName(DoubleAnimation element, string name)
        {
            element.targetName = name;
        }

        public static void SetTargetProperty(DoubleAnimation element, string path)
        {
            element.targetProperty = path.Trim('(', ')');
        }

        public void Begin()
        {
            if (!Plugin.storyboards.Contains(this))
            {
                before = animations.ConvertAll(a => Xaml.Access(names[a.targetName], a.targetProperty, null));
                Plugin.storyboards.Add(this);
            }
            time = 0;
            paused = false;
        }

        public void Pause()
        {
            paused = true;
        }

        public void Resume()
        {
            paused = false;
        }

        // Ends the storyboard and puts back the values from before Begin.
        public void Stop()
        {
            if (Plugin.storyboards.Remove(this))
            {
                for (int i = 0; i < animations.Count; i++)
                {
                    Xaml.Access(names[animations[i].targetName], animations[i].targetProperty, before[i]);
                }
            }
        }

        // From to To over each Duration, back again where AutoReverse, round again where Forever,
        // else holding the end.
        internal void Advance(double seconds)
        {
            if (paused)
            {
                return;
            }
            time += seconds;
            double length = animations.Max(a => a.Duration.TotalSeconds);
            double period = AutoReverse ? 2 * length : length;
            // Only "Forever" repeats; any other value, such as "2x", plays once and holds, unlike
            // Silverlight, which repeats that many times.
            double t = RepeatBehavior == "Forever" ? time % period : Math.Min(time, period);
            if (t > length)
            {
                t = period - t;
            }
            foreach (DoubleAnimation a in animations)
            {
                Xaml.Access(names[a.targetName], a.targetProperty, a.From + (a.To - a.From) * Math.Min(t / a.Duration.TotalSeconds, 1));
            }
        }
    }
}
