// Stand-in for CommunityToolkit.Maui, which NuGet doesn't serve here: only what the app calls.
// The status bar belongs to the phone, which this machine hasn't got, so the behavior only keeps
// the colour and style that the page asks for.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/dotnet/2022/maui/toolkit", "CommunityToolkit.Maui.Behaviors")]

namespace CommunityToolkit.Maui
{
    public static class AppBuilderExtensions
    {
        public static MauiAppBuilder UseMauiCommunityToolkit(this MauiAppBuilder builder) => builder;
    }
}

namespace CommunityToolkit.Maui.Behaviors
{
    public enum StatusBarStyle
    {
        Default,
        LightContent,
        DarkContent,
    }

    public class StatusBarBehavior : Behavior<Page>
    {
        public Color? StatusBarColor { get; set; }

        public StatusBarStyle StatusBarStyle { get; set; }
    }
}
