// Part of the Android device stand-in (stubs/Android): the phone on the console. It starts the app's
// MainLauncher activity (002's SplashActivity) in the data folder NORVIMEX_PHONE_HOME (default
// $HOME/.norvimex-phone), prints the screen and takes commands: N, N text, N #k, back, menu,
// push TIPO TITLE BODY, quit.
using System;
using System.IO;
using Android.StandIn;

var home = Environment.GetEnvironmentVariable("NORVIMEX_PHONE_HOME");
if (string.IsNullOrEmpty(home))
    home = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".norvimex-phone");

using var phone = new Phone(home);
phone.Start(typeof(NorviMex.Droid.SplashActivity).Assembly);
Console.Write(phone.Render());
while (!phone.Closed)
{
    Console.Write("> ");
    var line = Console.ReadLine();
    if (line == null || !phone.Do(line)) break;
    Console.Write(phone.Render());
}
