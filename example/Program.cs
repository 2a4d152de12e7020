/*
 * Builds the level, then drives it from standard input, one command per line. Run picks the action
 * from the first word. Named finds an object by the longest run of leading words that forms a
 * name, because object names contain spaces, and the words after the name become the arguments. An
 * error on a line is printed, and reading continues with the next line. show lists an object's
 * components and their public fields through reflection, and Text turns lists and
 * ScriptableObjects into readable text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds the level, then runs it from commands typed on standard input, one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Level.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // Splitting with RemoveEmptyEntries means repeated spaces add no empty words, and
                // a blank line gives an empty array.
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                // Exceptions thrown inside a reflected call come wrapped by Invoke, so the inner
                // message is the useful one.
                Console.WriteLine("cannot run '" + line + "': " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Run(string[] words)
    {
        string[] rest = words.Skip(1).ToArray();
        string[] args;
        switch (words.FirstOrDefault())
        {
            // An empty or blank line gives no first word and does nothing.
            case null:
                break;
            case "frames":
                Host.Frames(int.Parse(rest[0]));
                break;
            case "press":
                // Enum.Parse is case-sensitive here and accepts names such as E or Mouse1.
                Host.Press(Enum.Parse<KeyCode>(rest[0]));
                break;
            case "release":
                Host.Release(Enum.Parse<KeyCode>(rest[0]));
                break;
            case "axis":
                Host.SetAxis(rest[0], Number(rest[1]));
                break;
            case "hover":
                // hover with no name takes the cursor off any object.
                Host.Hover(rest.Length == 0 ? null : Named(rest, out args));
                break;
            case "click":
                Host.Click(Named(rest, out args));
                break;
            case "move":
                // For example, "move Crate 1 2 3" puts the crate at (1, 2, 3); a missing
                // coordinate throws and is reported by Main.
                Named(rest, out args).transform.position = new Vector3(Number(args[0]), Number(args[1]), Number(args[2]));
                break;
            case "call":
                Call(Named(rest, out args), args);
                break;
            case "show":
                Show(Named(rest, out args));
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same in every locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>The object named by the longest run of leading words; the words after it are its arguments.</summary>
    static GameObject Named(string[] words, out string[] args)
    {
        // With the words Player, One and X, it first tries "Player One X" and then "Player One".
        // That name matches, so it returns player one with the arguments ["X"].
        for (int count = words.Length; count > 0; count--)
        {
            GameObject found = Host.Find(string.Join(" ", words.Take(count)));
            if (found != null)
            {
                args = words.Skip(count).ToArray();
                return found;
            }
        }
        // Empty input skips the loop and also ends here.
        throw new ArgumentException("no object named " + string.Join(" ", words));
    }

    /// <summary>A UI event or timeline signal: a public method of one of the object's behaviours.</summary>
    static void Call(GameObject target, string[] args)
    {
        // The first behaviour that has a public instance method of that name wins, in component
        // order. An overloaded name makes GetMethod throw.
        var (behaviour, method) = target.GetComponents<MonoBehaviour>()
            .Select(b => (b, b.GetType().GetMethod(args[0])))
            .FirstOrDefault(found => found.Item2 != null);
        if (method == null)
        {
            throw new ArgumentException(target.name + " has no method " + args[0]);
        }
        // Each parameter is converted from the word at the same position, so "0.5" becomes a
        // float. Too few words throws, and extra words are ignored.
        object[] values = method.GetParameters()
            .Select((parameter, i) => Convert.ChangeType(args[i + 1], parameter.ParameterType, CultureInfo.InvariantCulture))
            .ToArray();
        method.Invoke(behaviour, values);
    }

    static void Show(GameObject target)
    {
        Transform parent = target.transform.parent;
        Console.WriteLine(target.name + ": position " + target.transform.position + ", active " + target.activeInHierarchy
            + ", parent " + (parent == null ? "none" : parent.name));
        // The Transform is left out because its position is already printed on the first line.
        foreach (Component component in target.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine("  " + component.GetType().Name);
            foreach (string field in Fields(component))
            {
                Console.WriteLine("    " + field);
            }
        }
    }

    static IEnumerable<string> Fields(object owner)
    {
        // Only public instance fields are listed; properties and private state are not.
        return owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Select(field => field.Name + " = " + Text(field.GetValue(owner)));
    }

    static string Text(object value)
    {
        // Strings are enumerable as characters, so they are excluded here; other collections print
        // as [a, b], with each element formatted recursively.
        if (value is IEnumerable list && !(value is string))
        {
            return "[" + string.Join(", ", list.Cast<object>().Select(Text)) + "]";
        }
        // ScriptableObjects are expanded into their public fields instead of just their names.
        if (value is ScriptableObject asset)
        {
            return asset.GetType().Name + " { " + string.Join(", ", Fields(asset)) + " }";
        }
        return value == null ? "null" : value.ToString();
    }
}
