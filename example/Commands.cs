// The host's commands (see README): each line feeds the game input, runs frames or inspects the
// scene as the engine's editor and player would. A bad line prints one error line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using CnControls;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Every number a command reads is parsed with the invariant culture, so "0.5" means one half
    /// whatever the host's locale is.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>A new run: nothing in the scene, nothing saved, an ad ready, no touch input.</summary>
    public static void Start()
    {
        PlayerLoop.Reset();
        AdNetwork.hasAd = true;
        // Only these three axes are zeroed, so an axis set earlier by name through the axis
        // command keeps its value.
        foreach (string axis in new[] { "Horizontal", "Vertical", "Jump" }) CnInputManager.SetAxis(axis, 0);
        Scenes.Register();
    }

    /// <summary>Runs one command line; what a `call` returns is printed and handed back.</summary>
    public static object Run(string line)
    {
        // Splits on spaces and drops empty entries, so "wait   2" still gives two words and
        // matches the "wait/2" case.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines whose first word starts with # return null without ending a frame.
        if (w.Length == 0 || w[0].StartsWith("#")) return null;
        try
        {
            object result = Execute(w, line.Trim());
            // The frame end runs only after a command succeeds; a command that throws goes
            // straight to the catch and skips it.
            PlayerLoop.EndOfFrame();
            return result;
        }
        catch (Exception e)
        {
            // Methods run through reflection wrap their exceptions in TargetInvocationException,
            // so the inner message is printed instead. For example, "load Foo" prints "error: no
            // scene Foo (load Foo)".
            Console.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message + " (" + line.Trim() + ")");
            return null;
        }
    }

    static object Execute(string[] w, string line)
    {
        // The key joins the command word and the word count, so "wait 1.5" hits "wait/2". A line
        // such as "wait" or "wait 1 2" falls past the switch and ends as "unknown command".
        switch (w[0] + "/" + w.Length)
        {
            case "pref/3": Pref(w[1], w[2]); return null;
            // Any word other than on or off throws inside the conditional before the assignment,
            // so hasAd keeps its old value.
            case "ads/2": AdNetwork.hasAd = w[1] == "on" || (w[1] == "off" ? false : throw new ArgumentException("ads on or ads off")); return null;
            case "load/2":
                // Only names in Scenes.Names are loaded; any other name fails here with "no scene"
                // before LoadScene is called.
                if (!Scenes.Names.Contains(w[1])) throw new ArgumentException("no scene " + w[1]);
                SceneManager.LoadScene(w[1]);
                return null;
            case "wait/2": PlayerLoop.Run(float.Parse(w[1], Inv)); return null;
            case "click/2":
                // The object must be active. A disabled Button component is silently skipped
                // rather than reported, and only enabled is checked, not interactable.
                Button button = Find(w[1], true).GetComponent<Button>() ?? throw new ArgumentException(w[1] + " has no Button");
                if (button.enabled) button.onClick.Invoke();
                return null;
            // Every component on the object that implements the handler interface receives the
            // event, each with a fresh default PointerEventData.
            case "press/2": Pointer<IPointerDownHandler>(w[1], h => h.OnPointerDown(new PointerEventData())); return null;
            case "release/2": Pointer<IPointerUpHandler>(w[1], h => h.OnPointerUp(new PointerEventData())); return null;
            case "leave/2": Pointer<IPointerExitHandler>(w[1], h => h.OnPointerExit(new PointerEventData())); return null;
            case "axis/3": CnInputManager.SetAxis(w[1], float.Parse(w[2], Inv)); return null;
            case "trigger/4":
                if (w[1] != "enter" && w[1] != "exit") throw new ArgumentException("trigger enter or trigger exit");
                // The second object may be inactive but must have a Collider; that collider is the
                // argument passed to the receiver's handlers.
                Collider other = Find(w[3]).GetComponent<Collider>() ?? throw new ArgumentException(w[3] + " has no Collider");
                Send(Find(w[2], true), w[1] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
                return null;
            case "collide/3":
                // The single number becomes the z of relativeVelocity, so "collide Truck 12" sends
                // a velocity of (0, 0, 12). The contacts array holds one default ContactPoint.
                var collision = new Collision { relativeVelocity = new Vector3(0, 0, float.Parse(w[2], Inv)), contacts = new ContactPoint[1] };
                Send(Find(w[1], true), "OnCollisionEnter", collision);
                return null;
            // Unlike the input commands, show also accepts an inactive object and prints its whole
            // subtree.
            case "show/2": Show(Find(w[1]).transform, 0); return null;
        }
        // The trailing words are rejoined with single spaces, so a value may contain spaces,
        // though runs of spaces collapse to one.
        if (w[0] == "set" && w.Length >= 4) { Set(w[1], w[2], string.Join(" ", w.Skip(3))); return null; }
        // Each remaining word is one argument; call is the only command whose result is handed
        // back to Run.
        if (w[0] == "call" && w.Length >= 3) return Call(w[1], w[2], w.Skip(3).ToArray());
        if (w[0] == "menu" && w.Length >= 4) { Menu(w[1], w[2], string.Join(" ", w.Skip(3))); return null; }
        throw new ArgumentException("unknown command");
    }

    /// <summary>Only progress and settings are taken: level stars, first-run marks and the audio
    /// volumes; what is bought or unlocked is reached through the game alone.</summary>
    static void Pref(string key, string value)
    {
        // The pattern is anchored, so only whole keys pass. Level_3_nowStars is accepted;
        // Level_3_nowStarsX and any other key are refused.
        if (!Regex.IsMatch(key, @"^(Level_\d+_nowStars|FristTime_Set|GiftFlyRewardFirstReward|MusicVolume|MixerVolume)$"))
            throw new ArgumentException(key + " is not a progress value");
        // The stored type follows the text. "3" is stored with SetInt, "0.75" with SetFloat and
        // anything else with SetString, so a volume written as "1" is stored as an int.
        if (int.TryParse(value, NumberStyles.Integer, Inv, out int i)) PlayerPrefs.SetInt(key, i);
        else if (float.TryParse(value, NumberStyles.Float, Inv, out float f)) PlayerPrefs.SetFloat(key, f);
        else PlayerPrefs.SetString(key, value);
    }

    /// <summary>The object of that name (or path A/B), an active one first.</summary>
    public static GameObject Find(string name, bool activeOnly = false)
    {
        // "A/B" matches an object named B whose parent is named A. A plain "B" matches an object
        // named B at any depth.
        string[] path = name.Split('/');
        // Active matches sort first and OrderBy keeps the list order among equals, so the first
        // active match wins. With activeOnly set, a lone inactive match still throws.
        var found = PlayerLoop.Objects.Where(g => Matches(g.transform, path)).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (found == null || (activeOnly && !found.activeInHierarchy)) throw new ArgumentException("no " + (activeOnly ? "active " : "") + "object " + name);
        return found;
    }

    static bool Matches(Transform t, string[] path)
    {
        // Compares the last path segment with the object, then each earlier segment with the next
        // parent up. Running out of parents fails the match, but the path need not reach the root.
        for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
            if (t == null || t.name != path[i]) return false;
        return true;
    }

    static void Pointer<T>(string name, Action<T> handle)
    {
        T[] handlers = Find(name, true).GetComponents<T>();
        if (handlers.Length == 0) throw new ArgumentException(name + " has no " + typeof(T).Name);
        foreach (T h in handlers) handle(h);
    }

    static void Send(GameObject go, string message, object arg)
    {
        // Only active and enabled behaviours receive the message. Each one looks up a method by
        // that exact name among its instance methods of any access and calls it with the one
        // argument.
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>().Where(b => b.isActiveAndEnabled))
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null) m.Invoke(b, new[] { arg });
        }
    }

    static Component Component(string name, string typeName)
    {
        // Compares the simple type name only, so the first component on the object whose class has
        // that name wins. The object itself may be inactive.
        return Find(name).GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == typeName)
            ?? throw new ArgumentException(name + " has no " + typeName);
    }

    /// <summary>What only a completed purchase may run, or what switches a sale off, is refused.</summary>
    static (Component, string) Member(string name, string typeDotMember)
    {
        // Splits at the last dot, so "Trailer.leftLight" gives the type "Trailer" and the member
        // "leftLight".
        int dot = typeDotMember.LastIndexOf('.');
        if (dot < 0) throw new ArgumentException("write Type.member");
        // The check runs on the written text before any lookup, so set and call are refused alike.
        // BuySucceeded is refused on every type.
        if (typeDotMember.EndsWith(".BuySucceeded") || typeDotMember == "FreeModeLockInfo.UnlockMode" || typeDotMember == "ModeInfo.useStarUnlock")
            throw new ArgumentException(typeDotMember + " is reached through a completed purchase alone");
        return (Component(name, typeDotMember.Substring(0, dot)), typeDotMember.Substring(dot + 1));
    }

    static void Set(string name, string typeDotMember, string value)
    {
        var (c, member) = Member(name, typeDotMember);
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // Fields are tried first, so a property is looked up only when no field of that name
        // exists.
        FieldInfo f = c.GetType().GetField(member, all);
        PropertyInfo p = f == null ? c.GetType().GetProperty(member, all) : null;
        if (f == null && p == null) throw new ArgumentException(typeDotMember + " is no member");
        if (f != null) f.SetValue(c, Parse(value, f.FieldType));
        else p.SetValue(c, Parse(value, p.PropertyType));
    }

    static object Call(string name, string typeDotMember, string[] args)
    {
        var (c, member) = Member(name, typeDotMember);
        // With no arguments, a public property name is turned into its getter's name, so reading a
        // property works like calling a method with no parameters.
        PropertyInfo property = args.Length == 0 ? c.GetType().GetProperty(member) : null;
        if (property != null) member = property.GetMethod.Name;
        // Takes the first method of that name whose required parameter count is at most the number
        // of arguments and whose total count is at least it. Among fitting overloads, GetMethods
        // order decides.
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(x => x.Name == member && x.GetParameters().Count(p => !p.IsOptional) <= args.Length && x.GetParameters().Length >= args.Length)
            ?? throw new ArgumentException(typeDotMember + " takes no " + args.Length + " arguments");
        ParameterInfo[] ps = m.GetParameters();
        // Each given word is parsed to its parameter's type; missing trailing optional parameters
        // take their declared defaults.
        object[] values = ps.Select((p, i) => i < args.Length ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        object result = m.Invoke(m.IsStatic ? null : c, values);
        // A void method prints nothing; a null result prints "null".
        if (m.ReturnType != typeof(void)) Console.WriteLine(result == null ? "null" : result.ToString());
        return result;
    }

    static void Menu(string name, string typeName, string label)
    {
        Component c = Component(name, typeName);
        // Looks for a parameterless method whose ContextMenu label equals the rejoined words
        // exactly.
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(x => x.GetCustomAttribute<ContextMenu>()?.menuItem == label && x.GetParameters().Length == 0)
            ?? throw new ArgumentException(typeName + " has no menu item " + label);
        m.Invoke(c, null);
    }

    /// <summary>
    /// Only the types listed below are read; an enum, a double or any other type throws "can't
    /// read".
    /// </summary>
    static object Parse(string text, Type type)
    {
        if (type == typeof(string)) return text;
        if (type == typeof(int)) return int.Parse(text, Inv);
        if (type == typeof(float)) return float.Parse(text, Inv);
        if (type == typeof(bool)) return bool.Parse(text);
        if (type == typeof(Vector3))
        {
            // Numbers are separated by commas with no spaces; "1,2" gives (1, 2, 0).
            float[] v = text.Split(',').Select(s => float.Parse(s, Inv)).ToArray();
            return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }
        // Objects and components are named as in Find, and an inactive object is allowed.
        if (type == typeof(GameObject)) return Find(text);
        if (typeof(Component).IsAssignableFrom(type))
            return Find(text).GetComponent(type) ?? throw new ArgumentException(text + " has no " + type.Name);
        throw new ArgumentException("can't read " + type.Name + " from " + text);
    }

    /// <summary>
    /// Rounds to two places so output stays short and steady; for example, 0.666 prints as 0.67.
    /// </summary>
    static string F(float f) { return Math.Round(f, 2).ToString(Inv); }

    /// <summary>Prints an object and its children, a line each, indented.</summary>
    public static void Show(Transform t, int depth)
    {
        // Adds two spaces per level of depth. The on/off mark follows activeInHierarchy, so every
        // child under an inactive parent prints off.
        var s = new StringBuilder(new string(' ', depth * 2) + t.name + (t.gameObject.activeInHierarchy ? " on" : " off"));
        foreach (Component c in t.GetComponents<Component>())
        {
            if (c is Text text) s.Append(" text=\"" + text.text + "\"");
            if (c is Image image) s.Append(" sprite=" + (image.overrideSprite ? image.overrideSprite.name : "none") + " color=" + image.color + " fill=" + F(image.fillAmount));
            if (c is AudioSource audio) s.Append(" audio=" + (audio.clip ? audio.clip.name : "none") + (audio.isPlaying ? " playing" : " stopped") + " volume=" + F(audio.volume));
            if (c is Renderer r && r.sharedMaterial) s.Append(" material: " + r.sharedMaterial);
            // Any disabled Behaviour, not only those listed above, is marked with its type name.
            if (c is Behaviour b && !b.enabled) s.Append(" [" + c.GetType().Name + " disabled]");
        }
        // Only values that differ from what is treated as the default are printed: a rect size
        // other than 100×100, a non-zero local position on a plain Transform, a rotation other
        // than identity and a scale other than one.
        if (t is RectTransform rect && rect.sizeDelta != new Vector2(100, 100)) s.Append(" size=" + rect.sizeDelta);
        if (!(t is RectTransform) && t.localPosition != Vector3.zero) s.Append(" pos=" + t.localPosition);
        if (t.localRotation != Quaternion.identity) s.Append(" rot=" + t.localEulerAngles);
        if (t.localScale != Vector3.one) s.Append(" scale=" + t.localScale);
        Console.WriteLine(s);
        // Recurses depth-first, printing children in sibling order.
        for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), depth + 1);
    }
}
