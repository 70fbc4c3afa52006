using Device;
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

    [Fact]
    public void MainPageCountsASiteAddedThroughThePages()
    {
        Assert.Contains("пробных площадок –\n0\n", Phone.Screen().ReplaceLineEndings("\n"));

        Do("tap SiteListBtn", "tap AddBtn", "type Name PP-1", "tap SiteAddBtn", "back");

        Assert.IsType<MainPage>(Phone.Page);
        Assert.Contains("пробных площадок –\n1\n", Phone.Screen().ReplaceLineEndings("\n"));
    }
}
