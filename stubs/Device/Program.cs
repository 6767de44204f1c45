// Stand-in for the phone: prints the app's screen, then reads one command a line from stdin.
var phone = new Device.Phone();
Console.WriteLine(phone.Screen());
string? line;
while ((line = Console.ReadLine()) != null)
{
    if (line.Trim() == "")
        continue;
    try
    {
        Console.WriteLine(phone.Do(line));
    }
    catch (ArgumentException e)
    {
        Console.WriteLine("? " + e.Message);
    }
}
