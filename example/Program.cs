// The start: loads the story screen (scene 0), turns each typed command into the press of one button of
// the loaded scene, lets time pass on `wait S`, and prints what the screen shows that changed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps, across commands, what was last printed for each screen label and how many pop-up triggers
/// were already reported, so each command prints only what changed.
/// </summary>
public static class Program
{
    /// <summary>
    /// Help for scene 0, printed while Scenes.Player is null.
    /// </summary>
    const string StoryHelp = "next | back | story | start | wait S | help";
    /// <summary>
    /// Help for scene 1; the help command adds the panel names after it.
    /// </summary>
    const string GameHelp = "q | w | e | r (cast) | up q|w|e|r (skill-up) | buy 1-6 (weapon) | vip 1-5 | skin buy 1|2 | skin 0|1|2 (wear) | 2x | rebirth | rebirth ok | box | coupon TEXT | next | back | ok (ending comic) | sound off|on | panel NAME | quit | wait S | help";

    /// <summary>
    /// Last printed value per label; a label is printed again only when its read gives a different
    /// string.
    /// </summary>
    static readonly Dictionary<string, string> shown = new Dictionary<string, string>();
    /// <summary>
    /// The Screen list those values belong to, compared by reference: loading a scene builds a new
    /// list, which empties shown, so the first Show after a load prints every label.
    /// </summary>
    static object shownScreen;
    static PopUP_Sc popUp;
    /// <summary>
    /// How many entries of the pop-up Animator's Fired list were already reported; a larger count
    /// means a new pop-up.
    /// </summary>
    static int popUps;

    public static int Main(string[] args)
    {
        // The first argument, if any, names the file PlayerPrefs keeps its values in.
        PlayerPrefs.Path = args.Length > 0 ? args[0] : "playerprefs.txt";
        Scenes.Register();
        Engine.Load(0);
        Console.WriteLine("Commands: " + StoryHelp);
        Show(Console.Out);
        string line;
        // Ends when a command quits or input runs out; in the second case Application.Quit below
        // is called, so both ways end through it.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            Do(line, Console.Out);
        }
        if (!Engine.HasQuit)
        {
            Application.Quit();
        }
        return 0;
    }

    // One command: the press of one button, or time passing; then what changed on the screen.
    public static void Do(string line, TextWriter output)
    {
        // RemoveEmptyEntries makes a blank or all-space line give no words, and such a line
        // returns before anything, even the screen, is printed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            if (words[0] == "wait")
            {
                // wait takes 0 to 100000 real seconds, fractions allowed.
                Wait(Number(words, 1, 0, 100000), output);
            }
            else if (words[0] == "help")
            {
                // Player is null only while scene 0 is loaded, which decides both the help text
                // and whether Story or Game reads the command.
                output.WriteLine("Commands: " + (Scenes.Player == null ? StoryHelp : GameHelp + "\nPanels: " + string.Join(" ", Scenes.PanelNames)));
            }
            else if (!(Scenes.Player == null ? Story(words) : Game(words, line)))
            {
                output.WriteLine("Unknown command: " + words[0] + " (help lists them)");
            }
        }
        catch (ArgumentException missing)
        {
            output.WriteLine(missing.Message);
        }
        // Pop-ups are reported before the screen changes the command caused.
        PopUps(output);
        Show(output);
    }

    static bool Story(string[] words)
    {
        switch (words[0])
        {
            case "next": Press(Scenes.Story.Next_Bt, Scenes.Story.is_Next); return true;
            case "back": Press(Scenes.Story.Re_Bt, Scenes.Story.is_RE); return true;
            // story and start call the book directly, with no check that a button is shown.
            case "story": Scenes.Story.is_On_Stroy(); return true;
            case "start": Scenes.Story.is_Load_MainGame(); return true;
        }
        return false;
    }

    static bool Game(string[] words, string line)
    {
        Main_Player_Sc p = Scenes.Player;
        string skills = "qwer";
        switch (words[0])
        {
            // The numbers given to is_QSkill are not in letter order: q 1, w 4, e 2, r 3.
            case "q": p.is_QSkill(1); return true;
            case "w": p.is_QSkill(4); return true;
            case "e": p.is_QSkill(2); return true;
            case "r": p.is_QSkill(3); return true;
            case "up":
                // up uses the letter's place in "qwer" instead: q 0, w 1, e 2, r 3; a word longer
                // than one letter or any other letter gives -1 and the throw.
                int skill = words.Length > 1 && words[1].Length == 1 ? skills.IndexOf(words[1]) : -1;
                p.is_Skill_UP(skill >= 0 ? skill : throw new ArgumentException("up needs q, w, e or r"));
                return true;
            // Number returns a double, so the cast truncates: buy 2.5 passes the range check and
            // buys Weapons[1], the same as buy 2.
            case "buy": Scenes.Weapons[(int)Number(words, 1, 1, 6) - 1].is_Buy_Item(); return true;
            case "vip": p.Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>().is_ItemBuy((int)Number(words, 1, 1, 5)); return true;
            case "skin":
                if (words.Length > 1 && words[1] == "buy")
                {
                    // skin buy 2 gives index 1, so Skin_Buy_Bt[1] must be shown for the purchase
                    // to go through.
                    int bought = (int)Number(words, 2, 1, 2) - 1;
                    Press(p.Skin_Buy_Bt[bought], () => p.is_Skin_Buyy(bought));
                }
                else
                {
                    // Wearing needs no shown button: skin 0 to 2 goes straight to is_SkinOn_Off.
                    p.is_SkinOn_Off((int)Number(words, 1, 0, 2));
                }
                return true;
            case "2x": p.is_2X_Mode(); return true;
            case "rebirth":
                if (words.Length > 1 && words[1] == "ok")
                {
                    p.is_Rivive();
                }
                else
                {
                    p.is_Rivive_Show();
                }
                return true;
            case "box": p.is_Box_Open(); return true;
            case "coupon":
                // The text is everything after the command word, inner spaces kept as typed:
                // "coupon  AB CD" sets "AB CD".
                Scenes.Coupon.Text_Window.text = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : throw new ArgumentException("coupon needs its text");
                Scenes.Coupon.is_COOPOON();
                return true;
            // In scene 1 next and back turn the ending comic's pages, not the story's.
            case "next": Press(Scenes.Ending.Next_Bt, Scenes.Ending.is_Next); return true;
            case "back": Press(Scenes.Ending.Re_Bt, Scenes.Ending.is_RE); return true;
            // ok needs the comic object itself to be shown.
            case "ok": Press(Scenes.Ending.gameObject, p.is_EndingOK); return true;
            case "sound":
                string on = words.Length > 1 && (words[1] == "on" || words[1] == "off") ? words[1] : throw new ArgumentException("sound needs on or off");
                // Both sound managers get the same call.
                foreach (SoundManager_Sc sound in Scenes.Sounds)
                {
                    if (on == "on")
                    {
                        sound.is_Sound_On();
                    }
                    else
                    {
                        sound.is_Sound_Off();
                    }
                }
                return true;
            case "panel":
                string name = words.Length > 1 && Scenes.Panels.ContainsKey(words[1]) ? words[1] : throw new ArgumentException("panel needs one of: " + string.Join(" ", Scenes.PanelNames));
                // The panel named gets is_Ui_ANim(1); a name not in Panels is refused before any
                // call.
                Scenes.Panels[name].is_Ui_ANim(1);
                return true;
            case "quit": p.is_EndGame(); return true;
        }
        return false;
    }

    // A button that the screen does not show can't be pressed.
    static void Press(GameObject button, Action press)
    {
        // activeInHierarchy also counts a button as hidden when one of its parents is switched
        // off.
        if (!button.activeInHierarchy)
        {
            throw new ArgumentException(button.name + " is not shown");
        }
        press();
    }

    static double Number(string[] words, int at, double low, double high)
    {
        // The invariant culture makes a dot the decimal mark on any machine; a missing word, text
        // that is not a number and a value outside low..high (inclusive) all give the same
        // message, e.g. "wait abc" gives "wait needs a number from 0 to 100000".
        if (words.Length > at && double.TryParse(words[at], NumberStyles.Float, CultureInfo.InvariantCulture, out double n) && n >= low && n <= high)
        {
            return n;
        }
        throw new ArgumentException(words[0] + " needs a number from " + low + " to " + high);
    }

    // Real seconds: each fixed step takes 0.02 s of game time, which is 0.02 / Time.timeScale real seconds.
    static void Wait(double seconds, TextWriter output)
    {
        // Time.timeScale is read each step, so a speed change during the wait changes the step
        // length from then on; at x2 each step counts 0.01 s, so wait 1 runs 100 steps. The 1e-9
        // keeps rounding from adding a step: wait 0.02 at x1 runs one, wait 0 runs none.
        for (double real = 0; real < seconds - 1e-9; real += Engine.FixedStep / Time.timeScale)
        {
            Engine.Step();
            // Checked after every step, so a pop-up during a wait is printed close to when it
            // came; several in one step print one line with the latest text.
            PopUps(output);
        }
    }

    static void PopUps(TextWriter output)
    {
        // A new scene's pop-up is a different object, so its count starts again from zero.
        if (popUp != Scenes.PopUp)
        {
            popUp = Scenes.PopUp;
            popUps = 0;
        }
        // Null while Scenes.PopUp is unset, as at the start in scene 0; nothing is printed then.
        List<string> fired = popUp?.GetComponent<Animator>().Fired;
        if (fired != null && fired.Count > popUps)
        {
            popUps = fired.Count;
            output.WriteLine("pop-up: " + popUp.this_PopUP_Text.text);
        }
    }

    static void Show(TextWriter output)
    {
        if (shownScreen != Scenes.Screen)
        {
            shownScreen = Scenes.Screen;
            shown.Clear();
        }
        foreach ((string label, Func<string> read) in Scenes.Screen)
        {
            string now = read();
            // Labels never printed and labels whose value changed are printed; the rest stay
            // silent.
            if (!shown.TryGetValue(label, out string before) || before != now)
            {
                shown[label] = now;
                output.WriteLine(label + ": " + now);
            }
        }
    }
}
