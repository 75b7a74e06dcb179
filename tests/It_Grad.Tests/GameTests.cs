/*
 * xUnit tests that drive the game through the Plugin host: Open and StartGame build a fresh App
 * and press Go, then each test feeds key events and single frames and reads positions and text
 * back by element name. The helpers share no state of their own, but the app relies on static
 * state, so Open clears MainPage.PAUSE and OVER before each start and the tests run one at a time.
 * PlaceBeside and GetHit steer Spud into a ball by predicting its next position from the last two
 * frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Xunit;

// The runtime and MainPage.PAUSE and OVER are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace It_Grad.Tests
{
    public class GameTests
    {
        // Starts the app as the plug-in does, afresh: a game won or paused before leaves PAUSE and
        // OVER set. Returns the intro page.
        static StartPage Open()
        {
            MainPage.PAUSE = false;
            MainPage.OVER = false;
            App app = new App();
            Plugin.Start(app);
            return (StartPage)app.RootVisual;
        }

        static MainPage StartGame()
        {
            StartPage start = Open();
            // Click finds the button by name and reports whether it found one (asserted true
            // below); after Go the intro page's Content is the game page.
            Plugin.Click("cmdGo");
            return (MainPage)start.Content;
        }

        static T Find<T>(FrameworkElement scope, string name)
        {
            return (T)scope.FindName(name);
        }

        static List<BallControl> Balls(MainPage page)
        {
            // Balls come back in child order, so index 0 is the ball the tests expect at 0,0 and
            // index 3 is the one GetHit targets.
            return Find<Canvas>(page, "LayoutRoot").Children.OfType<BallControl>().ToList();
        }

        static string Board(MainPage page)
        {
            return Find<TextBlock>(page, "txtBoard").Text;
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Plugin.Frame();
            }
        }

        static void Place(UIElement element, double left, double top)
        {
            Canvas.SetLeft(element, left);
            Canvas.SetTop(element, top);
        }

        /// <summary>
        /// Each offset is 50 px long: 3-4-5 triangles scaled by 10, or one axis alone. Scaling by 2
        /// gives 100 px.
        /// </summary>
        static readonly (double X, double Y)[] Directions = { (40, -30), (-40, 30), (30, 40), (-30, -40), (50, 0), (0, 50), (-50, 0), (0, -50) };

        // Puts Spud's centre at scale × 50 px from a ball's centre, the ball at left,top, in a
        // direction where no other ball is near the 49..51 px band.
        static void PlaceBeside(MainPage page, BallControl ball, double left, double top, double scale)
        {
            (double x, double y) = Directions.Select(d => (left + 25 + d.X * scale, top + 25 + d.Y * scale))
                .First(c => Balls(page).Where(b => b != ball).All(b => Math.Abs(Math.Sqrt(Math.Pow(Canvas.GetLeft(b) + 25 - c.Item1, 2) + Math.Pow(Canvas.GetTop(b) + 25 - c.Item2, 2)) - 50) > 6));
            // Spud's centre sits 20 px right of and 28 px below his canvas position, so
            // subtracting those places his centre on the chosen point. A ball's centre is its
            // position plus 25. The filter keeps the first direction where every other ball's
            // distance from that point is more than 6 px away from 50, that is, outside 44..56.
            Place(Find<itstud>(page, "spud"), x - 20, y - 28);
        }

        // Keeps Spud 100 px from the fourth ball for two frames, then puts him each frame 50 px from
        // where the ball will be at the next tick, until the board counts a hit more.
        static void GetHit(MainPage page)
        {
            BallControl ball = Balls(page)[3];
            double left = 0, top = 0;
            // Two frames at 100 px give the ball a previous and a current position, so the loop
            // below can extrapolate its velocity.
            for (int i = 0; i < 2; i++)
            {
                left = Canvas.GetLeft(ball);
                top = Canvas.GetTop(ball);
                PlaceBeside(page, ball, left, top, 2);
                Plugin.Frame();
            }
            string before = Board(page);
            // Stops on the first frame the board text changes, or after 60 frames.
            for (int i = 0; i < 60 && Board(page) == before; i++)
            {
                // Assuming constant velocity, the next position is current plus (current −
                // previous): a previous left of 75 and a current left of 77 give 79.
                double nextLeft = 2 * Canvas.GetLeft(ball) - left, nextTop = 2 * Canvas.GetTop(ball) - top;
                left = Canvas.GetLeft(ball);
                top = Canvas.GetTop(ball);
                PlaceBeside(page, ball, nextLeft, nextTop, 1);
                Plugin.Frame();
            }
        }

        [Fact]
        public void Opens_on_the_intro_page_and_Go_opens_the_game_with_eight_balls()
        {
            StartPage start = Open();
            Assert.Equal("IT Grad - The Job Hunt", Find<TextBlock>(start, "txtjobhunt").Text);
            Assert.StartsWith("Look at the poor guy over there !", Find<TextBlock>(start, "lbintro").Text);
            Assert.Equal("Go", Find<Button>(start, "cmdGo").Content);

            Assert.True(Plugin.Click("cmdGo"));
            MainPage page = Assert.IsType<MainPage>(start.Content);
            Assert.Equal(8, Balls(page).Count);
            Plugin.Frame();
            Assert.Equal("You are hit : 0 times", Board(page));
        }

        [Fact]
        public void Spud_moves_3_px_a_frame_with_a_held_arrow_and_stops_at_the_bounds()
        {
            MainPage page = StartGame();
            itstud spud = Find<itstud>(page, "spud");
            Plugin.KeyDown(Key.Right);
            Frames(20);
            Plugin.KeyUp(Key.Right);
            // Spud starts at 300,200 (the error test sees 306 after one frame). Twenty frames of 3
            // px give 360 while the top stays at 200.
            Assert.Equal((360.0, 200.0), (Canvas.GetLeft(spud), Canvas.GetTop(spud)));

            Plugin.KeyDown(Key.Up);
            Plugin.KeyDown(Key.Left);
            Frames(200);
            Plugin.KeyUp(Key.Up);
            Plugin.KeyUp(Key.Left);
            // One more frame with no key held, so the check is made after movement has stopped,
            // with Spud clamped at both bounds.
            Plugin.Frame();
            Assert.Equal(((double)World.LEFT, (double)World.TOP), (Canvas.GetLeft(spud), Canvas.GetTop(spud)));
        }

        [Fact]
        public void The_balls_leave_their_starting_diagonal_2_px_a_tick_on_each_axis()
        {
            MainPage page = StartGame();
            Plugin.Frame();
            List<BallControl> balls = Balls(page);
            for (int i = 0; i < balls.Count; i++)
            {
                // Ball i starts on a diagonal at top i×45 and left i×25. For example, ball 3
                // starts at 135,75 and ends one tick 2 px away on each axis, in either direction.
                Assert.Equal(2, Math.Abs(Canvas.GetTop(balls[i]) - i * 45));
                Assert.Equal(2, Math.Abs(Canvas.GetLeft(balls[i]) - i * 25));
            }
        }

        [Fact]
        public void A_ball_past_a_bound_turns_back()
        {
            BallControl low = new BallControl(), high = new BallControl();
            // The arguments run control, top, left, top step, left step. A ball already past a
            // bound reverses before it moves: −1 with step −2 becomes step +2 and lands at 1.
            animball fromLow = new animball(low, -1, -1, -2, -2, 5);
            animball fromHigh = new animball(high, World.BOT + 1, World.RIGHT + 1, 2, 2, 5);
            fromLow.move();
            fromHigh.move();
            Assert.Equal((1.0, 1.0), (Canvas.GetTop(low), Canvas.GetLeft(low)));
            Assert.Equal((World.BOT - 1.0, World.RIGHT - 1.0), (Canvas.GetTop(high), Canvas.GetLeft(high)));
        }

        [Fact]
        public void Touching_balls_that_approach_exchange_velocity_along_their_centres_and_parting_ones_are_left_alone()
        {
            BallControl one = new BallControl(), two = new BallControl();
            animball first = new animball(one, 0, 100, 2, 1, 5);
            animball second = new animball(two, 50, 100, -2, 1, 5);
            first.move();
            second.move();
            // After one move the tops are 2 and 48, so the centres are 46 px apart, under 50, and
            // the balls touch.
            Assert.True(first.Smash(two));

            // The centres line up vertically, so the vertical steps swap (+2 and −2 become −2 and
            // +2) and the horizontal step of 1 stays. The balls then move from 2 and 48 to 0 and
            // 50, while both lefts go from 101 to 102.
            first.CollideBall(second);
            first.move();
            second.move();
            Assert.Equal((0.0, 102.0, 50.0, 102.0), (Canvas.GetTop(one), Canvas.GetLeft(one), Canvas.GetTop(two), Canvas.GetLeft(two)));

            // Now the balls are 50 px apart and moving apart, so nothing changes. The first ball
            // sits at 0, not past the bound, so it moves on to −2 and the second goes to 52. At 54
            // px apart they no longer touch.
            first.CollideBall(second);
            first.move();
            second.move();
            Assert.Equal((-2.0, 52.0), (Canvas.GetTop(one), Canvas.GetTop(two)));
            Assert.False(first.Smash(two));
        }

        [Fact]
        public void A_ball_50_px_from_Spud_adds_a_hit_to_the_board()
        {
            MainPage page = StartGame();
            GetHit(page);
            Assert.Equal("You are hit : 1 times", Board(page));
        }

        [Fact]
        public void A_visit_with_hits_left_takes_one_off_and_pauses_until_C_is_released()
        {
            MainPage page = StartGame();
            GetHit(page);
            Assert.Equal("You are hit : 1 times", Board(page));

            itstud spud = Find<itstud>(page, "spud");
            Image logo = Find<Image>(page, "imgMicro");
            double logoLeft = Canvas.GetLeft(logo);
            // This puts Spud's centre 50 px above the logo centre, taken here as its position plus
            // 35,28. The single hit is spent, so the board shows 0.
            Place(spud, logoLeft + 35 - 20, Canvas.GetTop(logo) + 28 - 50 - 28);
            Plugin.Frame();
            Assert.StartsWith("You are hit [ 0 ] times by enemies.", Board(page));
            Assert.Contains("Thank You for trying at Microsoft.", Board(page));

            double ballTop = Canvas.GetTop(Balls(page)[0]), spudLeft = Canvas.GetLeft(spud);
            Plugin.KeyDown(Key.Right);
            Frames(10);
            Plugin.KeyUp(Key.Right);
            // While paused, ten frames with Right held move no ball, not Spud and not the logo.
            Assert.Equal((ballTop, spudLeft, logoLeft), (Canvas.GetTop(Balls(page)[0]), Canvas.GetLeft(spud), Canvas.GetLeft(logo)));

            // Releasing C clears the board at once. Spud is moved away first so the next frame
            // resumes play instead of counting another visit.
            Plugin.KeyUp(Key.C);
            Assert.Equal("", Board(page));
            Place(spud, 300, 200);
            Plugin.Frame();
            Assert.NotEqual(ballTop, Canvas.GetTop(Balls(page)[0]));
            Assert.True(Canvas.GetLeft(logo) > logoLeft);
            Assert.Equal("You are hit : 0 times", Board(page));
        }

        [Fact]
        public void A_visit_with_no_hits_left_wins_and_C_no_longer_resumes()
        {
            MainPage page = StartGame();
            Plugin.Frame();
            Image google = Find<Image>(page, "imgGoo");
            // Spud's centre goes 50 px left of the other logo with no hits taken, which wins the
            // game and moves that logo to top 0.
            Place(Find<itstud>(page, "spud"), Canvas.GetLeft(google) + 35 - 50 - 20, Canvas.GetTop(google) + 28 - 28);
            Plugin.Frame();
            string won = Board(page);
            Assert.StartsWith("Got into Google!!", won);
            Assert.Equal(0, Canvas.GetTop(google));

            double ballTop = Canvas.GetTop(Balls(page)[0]);
            Plugin.KeyUp(Key.C);
            Frames(5);
            // After a win, releasing C neither clears the board nor restarts the balls.
            Assert.Equal((won, ballTop), (Board(page), Canvas.GetTop(Balls(page)[0])));
        }

        [Fact]
        public void The_labels_follow_their_balls_and_the_company_names_their_logos()
        {
            MainPage page = StartGame();
            Frames(30);
            double microLeft = Canvas.GetLeft(Find<Image>(page, "imgMicro")), googleTop = Canvas.GetTop(Find<Image>(page, "imgGoo"));
            Plugin.Frame();
            List<BallControl> balls = Balls(page);
            for (int i = 1; i <= 8; i++)
            {
                TextBlock label = Find<TextBlock>(page, "lb" + i);
                // Label lb i follows ball i mod 8, so lb8 tracks ball 0. It sits 5 px left of and
                // 15 px above its ball.
                Assert.Equal(Canvas.GetLeft(balls[i % 8]) - 5, Canvas.GetLeft(label));
                Assert.Equal(Canvas.GetTop(balls[i % 8]) - 15, Canvas.GetTop(label));
            }
            // The company names are compared with the logo positions read before the last frame.
            Assert.Equal(microLeft, Canvas.GetLeft(Find<TextBlock>(page, "msoft")));
            Assert.Equal(googleTop, Canvas.GetTop(Find<TextBlock>(page, "mgog")));
        }

        [Fact]
        public void The_eyes_glow_the_limbs_swing_and_stop_halts_the_limbs()
        {
            MainPage page = StartGame();
            itstud spud = Find<itstud>(page, "spud");
            Frames(9);
            // Compared to six decimal places, after nine frames of the glow and swing animations.
            Assert.Equal(0.76, Find<UIElement>(Balls(page)[0], "lefteye").Opacity, 6);
            Assert.Equal(25, Find<Line>(spud, "lfthand").Y2, 6);

            // After stop the hand rests at Y2 = 30 instead of swinging.
            spud.stop();
            Frames(5);
            Assert.Equal(30, Find<Line>(spud, "lfthand").Y2);
        }

        [Fact]
        public void An_error_in_a_frame_is_reported_to_the_page_and_the_game_goes_on()
        {
            MainPage page = StartGame();
            TextWriter console = Console.Error;
            StringWriter errors = new StringWriter();
            Console.SetError(errors);
            try
            {
                EventHandler fails = null;
                fails = (sender, e) =>
                {
                    // The handler unsubscribes before throwing, so only the first frame fails.
                    CompositionTarget.Rendering -= fails;
                    throw new InvalidOperationException("a \"b\" c\\d\ne");
                };
                CompositionTarget.Rendering += fails;
                Plugin.KeyDown(Key.Right);
                Plugin.Frame();
                // Nothing is reported during the failing frame itself; the report appears after
                // the next one.
                Assert.Equal("", errors.ToString());
                Plugin.Frame();
                // Spud moved 3 px in both frames, so the game kept running despite the throw.
                Assert.Equal(306, Canvas.GetLeft(Find<itstud>(page, "spud")));
                // The report is written as a script throw: double quotes become single quotes,
                // backslashes are doubled, a newline becomes \n, and the stack trace follows.
                Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'b' c\\\\d\\ne   at ", errors.ToString());
            }
            finally
            {
                // This restores the real error writer even when an assertion fails, so later tests
                // don't write into this buffer.
                Console.SetError(console);
            }
        }
    }
}
