using System;

namespace MauiEJournal.Models
{
    /// <summary>
    /// Computes the mean of five readings and its expanded uncertainty, both rounded to two
    /// decimals; Def only carries the unit through.
    /// </summary>
    internal class Dose
    {
        public double Avg { get; set; }
        public string Def { get; set; }
        public double Uk { get; set; }
        public Dose(double v1, double v2, double v3, double v4, double v5, double hi, double hic, double ht, double hv, double hnp, double hvl, string unit)
        {
            double dv1 = v1;
            double dv2 = v2;
            double dv3 = v3;
            double dv4 = v4;
            double dv5 = v5;

            Def = unit;
            double dhi = hi;
            double dhic = hic;
            double dht = ht;
            double dhv = hv;
            double dhnp = hnp;
            double dhvl = hvl;

            double dpAvg = (dv1 + dv2 + dv3 + dv4 + dv5) / 5;
            Avg = Math.Round(dpAvg, 2);
            // Sample standard deviation of the five readings: divides by 5 - 1.
            double sP = Math.Sqrt((Math.Pow(dv1 - dpAvg, 2) + Math.Pow(dv2 - dpAvg, 2) + Math.Pow(dv3 - dpAvg, 2) + Math.Pow(dv4 - dpAvg, 2) + Math.Pow(dv5 - dpAvg, 2)) / 4);
            // Type A term as a percent of the mean; a zero mean divides by zero and gives infinity
            // or NaN.
            double kA = (Math.Sqrt(1 * Math.Pow(sP, 2)) * 100) / (Math.Sqrt(5) * dpAvg);
            // Each limit is treated as uniform, so it is divided by the square root of 3; limits
            // must already be percents.
            double uA = dhi / Math.Sqrt(3);
            double uC = dhic / Math.Sqrt(3);
            double uT = dht / Math.Sqrt(3);
            double uV = dhv / Math.Sqrt(3);
            double uNp = dhnp / Math.Sqrt(3);
            double uL = dhvl / Math.Sqrt(3);
            // Combined percent uncertainty, doubled for coverage factor 2.
            double kD = Math.Sqrt(Math.Pow(kA, 2) + Math.Pow(uA, 2) + Math.Pow(uC, 2) + Math.Pow(uT, 2) + Math.Pow(uV, 2) + Math.Pow(uNp, 2) + Math.Pow(uL, 2)) * 2;
            Uk = Math.Round(dpAvg * (kD / 100), 2);
        }
    }
}
