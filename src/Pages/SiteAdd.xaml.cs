/*
 * A MAUI page for entering a measurement site: it can fill coordinates from the device location,
 * compute a dose average and uncertainty from five readings and six error terms, and save the site
 * through the database context. The calculator writes into the Dose, DoseU and DoseUnit entries,
 * which the save handler later parses, so calculating before saving carries the computed values
 * into the stored record. A failed save opens an Error page, while a failed location lookup only
 * restores the button label.
 */
using MauiEJournal.Models;
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;

namespace MauiAppSqlite.Pages;
public partial class SiteAdd : ContentPage
{
	AppDBContext _dbContext;
	/// <summary>
	/// Default site used as the initial binding context; the save handler reassigns this field to a
	/// new instance, but BindingContext still refers to this first one.
	/// </summary>
	Models.Site site = new("", "", "", "", "", default, 0, 0, "мкЗв/ч", "");
	public SiteAdd(AppDBContext dbContext)
    {
        _dbContext = dbContext;
        InitializeComponent();
        BindingContext = site;
    }
    async void SiteAddBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Null or empty names fall back to a fixed placeholder, while the other text fields
            // default only when null, so an emptied entry is stored as an empty string.
            string name = string.IsNullOrEmpty(Name.Text) ? "Пробная площадка без шифра" : Name.Text;
            string lat = Latitude.Text ?? "0";
            string lon = Longitude.Text ?? "0";
            string alt = Altitude.Text ?? "0";
            string acc = Accuracy.Text ?? "0";
            // Parsed with the current culture, which matches the current-culture ToString used by
            // the calculator; non-numeric text throws and lands in the catch, so nothing is saved.
            double dose = double.Parse(Dose.Text ?? "0");
            double doseu = double.Parse(DoseU.Text ?? "0");
            string doseunit = DoseUnit.Text ?? "мкЗв/ч";
            string desc = Description.Text ?? string.Empty;
            site = new(name, lat, lon, alt, acc, Date.Date, dose, doseu, doseunit, desc);
            // The page is popped only after SaveChanges returns, so any database error goes to the
            // Error page instead.
            _dbContext.Add(site);
            _dbContext.SaveChanges();
            await Navigation.PopAsync();
        }
        catch
        {
            await Navigation.PushAsync(new Error());
        }
    }
    CancellationTokenSource? _cancelTokenSource;
    bool _isCheckingLocation;
    async void SiteGetCoordBtn_Clicked(object sender, EventArgs e)
    {
        await GetCoord();
    }
    async Task GetCoord() 
    {
        try
        {
            _isCheckingLocation = true;

            SiteGetCoordBtn.Text = "...получение координат...";

            // Best accuracy with a 30-second timeout; a timeout, denied permission or disabled
            // service throws into the catch, which leaves the coordinate fields unchanged.
            GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromSeconds(30));

            _cancelTokenSource = new CancellationTokenSource();

            Location? location = await Geolocation.Default.GetLocationAsync(request, _cancelTokenSource.Token);

            // A null result also leaves the fields as they were.
            if (location != null)
            {
                Latitude.Text = location.Latitude.ToString();
                Longitude.Text = location.Longitude.ToString();
                // Altitude and Accuracy are nullable on Location; a fix that lacks either leaves
                // that field empty.
                Altitude.Text = location.Altitude.HasValue ? Math.Round(location.Altitude.Value, 2).ToString() : "";
                Accuracy.Text = location.Accuracy.HasValue ? Math.Round(location.Accuracy.Value, 2).ToString() : "";
            }

            SiteGetCoordBtn.Text = "Получить координаты";
        }
        catch
        {
            SiteGetCoordBtn.Text = "Получить координаты";
        }
        finally
        {
            _isCheckingLocation = false;
        }
    }
    void CalcUBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Readings and error percentages are parsed with the invariant culture and no group
            // separators, so a decimal comma typed on a Russian-locale keyboard fails; any failure
            // resets the result fields to "0" and the default unit.
            double _v1 = double.Parse(v1.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _v2 = double.Parse(v2.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _v3 = double.Parse(v3.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _v4 = double.Parse(v4.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _v5 = double.Parse(v5.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _hi = double.Parse(hi.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _hic = double.Parse(hic.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _ht = double.Parse(ht.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _hv = double.Parse(hv.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _hnp = double.Parse(hnp.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            double _hvl = double.Parse(hvl.Text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
            // The unit comes straight from the d entry's text and is copied back into DoseUnit.
            Dose uncertainty = new(_v1, _v2, _v3, _v4, _v5, _hi, _hic, _ht, _hv, _hnp, _hvl, d.Text);
            // A NaN average or uncertainty is shown as "0", so the save handler's parse still
            // succeeds.
            this.Dose.Text = double.IsNaN(uncertainty.Avg) ? "0" : uncertainty.Avg.ToString();
            this.DoseU.Text = double.IsNaN(uncertainty.Uk) ? "0" : uncertainty.Uk.ToString();
            this.DoseUnit.Text = uncertainty.Unit;
        }
        catch
        {
            this.Dose.Text = "0";
            this.DoseU.Text = "0";
            this.DoseUnit.Text = "мкЗв/ч";
        }
    }
}
