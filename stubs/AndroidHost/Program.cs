// The start program: boots the app on the Android host stand-in, shows its launcher activity, then
// takes one command a line from standard input and prints the screen after each.
using System;
using System.Reflection;
using AndroidHost;

Host.Launch(Assembly.Load("JallaTra"));
Console.Write(Host.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    if (line.Trim().Length == 0)
        continue;
    Console.WriteLine("> " + line);
    try
    {
        Host.Command(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e is AggregateException a ? a.InnerException : e).Message);
    }
    Console.Write(Host.Screen());
}
