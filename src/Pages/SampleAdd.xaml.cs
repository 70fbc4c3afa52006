/*
 * Form page that turns its entry fields into a Sample, stores it through the injected AppDBContext
 * and pops back to the previous page; if parsing or saving throws, an Error page is pushed
 * instead.
 */
using System.Globalization;
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;

namespace MauiAppSqlite.Pages;

public partial class SampleAdd : ContentPage
{
	private AppDBContext _dbContext;

	public SampleAdd(AppDBContext dbContext)
	{
        _dbContext = dbContext;
        InitializeComponent();
	}

    private async void SampleAddBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            var name = Name.Text ?? "Проба без шифра";
            var site = Site.Text ?? string.Empty;
            var type = Type.Text ?? string.Empty;
            // Empty weight becomes 0; invariant culture means "2.5" parses but "2,5" throws and
            // leads to the Error page.
            var weight = string.IsNullOrEmpty(Weight.Text) ? 0 : double.Parse(Weight.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            var description = Description.Text ?? string.Empty;

            var sample = new Sample(name, site, type, weight, Date.Date, description);
            _dbContext.Add(sample);
            _dbContext.SaveChanges();
            
            await Navigation.PopAsync();

        }
        catch
        {
            await Navigation.PushAsync(new Error());
        }
    } 
}
