/*
 * Loads one Sample by id from the shared database context, binds it to the page, and passes its id
 * and that context to the edit or remove page.
 */
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;

namespace MauiAppSqlite.Pages;

public partial class SampleDetails : ContentPage
{
	AppDBContext _dbContext;
	Sample sample;

	public SampleDetails(int id, AppDBContext dbContext)
	{
		_dbContext = dbContext;
		InitializeComponent();
		// FirstOrDefault gives null when no Sample has this id, so the page then has nothing to
		// bind.
		sample = _dbContext.Samples.FirstOrDefault(s => s.Id == id);
		BindingContext = sample;
	}

	private async void EditBtn_Clicked(object sender, EventArgs e)
	{
		await Navigation.PushAsync(new SampleEdit(sample.Id, _dbContext));
	}

	private async void DeleteBtn_Clicked(object sender, EventArgs e)
	{
		await Navigation.PushAsync(new SampleRemove(sample.Id, _dbContext));
	}
}
