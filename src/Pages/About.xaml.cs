namespace MauiAppSqlite.Pages;

public partial class About : ContentPage
{
	//Страница "О программе"
	public About()
	{
		// Loads the controls declared in About.xaml; without it the page stays empty.
		InitializeComponent();
	}
}
