// The console start: builds the game's scenes on the stand-in engine, loads the scene named as the
// one argument (else "splash") and plays it from commands typed one a line, until the input ends
// or the game quits.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "splash");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start(string scene)
    {
        if (Engine.Index("splash") < 0)
            Scenes.Register();
        Engine.Load(scene);
    }

    // wait SECONDS | tap X Y | click X Y | key NAME | press OBJECT METHOD
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    Engine.Run(Number(words[1]));
                    return;
                case "tap":
                    Input.Tap(new Vector2(Number(words[1]), Number(words[2])));
                    return;
                case "click":
                    Input.Click(new Vector3(Number(words[1]), Number(words[2]), 0));
                    return;
                case "key":
                    Input.Press(words[1]);
                    return;
                case "press":
                    Press(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words[words.Length - 1]);
                    return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
        }
        Console.WriteLine("unknown command: " + line);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    // What a UI button or event does: calls that public method at once.
    static void Press(string name, string method)
    {
        GameObject target = GameObject.Find(name);
        MonoBehaviour script = target?.GetComponents<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(method, Type.EmptyTypes) != null);
        if (target == null)
            Console.WriteLine("unknown object: " + name);
        else if (script == null)
            Console.WriteLine("unknown method: " + method);
        else
            Engine.Call(script, method);
    }
}
