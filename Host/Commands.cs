using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The player's input: each command acts on the scene as a click, a key or a touch would, then runs a frame.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        string arg = w.Length > 1 ? w[1] : "";
        string path = line.Substring(w[0].Length).Trim(); // a one-path command's path may hold spaces ("Main Camera")
        switch (w[0])
        {
            case "load":
                if (!StandIn.HasScene(arg)) { Console.WriteLine("unknown scene: " + arg); return; }
                SceneManager.LoadScene(arg);
                break;
            case "click":
                Selectable button = Get<Selectable>(path); // a button or a toggle
                if (button == null) return;
                if (!button.interactable) { Console.WriteLine(path + " is not interactable"); return; }
                (button as IPointerClickHandler)?.OnPointerClick(new PointerEventData());
                break;
            case "type":
                InputField field = Get<InputField>(arg);
                if (field != null) field.text = w.Length > 2 ? w[2] : "";
                break;
            case "set":
                GameObject obj = Find(arg);
                if (obj == null) return;
                float value = float.Parse(w[2], CultureInfo.InvariantCulture);
                if (obj.GetComponent<Slider>() != null) obj.GetComponent<Slider>().value = value;
                else if (obj.GetComponent<Dropdown>() != null) obj.GetComponent<Dropdown>().value = (int)value;
                else Console.WriteLine(arg + " is neither a slider nor a dropdown");
                break;
            case "touch":
                Joystick stick = Get<Joystick>(arg);
                if (stick == null) return;
                string[] xy = w[2].Split(' ');
                Vector2 centre = stick.background.position;
                Vector2 offset = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                stick.OnPointerDown(new PointerEventData { position = centre });
                stick.OnDrag(new PointerEventData { position = centre + offset });
                break;
            case "release":
                Joystick released = Get<Joystick>(path);
                if (released != null) released.OnPointerUp(new PointerEventData());
                break;
            case "key":
                StandIn.PressAnyKey();
                break;
            case "seed":
                // the rolls of this run repeat from here on
                UnityEngine.Random.InitState(int.Parse(arg));
                return;
            case "wait":
                // a little real time passes too, so network answers can land (at most 0.2 s)
                System.Threading.Thread.Sleep((int)(Math.Min(float.Parse(arg, CultureInfo.InvariantCulture), 0.2f) * 1000));
                StandIn.Run(float.Parse(arg, CultureInfo.InvariantCulture));
                return;
            case "show":
                // a text, an image's fill (a cooldown), else where the object stands
                GameObject shown = Find(path);
                if (shown == null) return;
                Text text = shown.GetComponent<Text>();
                Image image = shown.GetComponent<Image>();
                Console.WriteLine(path + ": " + (text != null ? text.text : image != null ? "fill " + image.fillAmount.ToString("0.00") : "at " + shown.transform.position));
                return;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                return;
        }
        StandIn.Tick();
    }

    // "…/Name#n" is the n-th (from 0) of the siblings so named (the scene's root objects at the root): clones share one name
    static GameObject Find(string path)
    {
        string[] nth = path.Split('#');
        GameObject obj = GameObject.Find(nth[0]);
        if (obj != null && nth.Length > 1)
        {
            Transform parent = obj.transform.parent;
            string name = obj.name;
            IEnumerable<Transform> siblings = parent != null ? Enumerable.Range(0, parent.childCount).Select(parent.GetChild)
                : UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null);
            string[] rest = nth[1].Split('/', 2); // "Name#n/child": a child of that one
            obj = siblings.Where(t => t.name == name).ElementAtOrDefault(int.Parse(rest[0]))?.gameObject;
            if (obj != null && rest.Length > 1) obj = obj.transform.Find(rest[1])?.gameObject;
        }
        if (obj == null) Console.WriteLine("not found: " + path);
        return obj;
    }

    static T Get<T>(string path) where T : Component
    {
        GameObject obj = Find(path);
        if (obj == null) return null;
        T c = obj.GetComponent<T>();
        if (c == null) Console.WriteLine(path + " has no " + typeof(T).Name);
        return c;
    }
}
