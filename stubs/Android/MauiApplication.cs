// Stand-in for MAUI's Android layer (MauiApplication, MauiAppCompatActivity) and the platform
// services that Android gives MAUI on the phone: a main-thread dispatcher, named font sizes, the
// device's identity and its GPS. Without the Android workload, plain net10.0 has none of them.
using System.Reflection;
using Android.OS;
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui
{
    public abstract class MauiApplication
    {
        protected MauiApplication(IntPtr handle, JniHandleOwnership ownership)
        {
        }

        public static MauiApplication Current { get; private set; } = null!;

        public IServiceProvider Services { get; private set; } = null!;

        public IApplication Application { get; private set; } = null!;

        protected abstract MauiApp CreateMauiApp();

        /// <summary>Android calls this first; the platform services are in place before the app is built.</summary>
        public virtual void OnCreate()
        {
            DispatcherProvider.SetCurrent(new MainThreadDispatcher());
            DependencyService.Register<IFontNamedSizeService, AndroidFontNamedSizes>();
            SetPlatformImplementation(typeof(DeviceInfo), "SetCurrent", new AndroidDeviceInfo());
            SetPlatformImplementation(typeof(Geolocation), "SetDefault", new AndroidGeolocation());

            Current = this;
            var mauiApp = CreateMauiApp();
            Services = mauiApp.Services;
            Application = Services.GetRequiredService<IApplication>();
        }

        // Essentials keeps these setters internal, for its own platform code.
        static void SetPlatformImplementation(Type essential, string setter, object implementation) =>
            essential.GetMethod(setter, BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [implementation]);
    }

    public abstract class MauiAppCompatActivity
    {
        /// <summary>Creates the app's window in a scope of its own, as MAUI does on Android, and brings up its first page.</summary>
        protected virtual void OnCreate(Bundle? savedInstanceState)
        {
            var app = MauiApplication.Current;
            var context = new MauiContext(app.Services.CreateScope().ServiceProvider);
            var window = (Window)app.Application.CreateWindow(new ActivationState(context));
            window.Handler = new AndroidWindowHandler(context);
            if (window.Page is Shell shell)
                ((IShellContentController)shell.CurrentItem.CurrentItem.CurrentItem).GetOrCreateContent();
        }
    }

    /// <summary>Holds the window's MauiContext, through which the Shell builds its pages; nothing is drawn.</summary>
    sealed class AndroidWindowHandler : ElementHandler<IWindow, object>
    {
        public AndroidWindowHandler(IMauiContext context) : base(new PropertyMapper<IWindow, AndroidWindowHandler>()) =>
            SetMauiContext(context);

        protected override object CreatePlatformElement() => new();
    }

    /// <summary>The phone's one UI thread: every action runs at once, on the caller's thread.</summary>
    sealed class MainThreadDispatcher : IDispatcherProvider, IDispatcher
    {
        public IDispatcher GetForCurrentThread() => this;

        public bool IsDispatchRequired => false;

        public bool Dispatch(Action action)
        {
            action();
            return true;
        }

        public bool DispatchDelayed(TimeSpan delay, Action action) => Dispatch(action);

        public IDispatcherTimer CreateTimer() => throw new NotSupportedException();
    }

    /// <summary>Android's sizes for FontSize="Medium" and the like.</summary>
    sealed class AndroidFontNamedSizes : IFontNamedSizeService
    {
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10,
            NamedSize.Small => 14,
            NamedSize.Medium => 17,
            NamedSize.Large => 22,
            _ => 14,
        };
    }

    sealed class AndroidDeviceInfo : IDeviceInfo
    {
        public string Model => "stand-in";
        public string Manufacturer => "stand-in";
        public string Name => "stand-in";
        public string VersionString => "14";
        public Version Version => new(14, 0);
        public DevicePlatform Platform => DevicePlatform.Android;
        public DeviceIdiom Idiom => DeviceIdiom.Phone;
        public DeviceType DeviceType => DeviceType.Virtual;
    }

    /// <summary>The phone's GPS: it answers with the fix it was last given, or null while it has none.</summary>
    public sealed class AndroidGeolocation : IGeolocation
    {
        public static Location? Fix { get; set; }

        public Task<Location?> GetLastKnownLocationAsync() => Task.FromResult(Fix);

        public Task<Location?> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) => Task.FromResult(Fix);

        public bool IsListeningForeground => false;

        public bool IsEnabled => true;

        public Task<bool> StartListeningForegroundAsync(GeolocationListeningRequest request) => Task.FromResult(false);

        public void StopListeningForeground()
        {
        }

        public event EventHandler<GeolocationLocationChangedEventArgs>? LocationChanged { add { } remove { } }

        public event EventHandler<GeolocationListeningFailedEventArgs>? ListeningFailed { add { } remove { } }
    }
}
