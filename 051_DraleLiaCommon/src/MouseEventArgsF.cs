using System.Windows.Forms;

namespace DraleLia.Common
{
    public class MouseEventArgsF : MouseEventArgs
    {
        double fx;
        double fy;

        /// <summary>
        /// Base X and Y are truncated toward zero: 2.7 becomes 2 and -0.5 becomes 0. Fx and Fy keep
        /// the exact values.
        /// </summary>
        public MouseEventArgsF(MouseButtons buttons, int clicks, double fx, double fy, int delta)
            : base(buttons, clicks, (int)fx, (int)fy, delta)
        {
            this.fx = fx;
            this.fy = fy;
        }

        public static MouseEventArgsF From(MouseEventArgs e)
        {
            // Fx and Fy come out whole here, since the source holds only integers.
            return new MouseEventArgsF(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
        public double Fx
        {
            get { return this.fx; }
        }

        public double Fy
        {
            get { return this.fy; }
        }

    }

}
