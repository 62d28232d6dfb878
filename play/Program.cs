// The start: the host's part of the engine. It registers the scenes in build order, loads the
// first, and reads player input from standard input, one command a line:
//   wait SECONDS              runs the frames of that much real time
//   send OBJECT METHOD [ARG]  SendMessage to the active object of that name
//   show [OBJECT]             what is on screen, then the time scale, the audio and the PlayerPrefs
//   # ...                     nothing
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Scenes must be registered before LoadScene(0), which builds the first registered scene,
    /// Loading; the loop ends at the end of input or once Application.Quit sets Host.quit.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene(0);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Command(string line)
    {
        // Splitting into at most four words keeps a send argument with spaces whole: "send A M x
        // y" gives the argument "x y".
        var words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            // A wait needs exactly one number in invariant form, so "wait 1.5" runs 90 frames of
            // 1/60 second, while "wait 1,5" or a missing number falls out of the switch to the
            // unknown-command line.
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Host.Run(seconds);
                return;
            // A send needs an object and a method; a fourth word becomes its argument.
            case "send" when words.Length >= 3:
                Send(words[1], words[2], words.Length == 4 ? words[3] : null);
                return;
            case "show":
                Show(words.Length > 1 ? words[1] : null);
                return;
        }
        Console.WriteLine($"unknown command: {line}");
    }

    static void Send(string objectName, string method, string argument)
    {
        var target = GameObject.Find(objectName);
        // Find sees active objects alone, so an inactive target is reported as missing even though
        // show can list it.
        if (target == null)
        {
            Console.WriteLine($"no active object named {objectName}");
            return;
        }
        // The parameter type comes from the first behaviour on the target that has a method of
        // that name; with none, the argument goes on as a string and SendMessage reports no
        // receiver.
        var parameter = target.GetComponents<MonoBehaviour>().Select(c => Host.Method(c.GetType(), method))
            .FirstOrDefault(m => m != null)?.GetParameters().FirstOrDefault();
        object value = argument;
        if (parameter != null && argument != null)
        {
            var type = parameter.ParameterType;
            // Any non-primitive, non-string parameter is filled from the object the argument
            // names, looked up among active objects first and then among all objects, inactive
            // ones included.
            bool byName = !type.IsPrimitive && type != typeof(string);
            var other = byName ? GameObject.Find(argument) ?? Host.Objects.FirstOrDefault(o => o.name == argument) : null;
            if (byName && other == null)
            {
                Console.WriteLine($"no object named {argument}");
                return;
            }
            // A GameObject, Collider or Collision parameter is built from that object; other types
            // are converted from the text, so "3" becomes the int 3 for an int parameter.
            value = type == typeof(GameObject) ? other
                : type == typeof(Collider) ? other.GetComponent<Collider>()
                : type == typeof(Collision) ? new Collision(other)
                : Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
        }
        target.SendMessage(method, value);
    }

    static void Show(string objectName)
    {
        // Without a name every root object is shown; with one, only the first object of that name,
        // found whether active or not.
        var roots = objectName == null ? Host.Objects.Where(o => o.transform.parent == null) : Host.Objects.Where(o => o.name == objectName).Take(1);
        if (!roots.Any()) Console.WriteLine($"no object named {objectName}");
        foreach (var gameObject in roots.ToList()) Show(gameObject, 0, objectName == null);
        Console.WriteLine($"timeScale {Time.timeScale}, AudioListener.pause {AudioListener.pause}, PlayerPrefs {{{string.Join(", ", Host.Prefs.Select(p => $"{p.Key}={p.Value}"))}}}");
    }

    static void Show(GameObject gameObject, int depth, bool all)
    {
        // An inactive object is skipped, except a root asked for by name, which is printed with
        // its (inactive) mark but without its children.
        if (!gameObject.activeInHierarchy && (depth > 0 || all)) return;
        var parts = gameObject.GetComponents<Component>().Where(c => !(c is Transform)).Select(Describe);
        string tag = gameObject.tag == "Untagged" ? "" : $" [{gameObject.tag}]";
        string state = gameObject.activeInHierarchy ? "" : " (inactive)";
        var angles = gameObject.transform.localEulerAngles;
        // The rotation is printed only when the Euler angles have a length over 0.01, so an
        // unturned object's line leaves it out.
        string turned = angles.magnitude > 0.01f ? $" rotation {angles}" : "";
        Console.WriteLine($"{new string(' ', depth * 2)}{gameObject.name}{tag}{state}{turned}: {string.Join(", ", parts)}");
        if (gameObject.activeInHierarchy)
            for (int i = 0; i < gameObject.transform.childCount; i++) Show(gameObject.transform.GetChild(i).gameObject, depth + 1, all);
    }

    static string Describe(Component component)
    {
        string name = component.GetType().Name;
        // Colliders are not Behaviours in these classes, so their enabled flag is checked on its
        // own.
        string off = component is Behaviour { enabled: false } || component is Collider { enabled: false } ? " off" : "";
        // Button reports its interactable flag in place of the off mark, and a component with no
        // case gives its type name with the off mark.
        return component switch
        {
            UnityEngine.UI.Text text => $"Text{off} \"{text.text}\"",
            UnityEngine.UI.Slider slider => $"Slider{off} {slider.value}/{slider.maxValue}",
            UnityEngine.UI.Button button => button.interactable ? "Button" : "Button not interactable",
            Animator animator => $"Animator{off} {animator.runtimeAnimatorController?.name ?? "none"}"
                + string.Concat(animator.bools.Select(b => $" {b.Key}={b.Value}")),
            Rigidbody body => $"Rigidbody gravity {(body.useGravity ? "on" : "off")}{(body.isKinematic ? " kinematic" : "")}",
            ParticleSystem particles => $"ParticleSystem rate {particles.rateOverTime}",
            _ => name + off,
        };
    }
}
