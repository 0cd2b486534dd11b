// The example host: does the Unity engine's part for the menu scene. It builds the scene, runs Awake,
// Start and a first frame, then presses one button a typed line, each followed by a frame, and after
// every frame prints what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reflection in BuildScene and Draw goes through public fields only, since GetFields with no flags
/// returns public ones, so a field the script keeps private gets no object here and is never drawn.
/// </summary>
public static class Program
{
    /// <summary>
    /// Array lengths by field name; every other array field of a UnityEngine.Object type gets 3
    /// elements. For example, LevelBtns gets 16 buttons named LevelBtns[0] to LevelBtns[15], and
    /// carSelection, which is not listed, gets the 3 that the car lines below index.
    /// </summary>
    static readonly Dictionary<string, int> ArrayLengths = new Dictionary<string, int>
    {
        ["LevelBtns"] = 16, ["Lock"] = 16, ["UnLock"] = 16, ["coinsText"] = 4, ["coinsTextUnlock"] = 6,
        ["nextAndBack"] = 2, ["levelSelectionPalen"] = 2, ["StagesSelection"] = 2,
    };

    // The menu scene: every public field of LevelUnlock gets its own object(s), named after the field.
    public static LevelUnlock BuildScene()
    {
        // The components are added in this order, and the stub's SendMessage calls them in list
        // order, so AdsManager receives Awake before LevelUnlock does.
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<AdsManager>();
        var levelUnlock = menu.AddComponent<LevelUnlock>();
        foreach (var field in typeof(LevelUnlock).GetFields())
        {
            var type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            // Fields of other types, such as numbers or strings, are left at their defaults.
            if (!typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                continue;
            }
            if (!field.FieldType.IsArray)
            {
                // For a component type, Create makes a new GameObject named after the field and
                // adds the component to it, so each field has its own object.
                field.SetValue(levelUnlock, Create(type, field.Name));
                continue;
            }
            var items = Array.CreateInstance(type, ArrayLengths.TryGetValue(field.Name, out var length) ? length : 3);
            for (var i = 0; i < items.Length; i++)
            {
                // The index makes each element's name unique, and Draw builds its keys from these
                // names.
                items.SetValue(Create(type, field.Name + "[" + i + "]"), i);
            }
            field.SetValue(levelUnlock, items);
        }
        // The assignments run right to left, so each pair of car fields refers to the same object
        // as one carSelection element and they share its active state; Draw's Distinct then lists
        // each of these objects once.
        levelUnlock.radCarActive = levelUnlock.radCar = levelUnlock.carSelection[0];
        levelUnlock.FoxyCarActive = levelUnlock.foxyCar = levelUnlock.carSelection[1];
        levelUnlock.trackCarActive = levelUnlock.trackCar = levelUnlock.carSelection[2];
        foreach (var stage in levelUnlock.UnLockedStages)
        {
            // The tests read these buttons with GetComponent<Button>(), and they start not
            // interactable, so only the script can turn one on.
            stage.gameObject.AddComponent<Button>().interactable = false;
        }
        // Hidden from the start; a test expects it shown after Start only when LevelOpen is saved
        // as 1.
        levelUnlock.LevelSelectionPalen.SetActive(false);
        return levelUnlock;
    }

    static UnityEngine.Object Create(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            return new GameObject(name);
        }
        if (type == typeof(AudioClip))
        {
            return new AudioClip { name = name };
        }
        // AddComponent<T> needs its type at compile time, so it is bound at run time; a type that
        // breaks its Component and new() constraints makes MakeGenericMethod throw.
        var addComponent = typeof(GameObject).GetMethod(nameof(GameObject.AddComponent)).MakeGenericMethod(type);
        return (UnityEngine.Object)addComponent.Invoke(new GameObject(name), null);
    }

    static void Main()
    {
        var levelUnlock = BuildScene();
        var menu = levelUnlock.gameObject;
        var quit = false;
        // Quitting stops the loop and skips the frame after the line that quit.
        Application.quitting += () => quit = true;
        // A null baseline prints nothing but records every state before Awake, so the first
        // printed frame shows all that Awake, Start and Update changed.
        var drawn = Draw(levelUnlock, null);
        Run(menu, "Awake");
        Run(menu, "Start");
        Run(menu, "Update");
        drawn = Draw(levelUnlock, drawn);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            // For "StageNum 2" the method gets the int 2, and for "StageNum two" the string "two";
            // words after the second are ignored, and a single word sends null.
            object value = words.Length < 2 ? null : int.TryParse(words[1], out var number) ? number : words[1];
            Run(menu, words[0], value);
            if (!quit)
            {
                Run(menu, "Update");
                drawn = Draw(levelUnlock, drawn);
            }
        }
    }

    // An exception from the script is printed, as Unity's console does, and the host goes on.
    static void Run(GameObject menu, string methodName, object value = null)
    {
        try
        {
            // SendMessage invokes with DoNotWrapExceptions, so the script's own exception type is
            // printed rather than a reflection wrapper.
            menu.SendMessage(methodName, value);
        }
        catch (Exception e)
        {
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }
    }

    // Prints each state that changed since the states drawn before (nothing when there are none), and returns the states now.
    static Dictionary<string, string> Draw(LevelUnlock levelUnlock, Dictionary<string, string> drawn)
    {
        var states = new Dictionary<string, string>();
        // Distinct drops objects that several fields share, so the car fields do not print twice.
        var objects = typeof(LevelUnlock).GetFields().Select(field => field.GetValue(levelUnlock))
            .SelectMany(value => value is Array items ? items.Cast<object>() : new[] { value })
            .OfType<UnityEngine.Object>().Distinct();
        foreach (var item in objects)
        {
            var index = 0;
            foreach (var state in States(item))
            {
                // The key is the object's name plus the position of the state, such as
                // LevelBtns[3]#1 for that button's interactable state. It stays stable between
                // frames because each object yields the same kinds of state every time.
                var key = item.name + "#" + index++;
                states[key] = item.name + " " + state;
                // Keys that are new since the last draw are stored without being printed.
                if (drawn != null && drawn.TryGetValue(key, out var before) && before != states[key])
                {
                    Console.WriteLine(states[key]);
                }
            }
        }
        return states;
    }

    static IEnumerable<string> States(UnityEngine.Object item)
    {
        var gameObject = item is Component component ? component.gameObject : item as GameObject;
        // Objects that are neither a GameObject nor a component, such as AudioClip, and audio
        // sources yield no state.
        if (gameObject == null || item is AudioSource)
        {
            yield break;
        }
        yield return gameObject.activeInHierarchy ? "shown" : "hidden";
        if (item is Image image)
        {
            yield return image.enabled ? "enabled" : "disabled";
        }
        // Any Button on the object counts, including the ones BuildScene adds to UnLockedStages.
        var button = gameObject.GetComponent<Button>();
        if (button != null)
        {
            yield return button.interactable ? "interactable" : "not interactable";
        }
        if (item is Text text)
        {
            yield return text.text;
        }
        if (item is Scrollbar scrollbar)
        {
            // Invariant culture keeps the decimal point, so 0.58 prints the same on every machine.
            yield return scrollbar.value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
