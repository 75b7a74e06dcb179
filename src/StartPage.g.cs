// Generated from StartPage.xaml, as Silverlight's build generates it: a field for each x:Name and
// InitializeComponent, which loads the XAML and finds the fields.
namespace It_Grad
{
    public partial class StartPage : System.Windows.Controls.Page
    {
        internal System.Windows.Controls.Canvas LayoutRoot;
        internal System.Windows.Controls.TextBlock txtjobhunt;
        internal System.Windows.Controls.Border bdr;
        internal System.Windows.Controls.TextBlock lbintro;
        internal System.Windows.Controls.Button cmdGo;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/It_Grad;component/StartPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Canvas)(this.FindName("LayoutRoot")));
            this.txtjobhunt = ((System.Windows.Controls.TextBlock)(this.FindName("txtjobhunt")));
            this.bdr = ((System.Windows.Controls.Border)(this.FindName("bdr")));
            this.lbintro = ((System.Windows.Controls.TextBlock)(this.FindName("lbintro")));
            this.cmdGo = ((System.Windows.Controls.Button)(this.FindName("cmdGo")));
        }
    }
}
