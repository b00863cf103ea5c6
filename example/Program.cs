using System;
using System.Globalization;
using UnityEngine;

// The start: loads the menu scene and takes typed lines until the end of input, then saves
// PlayerPrefs and quits.
//   tap NAME      taps the button of that object name
//   wait SECONDS  runs the frames of that many seconds
//   show          prints the texts on the screen
MenuScene.Load();
EngineHost.Run(0.5f);
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string argument = words.Length > 1 ? words[1] : "";
    if (words[0] == "tap")
    {
        if (!EngineHost.Tap(argument))
            Console.WriteLine("Nothing to tap: " + argument);
        EngineHost.Run(0.02f);
    }
    else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        EngineHost.Run(seconds);
    else if (words[0] == "show")
        Console.Write(EngineHost.Print());
    else if (words[0] != "")
        Console.WriteLine("Commands: tap NAME, wait SECONDS, show");
}
PlayerPrefs.Save();
