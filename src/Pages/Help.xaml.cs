/*
 * Code-behind for the help page; its constructor only loads the XAML-defined layout.
 */
namespace MauiAppSqlite.Pages;

public partial class Help : ContentPage
{
	public Help()
	{
		InitializeComponent();
	}
}
