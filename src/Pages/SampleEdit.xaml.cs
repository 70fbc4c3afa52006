/*
 * Loads one sample by id from the shared context and binds it to the page so the fields edit it in
 * place. On click it parses the weight, saves, and returns to the root page; any failure opens the
 * error page.
 */
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;
using Microsoft.EntityFrameworkCore;
using System.Globalization;

namespace MauiAppSqlite.Pages;

public partial class SampleEdit : ContentPage
{
	// контекст базы данных
	AppDBContext _dbContext;

    // Экземпляр пробы
    Sample sample;
    public SampleEdit(int id, AppDBContext dbContext)
	{
        _dbContext = dbContext;
        sample = _dbContext.Samples.FirstOrDefault(s => s.Id == id);

        InitializeComponent();
        BindingContext = sample;
    }
    private async void SampleEditBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            // Empty text stores 0; invariant culture accepts "2.5", while "2,5" throws and leads
            // to the error page.
            sample.Weight = string.IsNullOrEmpty(Weight.Text) ? 0 : double.Parse(Weight.Text, NumberStyles.Float, CultureInfo.InvariantCulture);
            _dbContext.Samples.Update(sample);
            _dbContext.SaveChanges();
            await Navigation.PopToRootAsync();
        }
        catch
        {
            await Navigation.PushAsync(new Error());
        }
    }
}
