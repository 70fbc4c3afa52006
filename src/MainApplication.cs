/*
 * Android entry point: the Application attribute registers this class, and the runtime calls
 * CreateMauiApp, which builds the app through MauiProgram.
 */
using Android.App;
using Android.Runtime;

namespace MauiAppSqlite;

[Application]
public class MainApplication : MauiApplication
{
    public MainApplication(IntPtr handle, JniHandleOwnership ownership)
        : base(handle, ownership)
    {
    }

    protected override MauiApp CreateMauiApp() => MauiProgram.CreateMauiApp();
}
