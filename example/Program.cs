using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's and the Android host's part: builds the scenes, runs the frames and takes one
/// command a line: "object-path method [argument]" (a tap, or the host's answer), "wait seconds",
/// "resize width height" or "screen".
/// </summary>
public static class Program
{
    public static void Main()
    {
        Screen.SetResolution(1080, 1920, true);
        AndroidJavaObject activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
        new AndroidJavaClass("com.unity3d.player.UnityPlayer").SetStatic("currentActivity", activity);
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            float seconds;
            int width, height;
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Engine.Run(seconds);
                continue;
            }
            if (words[0] == "resize" && words.Length == 3 && int.TryParse(words[1], out width) && int.TryParse(words[2], out height))
            {
                Screen.SetResolution(width, height, true);
            }
            else if (words[0] == "screen")
            {
                Engine.Render();
            }
            else if (words.Length < 2)
            {
                Console.WriteLine("commands: <object path> <method> [argument] | wait <seconds> | resize <width> <height> | screen");
            }
            else if (GameObject.Find(words[0]) is GameObject target)
            {
                target.SendMessage(words[1], words.Length == 3 ? words[2] : null);
            }
            else
            {
                Console.WriteLine("no active object " + words[0]);
            }
            Engine.Frame();
        }
    }
}
