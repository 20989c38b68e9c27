/*
 * Calls the menu, shop and ad scripts' public methods directly, as UI buttons would. Each test
 * builds the canvases, maps and characters those scripts point at. Hidden gives inactive objects,
 * so a test can see which ones a call turns on. Every scene change is followed by Engine.Frame
 * before the active scene is read. Time.timeScale, PlayerPrefs, banner state and the static
 * Buttons.restart are read back as the effects that outlast a call.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Menus, shop, character choice and ads, called as the UI's buttons call them.
/// </summary>
public class MenuJobsTests : GameTest
{
    static GameObject Hidden(string name)
    {
        // Starts inactive, so activeSelf is false until a call under test turns it on.
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    [Fact]
    public void SplashLoadsItsLevelAfterTwoSeconds()
    {
        // Menu is the first scene Engine.Reset gets in the base class. The load to "SL" has not
        // happened at 1.9 s and has by 2.1 s.
        new GameObject("Splash").AddComponent<SplashImage>().loadLevel = "SL";
        Engine.Run(1.9f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal("SL", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MenuButtonsOpenCanvasesAndLoadScenes()
    {
        Buttons buttons = new GameObject("Buttons").AddComponent<Buttons>();
        buttons.canvasMenu = new GameObject("Menu");
        buttons.canvasShop = Hidden("Shop");
        buttons.canvasOption = Hidden("Options");
        buttons.scene = "SL";
        // Shop shows its canvas, hides the menu and stops game time.
        buttons.Shop();
        Assert.True(buttons.canvasShop.activeSelf);
        Assert.False(buttons.canvasMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // The menu is turned back on by hand so that Option's hiding of it can be seen.
        buttons.canvasMenu.SetActive(true);
        buttons.Option();
        Assert.True(buttons.canvasOption.activeSelf);
        Assert.False(buttons.canvasMenu.activeSelf);

        // Coins are set before Restart. Restart sets the static flag, goes to Menu and destroys
        // the player, but saves no "coins" key: the -1 default comes back.
        level.purse.coins = 9;
        buttons.Restart();
        Engine.Frame();
        Assert.True(Buttons.restart);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.False(player);
        Assert.Equal(-1, PlayerPrefs.GetInt("coins", -1));
        // LoadScene goes to Level1 even though scene is "SL", and it clears Buttons.restart. Play
        // uses scene and sets time back to 1.
        buttons.LoadScene();
        Engine.Frame();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.False(Buttons.restart);
        Time.timeScale = 0;
        buttons.Play();
        Engine.Frame();
        Assert.Equal("SL", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        buttons.scene = "Menu";
        // With scene "Menu", LoadScene2 lands on build index 0, the first scene in the Reset list.
        buttons.LoadScene2();
        Engine.Frame();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void MapPickerShowsOneMapAndItsArrow()
    {
        // Map1 and Next start shown, and Map2 and Previous start hidden. ButtonNext swaps all
        // four, and ButtonPrevious swaps them back.
        ButtonsMaps maps = new GameObject("Maps").AddComponent<ButtonsMaps>();
        maps.Map1 = new GameObject("Map1");
        maps.Next = new GameObject("Next");
        maps.Map2 = Hidden("Map2");
        maps.Previous = Hidden("Previous");
        maps.ButtonNext();
        Assert.Equal(new[] { false, false, true, true }, new[] { maps.Map1.activeSelf, maps.Next.activeSelf, maps.Map2.activeSelf, maps.Previous.activeSelf });
        maps.ButtonPrevious();
        Assert.Equal(new[] { true, true, false, false }, new[] { maps.Map1.activeSelf, maps.Next.activeSelf, maps.Map2.activeSelf, maps.Previous.activeSelf });
    }

    [Fact]
    public void BannerShowsAndHidesAndPauseStopsTime()
    {
        new GameObject("Show").AddComponent<ShowBanner>().Show();
        // Advertisement.Banner.showing holds the shown placement's name while a banner is up, and
        // is null once it is hidden.
        Assert.Equal("banner", Advertisement.Banner.showing);
        new GameObject("Hide").AddComponent<HideBanner>().Hide();
        Assert.Null(Advertisement.Banner.showing);

        ButtonPause pause = new GameObject("Pause").AddComponent<ButtonPause>();
        pause.pauseMenu = Hidden("PauseMenu");
        pause.Pause();
        Assert.True(pause.pauseMenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        // A banner is requested between the two calls, so the check after ClosePause shows that no
        // banner is left showing.
        AdManager.instance.RequestBanner();
        pause.ClosePause();
        Assert.Null(Advertisement.Banner.showing);
        Assert.False(pause.pauseMenu.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    static GameObject[] Players(Component holder, GameObject parent)
    {
        // Builds eight hidden objects named player00 to player07, each optionally parented.
        // Reflection stores each one in the holder's public field of the same name, so the
        // holder's type must declare all eight fields; otherwise GetField returns null and
        // SetValue throws.
        var players = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            players[i] = Hidden("player0" + i);
            players[i].transform.parent = parent?.transform;
            holder.GetType().GetField("player0" + i).SetValue(holder, players[i]);
        }
        return players;
    }

    [Fact]
    public void ChosenCharacterSurvivesTheLoadAndTurnsOnInSL()
    {
        // The holder is tagged "Datos" and built inactive. It is turned on only after its eight
        // character fields are filled.
        GameObject holder = Hidden("Datos");
        holder.tag = "Datos";
        GameObject[] chosen = Players(holder.AddComponent<Datos>(), holder);
        holder.SetActive(true);
        CharacterSelect select = new GameObject("Select").AddComponent<CharacterSelect>();
        Engine.Frame();
        GameObject[] inSL = null;
        // On the scene load, the handler builds a Control with its own eight characters, the way
        // the SL scene holds them. It is added before Select03 triggers the load.
        SceneManager.sceneLoaded += scene =>
        {
            GameObject control = Hidden("Control");
            inSL = Players(control.AddComponent<Control>(), null);
            control.SetActive(true);
        };
        select.Select03();
        // The first and last active index are both 3, so Select03 turns on exactly one character,
        // the fourth.
        Assert.Equal(3, System.Array.FindIndex(chosen, p => p.activeSelf));
        Assert.Equal(3, System.Array.FindLastIndex(chosen, p => p.activeSelf));
        Engine.Frame();
        Assert.Equal("SL", SceneManager.GetActiveScene().name);
        Assert.True(holder);
        // The holder survives the load, and Control turns on the same index in the new scene.
        Assert.Equal(3, System.Array.FindIndex(inSL, p => p.activeSelf));
        Assert.Equal(3, System.Array.FindLastIndex(inSL, p => p.activeSelf));
        // A second Datos object is destroyed within a frame while the first one stays, so only one
        // holder is kept.
        GameObject copy = new GameObject("Datos");
        copy.AddComponent<Datos>();
        Engine.Frame();
        Assert.False(copy);
        Assert.True(holder);
    }

    [Fact]
    public void CharactersUnlockAtTheirPricesOnlyWithEnoughCoins()
    {
        BuyPlayer shop = new GameObject("Shop").AddComponent<BuyPlayer>();
        for (int i = 1; i <= 7; i++)
        {
            // Candado01 to Candado07 name the PlayerPrefs keys P1 to P7 that each purchase sets.
            typeof(BuyPlayer).GetField("Candado0" + i).SetValue(shop, "P" + i);
        }
        Engine.Frame();
        // Buying all seven in order with 8799 coins leaves 3499, with P6 bought and P7 not. The
        // first six therefore cost 8799 - 3499 = 5300 together. One more coin makes 3500, which
        // BuyPlayer07 spends down to 0.
        level.purse.coins = 8799;
        for (int i = 1; i <= 7; i++)
        {
            typeof(BuyPlayer).GetMethod("BuyPlayer0" + i).Invoke(shop, null);
        }
        Assert.Equal(3499, level.purse.coins);
        Assert.Equal(1, PlayerPrefs.GetInt("P6"));
        Assert.Equal(0, PlayerPrefs.GetInt("P7"));
        level.purse.coins++;
        shop.BuyPlayer07();
        Assert.Equal(0, level.purse.coins);
        Assert.Equal(1, PlayerPrefs.GetInt("P7"));
    }

    [Fact]
    public void ShopSellsAmmoHealthMagnetAndDoubleCoins()
    {
        Buy buy = new GameObject("Buy").AddComponent<Buy>();
        Engine.Frame();
        level.purse.coins = 120;
        // Starting at 120 coins, ammo goes to 20. Two health buys from 4 stop at 5, and coins then
        // stand at 60.
        buy.BuyAmmo();
        Assert.Equal(20, level.manager.ammo);
        level.manager.HPP = 4;
        buy.BuyHealth();
        buy.BuyHealth();
        Assert.Equal(5, level.manager.HPP);
        Assert.Equal(60, level.purse.coins);
        // Magnets take coins from 60 to 10.
        buy.BuyMagnet();
        buy.BuyMagnet();
        Assert.True(level.purse.coinMag);
        Assert.Equal(10, level.purse.coins);
        // With 10 coins double coins is refused. From 100, two calls leave 50 and the flag on.
        buy.BuyDoubleCoins();
        Assert.False(level.manager.DoubleCoin);
        level.purse.coins = 100;
        buy.BuyDoubleCoins();
        buy.BuyDoubleCoins();
        Assert.True(level.manager.DoubleCoin);
        Assert.Equal(50, level.purse.coins);
    }

    [Fact]
    public void LevelEndShowsTheWinOrFinalMenuAndStopsTime()
    {
        GameObject goal = Make("Goal", "Untagged", 1, 0.5f);
        goal.AddComponent<AudioSource>();
        LevelComplete complete = goal.AddComponent<LevelComplete>();
        complete.can = "Level2";
        complete.canvasWin = Hidden("Win");
        // The touch plays the goal's sound, saves the "Level2" key as 0 (a -1 would mean it was
        // unset), shows the win canvas and stops time.
        Engine.Trigger(player, goal);
        Assert.True(goal.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2", -1));
        Assert.True(complete.canvasWin.activeSelf);
        Assert.Equal(0f, Time.timeScale);

        // Time is set back by hand so that ButtonFinal's own stop can be seen.
        Time.timeScale = 1;
        GameObject end = Make("End", "Untagged", 1, 0.5f);
        ButtonFinal final = end.AddComponent<ButtonFinal>();
        final.finalmenu = Hidden("Final");
        Engine.Trigger(player, end);
        Assert.True(final.finalmenu.activeSelf);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void VolumeReachesTheListenerNextFrame()
    {
        // The listener's volume is read after a frame, not right after SetVolume.
        new GameObject("Audio").AddComponent<MasterAudio>().SetVolume(0.3f);
        Engine.Frame();
        Assert.Equal(0.3f, AudioListener.volume);
    }
}
