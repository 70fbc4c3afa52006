/*
 * Shows one site loaded by id, and passes that site's id and this page's database context to the
 * edit and removal pages it pushes onto the navigation stack.
 */
using Microsoft.EntityFrameworkCore;
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;

namespace MauiAppSqlite.Pages;

public partial class SiteDetails : ContentPage
{
	private AppDBContext _dbContext;
	private Models.Site site;
	public SiteDetails(int id, AppDBContext dbContext)
	{
		this._dbContext = dbContext;
		InitializeComponent();
		// Sites is queried once, when the page is built; if no row matches, the result is null.
		site = _dbContext.Sites.FirstOrDefault(s => s.Id == id);
		BindingContext = site;
	}

	private async void EditBtn_Clicked(object sender, EventArgs e)
	{
		// The new page receives this page's context instance.
		await Navigation.PushAsync(new Pages.SiteEdit(site.Id, this._dbContext));
	}
	private async void DeleteBtn_Clicked(object sender, EventArgs e)
	{
		await Navigation.PushAsync(new Pages.SiteRemove(site.Id, this._dbContext));
	}
}
