/*
 * Intro page that shows the game story and rules and, when Go is clicked, swaps its own content
 * for a new MainPage.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;

namespace It_Grad
{
    public partial class StartPage : Page
    {
        public StartPage()
        {
            InitializeComponent();

            cmdGo.Click += cmdGo_Click;

           // The rules text matches CollideWidCompany: each hit costs one company visit, and a
           // visit only wins once the hit count is zero.
           string intro = "Look at the poor guy over there !\nHis name is Spud. Poor Spud is an ";
                   intro += "IT Graduate.\nAs with most IT Grads like us - sitting at home with an IT Degree - Spud is also looking for a job.\n";
                   intro += "After working as a Hotel Waiter, Show Polisher & Watchman, he is now trying to get work as a Programmar - His dream !\n";
                   intro += "Spud needs your help. These monsters of IT Industry are gobbling every chance of Spud getting a job.\n\n";
                   intro += "Help Spud get into either Microsoft or Google. \nYou know the rules -\n";
                   intro += "Avoid getting Hit by these monsters and approach any company.\n"+
                            "If you are Hit, your chance of getting into the " ;
                   intro += "company decrease by 1. \n"+
                               "ie, If you are hit 5 times, then you cannot enter a company for 5 times. \n";
                   intro += "Everytime you apply at a company, your hit decreases and " +
                           "your chances of getting IN increase by 1.\n" +
                           "If your Hit Count is ZERO, you are eligible for the job.";
                   intro+= "\n\nBeware: These monsters are real tricky sometimes.\n\nBest of Luck Spud !";

                   lbintro.Text = intro;
        }

        private void cmdGo_Click(object sender, RoutedEventArgs e)
        {
            // The new MainPage's Loaded handler then attaches key handlers to the application's
            // root visual, which is this page, and starts the game.
            this.Content = new MainPage();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {

        }
    }
}
