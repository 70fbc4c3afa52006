/*
 * Lists the stored sites, reloading them from the shared database context when built and each time
 * the page appears, and opens detail or add pages that reuse that context.
 */
using Microsoft.Maui.Controls;
using MauiAppSqlite.Models;
using MauiAppSqlite.DataAccess;
using System.Linq;
using System.ComponentModel;

namespace MauiAppSqlite.Pages;

public partial class SiteList : ContentPage, INotifyPropertyChanged
{
    private readonly AppDBContext _dbContext;

    public event PropertyChangedEventHandler PropertyChanged;

    public SiteList(AppDBContext dbContext)
    {
        _dbContext = dbContext;
        InitializeComponent();
        lvSites.ItemsSource = _dbContext.Sites.ToList();
    }

    private async void lvSites_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        // The site's Id picks which record the details page loads.
        var site = (Site)lvSites.SelectedItem;
        await Navigation.PushAsync(new SiteDetails(site.Id, _dbContext));
    }

    private async void AddBtn_Clicked(object sender, System.EventArgs e)
    {
        await Navigation.PushAsync(new SiteAdd(_dbContext));
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Requerying here lets sites added or changed on pushed pages show after navigating back.
        lvSites.ItemsSource = _dbContext.Sites.ToList();
        // Raise PropertyChanged for lvSites.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(lvSites)));
    }
}
