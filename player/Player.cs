// The start of the game: loads FirstRun, whose AppInit opens the main menu, and then plays it
// one command at a time, as a person would with a finger and the back key. The tests drive the
// game through the same calls.
using System;
using System.Globalization;
using System.Linq;
using Model.StroopGame;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// The game time each command lets pass after its own frame, so that a short pause or a scene
    /// load it started is over when the screen is printed.
    /// </summary>
    public const float SettleSeconds = 0.6f;

    /// <summary>
    /// Names a colour as a person would see it: the Stroop colours by their names.
    /// </summary>
    private static string ColorName(Color color)
    {
        foreach (StroopColor stroopColor in Enum.GetValues(typeof(StroopColor)))
        {
            Color known = StroopGame.ConvertStroopColorToRGB(stroopColor);
            if (Math.Abs(known.r - color.r) < 0.01f && Math.Abs(known.g - color.g) < 0.01f && Math.Abs(known.b - color.b) < 0.01f)
            {
                return stroopColor.ToString().ToLowerInvariant();
            }
        }
        if (color.a == 0)
        {
            return "hidden";
        }
        if (color.r == 1 && color.g == 1 && color.b == 1)
        {
            return "white";
        }
        return color.r > color.g ? "red" : color.g > color.b ? "green" : "blue";
    }

    public static void Start()
    {
        Engine.Reset();
        Engine.ColorName = ColorName;
        Scenes.RegisterAll();
        Engine.LoadScene("FirstRun");
        Engine.Run(SettleSeconds);
    }

    public static void Click(string name)
    {
        Button button = Engine.FindAll<Button>().FirstOrDefault(b => b.name == name && b.gameObject.activeInHierarchy)
            ?? Engine.Find<Button>(name);
        if (button == null)
        {
            throw new ArgumentException("There is no button named " + name + " here.");
        }
        Engine.Click(button);
        Engine.Run(SettleSeconds);
    }

    public static void Tap(string name)
    {
        GameObject target = Engine.Find(name);
        if (target == null)
        {
            throw new ArgumentException("There is nothing named " + name + " here.");
        }
        Engine.Tap(target);
        Engine.Run(SettleSeconds);
    }

    public static void Back()
    {
        Engine.PressBack();
        Engine.Run(SettleSeconds);
    }

    public static void Wait(float seconds)
    {
        Engine.Run(seconds);
    }

    public static void Quit()
    {
        Application.Quit();
    }

    public static int Main(string[] args)
    {
        Start();
        Console.WriteLine(Engine.Screen());
        string line;
        while (!Engine.IsQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "click":
                        Click(argument);
                        break;
                    case "tap":
                        Tap(argument);
                        break;
                    case "back":
                        Back();
                        break;
                    case "wait":
                        Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                        break;
                    case "look":
                        break;
                    case "quit":
                        Quit();
                        continue;
                    default:
                        Console.WriteLine("Commands: click NAME, tap NAME, back, wait SECONDS, look, quit");
                        continue;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException)
            {
                Console.WriteLine(e.Message);
                continue;
            }
            Console.WriteLine(Engine.Screen());
        }
        if (!Engine.IsQuit)
        {
            Quit();
        }
        return 0;
    }
}
