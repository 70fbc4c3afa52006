/*
 * Application root that loads its XAML resources and shows the shell as its main page.
 */
namespace MauiAppSqlite;

public partial class App : Application
{
    public App()
    {
        InitializeComponent();

        MainPage = new AppShell();
    }
}
