namespace MauiAppSqlite.Models
{
    /// <summary>
    /// A test plot: coordinates are kept as typed or as the GPS gave them, the dose rate as its
    /// mean ± expanded uncertainty in DoseUnit.
    /// </summary>
    public class Site
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Altitude { get; set; }
        public string Accuracy { get; set; }
        public DateTime? Date { get; set; }
        public double Dose { get; set; }
        public double DoseU { get; set; }
        public string DoseUnit { get; set; }
        public string Description { get; set; }

        public Site(string name, string latitude, string longitude, string altitude, string accuracy, DateTime? date, double dose, double doseU, string doseUnit, string description)
        {
            Name = name;
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
            Accuracy = accuracy;
            Date = date;
            Dose = dose;
            DoseU = doseU;
            DoseUnit = doseUnit;
            Description = description;
        }
    }
}
