/*
 * Builds the intro and main scenes in code and registers them with SceneManager under build
 * indexes 0 and 1, so loading an index calls its builder. BuildMain makes the canvas and the
 * managers first. It then wires each manager's fields to panels, rows and boxes, turns row
 * templates and street objects into prefabs through Prefab, and fills the pooling system's slots.
 * Make, Add and Many create named objects under an optional parent, Box places trigger boxes on
 * the street, and Walker, Drunken, Passerby and Text assemble templates. The names given here are
 * the ones Host.Find and Host.Click look up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// What the game's scenes and prefabs held, built by code as Unity would load them: the objects, the game's scripts
// on them and the references between them. Art and plain UI left unset become blank placeholders (see stubs/).
public static class Scenes
{
    /// <summary>
    /// This is computed once, when the class is first used, and holds the 90 two-letter codes of
    /// the ordinary walker prefabs.
    /// </summary>
    static readonly string[] Walkers = WalkerCodes();

    // Buttons whose OnClick (set in the scene) calls another object: its name, or null for the row the button is on.
    public static readonly Dictionary<string, string> OnClick = new Dictionary<string, string>
    {
        { "HeroSkill", "ButtonManager" }, { "MemberSkillButton", "MemberSkillManager" }, { "SkillButton", "JewelSkillManager" },
        { "MultipleTenButton", null }, { "MultipleHundButton", null }
    };

    public static void Register()
    {
        // Host.Start calls Register before it loads scene 0.
        SceneManager.RegisterScene(0, "Intro", BuildIntro);
        SceneManager.RegisterScene(1, "Main0822", BuildMain);
    }

    static string[] WalkerCodes()
    {
        List<string> codes = new List<string>();
        // The first letter counts i / 26 and the second i % 26. So i = 0 gives "AA", 26 gives "BA"
        // and 89 gives "DL", and the codes run AA–AZ, BA–BZ, CA–CZ and DA–DL.
        for (int i = 0; i < 90; i++) codes.Add("" + (char)('A' + i / 26) + (char)('A' + i % 26));
        return codes.ToArray();
    }

    /// <summary>
    /// The object is parented before it is shown or hidden; with active false it stays hidden until
    /// a script shows it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the component rather than the object; callers reach the object through .gameObject.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    static List<T> Many<T>(string name, int count, GameObject parent) where T : Component
    {
        List<T> list = new List<T>();
        // Each name gets its index appended, "Text0" to "Text6" for seven, which is the form
        // Host.Click strips back when it looks up OnClick.
        for (int i = 0; i < count; i++) list.Add(Add<T>(name + i, parent));
        return list;
    }

    // A trigger box on the street (1 unit = 1 px; the street runs from x = -22 to the exit near x = -30).
    static GameObject Box(string name, float x, float y, float width, float height, bool active = true)
    {
        GameObject go = Make(name, null, active);
        go.transform.position = new Vector3(x, y, 10);
        // The collider takes the box's width and height in street units; every street box sits at
        // z = 10.
        go.AddComponent<Collider2D>().size = new Vector2(width, height);
        return go;
    }

    static GameObject Prefab(GameObject go, string path = null)
    {
        // A path makes the object loadable through Resources under that path. Callers must keep
        // the returned prefab rather than go, as BuildMain does with detail.
        if (path != null) Resources.RegisterPrefab(path, go);
        return Engine.MakePrefab(go);
    }

    static void BuildIntro()
    {
        Make("IntroManager").AddComponent<IntroManager>().LogoSet = Make("LogoSet");
        ShowIntroManager intro = Make("ShowIntroManager").AddComponent<ShowIntroManager>();
        intro.TutoSet = Make("TutoSet", null, false);
        // Only the first of the six IntroSet pages starts shown; TutoSet starts hidden.
        for (int i = 0; i < 6; i++) intro.IntroSet.Add(Make("IntroSet" + i, null, i == 0));
    }

    static void BuildMain()
    {
        GameObject canvas = Make("Canvas");
        // Panels start hidden under the canvas, and ButtonManager's fields are what reach most of
        // them.
        GameObject Panel(string name) { return Make(name, canvas, false); }
        // A list whose rows open a detail box five parents up, on the canvas.
        GameObject ContentBox(GameObject panel) { return Make("ContentBox", Make("Viewport", Make("ScrollView", panel))); }

        // data and save first
        SaveAndLoadData save = Add<SaveAndLoadData>("SaveAndLoadData");
        // LoadingSet is a one-element array holding a hidden canvas child.
        save.LoadingSet = new[] { Make("LoadingSet", canvas, false) };
        PoolingSystem pool = Add<PoolingSystem>("PoolingSystem");
        ClearScoreBoardManager board = Add<ClearScoreBoardManager>("ClearScoreBoardSet", canvas);
        board.ClearBoard = Make("ClearBoard", board.gameObject, false);

        GameObject storySet = Panel("StoryDicSet");
        StoryDicTabManager storyTab = Add<StoryDicTabManager>("StoryDicTabManager");
        storyTab.ContentBox = ContentBox(storySet);
        StoryDicContentManager story = Add<StoryDicContentManager>("StoryContent");
        // The story row template gets a button and an active LockSet, so Host.Click refuses a row
        // for as long as its lock is shown.
        story.GoToDetailButton = story.gameObject.AddComponent<Button>();
        story.LockSet = Make("LockSet", story.gameObject);
        // The detail box becomes a prefab and is set on the row before the row itself becomes a
        // prefab.
        story.DetailStoryBox = Prefab(Add<StoryDicDetailManager>("StoryDetailBox").gameObject);
        storyTab.StoryContent = Prefab(story.gameObject);
        // Art for 16 stories is registered under "Story/0/" through "Story/15/".
        for (int i = 0; i < 16; i++) Resources.RegisterArt("Story/" + i + "/", 3);

        TutoManager tuto = Add<TutoManager>("TutoSet", canvas, false);
        // All eight pages start hidden. The same TutoSet object also goes to the story tab,
        // ButtonManager and ShowNewWalkerManager.
        for (int i = 0; i < 8; i++) tuto.SetList.Add(Make("TutoPage" + i, tuto.gameObject, false));
        storyTab.TutoSet = tuto.gameObject;

        ButtonManager buttons = Add<ButtonManager>("ButtonManager");
        buttons.FirstScroll = Panel("MemberTab");
        buttons.SecondScroll = Panel("AbilityTab");
        buttons.ThirdScroll = Panel("ItemTab");
        buttons.ForthScroll = Panel("JewelSkillTab");
        buttons.DicTab = Panel("WalkerDicTab");
        buttons.OptionSet = Panel("OptionSet");
        buttons.AchieveSet = Panel("AchieveSet");
        buttons.JewelSkillInform = Panel("JewelSkillInform");
        buttons.TutoSet = tuto.gameObject;
        buttons.StoryDicSet = storySet;
        buttons.DeveloperDic = Panel("DeveloperDic");
        buttons.ADset = Panel("ADset");
        buttons.QuitSet = Panel("QuitSet");
        buttons.SoundSet = Panel("SoundSet");
        buttons.JewelGetPopUp = Panel("JewelGetPopUp");
        // Only JewelGetPopUp, StatisticsSet and QASet get their own scripts here; the other panels
        // stay plain objects.
        buttons.JewelGetPopUp.AddComponent<JewelGetPopUpManager>();
        buttons.StatisticsSet = Panel("StatisticsSet");
        buttons.StatisticsSet.AddComponent<StatisticsManager>().TextList = Many<TMPro.TextMeshProUGUI>("Text", 7, buttons.StatisticsSet);
        buttons.QASet = Panel("QASet");
        buttons.QASet.AddComponent<QASetManager>();
        Add<PositioningManager>("PositioningManager");

        // prefabs that the scripts pool or instantiate
        GameObject touchBox = Make("TouchBox");
        // SpawnManager gets this touchBox object itself, while slot 0 of the pool gets the prefab
        // made from it.
        touchBox.AddComponent<TouchBoxManager>();
        touchBox.AddComponent<Collider2D>();
        // The slot order is fixed: 0 is TouchBox, 1 is DamagedText1110, and 2 to 6 are the five
        // reward texts.
        List<GameObject> fixedItems = new List<GameObject> { Prefab(touchBox), Prefab(Text("DamagedText1110", true)) };
        foreach (string name in new[] { "TabomReward", "UnTabomRewardLeft", "UnTabomRewardRight", "CoinReward2", "CoinReward3" }) fixedItems.Add(Prefab(Text(name, false)));
        pool.poolingItems = new PoolingSystem.PoolingItems[14];
        // There are fourteen slots of 20 each. Slots 7 to 11 get no prefab, and slots 12 and 13
        // are filled just below.
        for (int i = 0; i < pool.poolingItems.Length; i++) pool.poolingItems[i] = new PoolingSystem.PoolingItems { prefab = i < fixedItems.Count ? fixedItems[i] : null, amount = 20 };
        pool.poolingItems[12].prefab = Prefab(Drunken());
        // Slot 13 is a passerby tagged B, so Host.Walkers does not count it; Special99 is added to
        // the returned prefab.
        pool.poolingItems[13].prefab = Prefab(Passerby("Special99", "B"));
        pool.poolingItems[13].prefab.AddComponent<Special99>();
        // Each code becomes a prefab at "6.Prefeb/WalkerPrefeb/" plus the code, for example
        // ".../AA". Bosses Boss01 to Boss10 get 1.5 times the scale under "6.Prefeb/Boss/".
        foreach (string code in Walkers) Prefab(Walker(code, 1f), "6.Prefeb/WalkerPrefeb/" + code);
        for (int i = 1; i <= 10; i++) Prefab(Walker("Boss" + i.ToString("00"), 1.5f), "6.Prefeb/Boss/Boss" + i.ToString("00"));

        StageManager stage = Add<StageManager>("StageManager");
        stage.ClearScoreBoardSet = board.gameObject;
        // As StageEndBoxManager reads it, EndType 1 is a clear and 2 is a failure. Both boxes are
        // 12 by 12 at x = -26 and start hidden, and each hides itself 0.5 s after being shown.
        stage.StageEndBox = Box("StageEndBox", -26, 0, 12, 12, false);
        stage.StageEndBox.AddComponent<StageEndBoxManager>().EndType = 1;
        stage.StageFailBox = Box("StageFailBox", -26, 0, 12, 12, false);
        stage.StageFailBox.AddComponent<StageEndBoxManager>().EndType = 2;
        stage.ReChallengeButton = Make("ReChallengeButton", canvas, false);
        stage.ReviewPopUp = Make("ReviewPopUp", canvas, false);
        stage.DeveloperPlayerSet = Make("DeveloperPlayerSet", null, false);

        SpawnManager spawn = Add<SpawnManager>("SpawnManager");
        spawn.TouchBox = touchBox;
        GameObject pointer = Make("AutoAttackPointer");
        pointer.AddComponent<SpriteRenderer>();
        pointer.AddComponent<AutoAttackManager>();
        // SpawnManager gets the pointer as a prefab, with a sprite renderer and AutoAttackManager
        // on it.
        spawn.AutoAttackPointer = Prefab(pointer);
        spawn.QuitSet = buttons.QuitSet;

        ShowNewWalkerManager showNew = Add<ShowNewWalkerManager>("ShowNewWalkerManager");
        showNew.ShowNewWalkerSet = Make("ShowNewWalkerSet", canvas, false);
        showNew.TutoSet = tuto.gameObject;

        // The P boxes at x = -30.5 and -20.5 are one unit wide and twelve high. D lies across at y
        // = 5, and the two C boxes at y = 4.6 and -4.6 are 8 wide and 0.4 high.
        Box("BoundaryP", -30.5f, 0, 1, 12).AddComponent<BoundaryBoxManager>().BoxType = "P";
        Box("BoundaryPRight", -20.5f, 0, 1, 12).AddComponent<BoundaryBoxManager>().BoxType = "P";
        Box("BoundaryD", -26, 5, 12, 1).AddComponent<BoundaryBoxManager>().BoxType = "D";
        Box("BoundaryCTop", -26, 4.6f, 8, 0.4f).AddComponent<BoundaryBoxManager>().BoxType = "C";
        Box("BoundaryCBottom", -26, -4.6f, 8, 0.4f).AddComponent<BoundaryBoxManager>().BoxType = "C";

        // the member tab: the hero (damage per click) and the four members
        MemberTabManager memberTab = buttons.FirstScroll.AddComponent<MemberTabManager>();
        memberTab.Hero = Make("Hero", buttons.FirstScroll);
        // The multiplier buttons map to null in OnClick, so Host.Click sends their message to the
        // Hero row rather than to the button.
        HeroContentManager hero = memberTab.Hero.AddComponent<HeroContentManager>();
        hero.UpgradeButton = memberTab.Hero.AddComponent<Button>();
        hero.MultipleTenButton = Make("MultipleTenButton", memberTab.Hero, false);
        hero.MultipleHundButton = Make("MultipleHundButton", memberTab.Hero, false);
        memberTab.ContentBox = Make("ContentBox", buttons.FirstScroll);
        // Member rows are a prefab with a LockSet and the same multiplier pair, so a multiplier
        // click reaches its own member row.
        MemberContentManager member = Add<MemberContentManager>("MemberContent");
        member.UpgradeButton = member.gameObject.AddComponent<Button>();
        member.LockSet = Make("LockSet", member.gameObject);
        member.MultipleTenButton = Make("MultipleTenButton", member.gameObject, false);
        member.MultipleHundButton = Make("MultipleHundButton", member.gameObject, false);
        memberTab.Member = Prefab(member.gameObject);

        MemberSkillManager skills = Add<MemberSkillManager>("MemberSkillManager", canvas);
        skills.MemberSkillButtonList = Many<Button>("MemberSkillButton", 4, skills.gameObject);
        skills.MemberSetList = new List<GameObject>();
        skills.OnStageMemberImageObjectList = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            // All four skill buttons start non-interactable, so Host.Click refuses them until the
            // game enables them. Clicks on MemberSkillButton0 to 3 are sent to MemberSkillManager.
            skills.MemberSkillButtonList[i].interactable = false;
            skills.MemberSetList.Add(Make("MemberSet" + i, skills.gameObject, false));
            // The OnStageMember objects are hidden roots, not children of the skill manager.
            skills.OnStageMemberImageObjectList.Add(Make("OnStageMember" + i, null, false));
        }
        skills.MemberSkillUsingTimeTextList = Many<TMPro.TextMeshProUGUI>("UsingTime", 4, skills.gameObject);
        skills.MemberSkillCoolTimeTextList = Many<TMPro.TextMeshProUGUI>("CoolTime", 4, skills.gameObject);
        skills.MemberBlackCircleImageList = Many<Image>("BlackCircle", 4, skills.gameObject);
        skills.MemberAnimList = Many<Animator>("MemberAnim", 4, skills.gameObject);
        // The speed, stun and unstun boxes share the 12 by 12 street box at x = -26 and start
        // hidden.
        skills.SpeedSkillBox = Box("SpeedSkillBox", -26, 0, 12, 12, false);
        skills.SpeedSkillBox.AddComponent<SpeedSkillBoxManager>();
        skills.StunBox = Box("StunBox", -26, 0, 12, 12, false);
        skills.StunBox.AddComponent<StunSkillBoxManager>();
        skills.UnStunBox = Box("UnStunBox", -26, 0, 12, 12, false);
        skills.UnStunBox.AddComponent<UnStunSkillBoxManager>();
        GameObject mine = Make("MineSkillBox");
        mine.AddComponent<MineSkillBoxManager>();
        mine.AddComponent<Collider2D>();
        // The mine box is a prefab with a collider of default size. Each copy destroys itself
        // after getSkillContinuousTime(2) seconds and damages P-tagged walkers it touches.
        skills.MineSkillBox = Prefab(mine);

        // the hero skill tab: five rows found by their tags
        AbilityTabManager abilityTab = buttons.SecondScroll.AddComponent<AbilityTabManager>();
        AbilityContentManager Ability(int i)
        {
            // Each row is named and tagged HeroSkill0 to HeroSkill4. OnClick maps "HeroSkill" to
            // ButtonManager, so a click on any row reaches ButtonManager, and the row's LockSet
            // starts shown.
            AbilityContentManager row = Add<AbilityContentManager>("HeroSkill" + i, buttons.SecondScroll);
            row.gameObject.tag = "HeroSkill" + i;
            row.UpgradeButton = row.gameObject.AddComponent<Button>();
            row.LockSet = Make("LockSet", row.gameObject);
            return row;
        }
        abilityTab.AutoAttackPower = Ability(0).gameObject;
        abilityTab.AutoAttackDelay = Ability(1).gameObject;
        abilityTab.StunTime = Ability(2).gameObject;
        abilityTab.CriticalReward = Ability(3).gameObject;
        abilityTab.CriticalDamage = Ability(4).gameObject;

        ItemTabManager itemTab = buttons.ThirdScroll.AddComponent<ItemTabManager>();
        itemTab.ContentBox = Make("ContentBox", buttons.ThirdScroll);
        ItemContentManager item = Add<ItemContentManager>("ItemContent");
        // The item row has no LockSet, so Host.Click never refuses it for a lock.
        item.UpgradeButton = item.gameObject.AddComponent<Button>();
        itemTab.ItemContentPrefeb = Prefab(item.gameObject);

        JewelSkillManager jewelSkills = Add<JewelSkillManager>("JewelSkillManager", canvas);
        // There are five of each; SkillButton0 to SkillButton4 send their messages to
        // JewelSkillManager.
        jewelSkills.SkillIngImage = Many<Image>("SkillIng", 5, jewelSkills.gameObject);
        jewelSkills.SkillButtonList = Many<Button>("SkillButton", 5, jewelSkills.gameObject);
        jewelSkills.SkillCoolImageList = Many<Image>("SkillCool", 5, jewelSkills.gameObject);
        JewelSkillTabManager jewelTab = buttons.ForthScroll.AddComponent<JewelSkillTabManager>();
        jewelTab.ContentBox = Make("ContentBox", buttons.ForthScroll);
        JewelSkillContentManager jewel = Add<JewelSkillContentManager>("JewelContent");
        jewel.UpgradeButton = jewel.gameObject.AddComponent<Button>();
        jewel.LockSet = Make("LockSet", jewel.gameObject);
        jewelTab.JewelContent = Prefab(jewel.gameObject);
        // The two jewel purchase entries are prefabs of empty objects.
        jewelTab.BuyJewel1000 = Prefab(Make("BuyJewel1000"));
        jewelTab.BuyJewel3000 = Prefab(Make("BuyJewel3000"));
        Add<IAPManager>("IAPManager");
        // UnityAdsManager shares the JewelGetPopUp panel with ButtonManager.
        Add<UnityAdsManager>("UnityAdsManager").PopUpSet = buttons.JewelGetPopUp;

        AutoGetMoneyManager money = Add<AutoGetMoneyManager>("AutoGetMoneyManager");
        money.GetMoneyTab = Panel("AutoGetMoneyTab");
        money.GetMoneyScrollview = Make("GetMoneyScrollview", money.GetMoneyTab);
        money.ContentBox = Make("GetMoneyContentBox", money.GetMoneyScrollview);
        AutoGetMoneyContentManager moneyRow = Add<AutoGetMoneyContentManager>("GetMoneyContent");
        moneyRow.UpgradeButton = moneyRow.gameObject.AddComponent<Button>();
        // The lock child is named "Lockset" here, which Host.Click's "Lock" prefix test still
        // catches.
        moneyRow.Lockset = Make("Lockset", moneyRow.gameObject);
        money.GetMoneyContent = Prefab(moneyRow.gameObject);

        // This panel is made with Panel but is not assigned to ButtonManager.
        GameObject fanPanel = Panel("WalkerAbilityTab");
        WalkerAbilityTabManager fanTab = fanPanel.AddComponent<WalkerAbilityTabManager>();
        fanTab.ContentBox = Make("ContentBox", fanPanel);
        WalkerAbilityContentManager fan = Add<WalkerAbilityContentManager>("WalkerAbilityContent");
        fan.UpgradeButton = fan.gameObject.AddComponent<Button>();
        fan.Lockset = Make("Lockset", fan.gameObject);
        fanTab.WalkerAbilityContent = Prefab(fan.gameObject);

        AchieveTabManager achieveTab = buttons.AchieveSet.AddComponent<AchieveTabManager>();
        achieveTab.ContentBox = Make("ContentBox", buttons.AchieveSet);
        AchieveContentManager achieve = Add<AchieveContentManager>("AchieveContent");
        achieve.GetRewardButton = achieve.gameObject.AddComponent<Button>();
        achieveTab.AchieveContent = Prefab(achieve.gameObject);

        GameObject detail = Make("WalkerDetailBox");
        detail.AddComponent<WalkerDetailBoxManager>();
        // One detail box prefab serves both the walker dictionary rows and the developer
        // dictionary rows.
        detail = Prefab(detail);
        WalkerDicTabManager walkerDic = buttons.DicTab.AddComponent<WalkerDicTabManager>();
        // Both dictionaries use the ScrollView, Viewport and ContentBox chain built by ContentBox.
        walkerDic.ContentBox = ContentBox(buttons.DicTab);
        WalkerDicContentManager walkerRow = Add<WalkerDicContentManager>("WalkerDicContent");
        walkerRow.DetailWalkerBox = detail;
        walkerDic.WalkerContentPrefeb = Prefab(walkerRow.gameObject);
        DeveloperDicTabManager developerDic = buttons.DeveloperDic.AddComponent<DeveloperDicTabManager>();
        developerDic.ContentBox = ContentBox(buttons.DeveloperDic);
        DeveloperDicContent developerRow = Add<DeveloperDicContent>("DeveloperContent");
        developerRow.DetailWalkerBox = detail;
        developerDic.DeveloperContentPrefeb = Prefab(developerRow.gameObject);

        Add<AudioPlayer>("AudioPlayer");
        Add<ShareManager>("ShareManager");
        Add<ShowCurrentGold>("ShowCurrentGold", canvas);
    }

    // A walker or a boss: tag P; children 0..3 are the health bar, its background, the shadow and the talk box.
    static GameObject Walker(string code, float scale)
    {
        GameObject w = Passerby(code, "P");
        w.transform.localScale = new Vector3(scale, scale, 1);
        // The sprite is named after the code with "1" added, for example "AA1".
        w.GetComponent<SpriteRenderer>().sprite = new Sprite(code + "1");
        People people = w.AddComponent<People>();
        // The children must be created in this order to get indexes 0 to 3. Bubble and TalkText
        // sit under TalkBox, not under the walker.
        people.HealthBar = Add<SpriteRenderer>("HealthBar", w);
        people.HealthBar.transform.localScale = new Vector3(0.2f, 0.05f, 1);
        people.HealthBarBackground = Add<SpriteRenderer>("HealthBarBackground", w);
        people.Shadow = Make("Shadow", w);
        people.TalkBox = Make("TalkBox", w, false);
        Add<SpriteRenderer>("Bubble", people.TalkBox);
        people.TalkText = Add<TMPro.TextMeshPro>("TalkText", people.TalkBox);
        people.TalkText.gameObject.AddComponent<MeshRenderer>();
        return w;
    }

    static GameObject Drunken()
    {
        // A drunk has the health bar pair and the shadow as children 0 to 2 but no talk box. Its
        // tag, Drunken, is also handled by StageEndBoxManager.
        GameObject d = Passerby("DrunkenPeople", "Drunken");
        Add<SpriteRenderer>("HealthBar", d).transform.localScale = new Vector3(0.2f, 0.05f, 1);
        Add<SpriteRenderer>("HealthBarBackground", d);
        d.AddComponent<DrunkenPeople>().Shadow = Make("Shadow", d);
        return d;
    }

    // What walks the street: a tagged sprite that moves and can be touched.
    static GameObject Passerby(string name, string tag)
    {
        GameObject p = Make(name);
        p.tag = tag;
        p.AddComponent<SpriteRenderer>();
        p.AddComponent<Animator>();
        p.AddComponent<Rigidbody2D>();
        // Every passerby, bosses included, is given the same 0.8 by 1.2 collider size.
        p.AddComponent<Collider2D>().size = new Vector2(0.8f, 1.2f);
        return p;
    }

    // A flying number: its child 0 holds the text.
    static GameObject Text(string name, bool damage)
    {
        GameObject t = Make(name);
        t.AddComponent<SpriteRenderer>();
        t.AddComponent<Rigidbody2D>();
        // The text child is the only child created, so it is child 0.
        Add<TMPro.TextMeshPro>("Text", t).gameObject.AddComponent<MeshRenderer>();
        // Damage numbers get DamagedText; the reward texts get JumperCoin.
        if (damage) t.AddComponent<DamagedText>();
        else t.AddComponent<JumperCoin>();
        return t;
    }
}
