/*
 * Builds the scene, advances one frame so its components wake and start, then reads standard input
 * line by line until input ends or a line trims to "quit". Each line is split on spaces, blank
 * lines are skipped, and Run dispatches on the first word. Any exception a command throws is
 * printed as "error: " plus its message and the loop goes on, so one bad command does not end the
 * session. Objects are addressed by GameObject.Find paths, members are reached by reflection, and
 * values are printed in invariant culture.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start, doing Unity's part: builds the scene, runs a frame, then runs each line of standard
/// input as a command until its end or "quit".
/// </summary>
public static class Program
{
    /// <summary>
    /// Every frame, the first one and each one that "frames" asks for, advances by this same step
    /// of one thirtieth of a second.
    /// </summary>
    const float FrameTime = 1f / 30;

    public static void Main()
    {
        Scene.Build();
        Engine.Step(FrameTime);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "frames":
                // "frames 5" steps five frames and a count of zero or less steps none; a missing
                // count fails on the array index and is reported as an error.
                for (int i = int.Parse(words[1]); i > 0; i--)
                    Engine.Step(FrameTime);
                break;
            case "call":
                Call(Find(words[1]), words[2], words.Skip(3).ToArray());
                break;
            case "click":
                Find(words[1]).GetComponent<UIButton>().onReleaseEvent();
                break;
            case "spawn":
                Transform prefab = Scene.Prefabs.Find(words[1]);
                if (prefab == null)
                    throw new ArgumentException("no prefab " + words[1]);
                // The prefab's own object is active under an inactive holder, so its copy, placed
                // at the scene root with identity rotation, comes up active at the given world x,
                // y and z.
                UnityEngine.Object.Instantiate(prefab.gameObject, new Vector3(Number(words[2]), Number(words[3]), Number(words[4])), new Quaternion(0, 0, 0, 1));
                break;
            case "show":
                Show(Find(words[1]).transform, "");
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
    }

    static float Number(string word)
    {
        // Invariant culture makes "1.5" parse the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go == null)
            throw new ArgumentException("no active object " + path);
        return go;
    }

    // The first component with a public method, property or field of that name; the platform
    // sends the remote's keys this way, as messages.
    static void Call(GameObject target, string member, string[] args)
    {
        foreach (Component component in target.GetComponents<Component>())
        {
            Type type = component.GetType();
            // A method matches when it has at least as many parameters as there are words and
            // every parameter past them is optional. For example, M(int a, int b = 2) matches
            // "call X M 1". Only public methods are searched, and the first match is taken.
            MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length >= args.Length
                && m.GetParameters().Skip(args.Length).All(p => p.IsOptional));
            if (method != null)
            {
                ParameterInfo[] parameters = method.GetParameters();
                // Words fill the leading parameters after conversion, and each parameter not given
                // a word takes its declared default.
                object[] values = parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                // DoNotWrapExceptions lets the member's own exception reach Main's catch, so its
                // message is printed in place of a TargetInvocationException.
                object result = method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, values, null);
                if (method.ReturnType != typeof(void))
                    Console.WriteLine(Print(result));
                return;
            }
            // Properties and fields are only read, and any extra words are ignored.
            PropertyInfo property = type.GetProperty(member);
            if (property != null)
            {
                Console.WriteLine(Print(property.GetValue(component)));
                return;
            }
            FieldInfo field = type.GetField(member);
            if (field != null)
            {
                Console.WriteLine(Print(field.GetValue(component)));
                return;
            }
        }
        // Reached only when no component of the object has a public method, property or field of
        // that name.
        throw new ArgumentException(target.name + " has no member " + member);
    }

    static object Convert(string word, Type type)
    {
        if (type.IsEnum)
            return Enum.Parse(type, word);
        return System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    static string Print(object value)
    {
        if (value == null)
            return "null";
        // A string is excluded because it is itself a sequence of chars. Other sequences are
        // flattened recursively, so an int array {1, 2} prints "1 2".
        if (value is IEnumerable && !(value is string))
            return string.Join(" ", ((IEnumerable)value).Cast<object>().Select(Print));
        return System.Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    // The renderer's stand-in: the object and all below it, with what a player would see of each.
    static void Show(Transform t, string indent)
    {
        UITextField field = t.GetComponent<UITextField>();
        // activeSelf reports the object's own flag, so a child can print "active" under an
        // inactive parent.
        Console.WriteLine(indent + t.name + (t.gameObject.activeSelf ? " active " : " inactive ") + t.localPosition
            + " scale " + t.localScale + (field != null ? " \"" + field.text + "\"" : ""));
        // Enumerating a Transform yields its direct children, and each level of depth adds two
        // spaces of indent.
        foreach (Transform child in t)
            Show(child, indent + "  ");
    }
}
