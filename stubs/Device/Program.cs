// The phone: starts the app, then reads a line at a time and shows the page on top after each.
using Device;

Phone.Start();
Console.WriteLine(Phone.Screen());
while (Console.ReadLine() is { } line)
{
    if (string.IsNullOrWhiteSpace(line))
        continue;
    Console.WriteLine($"> {line}");
    try
    {
        Phone.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine($"! {e.Message}");
    }
    Console.WriteLine(Phone.Screen());
}
