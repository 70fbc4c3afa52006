/*
 * Lists samples from the shared database context and reloads them each time the page appears, so
 * changes made on the pushed detail or add pages show on return. Tapping an item opens its details
 * by id, and the add button opens the add page.
 */
using System.ComponentModel;
using MauiAppSqlite.DataAccess;

namespace MauiAppSqlite.Pages;

public partial class SampleList : ContentPage, INotifyPropertyChanged
{
    private readonly AppDBContext _dbContext;

    public SampleList(AppDBContext dbContext)
    {
        _dbContext = dbContext;
        InitializeComponent();

        lvSamples.ItemsSource = _dbContext.Samples.ToList();
    }

    /// <summary>
    /// Hides the inherited event; only OnAppearing raises it.
    /// </summary>
    public new event PropertyChangedEventHandler? PropertyChanged;

    private async void lvSamples_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        var sample = (Models.Sample)lvSamples.SelectedItem;
        await this.Navigation.PushAsync(new SampleDetails(sample.Id, _dbContext));
    }
    private async void AddBtn_Clicked(object sender, EventArgs e)
    {
        await this.Navigation.PushAsync(new SampleAdd(_dbContext));
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // Queries again rather than reusing the constructor's list.
        lvSamples.ItemsSource = _dbContext.Samples.ToList();

        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(lvSamples)));
    }
}
