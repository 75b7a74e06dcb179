/*
 * Runs the game: a per-frame render handler clamps Spud and moves him by held arrow keys, while a
 * zero-interval timer moves the balls, bounces pairs apart, counts hits on Spud and checks his
 * visits to the two company logos. The render handler is attached in the constructor, while Loaded
 * wires the key handlers to the root visual, creates the balls and starts the timer and logo
 * storyboards. The static PAUSE flag, set by a visit and cleared by releasing C, freezes both
 * movement paths, and OVER blocks that resume after a win.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using System.Windows.Threading;


namespace It_Grad
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Raised by ball contacts in CollideWidSpud and lowered by company visits in
        /// CollideWidCompany.
        /// </summary>
        int hit_cnt = 0;
        DispatcherTimer _dt = new DispatcherTimer();
        /// <summary>
        /// Both lists are filled in step by CreateBalls, so ab[i] drives ballz[i].
        /// </summary>
        List<animball> ab = new List<animball>();
        List<BallControl> ballz = new List<BallControl>();

        /// <summary>
        /// AdjustLabels reads balls 0 to 7, so this must stay at least 8.
        /// </summary>
        int N = 8;

        /// <summary>
        /// A key never pressed is absent, and isDown reads it as up.
        /// </summary>
        Dictionary<int, bool> _pressedKeys = new Dictionary<int, bool>();
        itstud sp = new itstud();

        /// <summary>
        /// Static, so shared by every instance; OVER stops C from clearing PAUSE after a win.
        /// </summary>
        public static bool PAUSE = false;
        public static bool OVER = false;

        public MainPage()
        {
            InitializeComponent();
            CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
            Loaded += new RoutedEventHandler(MainPage_Loaded);
        }

        private void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            // Clamping runs before the move, so Spud can sit up to SPEED past an edge until the
            // next frame.
            if (Canvas.GetTop(spud) < World.TOP) { Canvas.SetTop(spud, World.TOP); }
            if (Canvas.GetTop(spud) > World.BOT - 15) { Canvas.SetTop(spud, World.BOT - 15); }
            if (Canvas.GetLeft(spud) < World.LEFT) { Canvas.SetLeft(spud, World.LEFT); }
            if (Canvas.GetLeft(spud) > World.RIGHT) { Canvas.SetLeft(spud, World.RIGHT); }

            int d = World.SPEED;

            if (!PAUSE)
            {
                // Arrows are checked separately, so two held arrows move Spud diagonally and
                // opposite ones cancel.
                if (isDown(Key.Up))
                    Canvas.SetTop(spud, Canvas.GetTop(spud) - d);
                if (isDown(Key.Down))
                    Canvas.SetTop(spud, Canvas.GetTop(spud) + d);
                if (isDown(Key.Left))
                    Canvas.SetLeft(spud, Canvas.GetLeft(spud) - d);
                if (isDown(Key.Right))
                    Canvas.SetLeft(spud, Canvas.GetLeft(spud) + d);
            }
        }


        private bool isDown(Key key)
        {
            if (_pressedKeys.ContainsKey((int)key))
            {
                return _pressedKeys[(int)key];
            }
            return false;
        }

        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            Application.Current.RootVisual.KeyUp += new KeyEventHandler(RootVisual_KeyUp);
            Application.Current.RootVisual.KeyDown += new KeyEventHandler(RootVisual_KeyDown);

            // create  balls            
            CreateBalls(N);

            // A zero interval ticks as often as the dispatcher allows, so ball speed follows the
            // tick rate.
            _dt.Interval = new TimeSpan(0, 0, 0);
            _dt.Tick += new EventHandler(_dt_Tick);
            _dt.Start();

            sbmicro.Begin();
            sbgog.Begin();
        }

        private void RootVisual_KeyDown(object sender, KeyEventArgs e)
        {
            _pressedKeys[(int)e.Key] = true;
        }

        private void RootVisual_KeyUp(object sender, KeyEventArgs e)
        {
            _pressedKeys[(int)e.Key] = false;
            // Resuming happens on release of C and clears the company message shown while paused.
            if (e.Key == Key.C && !OVER)
            {
                PAUSE = false;
                sbgog.Resume();
                sbmicro.Resume();
                txtBoard.Text = "";
            }
        }

        void _dt_Tick(object sender, EventArgs e)
        {
            if (!PAUSE)
            {
                foreach (animball a in ab)
                    a.move();

                // Each pair is tested once, as j starts past i.
                for (int i = 0; i < N; i++)
                {
                    for (int j = i + 1; j < N; j++)
                    {
                        if (ab[i].Smash(ballz[j]))
                        {
                            ab[i].CollideBall(ab[j]);
                        }
                    }
                    CollideWidSpud(ballz[i]);
                }
                // Company checks run after the ball checks, so a visit message replaces the hit
                // text, and it stays because paused ticks do nothing.
                CollideWidCompany(imgMicro);
                CollideWidCompany(imgGoo);

                AdjustLabels();
            }
        }

        void CollideWidCompany(Image i)
        {
            double t1, l1, t2, l2, dy, dx, d;

            // The offsets point to the centres: logo 70x56 gives +35/+28, Spud 40x56 gives
            // +20/+28.
            t1 = Canvas.GetTop(i) + 28;
            l1 = Canvas.GetLeft(i) + 35;
            t2 = Canvas.GetTop(spud) + 28;
            l2 = Canvas.GetLeft(spud) + 20;

            dy = (t2 - t1);
            dx = (l2 - l1);

            d = Math.Sqrt(dx * dx + dy * dy);
            string cmp = "";
            switch (i.Name)
            {
                case "imgMicro":
                    cmp = "Microsoft";
                    break;
                case "imgGoo":
                    cmp = "Google";
                    break;
            }
            // Only a thin ring of 49 to 51 between centres counts as a visit, not any overlap.
            if (d >= 49 && d <= 51)
            {
                // A visit wins only when no hits are left; otherwise it takes one off.
                if (hit_cnt <= 0)
                {
                    txtBoard.Text = "Got into " + cmp +   "!!\n" +
                             "Congrats. You made it in this ruthless world of IT without getting hit !\n" +
                             "[Refresh the page to play again]";
                    
                    sbmicro.Stop();
                    sbgog.Stop();
                    PAUSE = true;
                    OVER = true;
                }

                else
                {
                    // Example: with 2 hits, the first visit leaves 1, the second leaves 0, and the
                    // third wins.
                    hit_cnt--;
                    txtBoard.Text = "You are hit [ " + hit_cnt + " ] times by enemies. " +
                                    "Please try again later when your Hit Count is Zero.\n" +
                                    "Thank You for trying at " + cmp + ".\n" + 
                                    "Press [C] to continue.";
                    sbgog.Pause();
                    sbmicro.Pause();
                    PAUSE = true;

                }

            }

        }
        void CollideWidSpud(BallControl ballControl)
        {
            double t1, l1, t2, l2, dy, dx, d;

            t1 = Canvas.GetTop(ballControl) + 25;
            l1 = Canvas.GetLeft(ballControl) + 25;
            t2 = Canvas.GetTop(spud) + 28;
            l2 = Canvas.GetLeft(spud) + 20;

            dy = (t2 - t1);
            dx = (l2 - l1);

            d = Math.Sqrt(dx * dx + dy * dy);

            // The hit is counted on every tick that Spud's centre stays in this ring around the
            // ball's +25 offset point.
            if (d >= 49 && d <= 51)
            {
                hit_cnt++;
            }

            txtBoard.Text = "You are hit : " + hit_cnt + " times";
        }

        void CreateBalls(int p)
        {
            // Seeded from the clock, so directions differ per load.
            Random rr = new Random(((int)DateTime.Now.Ticks));
            for (int i = 0; i < p; i++)
            {
                BallControl bc = new BallControl();
                ballz.Add(bc);

                LayoutRoot.Children.Add(bc);

                int rdx, rdy;
                double d1, d2;

                d1 = rr.NextDouble();
                d2 = rr.NextDouble();
                if (d1 < 0.5)
                    rdy = -1;
                else
                    rdy = 1;
                if (d2 < 0.5)
                    rdx = -1;
                else
                    rdx = 1;

                // Ball i starts at y = i*45, x = i*25 (ball 7 at 315, 175), moving 2 per tick on
                // each axis with a random sign; y comes before x.
                animball a = new animball(bc, (i*45), (i*25), (2 * rdy), (2 * rdx), 5);

                ab.Add(a);
            }

        }

        void AdjustLabels()
        {
            // lb1 to lb7 follow balls 1 to 7 and lb8 follows ball 0, each 15 up and 5 left.
            int dis = 15;
            int dlf = 5;
            
            Canvas.SetTop(lb1, Canvas.GetTop(ballz[1]) - dis);
            Canvas.SetLeft(lb1, Canvas.GetLeft(ballz[1]) - dlf);

            Canvas.SetTop(lb2, Canvas.GetTop(ballz[2]) - dis);
            Canvas.SetLeft(lb2, Canvas.GetLeft(ballz[2]) - dlf);

            Canvas.SetTop(lb3, Canvas.GetTop(ballz[3]) - dis);
            Canvas.SetLeft(lb3, Canvas.GetLeft(ballz[3]) - dlf);

            Canvas.SetTop(lb4, Canvas.GetTop(ballz[4]) - dis);
            Canvas.SetLeft(lb4, Canvas.GetLeft(ballz[4]) - dlf);

            Canvas.SetTop(lb5, Canvas.GetTop(ballz[5]) - dis);
            Canvas.SetLeft(lb5, Canvas.GetLeft(ballz[5]) - dlf);

            Canvas.SetTop(lb6, Canvas.GetTop(ballz[6]) - dis);
            Canvas.SetLeft(lb6, Canvas.GetLeft(ballz[6]) - dlf);

            Canvas.SetTop(lb7, Canvas.GetTop(ballz[7]) - dis);
            Canvas.SetLeft(lb7, Canvas.GetLeft(ballz[7]) - dlf);

            Canvas.SetTop(lb8, Canvas.GetTop(ballz[0]) - dis);
            Canvas.SetLeft(lb8, Canvas.GetLeft(ballz[0]) - dlf);

            // msoft tracks only imgMicro's left and mgog only imgGoo's top.
            Canvas.SetLeft(msoft, Canvas.GetLeft(imgMicro));
            Canvas.SetTop(mgog, Canvas.GetTop(imgGoo));            
        }
    }
}
