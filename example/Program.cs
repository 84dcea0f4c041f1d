using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
Host.Start();
for (string line; !quit && (line = Console.ReadLine()) != null; )
{
	try
	{
		Host.Command(line);
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + e.Message);
	}
}
// Unity saves the player's prefs as the application ends.
PlayerPrefs.Save();
