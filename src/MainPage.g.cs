// Generated from MainPage.xaml, as Silverlight's build generates it: a field for each x:Name and
// InitializeComponent, which loads the XAML and finds the fields.
namespace It_Grad
{
    public partial class MainPage : System.Windows.Controls.UserControl
    {
        internal System.Windows.Media.Animation.Storyboard sbmicro;
        internal System.Windows.Media.Animation.Storyboard sbgog;
        internal System.Windows.Controls.Canvas LayoutRoot;
        internal It_Grad.itstud spud;
        internal System.Windows.Controls.TextBlock lb1;
        internal System.Windows.Controls.TextBlock lb2;
        internal System.Windows.Controls.TextBlock lb3;
        internal System.Windows.Controls.TextBlock lb4;
        internal System.Windows.Controls.TextBlock lb5;
        internal System.Windows.Controls.TextBlock lb6;
        internal System.Windows.Controls.TextBlock lb7;
        internal System.Windows.Controls.TextBlock lb8;
        internal System.Windows.Controls.Image imgMicro;
        internal System.Windows.Controls.TextBlock msoft;
        internal System.Windows.Controls.Image imgGoo;
        internal System.Windows.Controls.TextBlock mgog;
        internal System.Windows.Controls.TextBlock msg;
        internal System.Windows.Controls.Border bdr;
        internal System.Windows.Controls.TextBlock txtBoard;

        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/It_Grad;component/MainPage.xaml", System.UriKind.Relative));
            this.sbmicro = ((System.Windows.Media.Animation.Storyboard)(this.FindName("sbmicro")));
            this.sbgog = ((System.Windows.Media.Animation.Storyboard)(this.FindName("sbgog")));
            this.LayoutRoot = ((System.Windows.Controls.Canvas)(this.FindName("LayoutRoot")));
            this.spud = ((It_Grad.itstud)(this.FindName("spud")));
            this.lb1 = ((System.Windows.Controls.TextBlock)(this.FindName("lb1")));
            this.lb2 = ((System.Windows.Controls.TextBlock)(this.FindName("lb2")));
            this.lb3 = ((System.Windows.Controls.TextBlock)(this.FindName("lb3")));
            this.lb4 = ((System.Windows.Controls.TextBlock)(this.FindName("lb4")));
            this.lb5 = ((System.Windows.Controls.TextBlock)(this.FindName("lb5")));
            this.lb6 = ((System.Windows.Controls.TextBlock)(this.FindName("lb6")));
            this.lb7 = ((System.Windows.Controls.TextBlock)(this.FindName("lb7")));
            this.lb8 = ((System.Windows.Controls.TextBlock)(this.FindName("lb8")));
            this.imgMicro = ((System.Windows.Controls.Image)(this.FindName("imgMicro")));
            this.msoft = ((System.Windows.Controls.TextBlock)(this.FindName("msoft")));
            this.imgGoo = ((System.Windows.Controls.Image)(this.FindName("imgGoo")));
            this.mgog = ((System.Windows.Controls.TextBlock)(this.FindName("mgog")));
            this.msg = ((System.Windows.Controls.TextBlock)(this.FindName("msg")));
            this.bdr = ((System.Windows.Controls.Border)(this.FindName("bdr")));
            this.txtBoard = ((System.Windows.Controls.TextBlock)(this.FindName("txtBoard")));
        }
    }
}
