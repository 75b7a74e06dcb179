// Generated from itstud.xaml, as Silverlight's build generates it: a field for each x:Name and
// InitializeComponent, which loads the XAML and finds the fields.
namespace It_Grad
{
    public partial class itstud : System.Windows.Controls.UserControl
    {
        internal System.Windows.Media.Animation.Storyboard sblfthand;
        internal System.Windows.Media.Animation.Storyboard sbrgthand;
        internal System.Windows.Media.Animation.Storyboard sblftleg;
        internal System.Windows.Media.Animation.Storyboard sbrgtleg;
        internal System.Windows.Controls.Canvas LayoutRoot;
        internal System.Windows.Shapes.Line lfthand;
        internal System.Windows.Shapes.Line rgthand;
        internal System.Windows.Shapes.Line lftleg;
        internal System.Windows.Shapes.Line rgtleg;
        internal System.Windows.Controls.TextBlock lbmca;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/It_Grad;component/itstud.xaml", System.UriKind.Relative));
            this.sblfthand = ((System.Windows.Media.Animation.Storyboard)(this.FindName("sblfthand")));
            this.sbrgthand = ((System.Windows.Media.Animation.Storyboard)(this.FindName("sbrgthand")));
            this.sblftleg = ((System.Windows.Media.Animation.Storyboard)(this.FindName("sblftleg")));
            this.sbrgtleg = ((System.Windows.Media.Animation.Storyboard)(this.FindName("sbrgtleg")));
            this.LayoutRoot = ((System.Windows.Controls.Canvas)(this.FindName("LayoutRoot")));
            this.lfthand = ((System.Windows.Shapes.Line)(this.FindName("lfthand")));
            this.rgthand = ((System.Windows.Shapes.Line)(this.FindName("rgthand")));
            this.lftleg = ((System.Windows.Shapes.Line)(this.FindName("lftleg")));
            this.rgtleg = ((System.Windows.Shapes.Line)(this.FindName("rgtleg")));
            this.lbmca = ((System.Windows.Controls.TextBlock)(this.FindName("lbmca")));
        }
    }
}
