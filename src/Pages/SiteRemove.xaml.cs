/*
 * Deletes one site after the user confirms. The constructor loads the site by id through the given
 * context and binds it for display, and the button removes it, saves, then returns to the root
 * page.
 */
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;

namespace MauiAppSqlite.Pages;

public partial class SiteRemove : ContentPage
{
    private AppDBContext _dbContext;
    private Site site;

    public SiteRemove(int id, AppDBContext dbContext)
    {
        _dbContext = dbContext;

        InitializeComponent();

        site = _dbContext.Sites.First(s => s.Id == id);

        BindingContext = site;
    }

    private async void SiteDeleteBtn_Clicked(object sender, EventArgs e)
    {
        try
        {
            _dbContext.Remove(site);
            _dbContext.SaveChanges();
            await Navigation.PopToRootAsync();
        }
        catch
        {
            // A failure while removing, saving or navigating opens the Error page instead.
            await Navigation.PushAsync(new Error());
        }
    }
}
