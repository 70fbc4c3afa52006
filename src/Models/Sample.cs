namespace MauiAppSqlite.Models
{
    /// <summary>
    /// A sample taken on a site (named as typed), with its type and weight in grams.
    /// </summary>
    public class Sample
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Site { get; set; }
        public string Type { get; set; }
        public double Weight { get; set; }
        public DateTime? Date { get; set; }
        public string Description { get; set; }

        public Sample(string name, string site, string type, double weight, DateTime? date, string description)
        {
            Name = name;
            Site = site;
            Type = type;
            Weight = weight;
            Date = date;
            Description = description;
        }
    }
}
