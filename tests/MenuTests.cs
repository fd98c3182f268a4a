/*
 * Tests the main menu, the story panels and the demo flow, building each in its own scene with the
 * helpers from Game. Tests call the button methods directly or tap keys. They follow the result
 * through Scene and the saved PlayerPrefs keys, advancing time where a load is delayed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    Buttons Menu()
    {
        Host.Open("Menu");
        Buttons buttons = Add<Buttons>(Make("Buttons"));
        buttons.loadScreen = Make("Load Screen");
        // The load screen starts hidden so a test can see a button turn it on.
        buttons.loadScreen.SetActive(false);
        Host.Frame();
        return buttons;
    }

    [Fact]
    public void Job1_MainMenu_NewGameWipesTheSavesAndOpensPart1ASecondLater()
    {
        PlayerPrefs.SetInt("ScorePlayer", 300);
        Buttons buttons = Menu();

        // NewGame deletes the saves at once but opens Part 1 only after about a second: Menu at
        // 0.9 s, Part 1 by 1.1 s, with NewGame stored as 1.
        buttons.NewGame();
        Assert.False(PlayerPrefs.HasKey("ScorePlayer"));
        Run(0.9f);
        Assert.Equal("Menu", Scene);
        Run(0.2f);
        Assert.Equal("Part 1", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("NewGame"));

        Menu().ExitGame();
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void MainMenu_ContinueOpensTheLastSelectorWorld1WithNoneAndActsAsNewGameWithoutASave()
    {
        // With the NewGame flag and a saved selector, Continue shows the load screen and opens
        // that selector on the next frame.
        PlayerPrefs.SetInt("NewGame", 1);
        PlayerPrefs.SetString("LastLevelPlayed", "World 3 - Level Selector");
        Buttons buttons = Menu();
        buttons.Continue();
        Assert.True(buttons.loadScreen.activeSelf);
        Host.Frame();
        Assert.Equal("World 3 - Level Selector", Scene);

        // With no saved selector, Continue falls back to the World 1 selector.
        PlayerPrefs.DeleteKey("LastLevelPlayed");
        Menu().Continue();
        Host.Frame();
        Assert.Equal("World 1 - Level Selector", Scene);

        // Without the NewGame flag, Continue acts as NewGame: it wipes LastLevelPlayed and opens
        // Part 1 after about a second.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("LastLevelPlayed", "World 3 - Level Selector");
        Menu().Continue();
        Assert.False(PlayerPrefs.HasKey("LastLevelPlayed"));
        Run(1.1f);
        Assert.Equal("Part 1", Scene);
    }

    [Fact]
    public void Job2_Story_EStepsThroughThePanelsThenTheSelectorOpens()
    {
        Host.Open("Part 1");
        Player hero = Hero();
        History history = Add<History>(Make("History"));
        history.loadScreen = Make("Load Screen");
        GameObject first = Make("Panel 1"), last = Make("Panel 2");
        last.SetActive(false);
        HistoryPanelBtn firstButton = Add<HistoryPanelBtn>(first), lastButton = Add<HistoryPanelBtn>(last);
        firstButton.next = last;
        firstButton.player = lastButton.player = hero;
        // last marks the final panel, and its next points to itself.
        lastButton.last = true;
        lastButton.next = last;
        Host.Frame();
        Assert.False(hero.move);
        // Opening the story sets 1920x1080, quality level 5 and 60 fps, and freezes the hero.
        Assert.Equal((1920, 1080, 5, 60), (Screen.width, Screen.height, QualitySettings.GetQualityLevel(), Application.targetFrameRate));

        Tap(KeyCode.E);
        Assert.False(first.activeSelf);
        Assert.True(last.activeSelf);
        Host.Frame();
        Tap(KeyCode.E);
        // E on the last panel hides it, lets the hero move and stores HistoryID 1.
        Assert.True(hero.move);
        Assert.False(last.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("HistoryID"));

        // Part 1 with the story seen goes straight to the selector.
        Host.Open("Part 1");
        Add<History>(Make("History")).loadScreen = Make("Load Screen");
        Host.Frame();
        Assert.Equal("World 1 - Level Selector", Scene);

        // Part 6 saves the story seen, and E opens the selector 5 s later.
        PlayerPrefs.DeleteAll();
        Host.Open("Part 6");
        Add<History>(Make("History"));
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("HistoryID"));
        Tap(KeyCode.E);
        Run(4.9f);
        Assert.Equal("Part 6", Scene);
        Run(0.2f);
        Assert.Equal("World 1 - Level Selector", Scene);
    }

    ChangeLevelsDemo Demo(string scene, string next = null)
    {
        Host.Open(scene);
        ChangeLevelsDemo demo = Add<ChangeLevelsDemo>(Make("Demo"));
        demo.levelLoad = next;
        demo.winScreen = Make("Win Screen");
        demo.winScreen.SetActive(false);
        // Only the Menu Demo scene has a play label to wire up.
        if (scene == "Menu Demo") demo.playText = Add<Text>(Make("Play"));
        Host.Frame();
        return demo;
    }

    [Fact]
    public void Job3_DemoFlow_PlayOpensTheLevelWhoseEndShowsTheWinScreenAndLoadsTheNext()
    {
        ChangeLevelsDemo menu = Demo("Menu Demo");
        Assert.Equal("Play", menu.playText.text);
        // With no demo save the label reads Play, and StartGameDemo opens the given world on the
        // next frame.
        menu.StartGameDemo("Demo World 1");
        Host.Frame();
        Assert.Equal("Demo World 1", Scene);

        ChangeLevelsDemo level = Demo("Demo World 1", "Demo World 2");
        Player hero = Hero();
        // The demo object itself is the trigger. Contact shows the win screen and freezes the
        // hero, and about a second later the next world loads.
        Trigger(level.gameObject);
        Host.Frame();
        Assert.True(level.winScreen.activeSelf);
        Assert.False(hero.move);
        Run(1.05f);
        Assert.Equal("Demo World 2", Scene);
    }

    [Fact]
    public void DemoFlow_TheSaveMakesContinueEscapeReturnsAndTheLastWorldClearsIt()
    {
        // Opening Demo World 2 stores it as the demo save. The menu then reads Continue, and the
        // start goes to World 2 instead of the requested World 1.
        Demo("Demo World 2");
        ChangeLevelsDemo menu = Demo("Menu Demo");
        Assert.Equal("Continue", menu.playText.text);
        menu.StartGameDemo("Demo World 1");
        Host.Frame();
        Assert.Equal("Demo World 2", Scene);

        Demo("Demo World 2");
        // Escape in a demo world returns to the demo menu.
        Tap(KeyCode.Escape);
        Assert.Equal("Menu Demo", Scene);

        // Finishing the last demo world removes DemoSaveLevel within two frames.
        ChangeLevelsDemo last = Demo("Demo World 4", "Menu Demo");
        Trigger(last.gameObject);
        Hero();
        Host.Frame();
        Host.Frame();
        Assert.False(PlayerPrefs.HasKey("DemoSaveLevel"));

        last.ExitGame();
        Assert.True(Host.QuitRequested);
    }
}
