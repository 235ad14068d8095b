using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's player: loads MainMenu, then reads one command a line until the input ends
/// or the game quits. click OBJECT METHOD [NUMBER], key KEY, wait SECONDS, show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scenes.Register();
        Host.Load("MainMenu");
        Host.Run(Time.fixedDeltaTime);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            KeyCode key;
            float number;
            if (words.Length >= 3 && words[0] == "click")
            {
                Click(words[1], words[2], words.Skip(3).FirstOrDefault());
            }
            else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out key))
            {
                Host.PressKey(key);
                Host.Run(2 * Time.fixedDeltaTime);
            }
            else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                Host.Run(number);
            }
            else if (words.Length == 1 && words[0] == "show")
            {
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                {
                    Show(root.transform, "  ");
                }
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    /// <summary>
    /// What a button bound to that method does. Like a key press, it is followed by two frames: one
    /// for a scene load it asks for to take effect, one for the new scene to start.
    /// </summary>
    static void Click(string objectName, string methodName, string number)
    {
        GameObject target = GameObject.Find(objectName);
        MonoBehaviour script = target == null ? null : target.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(methodName) != null);
        if (script == null)
        {
            Console.WriteLine("no active object " + objectName + " with a method " + methodName);
            return;
        }
        MethodInfo method = script.GetType().GetMethod(methodName);
        object[] args = method.GetParameters().Select(p => Convert.ChangeType(number ?? "0", p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            method.Invoke(script, args);
        }
        catch (TargetInvocationException e)
        {
            Debug.LogError(e.InnerException);
        }
        Host.Run(2 * Time.fixedDeltaTime);
    }

    static void Show(Transform shown, string indent)
    {
        if (!shown.gameObject.activeInHierarchy)
        {
            return;
        }
        Text text = shown.GetComponent<Text>();
        Slider slider = shown.GetComponent<Slider>();
        Console.WriteLine(indent + shown.name + (text != null ? ": " + text.text : slider != null ? ": " + slider.value : ""));
        for (int i = 0; i < shown.childCount; i++)
        {
            Show(shown.GetChild(i), indent + "  ");
        }
    }
}
