/*
 * Unit tests drive the host's menu scene through SendMessage, as Program does, and check what
 * LevelUnlock shows on screen and saves. Each test starts from StartMenu, which wipes PlayerPrefs,
 * saves the given ints and runs Awake, Start and one Update. It then presses buttons through
 * Press, with an Update after each, or sends single messages where a test checks state before the
 * next frame. PlayerPrefs is static and kept in one file, and Printed swaps the process-wide
 * console, so the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share PlayerPrefs and the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    // The host's scene on these saved values, after Awake, Start and a first frame.
    static LevelUnlock StartMenu(params (string key, int value)[] saved)
    {
        // DeleteAll clears and rewrites the file, so an earlier test's values do not leak in, and
        // every key not given here reads as GetInt's default 0.
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in saved)
        {
            PlayerPrefs.SetInt(key, value);
        }
        // Each call builds new objects, so one test's scene shares nothing with another's except
        // saved values.
        var menu = Program.BuildScene();
        menu.gameObject.SendMessage("Awake");
        menu.gameObject.SendMessage("Start");
        // This matches what Program.Main runs before its first draw.
        menu.gameObject.SendMessage("Update");
        return menu;
    }

    // Presses each button, a frame after each.
    static void Press(LevelUnlock menu, params string[] buttons)
    {
        foreach (var button in buttons)
        {
            // No argument is sent, so a method that takes a parameter would get null.
            menu.gameObject.SendMessage(button);
            menu.gameObject.SendMessage("Update");
        }
    }

    static string Printed(Action action)
    {
        var console = Console.Out;
        var printed = new StringWriter();
        // Everything written while the action runs is captured, such as the stub's "Sound played:
        // " line, and finally restores the console even when the action throws.
        Console.SetOut(printed);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    static bool[] Shown(GameObject[] objects) => objects.Select(item => item.activeInHierarchy).ToArray();

    /// <summary>
    /// Indices of the interactable level buttons; for example, four open levels give 0, 1, 2, 3.
    /// </summary>
    static int[] Interactable(LevelUnlock menu) =>
        Enumerable.Range(0, 16).Where(i => menu.LevelBtns[i].interactable).ToArray();

    static void AssertCoinLabels(LevelUnlock menu, string coins) =>
        Assert.All(menu.coinsText, label => Assert.Equal(coins, label.text));

    [Fact]
    public void MenuStartShowsCoinsPricesFirstStageAndCarZero()
    {
        // The first test saves only Coins, so every other key reads as 0.
        var menu = StartMenu(("Coins", 30000));

        AssertCoinLabels(menu, "30000");
        Assert.Equal(new[] { "20000", "10000", "5000", "10000", "20000", "10000" },
            menu.coinsTextUnlock.Select(label => label.text));
        Assert.False(menu.StagesUnlocked[0].gameObject.activeInHierarchy);
        Assert.True(menu.UnLockedStages[0].GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(menu.UnLockedStages[1].GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.Equal(new[] { true, false, false }, Shown(menu.carSelection));
        Assert.True(menu.startButton.gameObject.activeInHierarchy);
        Assert.False(menu.backCars.gameObject.activeInHierarchy);
        Assert.True(menu.BgMusic.activeInHierarchy);
        Assert.False(menu.LevelSelectionPalen.activeInHierarchy);
        Assert.Equal(new[] { true, false }, Shown(menu.StagesSelection));
        Assert.True(menu.nextLevel.gameObject.activeInHierarchy);
        Assert.False(menu.backLevel.gameObject.activeInHierarchy);
        // An exact float comparison, so the script must set this very value.
        Assert.Equal(0.58f, menu.scrolbar.value);
    }

    [Fact]
    public void MusicOffKeepsBgMusicOffAndLevelOpenOpensTheLevelPanelOnce()
    {
        var menu = StartMenu(("Music", 1), ("LevelOpen", 1));

        Assert.False(menu.BgMusic.activeInHierarchy);
        Assert.True(menu.LevelSelectionPalen.activeInHierarchy);
        // LevelOpen is expected to be reset to 0 once used, so the second scene below, given Start
        // alone and no Awake, keeps the panel hidden.
        Assert.Equal(0, PlayerPrefs.GetInt("LevelOpen"));
        menu = Program.BuildScene();
        menu.gameObject.SendMessage("Start");
        Assert.False(menu.LevelSelectionPalen.activeInHierarchy);
    }

    [Fact]
    public void LevelGridFollowsEachStagesCounter()
    {
        // 10000 coins is exactly the winter price that the purchase test shows, from 30000 down to
        // 20000, so UnlockWinter below succeeds.
        var menu = StartMenu(("Counter", 3), ("Coins", 10000), ("Counter2", 3));
        menu.gameObject.SendMessage("StageNum", 1);
        menu.gameObject.SendMessage("Update");
        Assert.Equal(new[] { 0, 1, 2, 3 }, Interactable(menu));
        // Of the first stage's 16 level buttons, the test expects the Lock image enabled only on
        // button 3 and UnLock images on buttons 4 to 15.
        Assert.Equal(new[] { 3 }, Enumerable.Range(0, 16).Where(i => menu.Lock[i].enabled));
        Assert.Equal(Enumerable.Range(4, 12), Enumerable.Range(0, 16).Where(i => menu.UnLock[i].enabled));

        Press(menu, "UnlockWinter");
        menu.gameObject.SendMessage("StageNum", 2);
        menu.gameObject.SendMessage("Update");
        // After buying winter, which saves Counter1 as 1 in the purchase test, stage 2 shows only
        // level 0 open.
        Assert.Equal(new[] { 0 }, Interactable(menu));

        menu.gameObject.SendMessage("StageNum", 3);
        menu.gameObject.SendMessage("Update");
        Assert.Equal(new[] { 0, 1, 2 }, Interactable(menu));
        Assert.Equal(Enumerable.Range(3, 13), Enumerable.Range(0, 16).Where(i => menu.UnLock[i].enabled));
    }

    [Fact]
    public void ChoosingALevelSavesItUnderTheChosenStagesKey()
    {
        var menu = StartMenu();
        Press(menu, "ButtonLevel3");
        // Before any stage is selected, choosing a level saves none of the three keys, so their
        // sum stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Level") + PlayerPrefs.GetInt("Level1") + PlayerPrefs.GetInt("Level2"));

        Press(menu, "SelectedUnlockedStagesHill", "ButtonLevel16");
        Press(menu, "SelectedUnlockedStageDesert", "ButtonLevel2");
        Press(menu, "SelectedUnlockedStageWinter", "ButtonLevel5");
        // Hill saves to Level, desert to Level1 and winter to Level2.
        Assert.Equal(16, PlayerPrefs.GetInt("Level"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
        Assert.Equal(5, PlayerPrefs.GetInt("Level2"));
    }

    [Fact]
    public void BuyingAStageChargesItsPriceAndUnlocksItsButton()
    {
        var menu = StartMenu(("Coins", 30000));
        Press(menu, "UnlockWinter");
        Assert.Equal(20000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Counter1"));
        Assert.False(menu.StagesUnlocked[1].gameObject.activeInHierarchy);
        Assert.True(menu.UnLockedStages[1].GetComponent<UnityEngine.UI.Button>().interactable);
        AssertCoinLabels(menu, "20000");

        Press(menu, "UnlockDesert");
        // Desert costs 20000, which takes the remaining 20000 to 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Counter2"));
        Assert.False(menu.StagesUnlocked[2].gameObject.activeInHierarchy);
        Assert.True(menu.UnLockedStages[2].GetComponent<UnityEngine.UI.Button>().interactable);
        AssertCoinLabels(menu, "0");
    }

    [Fact]
    public void BuyingACarChargesItsPriceAndUnlocksIt()
    {
        var menu = StartMenu(("Coins", 30000));
        menu.gameObject.SendMessage("UnlockFoxyCar");
        // Foxy costs 5000 (30000 to 25000), and buying it selects it at once, before any frame.
        Assert.Equal((25000, 1, 1), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Car"), PlayerPrefs.GetInt("SelectedCar")));
        Assert.Equal(new[] { false, true, false }, Shown(menu.carSelectionUp));
        menu.gameObject.SendMessage("Update");
        // The lock image over the car is expected to hide only after the next Update frame.
        Assert.False(menu.carUnlock[1].gameObject.activeInHierarchy);
        AssertCoinLabels(menu, "25000");

        menu.gameObject.SendMessage("UnlockTarck");
        // Track costs 10000 (25000 to 15000) and saves UnlockCarImage as 1.
        Assert.Equal((15000, 2, 2), (PlayerPrefs.GetInt("Coins"), PlayerPrefs.GetInt("Car"), PlayerPrefs.GetInt("SelectedCar")));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockCarImage"));
        Assert.Equal(new[] { false, false, true }, Shown(menu.carSelectionUp));
        menu.gameObject.SendMessage("Update");
        Assert.False(menu.carUnlock[2].gameObject.activeInHierarchy);
        AssertCoinLabels(menu, "15000");
    }

    [Fact]
    public void BuyingWithTooFewCoinsChangesNothing()
    {
        // One coin short of the 20000 desert price.
        var menu = StartMenu(("Coins", 19999));
        Press(menu, "UnlockDesert");
        Assert.Equal(19999, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Counter2"));
        Assert.True(menu.StagesUnlocked[2].gameObject.activeInHierarchy);
        AssertCoinLabels(menu, "19999");
    }

    [Fact]
    public void BrowsingCarsShowsEachCarAndSavesTheOneOnScreen()
    {
        // 5000 coins is exactly Foxy's price, so the purchase after browsing succeeds.
        var menu = StartMenu(("Coins", 5000));
        Press(menu, "Nextcarr");
        Assert.Equal(new[] { false, true, false }, Shown(menu.carSelection));
        Assert.False(menu.upGrade.interactable);
        Assert.False(menu.startButton.gameObject.activeInHierarchy);
        Assert.True(menu.backCars.gameObject.activeInHierarchy);
        // On a locked car, only SelectedCar follows the screen, and Car keeps the last usable car.
        Assert.Equal((0, 1), (PlayerPrefs.GetInt("Car"), PlayerPrefs.GetInt("SelectedCar")));

        Press(menu, "UnlockFoxyCar");
        Assert.True(menu.startButton.gameObject.activeInHierarchy);
        Assert.True(menu.upGrade.interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("Car"));

        Press(menu, "Nextcarr");
        Assert.Equal(new[] { false, false, true }, Shown(menu.carSelection));
        // The next button is expected to hide on the last of the three cars.
        Assert.False(menu.nextCars.gameObject.activeInHierarchy);
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("Car"), PlayerPrefs.GetInt("SelectedCar")));

        Press(menu, "BackCarr");
        Assert.Equal(new[] { false, true, false }, Shown(menu.carSelection));
        Assert.True(menu.nextCars.gameObject.activeInHierarchy);

        Press(menu, "BackCarr");
        Assert.Equal(new[] { true, false, false }, Shown(menu.carSelection));
        Assert.False(menu.backCars.gameObject.activeInHierarchy);
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Car"), PlayerPrefs.GetInt("SelectedCar")));

        // Back from a bought track car to a locked Foxy car disables upgrade and start again.
        PlayerPrefs.SetInt("UnlockCarImages", 0);
        // These flags are set directly so that the track car counts as bought and Foxy as locked.
        PlayerPrefs.SetInt("UnlockCarImage", 1);
        Press(menu, "Nextcarr", "Nextcarr", "BackCarr");
        Assert.Equal(new[] { false, true, false }, Shown(menu.carSelection));
        Assert.False(menu.upGrade.interactable);
        Assert.False(menu.startButton.gameObject.activeInHierarchy);
    }

    [Fact]
    public void ChoosingACarSavesItUntilTheNextFrameDerivesItFromTheScreen()
    {
        var menu = StartMenu();
        // Each choice saves Car before any frame.
        menu.gameObject.SendMessage("MosterCar");
        Assert.Equal(2, PlayerPrefs.GetInt("Car"));
        menu.gameObject.SendMessage("RadCar");
        Assert.Equal(0, PlayerPrefs.GetInt("Car"));
        menu.gameObject.SendMessage("FoxyCar");
        Assert.Equal(1, PlayerPrefs.GetInt("Car"));
        menu.gameObject.SendMessage("Update");
        // The next frame sets Car from the car on screen, which is still car 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Car"));
    }

    [Fact]
    public void LevelPagesSwitchAndBackDoesNothingBeforeNext()
    {
        var menu = StartMenu();
        (bool, bool, bool, bool) Pages() => (menu.levelSelectionPalen[0].activeInHierarchy,
            menu.levelSelectionPalen[1].activeInHierarchy, menu.nextLevel.gameObject.activeInHierarchy,
            menu.backLevel.gameObject.activeInHierarchy);
        Press(menu, "BackLevelCheck");
        // Back on the first page leaves both panels as built, since nothing has hidden either yet.
        Assert.Equal((true, true, true, false), Pages());
        Press(menu, "NextLevelCheck");
        Assert.Equal((false, true, false, true), Pages());
        Press(menu, "BackLevelCheck");
        Assert.Equal((true, false, true, false), Pages());
    }

    [Fact]
    public void StagePagesSwitchAndMoveTheScrollbar()
    {
        var menu = StartMenu();
        (bool, bool, bool, bool, float) Pages() => (menu.StagesSelection[0].activeInHierarchy,
            menu.StagesSelection[1].activeInHierarchy, menu.nextAndBack[0].gameObject.activeInHierarchy,
            menu.nextAndBack[1].gameObject.activeInHierarchy, menu.scrolbar.value);
        Press(menu, "NextStagesss");
        Assert.Equal((false, true, false, true, 0.58f), Pages());
        // Two presses with a frame after each, after which the scrollbar is expected at 0.810999.
        Press(menu, "BackStage", "Names");
        Assert.Equal((false, true, false, true, 0.810999f), Pages());
        Press(menu, "BackStage");
        Assert.Equal((true, false, true, false, 0.58f), Pages());
    }

    [Fact]
    public void ButtonSoundPlaysOnlyWhileSoundIsOn()
    {
        var menu = StartMenu();
        Assert.Contains("buttonSound", Printed(() => menu.gameObject.SendMessage("ButtonsSound")));
        menu = StartMenu(("Sound", 1));
        // With Sound saved as 1, the button sound is not played.
        Assert.DoesNotContain("buttonSound", Printed(() => menu.gameObject.SendMessage("ButtonsSound")));
    }

    [Fact]
    public void ExitQuitsTheApplication()
    {
        var menu = StartMenu();
        var quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed again because Application.quitting is static and would outlive
        // this test.
        Application.quitting += onQuit;
        menu.gameObject.SendMessage("Exit");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void LinksOpenTheirAddressesAndAdButtonsShowAds()
    {
        var menu = StartMenu();
        var printed = Printed(() =>
        {
            foreach (var button in new[] { "RateUs", "MoreGames", "Privacy", "ExitNoAdd", "BackButtonAds" })
            {
                menu.gameObject.SendMessage(button);
            }
        });
        Assert.Contains("store/apps/details?id=com.example.games.hill.climb.stunt.racing.adventure", printed);
        Assert.Contains("store/apps/developer?id=Example+Studio", printed);
        Assert.Contains("https://privacy.example/policy", printed);
        // Split gives one piece more than there are matches, so this counts one ad for each of the
        // two ad buttons.
        Assert.Equal(2, printed.Split("Advertisement shown").Length - 1);
    }
}
