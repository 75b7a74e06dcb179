// Generated from BallControl.xaml, as Silverlight's build generates it: a field for each x:Name and
// InitializeComponent, which loads the XAML and finds the fields.
namespace It_Grad
{
    public partial class BallControl : System.Windows.Controls.UserControl
    {
        internal System.Windows.Media.Animation.Storyboard glow;
        internal System.Windows.Shapes.Path lefteye;
        internal System.Windows.Shapes.Path righteye;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/It_Grad;component/BallControl.xaml", System.UriKind.Relative));
            this.glow = ((System.Windows.Media.Animation.Storyboard)(this.FindName("glow")));
            this.lefteye = ((System.Windows.Shapes.Path)(this.FindName("lefteye")));
            this.righteye = ((System.Windows.Shapes.Path)(this.FindName("righteye")));
        }
    }
}
