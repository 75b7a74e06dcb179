/*
 * Ball visual that starts its glow storyboard as soon as it is built.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace It_Grad
{
    public partial class BallControl : UserControl
    {
        public BallControl()
        {
            InitializeComponent();
            glow.Begin();
        }
    }
}
