/*
 * Loads one sample by id from the shared database context and binds it to the page; clicking
 * delete removes it, saves, and returns to the root page, or opens an error page if any step
 * throws.
 */
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;
using System.ComponentModel.DataAnnotations;

namespace MauiAppSqlite.Pages;

public partial class SampleRemove : ContentPage
{
    private AppDBContext _dbContext;
    private Sample sample;

    public SampleRemove(int id, AppDBContext dbContext)
    {
        _dbContext = dbContext;

        InitializeComponent();

        // No match leaves sample null, so the page binds to nothing.
        sample = _dbContext.Samples.FirstOrDefault(s => s.Id == id);

        BindingContext = sample;
    }

    private async void SampleDeleteBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            _dbContext.Remove(sample);
            _dbContext.SaveChanges();
            await Navigation.PopToRootAsync();
        }
        catch
        {
            await Navigation.PushAsync(new Pages.Error());
        }
    }
}
