/*
 * Home page that shows how many sites and samples the database holds, and opens the list, help and
 * about pages. The counts are read when the page is built and again each time it appears, so
 * coming back from a list page shows fresh totals. The page is its own binding context and raises
 * change events itself.
 */
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;
using MauiAppSqlite.Pages;
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel;
using System.Linq;

namespace MauiAppSqlite;

public partial class MainPage : ContentPage, INotifyPropertyChanged
{
    private readonly AppDBContext _dbContext;
    public int CountSite { get; set; }
    public int CountSample { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;

    public MainPage(AppDBContext dbContext)
    {
        _dbContext = dbContext;
        // The counts are set before InitializeComponent, so the first binding pass already sees
        // them.
        CountSite = _dbContext.Sites.Count();
        CountSample = _dbContext.Samples.Count();
        InitializeComponent();
        BindingContext = this;
    }

    private void SampleListBtn_Clicked(object sender, EventArgs e)
    {
        // The same context instance is handed on, so the list pages share it with this page.
        Navigation.PushAsync(new SampleList(_dbContext));
    }

    private void SiteListBtn_Clicked(object sender, EventArgs e)
    {
        Navigation.PushAsync(new SiteList(_dbContext));
    }
    private void HelpBtn_Clicked(object sender, EventArgs e)
    {
        Navigation.PushAsync(new Help());
    }
    private void AboutBtn_Clicked(object sender, EventArgs e)
    {
        Navigation.PushAsync(new About());
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        CountSite = _dbContext.Sites.Count();
        CountSample = _dbContext.Samples.Count();
        // The counts are plain auto-properties, so bindings update only through these explicit
        // events.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CountSite)));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CountSample)));
    }
}
