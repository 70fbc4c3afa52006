using System;

namespace MauiEJournal.Models
{
    /// <summary>
    /// Computes the mean of five readings and its expanded uncertainty, both rounded to two
    /// decimals; Unit is passed through unchanged.
    /// </summary>
    internal class Dose
    {
        public double Avg { get; set; }
        public string Unit { get; set; }
        public double Uk { get; set; }
        public Dose(double v1, double v2, double v3, double v4, double v5, double hi, double hic, double ht, double hv, double hnp, double hvl, string unit)
        {
            Unit = unit;

            double dpAvg = (v1 + v2 + v3 + v4 + v5) / 5;
            Avg = Math.Round(dpAvg, 2);
            // Sample standard deviation of the five readings: divides by 5 - 1.
            double sP = Math.Sqrt((Math.Pow(v1 - dpAvg, 2) + Math.Pow(v2 - dpAvg, 2) + Math.Pow(v3 - dpAvg, 2) + Math.Pow(v4 - dpAvg, 2) + Math.Pow(v5 - dpAvg, 2)) / 4);
            // Type A term as a percent of the mean; a zero mean divides by zero and gives infinity
            // or NaN.
            double kA = (Math.Sqrt(1 * Math.Pow(sP, 2)) * 100) / (Math.Sqrt(5) * dpAvg);
            // Each limit is treated as uniform, so it is divided by the square root of 3; limits
            // must already be percents.
            double uA = hi / Math.Sqrt(3);
            double uC = hic / Math.Sqrt(3);
            double uT = ht / Math.Sqrt(3);
            double uV = hv / Math.Sqrt(3);
            double uNp = hnp / Math.Sqrt(3);
            double uL = hvl / Math.Sqrt(3);
            // Combined percent uncertainty, doubled for coverage factor 2.
            double kD = Math.Sqrt(Math.Pow(kA, 2) + Math.Pow(uA, 2) + Math.Pow(uC, 2) + Math.Pow(uT, 2) + Math.Pow(uV, 2) + Math.Pow(uNp, 2) + Math.Pow(uL, 2)) * 2;
            Uk = Math.Round(dpAvg * (kD / 100), 2);
        }
    }
}
