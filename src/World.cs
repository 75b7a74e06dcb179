/*
 * Holds shared static bounds and speed read by Spud's clamping and the balls' bouncing.
 */
using System.Windows;

namespace It_Grad
{
    class World
    {
        public static int TOP = 0;
        public static int BOT = 430;
        public static int RIGHT = 590;
        public static int LEFT = 0;
        public static int SPEED = 3;

        public World()
        {
        }
    }
}
