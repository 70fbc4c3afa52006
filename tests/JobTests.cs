using Device;
using MauiAppSqlite.Pages;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Xunit;

// The app lives in MAUI's static state (the current application, the dispatcher), so the tests
// take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MauiAppSqlite.Tests;

public class JobTests
{
    /// <summary>Starts the app as the phone does, with an empty data folder of its own.</summary>
    public JobTests()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        Phone.Start();
    }

    static void Do(params string[] lines)
    {
        foreach (var line in lines)
            Phone.Do(line);
    }

    static string?[] Texts(params string[] names) =>
        names.Select(name => Phone.Page.FindByName<InputView>(name).Text).ToArray();

    [Fact]
    public void MainPageCountsASiteAddedThroughThePages()
    {
        Assert.Contains("пробных площадок –\n0\n", Phone.Screen().ReplaceLineEndings("\n"));

        Do("tap SiteListBtn", "tap AddBtn", "type Name PP-1", "tap SiteAddBtn", "back");

        Assert.IsType<MainPage>(Phone.Page);
        Assert.Contains("пробных площадок –\n1\n", Phone.Screen().ReplaceLineEndings("\n"));
    }

    [Fact]
    public void HelpButtonOpensHelp()
    {
        Do("tap HelpBtn");

        Assert.IsType<Help>(Phone.Page);
    }

    [Fact]
    public void GpsFixFillsTheCoordinatesOfANewSiteAndNoFixFillsNothing()
    {
        string[] coordinates = ["Latitude", "Longitude", "Altitude", "Accuracy"];
        Do("tap SiteListBtn", "tap AddBtn");

        AndroidGeolocation.Fix = null;
        Do("tap SiteGetCoordBtn");
        Assert.Equal(["", "", "", ""], Texts(coordinates));
        Assert.Equal("Получить координаты", Phone.Page.FindByName<Button>("SiteGetCoordBtn").Text);

        Do("gps 55.7558 37.6173 154.3871 4.567", "tap SiteGetCoordBtn");
        Assert.Equal(["55.7558", "37.6173", "154.39", "4.57"], Texts(coordinates));
    }
}
