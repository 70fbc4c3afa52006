/*
 * Code-behind for the error page; its constructor only loads the XAML-defined layout.
 */
namespace MauiAppSqlite.Pages;

public partial class Error : ContentPage
{
	public Error()
	{
		InitializeComponent();
	}
}
