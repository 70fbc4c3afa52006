/*
 * Shell whose content comes from its XAML markup, loaded by InitializeComponent.
 */
namespace MauiAppSqlite;

public partial class AppShell : Shell
{
    public AppShell()
    {
        InitializeComponent();
    }
}
