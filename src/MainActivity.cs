/*
 * Declares the Android entry activity, launched first with the splash theme.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;

namespace MauiAppSqlite
{
    /// <summary>
    /// Listed configuration changes are handled by the running activity, so rotation or resizing
    /// does not recreate it.
    /// </summary>
    [Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize | ConfigChanges.Density)]
    public class MainActivity : MauiAppCompatActivity
    {
    }
}
