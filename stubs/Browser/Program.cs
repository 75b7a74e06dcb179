// Stand-in for the web page that hosts the Silverlight plug-in: it starts the game, prints the
// screen, and passes on the commands read from standard input.
using System;
using System.Windows;
using System.Windows.Input;

namespace Browser
{
    class Program
    {
        static void Main()
        {
            Plugin.Start(new It_Grad.App());
            Plugin.Show(Console.Out);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                string command = words.Length == 2 || words.Length == 1 && words[0] == "show" ? words[0] : "";
                string word = words.Length == 2 ? words[1] : null;
                if (command == "show")
                {
                    Plugin.Show(Console.Out);
                }
                else if (command == "click")
                {
                    if (!Plugin.Click(word))
                    {
                        Console.WriteLine("no button " + word + " on the page; nothing changed");
                    }
                }
                else if (command == "down" || command == "up")
                {
                    if (!Enum.TryParse(word, out Key key) || !Enum.IsDefined(key))
                    {
                        Console.WriteLine("the game reads no key " + word + "; nothing changed (keys: Up, Down, Left, Right, C)");
                    }
                    else if (command == "down")
                    {
                        Plugin.KeyDown(key);
                    }
                    else
                    {
                        Plugin.KeyUp(key);
                    }
                }
                else if (command == "frames" && int.TryParse(word, out int frames) && frames >= 0)
                {
                    // The page's clock moves only through this loop, one frame per count, unlike
                    // the real plug-in, whose frames follow real time.
                    for (int i = 0; i < frames; i++)
                    {
                        Plugin.Frame();
                    }
                }
                else
                {
                    Console.WriteLine("nothing changed; the commands are: click NAME, down KEY, up KEY, frames N, show");
                }
            }
            Plugin.Close();
        }
    }
}
