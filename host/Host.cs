/*
 * Runs the game without a window, driven by text commands. Start resets the engine, registers the
 * Scenes builders and loads scene 0. Do turns each command into input, an engine call or a message
 * sent to a scene object, then advances engine time in 0.02 s steps. Find resolves the names that
 * Click uses, and State reads InsCommon's values and the active walkers into one line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Unity's part: starts the game from scene 0, runs frames (50 a second) and passes a player's input to the game.
public static class Host
{
    const float Frame = 0.02f;

    public static void Start()
    {
        Engine.Reset();
        // The builders must be registered before LoadScene, which builds scene 0 from them.
        Scenes.Register();
        SceneManager.LoadScene(0);
        Engine.Step(Frame);
    }

    // One command (see README); returns what it has to say (empty when all went well).
    public static string Do(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        switch (words[0])
        {
            // A failing guard, such as "tap 1 x", falls out of the switch to the unknown-command
            // reply. A tap runs 3 × 0.02 = 0.06 s of steps.
            case "tap" when words.Length == 3 && Number(words[1], out float x) && Number(words[2], out float y):
                Input.AddTouch(x, y);
                Engine.Run(3 * Frame, Frame);
                return "";
            case "wait" when words.Length == 2 && Number(words[1], out float seconds):
                Engine.Run(seconds, Frame);
                return "";
            case "key" when words.Length == 2 && words[1] == "escape":
                Input.ReleaseKey(KeyCode.Escape);
                Engine.Step(Frame);
                return "";
            case "click" when words.Length == 3 || words.Length == 4:
                return Click(words);
            case "state":
                return "";
            case "quit":
                Engine.Quit();
                return "";
        }
        return "unknown command: " + line;
    }

    static string Click(string[] words)
    {
        GameObject target = Find(words[1]);
        if (target == null) return "no object: " + words[1];
        Button button = target.GetComponent<Button>();
        if (button != null && !button.interactable) return words[1] + " is not interactable";
        // The click is refused while any active child's name starts with "Lock", which covers both
        // LockSet and Lockset rows.
        if (Enumerable.Range(0, target.transform.childCount).Any(i => target.transform.GetChild(i).gameObject.activeSelf && target.transform.GetChild(i).name.StartsWith("Lock"))) return words[1] + " is locked";
        object arg = null;
        if (words.Length == 4)
        {
            // The argument is tried in this order: "5" becomes an int, "2.5" a float, "true" a
            // bool, and anything else an object by name, hidden ones included.
            if (int.TryParse(words[3], out int i)) arg = i;
            else if (float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) arg = f;
            else if (bool.TryParse(words[3], out bool b)) arg = b;
            else if ((arg = Find(words[3], false)) == null) return "no object: " + words[3];
        }
        // Trailing digits are cut, so "MemberSkillButton2" makes MemberSkillManager the receiver.
        // A null entry sends the message to the button's parent row instead.
        if (Scenes.OnClick.TryGetValue(target.name.TrimEnd("0123456789".ToCharArray()), out string handler)) target = handler == null ? target.transform.parent.gameObject : Find(handler, false);
        target.SendMessage(words[2], arg);
        Engine.Step(Frame);
        return "";
    }

    // A scene object by name, one that is shown unless activeOnly is false; "Name#n" is the n-th of that name
    // (from 0), as the tabs make rows of one name.
    public static GameObject Find(string name, bool activeOnly = true)
    {
        string[] parts = name.Split('#');
        // Without "#n", or with a non-number after "#", the first match is taken; too few matches
        // gives null.
        int n = parts.Length == 2 && int.TryParse(parts[1], out int k) ? k : 0;
        return Engine.SceneObjects().FindAll(o => o.name == parts[0] && (o.activeInHierarchy || !activeOnly)).ElementAtOrDefault(n);
    }

    static bool Number(string word, out float number)
    {
        // This uses the invariant culture, so "0.5" parses the same on every locale.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
    }

    public static List<GameObject> Walkers()
    {
        return Engine.SceneObjects().FindAll(o => o.tag == "P" && o.activeInHierarchy);
    }

    public static string State()
    {
        InsCommon c = InsCommon.Ins;
        List<GameObject> walkers = Walkers();
        // Only the first ten walkers are listed, as name@x,y to one decimal, for example
        // "AB@-25.3,1.0".
        string seen = string.Join(" ", walkers.Take(10).Select(w => w.name.Replace("(Clone)", "") + "@" + w.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture) + "," + w.transform.position.y.ToString("0.0", CultureInfo.InvariantCulture)));
        return "Day " + c.aCurrentStageNum + " | Gold " + c.gGold + " | GP " + c.gGP + " | Jewel " + c.jJewel + " | DPC " + c.dDamagePerClick
            + " | Kills " + c.aTotalKillWalker + " | timeScale " + Time.timeScale + " | Walkers " + walkers.Count + (seen.Length > 0 ? ": " + seen : "");
    }
}
