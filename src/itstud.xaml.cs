/*
 * Animated Spud figure: the constructor calls move, which begins the two hand and two leg
 * storyboards, and stop halts all four.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace It_Grad
{
    public partial class itstud : UserControl
    {
        public itstud()
        {
            InitializeComponent();
            move();
        }

        public void move()
        {
            sblfthand.Begin();
            sbrgthand.Begin();
            sblftleg.Begin();
            sbrgtleg.Begin();                      
        }

        public void stop()
        {
            sblfthand.Stop();
            sbrgthand.Stop();
            sblftleg.Stop();
            sbrgtleg.Stop();
        }
    }
}
