/*
 * Each test starts the player through Game with typed actions (look, tap, send, wait, key, drag).
 * It then checks the printed lines, each a path, a name and fields such as pos, sprite, a, text
 * and scale, together with the keys left in the prefs file. Many tests play twice. The first run
 * builds and saves state, StartedAgo moves a saved start time back, and the second run loads it as
 * if that time had passed with the game closed. A plot Patch/r/c is drawn at pos=(c,-r) and saved
 * under keys ending in r.c.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// One test a job of shared/jobs.md, played as a player types it.
public class JobTests
{
    /// <summary>
    /// Cuts the output at the last occurrence of the marker, so an assertion only sees what was
    /// printed later. A marker that never appears makes Substring throw and fails the test.
    /// </summary>
    static string After(string output, string marker) { return output.Substring(output.LastIndexOf(marker)); }

    [Fact]
    public void StartScreen()
    {
        // The toggle starts off here, so the tap on it is what lets StartGame proceed and what
        // leaves "1" saved.
        using var game = new Game(toggleOn: false);
        var o = game.Play("look Progress", "look Toggle", "tap Toggle", "send StartGame ButtonStart", "wait 2.6", "look StartGame",
            "look Progress", "tap Patch/0/0", "look Patch/0/0", "wait 2.8", "look Main Camera", "send GameStart0 Destroy", "look GameStart0");
        // The progress bar is printed partway filled, with an x scale strictly between 0 and 1.
        Assert.Matches(@"Progress/0 Bar: pos=\(0,0\) scale=\(0\.\d+,1\)", o);
        Assert.Contains("Toggle Toggle: pos=(0,0) toggle=off", o);
        Assert.Contains("StartGame StartGame: pos=(0,0)", o);
        // After starting, StartGame is printed without any children, and the Progress object is
        // gone entirely.
        Assert.DoesNotContain("StartGame/", o);
        Assert.Contains("no object Progress", o);
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=confirnFood[0] a=0.5", o);
        Assert.Matches(@"Main Camera: pos=\(0,0\) size=3\.00\d", o);
        Assert.Contains("no object GameStart0", o);
        Assert.Equal("1", game.Get("toggle"));
    }

    [Fact]
    public void BuildPlot()
    {
        using var game = new Game();
        // The first tap shows a half-transparent preview. Tapping another plot moves the preview
        // and hides the first one. A second tap on the same plot builds it, and it is opaque after
        // the wait.
        var o = game.Started("tap Patch/0/0", "look Patch/0/0", "tap Patch/0/1", "look Patch/0", "tap Patch/0/1", "wait 0.6", "look Patch/0/1");
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=confirnFood[0] a=0.5", o);
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=hidden", o);
        Assert.Contains("Patch/0/1 Tile: pos=(1,0) sprite=confirnFood[0] a=0.5", o);
        Assert.Contains("Patch/0/1 Tile: pos=(1,0) sprite=confirnFood[0] a=1", o);
        // Patch/0/1 is saved under "0.1", that is, row then column.
        Assert.Equal("True", game.Get("PatchIsPatch0.1"));
    }

    [Fact]
    public void GrowCrop()
    {
        using var game = new Game();
        // The three taps preview the plot, build it, and then open the food panel, which is listed
        // as UIcontroller/1.
        var o = game.Started("tap Patch/0/0", "tap Patch/0/0", "tap Patch/0/0", "look UIcontroller/1", "send ShopPlant PlantFood luami",
            "send UIcontroller Exit", "tap Patch/0/0", "wait 1.1", "look DialogTime", "look Patch/0/0");
        Assert.Contains("UIcontroller/1 Food:", o);
        // The growth countdown shows fifty-some seconds, placed just below the plot.
        Assert.Matches("DialogTime/0 Panel: pos=\\(0,-0.2\\) text=\"5\\ds\"", o);
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=confirnFood[1] a=1", o);
        // Six seconds of the minute are left: half-grown after three, ripe after them.
        game.StartedAgo("PatchTimeStart0.0", 54);
        // The crop is half-grown after 1.8 and ripe after 4 more. The first tap harvests it, with
        // a popup of 12, taking the coin from 500 to 512. The second tap clears the plot back to
        // bare soil for one coin, leaving 511.
        o = game.Started("wait 1.8", "look Patch/0/0", "wait 4", "look Patch/0/0", "tap Patch/0/0", "look Coin", "look GameManager",
            "tap Patch/0/0", "look Patch/0/0", "look GameManager");
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=luami[0] a=1", o);
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=luami[1] a=1", o);
        Assert.Matches("Coin/1 Coins: pos=\\(0,[\\d.]+\\) text=\"12\"", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"512\"", o);
        Assert.Contains("GameManager/2 Bar: pos=(0,0) scale=(0.08,1)", o);
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=confirnFood[0] a=1", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"511\"", o);
    }

    [Fact]
    public void GrowFruitTree()
    {
        using var game = new Game();
        // SetTimeFruit 1 is sent before building, which is what lets 61 seconds move the tree to
        // its ripe sprite in the second run.
        var o = game.Started("send ShopPlant PlantFruit tao", "send ShopPlant SetTimeFruit 1", "tap Patch/0/2", "look Patch/0/2",
            "tap Patch/0/2", "wait 0.6", "look Patch/0/2");
        Assert.Contains("Patch/0/2 Tile: pos=(2,0) sprite=tao[0] a=0.5", o);
        Assert.Contains("Patch/0/2 Tile: pos=(2,0) sprite=tao[0] a=1", o);
        game.StartedAgo("PatchTimeStart0.2", 61);
        o = game.Started("wait 0.5", "look Patch/0/2", "tap Patch/0/2", "look GameManager/0", "look Patch/0/2");
        Assert.Contains("Patch/0/2 Tile: pos=(2,0) sprite=tao[1] a=1", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"516\"", o);
        // Only the sprite printed after the harvest is checked. It goes back to tao[0], and the
        // saved state stays IsRun, so the tree stays planted instead of being cleared.
        Assert.Contains("sprite=tao[0] a=1", After(o, "text=\"516\""));
        Assert.Equal("IsRun", game.Get("PatchStateFruit0.2"));
    }

    [Fact]
    public void PlaceDecoration()
    {
        using var game = new Game();
        // The size and price are set before placing. Building the decoration spends the 100,
        // taking 500 to 400.
        var o = game.Started("send ShopPlant PlantDecorate 3", "send ShopPlant SetSize 2", "send ShopPlant SEtPrice 100", "tap Patch/1/1",
            "look Patch/1/1", "tap Patch/1/1", "wait 0.6", "look Patch/1/1", "look GameManager/0");
        Assert.Contains("Patch/1/1 Tile: pos=(1,-1) sprite=sprite[3] a=0.5", o);
        Assert.Contains("Patch/1/1 Tile: pos=(1,-1) sprite=sprite[3] a=1", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"400\"", o);
        Assert.Equal("IsDecorate", game.Get("PatchStateDecorate1.1"));
    }

    [Fact]
    public void DeletePlotAndBarn()
    {
        using var game = new Game();
        // In Delete mode, tapping the built plot hides it, and tapping the built barn removes its
        // art child while the barn itself stays. PlantPatch switches back to building, so
        // Patch/0/3 gets a preview again.
        var o = game.Started("tap Patch/0/0", "tap Patch/0/0", "tap Barn/0", "send ShopBreed BuildBarn Chuongga", "send UIcontroller Exit",
            "wait 0.6", "send ShopPlant Delete", "tap Patch/0/0", "tap Barn/0", "look Patch/0/0", "look Barn/0",
            "send ShopPlant PlantPatch", "tap Patch/0/3", "look Patch/0/3");
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=hidden", o);
        Assert.Contains("Barn/0 Barn: pos=(0,4)", o);
        Assert.DoesNotContain("Barn/0/1", o);
        Assert.Contains("Patch/0/3 Tile: pos=(3,0) sprite=confirnFood[0] a=0.5", o);
        Assert.Equal("False", game.Get("BarnIsState0"));
        // Deleted while still growing or eating, then built again: the old timers are gone with them.
        using var growing = new Game();
        // The second game gets 1000 coins so it can afford both the plot's crop and the barn.
        growing.Saved(1000, 0);
        growing.Started("tap Patch/0/1", "tap Patch/0/1", "tap Patch/0/1", "send ShopPlant PlantFood luami", "send UIcontroller Exit",
            "tap Barn/1", "send ShopBreed BuildBarn Chuongga", "send UIcontroller Exit", "tap Barn/1", "send ShopBreed EatAnimal 1");
        // Both timers are left with six seconds to run. The next run then deletes both and waits
        // past that point before rebuilding, and the rebuilt plot and barn come back empty and
        // hungry.
        growing.StartedAgo("PatchTimeStart0.1", 54);
        growing.StartedAgo("BarnTimeStart1", 54);
        growing.Started("send ShopPlant Delete", "tap Patch/0/1", "tap Barn/1", "wait 6", "send ShopPlant PlantPatch", "tap Patch/0/1",
            "tap Patch/0/1", "tap Barn/1", "send ShopBreed BuildBarn Chuongga");
        Assert.Equal("IsNull", growing.Get("PatchStateFood0.1"));
        Assert.Equal("Hunger", growing.Get("BarnState1"));
    }

    [Fact]
    public void FeedAndCollectBarn()
    {
        using var game = new Game();
        // An empty barn opens the barn panel, and building a Chuongga costs 250 of the 500. A
        // built barn opens the feed panel, where item 0 is enabled with no overlay and item 1 is
        // disabled with a Panel over it.
        var o = game.Started("tap Barn/0", "look UIcontroller/3", "send ShopBreed BuildBarn Chuongga", "send UIcontroller Exit", "look GameManager/0",
            "tap Barn/0", "look UIcontroller/4", "send ShopBreed EatAnimal 1", "send UIcontroller Exit", "tap Barn/0", "wait 1.1",
            "look DialogTime", "look Barn/0");
        Assert.Contains("UIcontroller/3 Barn:", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"250\"", o);
        Assert.Contains("UIcontroller/4/0 0: pos=(0,0) button=on", o);
        Assert.DoesNotContain("UIcontroller/4/0/0", o);
        Assert.Contains("UIcontroller/4/1 1: pos=(0,0) button=off", o);
        Assert.Contains("UIcontroller/4/1/0 Panel", o);
        // The feeding countdown sits just below the barn at y 3.5, while the barn itself is at y
        // 4.
        Assert.Matches("DialogTime/0 Panel: pos=\\(0,3.5\\) text=\"5\\ds\"", o);
        Assert.Contains("Barn/0/1 Art: pos=(0,4) sprite=spriteItem1[0] a=1", o);
        Assert.Contains("Barn/0/2 Animal: pos=(0,4) sprite=none a=1 anim=Ga:Eat", o);
        game.StartedAgo("BarnTimeStart0", 61);
        // After 61 seconds the animal shows Finish. Collecting then adds 24, taking the coin from
        // 250 to 274.
        o = game.Started("look Barn/0/2", "tap Barn/0", "look GameManager");
        Assert.Contains("Barn/0/2 Animal: pos=(0,4) sprite=none a=1 anim=Ga:Finish", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"274\"", o);
        Assert.Contains("GameManager/2 Bar: pos=(0,0) scale=(0.2,1)", o);
    }

    [Fact]
    public void LevelUp()
    {
        using var game = new Game();
        // With 295 experience of the 300 needed, building the barn is enough to reach level 2.
        game.Saved(500, 295);
        var o = game.Started("tap Barn/0", "send ShopBreed BuildBarn Chuongga", "look Star", "look GameManager", "wait 1.6",
            "send Star Destroy", "look Star", "send UIcontroller ShowPanelFruit", "look UIcontroller/2");
        Assert.Contains("Sound: quaman", o);
        Assert.Contains("Star Star: pos=(0,0) anim=Star", o);
        Assert.Contains("Star/6 Level: pos=(0,0) text=\"2\"", o);
        Assert.Contains("GameManager/1 Level: pos=(0,0) text=\"2\"", o);
        Assert.Contains("GameManager/2 Bar: pos=(0,0) scale=(0,1)", o);
        // The full-screen ad is checked only after the Star's level text, so it comes after the
        // level-up display.
        Assert.Contains("Ad: full-screen", After(o, "Star/6"));
        // The second look at Star, made after it was destroyed, prints "no object", so exactly one
        // Star line is found.
        Assert.Single(Regex.Matches(o, "Star Star"));
        Assert.Contains("UIcontroller/2/0 0: pos=(0,0) button=on", o);
        Assert.Contains("UIcontroller/2/1 1: pos=(0,0) button=off", o);
        // Reaching level 2 raises the experience needed from 300 to 600.
        Assert.Equal("600", game.Get("Hasexperience"));
    }

    [Fact]
    public void SaveAndLoad()
    {
        using var game = new Game();
        game.Started("tap Patch/0/0", "tap Patch/0/0", "tap Barn/0", "send ShopBreed BuildBarn Chuongga");
        // Play skips the start actions, so this run only shows what was loaded from the first
        // run's save.
        var o = game.Play("look Patch/0/0", "look Barn/0/1", "look GameManager");
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=confirnFood[0] a=1", o);
        Assert.Contains("Barn/0/1 Art: pos=(0,4) sprite=spriteItem1[0] a=1", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"250\"", o);
        Assert.Contains("GameManager/2 Bar: pos=(0,0) scale=(0.033,1)", o);
    }

    [Fact]
    public void ShopPanels()
    {
        using var game = new Game();
        // Opening SelectItem hides Shop, so Shop is not printed before SelectItem. After 0.3, the
        // decorate panel is printed at scale 0.96, and it is gone once ExitPanel has run. The
        // other four panels are printed at scale 0.08 right after opening. The last full listing,
        // taken after Exit, shows Shop but no Animal panel.
        var o = game.Started("send UIcontroller ShowShop", "send UIcontroller ShowSelectItem", "look UIcontroller",
            "send UIcontroller ShowPanelDecorate", "wait 0.3", "look UIcontroller/0", "send UIcontroller ExitPanel", "wait 0.3", "look UIcontroller/7",
            "look UIcontroller/0", "send UIcontroller ExitSelectItem", "look UIcontroller/6",
            "send UIcontroller ShowFood", "look UIcontroller/1", "send UIcontroller Exit", "send UIcontroller ShowPanelFruit", "look UIcontroller/2",
            "send UIcontroller Exit", "send UIcontroller ShowBarn", "look UIcontroller/3", "send UIcontroller Exit",
            "send UIcontroller ShowPanelFeedFood", "look UIcontroller/4", "send UIcontroller Exit", "wait 0.3", "look UIcontroller",
            "send ShowItem BackTo", "look ShowItem/2", "look ShowItem/5", "send ShowItem NextTo", "look ShowItem/0", "look ShowItem/5");
        Assert.Contains("UIcontroller/7 SelectItem", o);
        Assert.DoesNotContain("UIcontroller/6 Shop", o.Substring(0, o.IndexOf("UIcontroller/7")));
        Assert.Contains("UIcontroller/0 Decorate: pos=(0,0) scale=(0.96,0.96)", o);
        Assert.DoesNotContain("UIcontroller/0 ", After(o, "SelectItem"));
        foreach (var panel in new[] { "1 Food", "2 Fruit", "3 Barn", "4 Animal" }) Assert.Contains("UIcontroller/" + panel + ": pos=(0,0) scale=(0.08,0.08)", o);
        var closed = After(o, "UIcontroller UIcontroller");
        Assert.Contains("UIcontroller/6 Shop", closed);
        Assert.DoesNotContain("Animal", closed);
        // BackTo goes from the first of three entries to the third, and NextTo goes from there
        // back to the first, so paging wraps both ways.
        Assert.Contains("ShowItem/2 3:", o);
        Assert.Contains("ShowItem/5 Count: pos=(0,0) text=\"3\"", o);
        Assert.Contains("ShowItem/0 1:", o);
        Assert.Contains("ShowItem/5 Count: pos=(0,0) text=\"1\"", o);
    }

    [Fact]
    public void ExitPrompt()
    {
        using var game = new Game();
        // Escape brings up the Exit panel and NoSaveGame closes it. After the second Escape,
        // YesSaveGame ends the game, so the final look at GameManager prints nothing.
        var o = game.Started("key Escape", "look UIcontroller/8", "send UIcontroller NoSaveGame", "look UIcontroller", "key Escape",
            "send UIcontroller YesSaveGame", "look GameManager");
        // Exactly three full-screen ads are shown over this run.
        Assert.Equal(3, o.Split("Ad: full-screen").Length - 1);
        Assert.Contains("UIcontroller/8 Exit", o);
        Assert.DoesNotContain("UIcontroller/8", After(o, "UIcontroller UIcontroller"));
        Assert.DoesNotContain("GameManager GameManager", o);
    }

    [Fact]
    public void DragCamera()
    {
        using var game = new Game();
        // Dragging right and up moves the camera left and down.
        var o = game.Started("drag 100 100 740 460", "look Main Camera");
        Assert.Contains("Main Camera Main Camera: pos=(-4,-5)", o);
    }

    [Fact]
    public void AndroidBridge()
    {
        using var game = new Game();
        // The game is not started here, so these calls run against the start screen. Every send
        // prints the platform call it makes. Each boolean answer is printed on a line starting
        // with "-> ".
        var o = game.Play("send UIData ShowAdXX", "send UIData ShowAdZS", "send UIData ShowAdBN", "send UIData hideAdBN",
            "send UIData SwitchPay 1", "send UIData UnityStar", "send UIData buyshow item1", "send UIData QuitGame",
            "send UIData isNewDay", "send UIData isNewDay", "send AndroidCall isNewDay", "send UIData Probability 101", "send UIData Probability 1",
            "send AndroidCall mmHandle", "send AndroidCall Ad_Call", "send AndroidCall Ad_Video", "key O", "key P");
        foreach (var call in new[] { "showVideoInGame()", "exitGame(2)", "showBannerInGame()", "hideBannerInGame()", "JavaStar()",
            "startbuy(item1)", "QuitGame()", "order_pay(PAY_CODE_ITEM_1)", "TableScreenAd(0)", "VideoAd(0)" })
            Assert.Contains("Android: " + call, o);
        Assert.Contains("switchUnity1", o);
        var answers = o.Split('\n').Where(l => l.StartsWith("-> ")).Select(l => l.Trim());
        // The first isNewDay answers True and later ones answer False. Probability 101 is True and
        // Probability 1 is False.
        Assert.Equal(new[] { "-> True", "-> False", "-> False", "-> True", "-> False" }, answers);
        Assert.Contains("geiqian2 500", o);
        Assert.Contains("xingbuxing", o);
        Assert.Null(game.Get("Points"));
    }

    [Fact]
    public void EffectsAndSounds()
    {
        using var game = new Game();
        game.Saved(10000, 0);
        // The 10000 coins cover all six barns at 250 each.
        var barns = new[] { "Chuongga", "Chuongbo", "Chuonglon", "Chuongtho", "Chuongcuu", "Chuongde" };
        var build = barns.SelectMany((b, i) => new[] { "tap Barn/" + i, "send ShopBreed BuildBarn " + b, "send UIcontroller Exit" });
        var visit = barns.SelectMany((b, i) => new[] { "tap Barn/" + i, "send UIcontroller Exit" });
        var o = game.Started(build.Concat(new[] { "look Coin", "wait 1", "look Coin", "wait 1.2", "look Coin" }).Concat(visit)
            .Concat(new[] { "send ShopPlant Delete", "send EffectSprite SetActive True", "wait 0.3", "look EffectSprite/0", "look EffectHand" }).ToArray());
        Assert.Matches("Coin/1 Coins: pos=\\(0,[\\d.]+\\) text=\"-250\"", o);
        Assert.Matches("Coin/3 Sign: pos=\\(0,[\\d.]+\\) text=\"-\"", o);
        // The coin popup is checked at y between 4.4 and 4.7 one second after the last build, and
        // it is gone 1.2 seconds later.
        Assert.Matches(@"Coin Coin: pos=\(0,4\.[4-7]\d*\)", o);
        Assert.Contains("no object Coin", o);
        Assert.Matches(@"EffectSprite/0 Icon: pos=\(0,0\) scale=\(0\.\d+,0\.\d+\) image=delete", o);
        Assert.Contains("EffectHand EffectHand: pos=(0,0) image=none color=(1,0,0)", o);
        // Sounds are collected only after the last popup, and only the first play of each is kept,
        // so the list is in the order first heard while revisiting the barns.
        var sounds = After(o, "Coin/3 Sign").Split('\n').Where(l => l.StartsWith("Sound: ")).Select(l => l.Trim()).Distinct();
        Assert.Equal(new[] { "Sound: chicken", "Sound: click2", "Sound: cow", "Sound: pig", "Sound: cuu", "Sound: de" }, sounds);
    }
}
