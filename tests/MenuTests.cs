/*
 * Checks the main menu in scene 0: switching panels, mute, rating and quitting, buying helicopters
 * with saved coins, and paging through and loading levels. Each fact seeds PlayerPrefs first and
 * opens the menu with Menu. Menu runs one frame beyond Load, since the loading frame ends before
 * any Start. The facts then call the button handlers directly and read the panels and saved
 * values.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    MainMenuManager Menu()
    {
        Load(0);
        Engine.Frame();
        return GameObject.Find("Canvas").GetComponent<MainMenuManager>();
    }

    [Fact]
    public void MainMenuSwitchesPanelsMutesQuitsAndRates()
    {
        // Time left slowed as if by a pause is expected to be put back to 1 by the menu.
        Time.timeScale = 0.001f;
        var menu = Menu();
        Assert.Equal(1, Time.timeScale);
        Assert.True(menu.MainManuPanel.activeSelf);
        // Each panel call shows its own panel and hides the one shown before it.
        menu.HeliSelection();
        Assert.True(menu.HeliSelectionPanel.activeSelf);
        Assert.False(menu.MainManuPanel.activeSelf);
        menu.LevelSelection();
        Assert.True(menu.LevelSelectionPanel.activeSelf);
        Assert.False(menu.HeliSelectionPanel.activeSelf);
        menu.Loading();
        Assert.True(menu.LoadingPanel.activeSelf);
        Assert.False(menu.LevelSelectionPanel.activeSelf);
        // Mute toggles the listener volume between 0 and 1.
        menu.Mute();
        Assert.Equal(0, AudioListener.volume);
        menu.Mute();
        Assert.Equal(1, AudioListener.volume);
        // RateUs builds a store link from Application.identifier and hands it to OpenURL.
        Application.identifier = "com.example.rescue";
        menu.RateUs();
        Assert.Equal("market://details?id=com.example.rescue", Application.openedURL);
        menu.Exit();
        Assert.True(Application.quitRequested);
    }

    HeliSelection Helis(MainMenuManager menu)
    {
        // A frame after opening the panel lets HeliSelection start and read the saved Coins and
        // AtiveHeliIndex.
        menu.HeliSelection();
        Engine.Frame();
        return menu.HeliSelectionPanel.GetComponent<HeliSelection>();
    }

    [Fact]
    public void HeliSelectionPagesLocksAndBuys()
    {
        PlayerPrefs.SetInt("Coins", 1200);
        PlayerPrefs.SetInt("AtiveHeliIndex", 1);
        var helis = Helis(Menu());
        Assert.Equal("1200", helis.CashText.text);
        // HeliCopters is indexed by helicopter number, while UnlockButtons is indexed by number
        // minus one: helicopter 1 uses UnlockButtons[0].
        Assert.True(helis.HeliCopters[1].activeSelf);
        Assert.False(helis.HeliCopters[0].activeSelf);
        Assert.True(helis.LockButton.activeSelf);
        Assert.True(helis.UnlockButtons[0].activeSelf);

        // Unlocking helicopter 1 costs 500, so 1200 becomes 700, UnLockHeliIndex becomes 1 and the
        // accept button replaces the lock.
        helis.UnLockHeli(1);
        Assert.Equal(700, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockHeliIndex"));
        Assert.Equal("700", helis.CashText.text);
        Assert.True(helis.AcceptButton.activeSelf);
        Assert.False(helis.LockButton.activeSelf);
        Assert.False(helis.UnlockButtons[0].activeSelf);

        helis.ActiveHelicopterInc();
        Assert.Equal(2, PlayerPrefs.GetInt("AtiveHeliIndex"));
        Assert.True(helis.LockButton.activeSelf);
        Assert.True(helis.UnlockButtons[1].activeSelf);
        // Helicopter 2 costs 1000, more than the 700 left, so this purchase is refused and neither
        // the coins nor UnLockHeliIndex change.
        helis.UnLockHeli(2);
        Assert.Equal(700, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnLockHeliIndex"));

        // Stepping on to helicopter 4, the last, hides Incrementor and keeps Decrementor.
        helis.ActiveHelicopterInc();
        helis.ActiveHelicopterInc();
        Engine.Frame();
        Assert.True(helis.HeliCopters[4].activeSelf);
        Assert.False(helis.Incrementor.activeSelf);
        Assert.True(helis.Decrementor.activeSelf);
        helis.ActiveHelicopterDec();
        Assert.Equal(3, PlayerPrefs.GetInt("AtiveHeliIndex"));
    }

    [Fact]
    public void HeliPricesAre500To5000()
    {
        PlayerPrefs.SetInt("Coins", 8499);
        var helis = Helis(Menu());
        // These are the coins left after each purchase from 8499. Helicopters 1 to 3 cost 500,
        // 1000 and 2000. Helicopter 4 is refused with 4999 in hand, so it costs more than that,
        // and UnLockHeliIndex stops at 3.
        int[] left = { 7999, 6999, 4999, 4999 };
        for (int n = 1; n <= 4; n++)
        {
            helis.UnLockHeli(n);
            Assert.Equal(left[n - 1], PlayerPrefs.GetInt("Coins"));
        }
        Assert.Equal(3, PlayerPrefs.GetInt("UnLockHeliIndex"));
    }

    [Fact]
    public void LevelSelectorLocksPagesAndLoadsTheLevelIntoEnvironment()
    {
        // LevelLocation1 = 2 opens levels up to 2: button 1 is clickable with its label shown, and
        // button 2 is not clickable and finds no Text under it.
        PlayerPrefs.SetInt("LevelLocation1", 2);
        var menu = Menu();
        menu.LevelSelection();
        Engine.Frame();
        var levels = menu.LevelSelectionPanel.GetComponent<LevelSelector>();
        Assert.True(levels.levelButtons[1].interactable);
        Assert.True(levels.levelButtons[1].GetComponentInChildren<Text>().gameObject.activeSelf);
        Assert.False(levels.levelButtons[2].interactable);
        Assert.Null(levels.levelButtons[2].GetComponentInChildren<Text>());

        // Paging shows one level group at a time. Left appears once off the first page, and Right
        // is hidden on the last page, which here is group 2.
        levels.ActiveGroupInc();
        Assert.True(levels.LevelGruops[1].activeSelf);
        Assert.False(levels.LevelGruops[0].activeSelf);
        Assert.True(levels.Left.activeSelf);
        levels.ActiveGroupInc();
        Assert.False(levels.Right.activeSelf);
        levels.ActiveGroupDec();
        Assert.True(levels.LevelGruops[1].activeSelf);
        Assert.True(levels.Right.activeSelf);

        // LoadLevel shows the loading panel, saves LevelIndex 1 and loads Environment, where the
        // level's GameManager and LandingZone appear.
        levels.LoadLevel(1);
        Assert.True(levels.LoadingPanel.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelIndex"));
        Engine.Run(0.1f);
        Assert.Equal(Scenes.EnvironmentIndex, Application.loadedLevel);
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.NotNull(GameObject.Find("LandingZone"));
    }

    [Fact]
    public void LoadLevelDoesNothingInSceneZero()
    {
        Menu();
        // A LoadLevel placed in scene 0 adds no level content, so no LandingZone appears.
        Scenes.Add<LoadLevel>("LevelLoader");
        Engine.Run(0.1f);
        Assert.Null(GameObject.Find("LandingZone"));
    }
}
