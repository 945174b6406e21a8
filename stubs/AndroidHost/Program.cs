// The device: starts the app under the stand-in host, runs each input line and prints the screen.
using System;
using AndroidHost;

var host = new Host();
// ANDROID_NETWORK=off starts the device with its network off; `net on` brings it back.
host.Connected = Environment.GetEnvironmentVariable("ANDROID_NETWORK") != "off";
host.Start(typeof(JALDANIA.Mobile.Droid.Resource).Assembly, AppContext.BaseDirectory);
Console.Write(host.Screen());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
	Console.Write(host.Execute(line));
