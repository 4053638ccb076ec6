/*
 * Covers the cases behind the job tests: a start refused while the toggle is off, builds refused
 * for lack of gold, timers that ran out or kept going while the game was closed, and a harvested
 * plot kept across a reload. Each test builds its state through Game and the player, then checks
 * printed lines and prefs keys.
 */
using Xunit;

// The rules and error paths that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void StartIsRefusedWhileToggleIsOffAndTapsWaitForIt()
    {
        // With the toggle off, the start action leaves the start panel up, the banner is never
        // hidden and the plot tap does nothing.
        using var game = new Game(toggleOn: false);
        var o = game.Started("tap Patch/0/0", "look Patch/0/0", "look StartGame");
        Assert.DoesNotContain("Ad: banner hidden", o);
        Assert.Contains("StartGame/1 Panel", o);
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=hidden", o);
        // A missing toggle key counts the same as "0".
        Assert.Equal("0", game.Get("toggle") ?? "0");
    }

    [Fact]
    public void NotEnoughGoldForBarnOrDecoration()
    {
        using var game = new Game();
        game.Saved(100, 0);
        // With 100 coins, both the 250 barn and the 150 decoration are refused. Each refusal moves
        // the message to the tapped object and plays hetvang once, and the coin stays at 100.
        var o = game.Started("tap Barn/0", "send ShopBreed BuildBarn Chuongga", "look Message", "look Barn/0", "send Message Hide",
            "send UIcontroller Exit", "send ShopPlant PlantDecorate 0", "send ShopPlant SetSize 1", "send ShopPlant SEtPrice 150",
            "tap Patch/0/2", "look Message", "look Patch/0/2", "look GameManager/0");
        Assert.Contains("Message Message: pos=(0,4)", o);
        Assert.Contains("Message/0 Text: pos=(0,4) text=\"not enough gold\"", o);
        Assert.Contains("Barn/0 Barn: pos=(0,4)", o);
        Assert.DoesNotContain("Barn/0/1", o);
        Assert.Contains("Message Message: pos=(2,0)", o);
        Assert.Contains("Patch/0/2 Tile: pos=(2,0) sprite=hidden", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"100\"", o);
        Assert.Equal(2, o.Split("Sound: hetvang").Length - 1);
    }

    [Fact]
    public void CropRipenedWhileTheGameWasClosed()
    {
        using var game = new Game();
        game.Started("tap Patch/0/0", "tap Patch/0/0", "tap Patch/0/0", "send ShopPlant PlantFood ngo");
        // Moving the start back just over five minutes is enough for ngo to load ripe.
        game.StartedAgo("PatchTimeStart0.0", 5 * 60 + 1);
        var o = game.Play("wait 2.5", "look Patch/0/0");
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=ngo[1] a=1", o);
    }

    [Fact]
    public void BarnStillEatingAfterReload()
    {
        using var game = new Game();
        game.Started("tap Barn/0", "send ShopBreed BuildBarn Chuongbo", "send UIcontroller Exit", "tap Barn/0", "send ShopBreed EatAnimal 1");
        game.StartedAgo("BarnTimeStart0", 20);
        // Moved back only 20 seconds, the cow is still eating after reload, and its countdown
        // shows thirty-some seconds.
        var o = game.Started("look Barn/0/2", "tap Barn/0", "wait 1.1", "look DialogTime");
        Assert.Contains("Barn/0/2 Animal: pos=(0,4) sprite=none a=1 anim=Bo:Eat", o);
        Assert.Matches("DialogTime/0 Panel: pos=\\(0,3.5\\) text=\"3\\ds\"", o);
    }

    [Fact]
    public void HarvestedPlotNeedsClearingAfterReload()
    {
        using var game = new Game();
        game.Started("tap Patch/0/0", "tap Patch/0/0", "tap Patch/0/0", "send ShopPlant PlantFood luami");
        game.StartedAgo("PatchTimeStart0.0", 61);
        game.Started("wait 0.5", "tap Patch/0/0");
        // After the harvest, the reload shows the harvested sprite confirnFood[2], not a new crop.
        // One tap clears it, taking 512 to 511, and saves the state as IsNull.
        var o = game.Started("look Patch/0/0", "tap Patch/0/0", "look Patch/0/0", "look GameManager/0");
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=confirnFood[2] a=1", o);
        Assert.Contains("Patch/0/0 Tile: pos=(0,0) sprite=confirnFood[0] a=1", o);
        Assert.Contains("GameManager/0 Coin: pos=(0,0) text=\"511\"", o);
        Assert.Equal("IsNull", game.Get("PatchStateFood0.0"));
    }
}
