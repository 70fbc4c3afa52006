/*
 * Drives the whole app through the phone's text lines, tapping, typing and picking as a user
 * would. Each test then checks the page on top, its text as Phone.Screen renders it, or the rows
 * read back with a fresh AppDBContext. AddSite and AddSample start on the main page and end on it
 * again, so they can be chained before other steps. Tests run one at a time because the app lives
 * in MAUI's static state.
 */
using Device;
using MauiAppSqlite.DataAccess;
using MauiAppSqlite.Models;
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
        // This must come before Phone.Start, which builds the app that opens the database.
        // Assert.Single and the zero counts below count on finding only this test's rows.
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Directory.CreateTempSubdirectory().FullName);
        Phone.Start();
    }

    /// <summary>
    /// Lines run in order. Unlike the phone's own loop, an exception from any line is not caught,
    /// so it ends the test at that line.
    /// </summary>
    static void Do(params string[] lines)
    {
        foreach (var line in lines)
            Phone.Do(line);
    }

    /// <summary>
    /// Phone.Screen joins lines with Environment.NewLine, so the ending is normalised and the "\n"
    /// expectations hold on any OS.
    /// </summary>
    static string Screen => Phone.Screen().ReplaceLineEndings("\n");

    /// <summary>
    /// The current page's input texts, in the order of the names given, ready to compare with an
    /// expected array.
    /// </summary>
    static string[] Texts(params string[] names) =>
        names.Select(name => Phone.Page.FindByName<InputView>(name).Text!).ToArray();

    /// <summary>
    /// It reads through its own context, so it sees only what the pages committed, not objects they
    /// still hold.
    /// </summary>
    static List<T> Saved<T>() where T : class
    {
        using var db = new AppDBContext();
        return db.Set<T>().ToList();
    }

    /// <summary>
    /// Saving leaves the site list on top, as the site-list test checks, so the closing back
    /// returns to the main page.
    /// </summary>
    static void AddSite(params string[] typing) =>
        Do(["tap SiteListBtn", "tap AddBtn", .. typing, "tap SiteAddBtn", "back"]);

    static void AddSample(params string[] typing) =>
        Do(["tap SampleListBtn", "tap AddBtn", .. typing, "tap SampleAddBtn", "back"]);

    /// <summary>
    /// The date uses the invariant yyyy-MM-dd form that Phone.Do parses for a DatePicker, and the
    /// numbers use '.' as the decimal point.
    /// </summary>
    static readonly string[] FullSite =
    [
        "type Name PP-1", "type Latitude 55.1", "type Longitude 37.2", "type Altitude 150", "type Accuracy 5",
        "type Dose 1.5", "type DoseU 0.2", "type DoseUnit мкР/ч", "type Date 2025-06-01", "type Description луг",
    ];

    /// <summary>
    /// Site holds the site's name as typed, not its id, matching the string property on Sample.
    /// </summary>
    static readonly string[] FullSample =
    [
        "type Name S-1", "type Site PP-1", "type Type почва", "type Weight 2.5", "type Date 2025-06-01",
        "type Description слой 0-5 см",
    ];

    // Readings 1.1, 1.2, 1.0, 0.9, 1.3: mean 1.1; s = √(0.1 / 4) = 0.1581, so type A is
    // 0.1581·100 / (√5·1.1) = 6.43 %; the default limits 20, 10, 10, 5, 5, 10 % over √3 give
    // √(6.43² + 750 / 3) = 17.07 %, twice that is 34.13 % of 1.1 = 0.38 (dividing by 5 gives 0.37).
    static readonly string[] Readings = ["type v1 1.1", "type v2 1.2", "type v3 1.0", "type v4 0.9", "type v5 1.3"];

    [Fact]
    public void MainPageCountsASiteAddedThroughThePages()
    {
        // The caption and the count are separate labels, hence the line break inside the expected
        // text.
        Assert.Contains("пробных площадок –\n0\n", Screen);

        AddSite("type Name PP-1");

        Assert.IsType<MainPage>(Phone.Page);
        Assert.Contains("пробных площадок –\n1\n", Screen);
    }

    [Fact]
    public void AboutShowsTheAppsNameAndVersion()
    {
        Do("tap AboutBtn");

        Assert.IsType<About>(Phone.Page);
        Assert.Contains("EcoJournal\nv. 1.0.4", Screen);
    }

    [Fact]
    public void HelpButtonOpensHelp()
    {
        Do("tap HelpBtn");

        Assert.IsType<Help>(Phone.Page);
    }

    [Fact]
    public void SiteListShowsTheSavedSitesByNameAndDate()
    {
        Do("tap SiteListBtn", "tap AddBtn", "type Name PP-1", "type Date 2025-06-01", "tap SiteAddBtn");
        // The first save left the site list on top, so this one starts at AddBtn.
        Do("tap AddBtn", "type Name PP-2", "type Date 2025-06-02", "tap SiteAddBtn");

        Assert.IsType<SiteList>(Phone.Page);
        Assert.Contains("[lvSites] 0: PP-1 | 2025-06-01\n[lvSites] 1: PP-2 | 2025-06-02\n", Screen);
    }

    [Fact]
    public void AddSiteSavesEveryField()
    {
        AddSite(FullSite);

        var site = Assert.Single(Saved<Site>());
        Assert.Equal(("PP-1", "55.1", "37.2", "150", "5", 1.5, 0.2, "мкР/ч", "луг"),
            (site.Name, site.Latitude, site.Longitude, site.Altitude, site.Accuracy, site.Dose, site.DoseU, site.DoseUnit, site.Description));
        Assert.Equal(new DateTime(2025, 6, 1), site.Date);
    }

    [Fact]
    public void DoseUncertaintyIsTheMeanAndTwiceTheCombinedUncertainty()
    {
        // No Dose is typed. CalcUBtn fills Dose, DoseU and DoseUnit from v1–v5 and the unit typed
        // into d, giving 1.1 ± 0.38 as traced above.
        Do(["tap SiteListBtn", "tap AddBtn", .. Readings, "type d мкР/ч", "tap CalcUBtn"]);
        Assert.Equal(["1.1", "0.38", "мкР/ч"], Texts("Dose", "DoseU", "DoseUnit"));

        // With every reading 0 the mean is 0, which is the divisor of the relative type A term.
        // Even so, 0 and 0 are expected.
        Do("type v1 0", "type v2 0", "type v3 0", "type v4 0", "type v5 0", "tap CalcUBtn");
        Assert.Equal(["0", "0", "мкР/ч"], Texts("Dose", "DoseU", "DoseUnit"));

        // "1,1" doesn't parse, and the fields are expected to read 0, 0 and мкЗв/ч rather than
        // keep the unit typed into d.
        Do("type v1 1,1", "tap CalcUBtn");
        Assert.Equal(["0", "0", "мкЗв/ч"], Texts("Dose", "DoseU", "DoseUnit"));
    }

    [Fact]
    public void GpsFixFillsTheCoordinatesOfANewSiteAndNoFixFillsNothing()
    {
        string[] coordinates = ["Latitude", "Longitude", "Altitude", "Accuracy"];
        Do("tap SiteListBtn", "tap AddBtn");

        // Without a fix, tapping leaves all four fields empty and the button's text unchanged.
        AndroidGeolocation.Fix = null;
        Do("tap SiteGetCoordBtn");
        Assert.Equal(["", "", "", ""], Texts(coordinates));
        Assert.Equal("Получить координаты", Phone.Page.FindByName<Button>("SiteGetCoordBtn").Text);

        Do("gps 55.7558 37.6173 154.3871 4.567", "tap SiteGetCoordBtn");
        // Latitude and longitude stay as given, while altitude and accuracy are rounded to two
        // places: 154.3871 becomes 154.39 and 4.567 becomes 4.57.
        Assert.Equal(["55.7558", "37.6173", "154.39", "4.57"], Texts(coordinates));
    }

    [Fact]
    public void SiteDetailsShowEveryField()
    {
        AddSite(FullSite);

        Do("tap SiteListBtn", "pick lvSites 0");

        Assert.IsType<SiteDetails>(Phone.Page);
        // The labels in page order, each caption followed by its value.
        Assert.Contains("PP-1\nКоординаты\nШирота, °\n55.1\nДолгота, °\n37.2\nВысота н.у.м., м\n150\nТочность, м\n5\n", Screen);
        // The separate " ± " and " " labels sit between the dose, its uncertainty and the unit.
        Assert.Contains("1.5\n ± \n0.2\n \nмкР/ч\nДата описания\n2025-06-01\nОписание\nлуг\n", Screen);
    }

    [Fact]
    public void EditSiteSavesTypedFieldsGpsAndDoseThenReturnsToMain()
    {
        AddSite("type Name PP-1");

        Do(["tap SiteListBtn", "pick lvSites 0", "tap EditBtn", "type Name PP-2", "type Description берег",
            "gps 55.7558 37.6173 154.3871 4.567", "tap SiteGetCoordBtn", .. Readings, "tap CalcUBtn", "tap SiteSaveBtn"]);

        // Saving an edit returns to the main page, not to the details or the list.
        Assert.IsType<MainPage>(Phone.Page);
        var site = Assert.Single(Saved<Site>());
        Assert.Equal(("PP-2", "55.7558", "37.6173", "154.39", "4.57", 1.1, 0.38, "берег"),
            (site.Name, site.Latitude, site.Longitude, site.Altitude, site.Accuracy, site.Dose, site.DoseU, site.Description));
    }

    [Fact]
    public void RemoveSiteAsksThenDeletesItAndTheCountFollows()
    {
        AddSite("type Name PP-1");

        Do("tap SiteListBtn", "pick lvSites 0", "tap DeleteBtn");
        Assert.IsType<SiteRemove>(Phone.Page);
        // The confirmation shows the bound site's name under the question.
        Assert.Contains("Удалить пробную площадку?\nPP-1\n", Screen);

        Do("tap SiteDeleteBtn");
        Assert.IsType<MainPage>(Phone.Page);
        Assert.Empty(Saved<Site>());
        // The main page's count is read after deletion, so it is expected to follow the database.
        Assert.Contains("пробных площадок –\n0\n", Screen);
    }

    [Fact]
    public void SampleListShowsTheSavedSamplesByNameAndDate()
    {
        Do("tap SampleListBtn", "tap AddBtn", "type Name S-1", "type Date 2025-06-01", "tap SampleAddBtn");
        Do("tap AddBtn", "type Name S-2", "type Date 2025-06-02", "tap SampleAddBtn");

        Assert.IsType<SampleList>(Phone.Page);
        Assert.Contains("[lvSamples] 0: S-1 | 2025-06-01\n[lvSamples] 1: S-2 | 2025-06-02\n", Screen);
    }

    [Fact]
    public void AddSampleSavesEveryFieldAndTheCountFollows()
    {
        AddSample(FullSample);

        var sample = Assert.Single(Saved<Sample>());
        Assert.Equal(("S-1", "PP-1", "почва", 2.5, "слой 0-5 см"), (sample.Name, sample.Site, sample.Type, sample.Weight, sample.Description));
        Assert.Equal(new DateTime(2025, 6, 1), sample.Date);
        Assert.Contains("проб –\n1\n", Screen);
    }

    [Fact]
    public void SampleDetailsShowEveryField()
    {
        AddSample(FullSample);

        Do("tap SampleListBtn", "pick lvSamples 0");

        Assert.IsType<SampleDetails>(Phone.Page);
        Assert.Contains("S-1\nПробная площадка\nPP-1\nТип пробы\nпочва\nМасса, г\n2.5\nДата отбора\n2025-06-01\nОписание\nслой 0-5 см\n", Screen);
    }

    [Fact]
    public void EditSampleSavesTypedFieldsThenReturnsToMain()
    {
        AddSample(FullSample);

        Do("tap SampleListBtn", "pick lvSamples 0", "tap EditBtn", "type Name S-2", "type Type вода", "type Weight 3.25",
            "type Date 2025-07-01", "tap SampleEditBtn");

        Assert.IsType<MainPage>(Phone.Page);
        var sample = Assert.Single(Saved<Sample>());
        Assert.Equal(("S-2", "вода", 3.25, new DateTime(2025, 7, 1)), (sample.Name, sample.Type, sample.Weight, sample.Date!.Value));
    }

    [Fact]
    public void RemoveSampleDeletesItAndTheCountFollows()
    {
        AddSample(FullSample);

        Do("tap SampleListBtn", "pick lvSamples 0", "tap DeleteBtn", "tap SampleDeleteBtn");

        Assert.IsType<MainPage>(Phone.Page);
        Assert.Empty(Saved<Sample>());
        Assert.Contains("проб –\n0\n", Screen);
    }

    [Fact]
    public void EmptyNamesSaveAsPlaceholders()
    {
        // No typing at all: both names are empty and are expected to be saved as placeholders.
        AddSite();
        AddSample();

        Assert.Equal("Пробная площадка без шифра", Assert.Single(Saved<Site>()).Name);
        Assert.Equal("Проба без шифра", Assert.Single(Saved<Sample>()).Name);
    }

    [Fact]
    public void NumbersThatDoNotParseOpenErrorAndSaveNothing()
    {
        Do("tap SiteListBtn", "tap AddBtn", "type Dose abc", "tap SiteAddBtn");
        Assert.IsType<Error>(Phone.Page);
        Assert.Empty(Saved<Site>());

        // Three backs leave Error, the add page and the list, landing on the main page. A comma
        // weight is rejected too.
        Do("back", "back", "back", "tap SampleListBtn", "tap AddBtn", "type Weight 2,5", "tap SampleAddBtn");
        Assert.IsType<Error>(Phone.Page);
        Assert.Empty(Saved<Sample>());

        // Back returns to the sample add page, where the fields are still filled, so a valid
        // weight saves. The failed edit afterwards must leave the stored 2.5 untouched.
        Do("back", "type Weight 2.5", "tap SampleAddBtn", "pick lvSamples 0", "tap EditBtn", "type Weight 2,5", "tap SampleEditBtn");
        Assert.IsType<Error>(Phone.Page);
        Assert.Equal(2.5, Assert.Single(Saved<Sample>()).Weight);
    }
}
