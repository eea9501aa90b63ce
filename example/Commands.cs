using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands: load, press, touch, slide, wait and show. A press, touch or slide takes
/// one frame, as a tap does.
/// </summary>
public static class Commands
{
    const float Frame = 1 / 60f;

    static readonly Dictionary<string, string> messages = new Dictionary<string, string>
    {
        ["enter"] = "OnTriggerEnter",
        ["stay"] = "OnTriggerStay",
        ["exit"] = "OnTriggerExit",
        ["hit"] = "OnCollisionEnter",
    };

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            switch (words[0])
            {
                case "load":
                    Engine.Load(words[1]);
                    return;
                case "press":
                    Press(words[1], words.Skip(2).ToArray());
                    break;
                case "touch":
                    Touch(words[1], words[2], words[3]);
                    break;
                case "slide":
                    Found(words[1]).GetComponent<Slider>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
                    break;
                case "wait":
                    for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Frame); i > 0; i--)
                        Engine.Step(Frame);
                    return;
                case "show":
                    Show();
                    return;
                default:
                    Console.WriteLine("unknown command " + words[0] + "; try load, press, touch, slide, wait or show");
                    return;
            }
            Engine.Step(Frame);
        }
        catch (Exception e)
        {
            Console.WriteLine("could not " + line + ": " + (e.InnerException ?? e).Message);
        }
    }

    static GameObject Found(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException("no object " + name + " on screen");
    }

    static void Press(string button, string[] number)
    {
        string[] names = button.Split('.');
        Component script = Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(names[0])).FirstOrDefault(c => c != null);
        MethodInfo method = names.Length == 2 ? script?.GetType().GetMethod(names[1]) : null;
        if (method == null)
            throw new ArgumentException("no button " + button + " on screen");
        method.Invoke(script, number.Select(n => (object)int.Parse(n)).ToArray());
    }

    static void Touch(string name, string otherName, string kind)
    {
        GameObject other = Found(otherName);
        if (!messages.ContainsKey(kind))
            throw new ArgumentException("a touch is enter, stay, exit or hit");
        Found(name).SendMessage(messages[kind], kind == "hit" ? new Collision { gameObject = other } : other.GetComponent<Collider>());
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.Scene);
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var shown = new List<string>();
            if (o.GetComponent<Text>() is Text text)
                shown.Add("\"" + text.text + "\"");
            if (o.GetComponent<Button>() is Button button)
                shown.Add((button.interactable ? "button" : "locked button") + (button.image.overrideSprite ? " " + button.image.overrideSprite.name : ""));
            if (o.GetComponent<Slider>() is Slider slider)
                shown.Add("slider " + slider.value);
            if (o.GetComponent<Animator>() is Animator animator)
                shown.Add("walk " + animator.GetBool("walk"));
            if (o.GetComponent<Animation>()?.clip is string clip)
                shown.Add("played " + clip);
            if (o.GetComponent<waypoints>() != null || o.GetComponent<Rigidbody>() != null || o.GetComponent<SmoothFollowCSharp>() != null || o.GetComponent<FollowTarget>() != null)
                shown.Add("at " + o.transform.position);
            Console.WriteLine("  " + o.name + (shown.Count > 0 ? ": " + string.Join(", ", shown) : ""));
        }
        Console.WriteLine("PlayerPrefs: help " + PlayerPrefs.GetInt("help") + ", AnimalLoaded " + PlayerPrefs.GetInt("AnimalLoaded") + ", GameOver \"" + PlayerPrefs.GetString("GameOver") + "\"");
        Console.WriteLine("GameData: " + JsonUtility.ToJson(SingltonClass.Instance.data));
    }
}
