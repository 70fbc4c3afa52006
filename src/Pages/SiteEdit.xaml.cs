/*
 * Edits one Site record from the shared EF Core context. The constructor fetches the record by id
 * and makes it the page's binding context, and the save button writes it back and returns to the
 * root page. A coordinates button asks the device for a location fix and fills the latitude,
 * longitude, altitude and accuracy fields. A calculate button parses eleven numeric fields, passes
 * them with a unit string to a Dose model, and shows the average, uncertainty and unit. A failed
 * save opens an Error page, while failures in the other handlers reset the affected fields.
 */
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.Design;
using System.Globalization;
using System.Resources;

using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;

namespace MauiAppSqlite.Pages;


public partial class SiteEdit : ContentPage
{
    private AppDBContext _dbContext;
    Site site;

    private bool _isCheckingLocation;
    private CancellationTokenSource _cancelTokenSource;

    public SiteEdit(int id, AppDBContext dbContext)
    {
        _dbContext = dbContext;
        // FirstOrDefault yields null when no row has this id, and that null then becomes the
        // binding context.
        site = _dbContext.Sites.FirstOrDefault(s => s.Id == id);
        InitializeComponent();
        BindingContext = site;
    }

    private async void SiteSaveBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Update marks the bound entity as modified so that the SaveChanges call writes its
            // current values before navigation.
            _dbContext.Update(site);
            _dbContext.SaveChanges();

            await Navigation.PopToRootAsync();
        }
        catch
        {
            // An exception from saving or from navigation pushes the Error page instead of
            // returning to the root.
            await Navigation.PushAsync(new Error());
        }

    }

    private async void SiteGetCoordBtn_Clicked(object sender, EventArgs e)
    {
        await GetCoord();
    }

    private async Task GetCoord()
    {
        try
        {
            _isCheckingLocation = true;
            // The button label serves as a progress indicator until the request ends.
            SiteGetCoordBtn.Text = "...получение координат...";

            // Requests the best accuracy, giving up after thirty seconds.
            GeolocationRequest request = new GeolocationRequest(GeolocationAccuracy.Best, TimeSpan.FromSeconds(30));

            _cancelTokenSource = new CancellationTokenSource();

            Location location = await Geolocation.Default.GetLocationAsync(request, _cancelTokenSource.Token);

            // A null result leaves the coordinate fields unchanged.
            if (location != null)
            {
                Latitude.Text = location.Latitude.ToString();
                Longitude.Text = location.Longitude.ToString();
                // Altitude and Accuracy are rounded to two decimals, e.g. 154.3871 becomes 154.39;
                // a fix that lacks either leaves that field empty.
                Altitude.Text = location.Altitude.HasValue ? Math.Round(location.Altitude.Value, 2).ToString() : "";
                Accuracy.Text = location.Accuracy.HasValue ? Math.Round(location.Accuracy.Value, 2).ToString() : "";
            }

            SiteGetCoordBtn.Text = "Получить координаты";
        }
        catch
        {
            // The label is restored on failure as well, and the fields keep their earlier values.
            SiteGetCoordBtn.Text = "Получить координаты";
        }
        finally
        {
            _isCheckingLocation = false;
        }
    }

    private void CalcUBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Invariant culture makes the dot the decimal separator, so "0.15" parses to 0.15,
            // while "0,15" or an empty field throws and lands in the catch block.
            var v1 = double.Parse(this.v1.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var v2 = double.Parse(this.v2.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var v3 = double.Parse(this.v3.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var v4 = double.Parse(this.v4.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var v5 = double.Parse(this.v5.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var hi = double.Parse(this.hi.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var hic = double.Parse(this.hic.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var ht = double.Parse(this.ht.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var hv = double.Parse(this.hv.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var hnp = double.Parse(this.hnp.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var hvl = double.Parse(this.hvl.Text, NumberStyles.Float, CultureInfo.InvariantCulture);

            var result = new MauiEJournal.Models.Dose(v1, v2, v3, v4, v5, hi, hic, ht, hv, hnp, hvl, d.Text);

            // A NaN average or uncertainty from Dose is shown as "0" rather than "NaN"; the unit
            // in d is passed through as Unit.
            Dose.Text = double.IsNaN(result.Avg) ? "0" : result.Avg.ToString();
            DoseU.Text = double.IsNaN(result.Uk) ? "0" : result.Uk.ToString();
            DoseUnit.Text = result.Unit;
        }
        catch
        {
            // Any parse or Dose failure resets all three outputs and sets a fixed unit.
            Dose.Text = "0";
            DoseU.Text = "0";
            DoseUnit.Text = "мкЗв/ч";
        }
    }
}
