// Stand-in for the phone: it starts the app as Android does, shows the page on top as text, and
// takes touches, the back button and GPS fixes as lines of text.
using System.Globalization;
using System.Reflection;
using Android.Runtime;
using MauiAppSqlite;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;

namespace Device;

public static class Phone
{
    public static Page Page => Shell.Current.CurrentPage;

    /// <summary>Android creates the application and runs its OnCreate, then the launcher activity's.</summary>
    public static void Start()
    {
        new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
        typeof(MainActivity).GetMethod("OnCreate", BindingFlags.NonPublic | BindingFlags.Instance)!
            .Invoke(new MainActivity(), [null]);
    }

    /// <summary>
    /// Carries out one line: <c>tap NAME</c>, <c>type NAME TEXT</c>, <c>pick LIST INDEX</c>,
    /// <c>back</c> or <c>gps LAT LON [ALT [ACC]]</c>.
    /// </summary>
    public static void Do(string line)
    {
        var words = line.Split(' ', 3);
        switch (words[0])
        {
            case "tap":
                Page.FindByName<Button>(words[1]).SendClicked();
                break;
            case "type" when Page.FindByName(words[1]) is DatePicker picker:
                picker.Date = DateTime.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            case "type":
                Page.FindByName<InputView>(words[1]).Text = words.Length > 2 ? words[2] : "";
                break;
            case "pick":
                Page.FindByName<ListView>(words[1]).NotifyRowTapped(int.Parse(words[2]), null);
                break;
            case "back":
                Shell.Current.SendBackButtonPressed();
                break;
            case "gps":
                var fix = line.Split(' ').Skip(1).Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                AndroidGeolocation.Fix = new Location(fix[0], fix[1]) { Altitude = fix.Length > 2 ? fix[2] : null, Accuracy = fix.Length > 3 ? fix[3] : null };
                break;
            default:
                throw new ArgumentException($"unknown line: {line}");
        }
    }

    /// <summary>The page on top as text: its title, then its labels, named controls and list rows in order.</summary>
    public static string Screen()
    {
        var lines = new List<string> { $"== {Page.Title} ==" };
        Show(Page, lines);
        return string.Join(Environment.NewLine, lines);
    }

    static void Show(IVisualTreeElement element, List<string> lines)
    {
        var name = (element as Element)?.StyleId;
        switch (element)
        {
            case Label label:
                lines.Add(label.Text ?? "");
                return;
            case Button button when name != null:
                lines.Add($"[{name}] {button.Text}");
                return;
            case InputView input when name != null:
                lines.Add($"[{name}] {input.Text}");
                return;
            case DatePicker picker when name != null:
                lines.Add($"[{name}] {picker.Date:yyyy-MM-dd}");
                return;
            case ListView list:
                var index = 0;
                foreach (var item in list.ItemsSource ?? Array.Empty<object>())
                {
                    var cell = (TextCell)list.ItemTemplate.CreateContent();
                    cell.BindingContext = item;
                    lines.Add($"[{name}] {index++}: {cell.Text} | {cell.Detail}");
                }
                return;
        }
        foreach (var child in element.GetVisualChildren())
            Show(child, lines);
    }
}
