// Generated from App.xaml, as Silverlight's build generates it: a field for each x:Name and
// InitializeComponent, which loads the XAML and finds the fields.
namespace It_Grad
{
    public partial class App : System.Windows.Application
    {
        private bool _contentLoaded;

        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/It_Grad;component/App.xaml", System.UriKind.Relative));
        }
    }
}
