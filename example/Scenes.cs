// The engine's part of the game's two scenes: creates the objects with the scripts' components, sets
// what Unity's inspector would set, and attaches what the animation clips call. No game logic: every
// result comes from the scripts in src/. The values chosen here are listed in the README.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build methods for the two scenes that Engine.Load runs; they fill the static fields below, which
/// Program reads to press buttons and print the screen, and each load of a scene replaces them with
/// new objects.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keys of Panels, in the order help lists them; each becomes an object named Panel_ plus the
    /// key.
    /// </summary>
    public static readonly string[] PanelNames = { "shop", "skill", "vip", "skin", "rebirth", "coupon" };

    // Scene 0
    public static Load_Main Story;

    // Scene 1
    public static Main_Player_Sc Player;
    /// <summary>
    /// The player's Animator: the attack loop and the casts are attached to it, and the screen's
    /// player entry reads its is_Atk bool.
    /// </summary>
    public static Animator Swing;
    /// <summary>
    /// The sword and skill boxes, switched on only inside the clip windows set in Game.
    /// </summary>
    public static BoxCollider2D Sword, Skill;
    public static Load_Main Ending;
    public static Coopoon_Sc Coupon;
    public static PopUP_Sc PopUp;
    /// <summary>
    /// Two managers; only the first is tagged Sound_Manager and read by the screen's sound entry.
    /// </summary>
    public static SoundManager_Sc[] Sounds;
    /// <summary>
    /// Index 0 to 5, the buy command's 1 to 6.
    /// </summary>
    public static State_UP_Sc[] Weapons;
    public static Dictionary<string, UI_Anim_Sc> Panels;
    public static List<Boss_Enemy_Sc> Bosses;
    public static List<Enemy_Sc> Walkers;

    // What the screen of the loaded scene shows, by label.
    public static List<(string label, Func<string> read)> Screen;

    /// <summary>
    /// Scene 0 is the story book, scene 1 the game; Engine.Load runs the build with Awake held
    /// back, so every field set here is in place before any script wakes.
    /// </summary>
    public static void Register()
    {
        Engine.Register(0, StoryScreen);
        Engine.Register(1, Game);
    }

    /// <summary>
    /// The parent is set before the position, and the position is the world one, so x and y are
    /// where the object stands, not an offset from its parent; an object made with on false is not
    /// woken at load.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0f, float y = 0f, bool on = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, 0f);
        go.SetActive(on);
        return go;
    }

    /// <summary>
    /// Each label gets an object of its own, named as the field or part it stands for.
    /// </summary>
    static Text Label(string name, Transform parent = null) => Make(name, parent).AddComponent<Text>();

    /// <summary>
    /// Tags the object and gives it a box of that width and height; Engine's Physics reports
    /// overlaps of enabled boxes on active objects.
    /// </summary>
    static BoxCollider2D Box(GameObject go, float width, float height, string tag)
    {
        go.tag = tag;
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// maxPage + 2 pages, only the first shown: the story's 3 gives Page0 to Page4, the comic's 2
    /// gives Page0 to Page3. Both buttons start shown; the image starts hidden with an Animator of
    /// its own.
    /// </summary>
    static Load_Main Book(GameObject go, int maxPage)
    {
        Load_Main book = go.AddComponent<Load_Main>();
        book.Max_Page = maxPage;
        for (int i = 0; i < maxPage + 2; i++)
        {
            book.Story_List.Add(Make("Page" + i, go.transform, on: i == 0));
        }
        book.Next_Bt = Make("Next_Bt", go.transform);
        book.Re_Bt = Make("Re_Bt", go.transform);
        book.Story_Imge = Make("Story_Imge", go.transform, on: false);
        book.Story_Imge.AddComponent<Animator>();
        return book;
    }

    /// <summary>
    /// One-based place of the first shown page over the count: Page1 shown in a five-page book
    /// gives "2/5"; with no page shown FindIndex's -1 gives "0/5".
    /// </summary>
    static string Page(Load_Main book) => book.Story_List.FindIndex(page => page.activeSelf) + 1 + "/" + book.Story_List.Count;

    static void StoryScreen()
    {
        // Null marks scene 0 for Program, which picks the story commands and help by it.
        Player = null;
        Story = Book(Make("Load_Main"), 3);
        Screen = new List<(string, Func<string>)>
        {
            ("story page", () => Page(Story)),
            ("next button", () => Story.Next_Bt.activeSelf ? "shown" : "hidden"),
            ("story image", () => Story.Story_Imge.activeSelf ? "playing" : "hidden"),
        };
    }

    // A hit plays the hurt clip, which calls the damage with the hit particles around it.
    static void Hurt(Animator animator)
    {
        // Times are seconds after SetTrigger("is_Dmg"); the events go by SendMessage to the hit
        // object's scripts: is_ParticleOn with 1 at 0 s and with 0 at 0.2 s, is_Enemy_Dmg with no
        // argument at 0.05 s.
        animator.OnTrigger("is_Dmg", animator.Event(0f, "is_ParticleOn", 1), animator.Event(0.05f, "is_Enemy_Dmg"), animator.Event(0.2f, "is_ParticleOn", 0));
    }

    static void Game()
    {
        // A 1 by 2 box tagged Player at the origin; the screen reports the player stopped while
        // this box is disabled.
        GameObject player = Make("Player");
        Box(player, 1f, 2f, "Player");
        Main_Player_Sc p = Player = player.AddComponent<Main_Player_Sc>();
        // Cri of 10 is set here as the inspector would.
        p.Cri = 10;

        // The player's clips: each swing of the attack loop switches the sword on and off; each cast
        // sets the skill's damage, then switches the skill's box on and off.
        p.Player_ANim = Make("Player_ANim", player.transform);
        Swing = p.Player_ANim.AddComponent<Animator>();
        // The casts' is_SkillShott events are sent to Player_ANim, and this is the only script
        // there to receive them.
        p.Player_ANim.AddComponent<is_Skill_Shot>();
        // The sword at x 0.8 (1.6 by 1) and the skill at x 1.5 (4 by 2) sit ahead of the player,
        // tagged Player_Atk and Q_Dmg.
        BoxCollider2D sword = Sword = Box(Make("Sword", p.Player_ANim.transform, 0.8f), 1.6f, 1f, "Player_Atk");
        BoxCollider2D skill = Skill = Box(Make("Skill", p.Player_ANim.transform, 1.5f), 4f, 2f, "Q_Dmg");
        // Both start disabled, so they overlap enemies only inside the windows below.
        sword.enabled = skill.enabled = false;
        // One swing lasts 0.4 s, 20 fixed steps: the sword is on from 0.1 s to 0.25 s, and a swing
        // already begun finishes even after is_Atk goes false.
        Swing.WhileBool("is_Atk", 0.4f, (0.1f, () => sword.enabled = true), (0.25f, () => sword.enabled = false));
        string[] casts = { "is_Q", "is_Q2", "is_E", "is_R" };
        for (int i = 0; i < casts.Length; i++)
        {
            // Each cast sends is_SkillShott with its place plus one (is_Q 1, is_Q2 2, is_E 3, is_R
            // 4) at once, then enables the skill box from 0.1 s to 0.2 s.
            Swing.OnTrigger(casts[i], Swing.Event(0f, "is_SkillShott", i + 1), (0.1f, () => skill.enabled = true), (0.2f, () => skill.enabled = false));
        }
        // Both skin objects start hidden; the screen shows skin 0 while neither is shown.
        p.Skin01.Add(Make("Skin01", p.Player_ANim.transform, on: false));
        p.Skin02.Add(Make("Skin02", p.Player_ANim.transform, on: false));
        p.R_Eff = Make("R_Eff", player.transform, on: false);
        p.R_Eff.AddComponent<ParticleSystem>();

        Save_Manager_Sc save = Make("Save_Manager").AddComponent<Save_Manager_Sc>();
        // The save manager and the player each hold the other's object.
        save.Player = player;
        p.Save_Manager = save.gameObject;

        GameObject pop = Make("PopUp");
        // Program counts the triggers on this Animator to spot new pop-ups and prints the Text on
        // the same object.
        pop.tag = "PopUp";
        pop.AddComponent<Animator>();
        PopUp = pop.AddComponent<PopUP_Sc>();
        PopUp.this_PopUP_Text = pop.AddComponent<Text>();

        p.Fade = Make("Fade");
        p.Fade.AddComponent<Animator>();
        p.Rain = Make("Rain", on: false);
        p.Back_Ground = Make("Back_Ground");
        p.Back_Back_Ground = Make("Back_Back_Ground");
        GameObject sky = Make("Back_Back_Back_Ground");
        // Four near, far and sky backgrounds, only the first of each shown; the sky's parent is
        // not given to the player, only its list.
        for (int i = 0; i < 4; i++)
        {
            p.Back_Ground_List.Add(Make("Near" + i, p.Back_Ground.transform, on: i == 0));
            p.Back_Back_Ground_List.Add(Make("Far" + i, p.Back_Back_Ground.transform, on: i == 0));
            p.Back_Back_Back_Ground_List.Add(Make("Sky" + i, sky.transform, on: i == 0));
        }

        Sounds = new[] { Sound("SoundManager"), Sound("SoundManager2") };
        // Only the first gets the Sound_Manager tag.
        Sounds[0].gameObject.tag = "Sound_Manager";
        p.SoundManager = Sounds[0].gameObject;
        p.SoundManager2 = Sounds[1].gameObject;

        // The HUD.
        p.Gold_Text = Label("Gold_Text");
        // The gold counter's animation runs on the label's own object.
        p.Gold_Text_ANim = p.Gold_Text.gameObject;
        p.Gold_Text_ANim.AddComponent<Animator>();
        // Two points above the gold label, 0.2 apart in height: Move_Pos goes to the coin prefab's
        // Gold_Move_Sc, Gold_Up_Pos to the gold manager.
        Transform movePos = Make("Move_Pos", p.Gold_Text.transform, -2f, 4.8f).transform;
        Transform upPos = Make("Gold_Up_Pos", p.Gold_Text.transform, -2f, 5f).transform;
        p.Vip_Text = Label("Vip_Text");
        p.Player_Level_Text = Label("Player_Level_Text");
        p.Lv_Eff_Anim = Make("Lv_Eff_Anim");
        p.Lv_Eff_Anim.AddComponent<Animator>();
        p.Exp_Slider = Make("Exp_Slider").AddComponent<Slider>();
        p.Atk_Text = Label("Atk_Text");
        p.Enemy_Kill_text = Label("Enemy_Kill_text");
        p.BoxText = Label("BoxText");
        // The boss bar starts hidden and its second text disabled; the screen adds that text only
        // while it is enabled.
        p.Boss_enemy_Hp_Slider = Make("Boss_enemy_Hp_Slider", on: false);
        p.Boss_enemy_Hp_Slider.AddComponent<Slider>();
        p.Boss_enemy_Hp_Slidertext1 = Label("Boss_enemy_Hp_Slidertext1", p.Boss_enemy_Hp_Slider.transform);
        p.Boss_enemy_Hp_Slidertext2 = Label("Boss_enemy_Hp_Slidertext2", p.Boss_enemy_Hp_Slider.transform);
        p.Boss_enemy_Hp_Slidertext2.enabled = false;
        p.Db_Speed_Mode_Slider = Make("Db_Speed_Mode_Slider").AddComponent<Slider>();
        // The 2x bar starts full at 1.
        p.Db_Speed_Mode_Slider.value = 1f;
        p.Bff_Img = Make("Bff_Img", on: false);

        // Panel is the value selector, so each name is built once into its own panel.
        Panels = PanelNames.ToDictionary(name => name, Panel);

        // Icons in Q, W, E, R order, the order the screen labels them; Skill_Point_Text is made
        // but assigned to no field here.
        for (int i = 0; i < 4; i++)
        {
            GameObject icon = Make("Skill_Icon" + i, Panels["skill"].transform);
            SKill_Icon_Sc s = icon.AddComponent<SKill_Icon_Sc>();
            s.Close_Skill = Make("Close_Skill", icon.transform);
            s.Cool_Slider = Make("Cool_Slider", icon.transform).AddComponent<Slider>();
            s.Skill_Point_Img = Make("Skill_Point_Img", icon.transform);
            Label("Skill_Point_Text", s.Skill_Point_Img.transform);
            s.SKill_Lv_text = Label("SKill_Lv_text", icon.transform);
            p.Skill_Icon_List.Add(icon);
        }

        Weapons = new State_UP_Sc[6];
        for (int i = 0; i < Weapons.Length; i++)
        {
            // Item_01 to Item_06 under the shop panel, each with four named labels and an image;
            // nothing here assigns the labels to the script's fields.
            GameObject item = Make("Item_0" + (i + 1), Panels["shop"].transform);
            foreach (string part in new[] { "Need_Gold", "Now_this_Item_State", "Item_Level", "Item_Name" })
            {
                Label(part, item.transform);
            }
            Make("Item_Img", item.transform);
            Weapons[i] = item.AddComponent<State_UP_Sc>();
            // this_Item_Num is 0 to 5; the screen adds one for its weapon label.
            Weapons[i].this_Item_Num = i;
        }
        (p.Item_01, p.Item_02, p.Item_03, p.Item_04, p.Item_05, p.Item_06) = (Weapons[0].gameObject, Weapons[1].gameObject, Weapons[2].gameObject, Weapons[3].gameObject, Weapons[4].gameObject, Weapons[5].gameObject);

        Transform vip = Panels["vip"].transform;
        // The vip buy script sits on the object given to the player as Vip_Item_Buy_Bt, which is
        // where the vip command finds it.
        Vip_Item_Sc shop = Make("Vip_Item_Buy_Bt", vip).AddComponent<Vip_Item_Sc>();
        p.Vip_Item_Buy_Bt = shop.gameObject;
        shop.this_Item_Img = Make("Item_Img", vip);
        (shop.Item01_info_text, shop.Item02_info_text, shop.Item03_info_text, shop.Item04_info_text, shop.Item05_info_text) = (Label("Item01_info_text", vip), Label("Item02_info_text", vip), Label("Item03_info_text", vip), Label("Item04_info_text", vip), Label("Item05_info_text", vip));
        (p.Vip_Item_01_Text, p.Vip_Item_02_Text, p.Vip_Item_03_Text, p.Vip_Item_04_Text, p.Vip_Item_05_Text) = (Label("Vip_Item_01_Text", vip), Label("Vip_Item_02_Text", vip), Label("Vip_Item_03_Text", vip), Label("Vip_Item_04_Text", vip), Label("Vip_Item_05_Text", vip));
        // Vip_Item_1 to Vip_Item_5 start hidden and under no panel.
        for (int i = 1; i <= 5; i++)
        {
            p.Vip_Item_List.Add(Make("Vip_Item_" + i, on: false));
        }
        p.Vip_01_Slider = Make("Vip_01_Slider", on: false);
        p.Vip_01_Slider.AddComponent<Slider>();
        p.Vip_02_Slider = Make("Vip_02_Slider", on: false);
        p.Vip_02_Slider.AddComponent<Slider>();

        // The skin buttons sit under the skin panel, so skin buy refuses them while that panel is
        // switched off too.
        p.Skin_Buy_Bt.Add(Make("Skin_Buy_Bt1", Panels["skin"].transform));
        p.Skin_Buy_Bt.Add(Make("Skin_Buy_Bt2", Panels["skin"].transform));
        p.Rivive_Gold_Text = Label("Rivive_Gold_Text", Panels["rebirth"].transform);
        p.Rivive_Vip_Text = Label("Rivive_Vip_Text", Panels["rebirth"].transform);
        Coupon = Make("Coopoon", Panels["coupon"].transform).AddComponent<Coopoon_Sc>();
        // The coupon command writes into this field before calling is_COOPOON.
        Coupon.Text_Window = Make("Coopoon_Input", Coupon.transform).AddComponent<InputField>();

        // The comic starts hidden, so ok is refused until it is shown; as a book of 2 it has four
        // pages.
        GameObject comic = Make("Ending_Comic", on: false);
        comic.AddComponent<Animator>();
        Ending = Book(comic, 2);
        p.Eending_Comic = comic;

        // The coin and the four damage numbers are prefabs: only their copies are in the scene.
        GameObject coin = Engine.Prefab("Gold");
        // A copy of the coin falls under Engine's gravity unless made kinematic; the prefab itself
        // is outside the scene and never stepped.
        coin.AddComponent<Rigidbody2D>();
        coin.AddComponent<Gold_Move_Sc>().Move_Pos = movePos;
        GameObject goldManager = Make("Gold_Manager");
        goldManager.tag = "Gold_Manager";
        Gold_manager_Sc gold = goldManager.AddComponent<Gold_manager_Sc>();
        gold.GoldImg = coin;
        gold.Gold_Up_Pos = upPos;
        // One set of four number prefabs, shared by every enemy.
        GameObject[] numbers = new[] { "Dmg_Text", "Cri_Dmg_Text", "Plus_Dmg_Text", "Plus_Skill_Dmg_Text" }.Select(Number).ToArray();

        // Enemy_List: bosses where they touch the player; the last one is kept for 999 kills.
        Bosses = new List<Boss_Enemy_Sc>();
        for (int i = 0; i < 4; i++)
        {
            // All four bosses start hidden at the same place, x 1.2, with an untagged 2 by 3 box.
            GameObject go = Make("Boss" + i, null, 1.2f, 0f, false);
            Box(go, 2f, 3f, "Untagged");
            Animator animator = go.AddComponent<Animator>();
            Boss_Enemy_Sc boss = go.AddComponent<Boss_Enemy_Sc>();
            // 1000 hit points, against 100 for walkers.
            boss.enemy_Max_Hp = boss.enemy_Now_Hp = 1000;
            boss.Enemy_Eff = Effect(go);
            boss.Add_text_Point = Make("Add_text_Point", go.transform, 1.2f, 1.5f).transform;
            boss.Gold_Manager = goldManager;
            (boss.Dmg_Text, boss.Cri_Dmg_Text, boss.Plus_Dmg_Text, boss.Plus_Skill_Dmg_Text) = (numbers[0], numbers[1], numbers[2], numbers[3]);
            Hurt(animator);
            // The death clip sends isDead_Ok with 1 half a second after is_Dead.
            animator.OnTrigger("is_Dead", animator.Event(0.5f, "isDead_Ok", 1));
            // Enemy_List gets the bosses in order, Boss0 to Boss3.
            p.Enemy_List.Add(go);
            Bosses.Add(boss);
        }
        // Boss3 is the last one: marked with 1 and given the comic as its ending.
        Bosses[3].is_Last_boss = 1;
        Bosses[3].Ending_Cut = comic;

        // Walkers, one of each Enemy_type, coming from the right.
        Walkers = new List<Enemy_Sc>();
        for (int type = 0; type < 3; type++)
        {
            // Walkers start at x 12, 20 and 28, all beyond the screen's sight line at x 10.
            GameObject go = Make("Walker" + type, null, 12f + 8f * type);
            Box(go, 1f, 2f, "Enemy");
            Hurt(go.AddComponent<Animator>());
            Enemy_Sc walker = go.AddComponent<Enemy_Sc>();
            walker.Enemy_type = type;
            walker.enemy_Max_Hp = walker.enemy_Now_Hp = 100;
            walker.Enemy_Eff = Effect(go);
            // The point stands at the walker's x, 1.5 up.
            walker.Add_text_Point = Make("Add_text_Point", go.transform, go.transform.position.x, 1.5f).transform;
            (walker.Dmg_Text, walker.Cri_Dmg_Text, walker.Plus_Dmg, walker.Plus_Skill_Dmg) = (numbers[0], numbers[1], numbers[2], numbers[3]);
            Walkers.Add(walker);
        }

        // The screen is built last, once every object it reads exists.
        Screen = GameScreen(p);
    }

    static SoundManager_Sc Sound(string name)
    {
        GameObject go = Make(name);
        go.AddComponent<AudioSource>();
        SoundManager_Sc sound = go.AddComponent<SoundManager_Sc>();
        // Two clips per manager, Hit at index 0 and Skill at 1.
        sound.Audio_List.Add(new AudioClip { name = "Hit" });
        sound.Audio_List.Add(new AudioClip { name = "Skill" });
        return sound;
    }

    // A panel's open and close clips report its state back to it.
    static UI_Anim_Sc Panel(string name)
    {
        GameObject go = Make("Panel_" + name);
        Animator animator = go.AddComponent<Animator>();
        // Opening or closing sends is_State with 1 or 0 to the panel 0.3 s after the trigger; the
        // screen's panel entry reads this_state.
        animator.OnTrigger("is_Open", animator.Event(0.3f, "is_State", 1));
        animator.OnTrigger("is_Close", animator.Event(0.3f, "is_State", 0));
        return go.AddComponent<UI_Anim_Sc>();
    }

    static GameObject Effect(GameObject enemy)
    {
        // A child at the enemy's x, at height 0.
        GameObject go = Make("Enemy_Eff", enemy.transform, enemy.transform.position.x);
        go.AddComponent<ParticleSystem>();
        return go;
    }

    static GameObject Number(string name)
    {
        // A damage number prefab: a TextMesh, a body that falls once copied, and the script.
        GameObject go = Engine.Prefab(name);
        go.AddComponent<TextMesh>();
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Dmg_Text_Sc>();
        return go;
    }

    /// <summary>
    /// The order of this list is the order changed values are printed.
    /// </summary>
    static List<(string, Func<string>)> GameScreen(Main_Player_Sc p)
    {
        string[] skills = { "Q", "W", "E", "R" };
        // player reads stopped while the player's box is disabled, attacking while is_Atk is set;
        // scenery is the index of the first shown near background, -1 if none; speed prints with
        // two decimals, e.g. x1.00.
        List<(string, Func<string>)> screen = new List<(string, Func<string>)>
        {
            ("gold", () => p.Gold_Text.text),
            ("gems", () => p.Vip_Text.text),
            ("level", () => p.Player_Level_Text.text),
            ("exp", () => p.Exp_Slider.value + "/" + p.Exp_Slider.maxValue),
            ("attack", () => p.Atk_Text.text),
            ("kills", () => p.Enemy_Kill_text.text),
            ("boxes", () => p.BoxText.text),
            ("boss hp", () => !p.Boss_enemy_Hp_Slider.activeSelf ? "hidden" : p.Boss_enemy_Hp_Slidertext1.text + (p.Boss_enemy_Hp_Slidertext2.enabled ? " " + p.Boss_enemy_Hp_Slidertext2.text : "")),
            ("player", () => !Player.GetComponent<BoxCollider2D>().enabled ? "stopped" : Swing.GetBool("is_Atk") ? "attacking" : "running"),
            ("scenery", () => p.Back_Ground_List.FindIndex(g => g.activeSelf) + (p.Rain.activeSelf ? ", rain" : "")),
            ("speed", () => "x" + Time.timeScale.ToString("0.00")),
            ("2x buff", () => p.Bff_Img.activeSelf ? "on, bar " + p.Db_Speed_Mode_Slider.value.ToString("0.000") : "off"),
            ("skin", () => p.Skin02[0].activeSelf ? "2" : p.Skin01[0].activeSelf ? "1" : "0"),
            ("skin shop", () => string.Join(" ", p.Skin_Buy_Bt.Select((bt, i) => "skin " + (i + 1) + (bt.activeSelf ? " for sale" : " bought")))),
            ("rebirth reward", () => (p.Rivive_Gold_Text.text + " " + p.Rivive_Vip_Text.text).Trim()),
            ("sound", () => Sounds[0].GetComponent<AudioSource>().enabled ? "on" : "off"),
            ("ending comic", () => Ending.gameObject.activeSelf ? "page " + Page(Ending) : "hidden"),
        };
        for (int i = 0; i < skills.Length; i++)
        {
            SKill_Icon_Sc s = p.Skill_Icon_List[i].GetComponent<SKill_Icon_Sc>();
            // s is declared inside the loop, so each closure reads its own icon; Cool_Slider's
            // value prints as a percentage, 0.25 as 25%, and points appear only while their image
            // is shown.
            screen.Add(("skill " + skills[i], () => "Lv." + s.SKill_Lv_text.text + (s.Skill_Point_Img.activeSelf ? ", points " + s.SKill_Point_text.text : "") + (s.Close_Skill.activeSelf ? ", closed " + s.Cool_Slider.value.ToString("0%") : ", open")));
        }
        foreach (State_UP_Sc w in Weapons)
        {
            // Name, level, state and price texts joined by spaces.
            screen.Add(("weapon " + (w.this_Item_Num + 1), () => w.Item_Namee.text + " " + w.Now_Item_Level.text + " " + w.Now_State.text + " " + w.Need_Gold.text));
        }
        Vip_Item_Sc shop = p.Vip_Item_Buy_Bt.GetComponent<Vip_Item_Sc>();
        Text[] levels = { p.Vip_Item_01_Text, p.Vip_Item_02_Text, p.Vip_Item_03_Text, p.Vip_Item_04_Text, p.Vip_Item_05_Text };
        Text[] infos = { shop.Item01_info_text, shop.Item02_info_text, shop.Item03_info_text, shop.Item04_info_text, shop.Item05_info_text };
        for (int i = 0; i < levels.Length; i++)
        {
            Text level = levels[i], info = infos[i];
            // level and info are fresh each pass, so each closure keeps its own pair; Trim drops
            // the space when either is empty.
            screen.Add(("vip " + (i + 1), () => (level.text + " " + info.text).Trim()));
        }
        foreach (var panel in Panels)
        {
            // Open only while this_state is 1.
            screen.Add(("panel " + panel.Key, () => panel.Value.this_state == 1 ? "open" : "closed"));
        }
        foreach (Boss_Enemy_Sc boss in Bosses)
        {
            // Labels are the objects' names, Boss0 to Boss3, then Walker0 to Walker2.
            screen.Add((boss.gameObject.name, () => Fights(boss.gameObject)));
        }
        foreach (Enemy_Sc walker in Walkers)
        {
            screen.Add((walker.gameObject.name, () => Fights(walker.gameObject)));
        }
        return screen;
    }

    // An enemy's hurt and death clips played so far, and whether it is in sight.
    static string Fights(GameObject enemy)
    {
        List<string> fired = enemy.GetComponent<Animator>().Fired;
        // In sight means active and left of x 10.
        bool seen = enemy.activeSelf && enemy.transform.position.x < 10f;
        // Counts of is_Dmg and is_Dead in Fired over the whole scene, e.g. "in sight, hit 3, down
        // 0".
        return (seen ? "in sight" : "away") + ", hit " + fired.Count(f => f == "is_Dmg") + ", down " + fired.Count(f => f == "is_Dead");
    }
}
