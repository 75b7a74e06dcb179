/*
 * Moves one ball by its stored velocity, bouncing off the World bounds, and handles ball contact:
 * Smash tests whether two balls' canvas positions are within 50, and CollideBall then exchanges
 * the velocity parts along the line between the stored positions, as in an equal-mass elastic
 * collision.
 */
using System;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows;

namespace It_Grad
{
    public class animball : MainPage
    {
        public static Random _rnd = new Random((int)DateTime.Now.Ticks);

        private BallControl _ball;
        private double _y;
        private double _x;
        private double _vy;
        private double _vx;
        private double _m;

        public animball(BallControl ball, int y, int x, int vy, int vx, int m)
        {
            _ball = ball;
            _x = x;
            _y = y;
            _m = m;
            _vx = vx;
            _vy = vy;

        }
        public void move()
        {
            // Velocity flips once a bound is already passed, so with _y 431 and _vy 2, _vy becomes
            // -2 and _y 429.
            if (_y < World.TOP) _vy = -_vy;
            if (_y > World.BOT) _vy = -_vy;
            if (_x < World.LEFT) _vx = -_vx;
            if (_x > World.RIGHT) _vx = -_vx;

            _x += _vx;
            _y += _vy;

            Canvas.SetTop(_ball, _y);
            Canvas.SetLeft(_ball, _x);
        }
        public bool Smash(BallControl bctrl)
        {
            double t1, l1, t2, l2, dy, dx, d;

            t1 = (double) _ball.GetValue(Canvas.TopProperty);
            l1 = (double) _ball.GetValue(Canvas.LeftProperty);
            t2 = (double) bctrl.GetValue(Canvas.TopProperty);
            l2 = (double) bctrl.GetValue(Canvas.LeftProperty);

            // The same shift on both cancels, so d is the distance between top-left corners.
            t1 -= 25;
            l1 -= 25;
            t2 -= 25;
            l2 -= 25;

            dy = (t2 - t1);
            dx = (l2 - l1);

            d = Math.Sqrt(dx * dx + dy * dy);

            if (d <= 50)
            {
                return true;
            }

            return false;
        }


        internal void CollideBall(animball other)
        {
            double dx = this._x - other._x;
            double dy = this._y - other._y;
            double dvx = this._vx - other._vx;
            double dvy = this._vy - other._vy;

            double r2 = dx * dx + dy * dy;
            double dist = dvx * dx + dvy * dy;

            // A positive product means the balls separate, so nothing changes. Example: x 0 and
            // 50, vx 2 and -2 gives -200, then -0.08, ddx 4, and the speeds swap.
            if (dist > 0) return;

            dist /= r2;

            double ddx = dx * dist;
            double ddy = dy * dist;

            this._vx -= ddx;
            this._vy -= ddy;
            other._vx += ddx;
            other._vy += ddy;

        }

    }
}
