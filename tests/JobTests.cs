/*
 * Plays the game through Host.Run commands and checks the printed lines and the static state the
 * scripts keep. Each test starts from the constructor's reset: no saved prefs, English, no fly-cam
 * skip, no pending clips, and a 1280x720 host in Splash. The helpers open a scene by asking the
 * engine to load it and running a frame, tap a control found by its label among the last frame's
 * drawn controls, and look up a component in the loaded scene. Parallel runs are turned off
 * because every test shares static fields and the prefs file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job of ../shared/jobs.md, played through the host's scenes, then the rules they rest on.</summary>
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this reset runs before every test. Deleting the
    /// file clears the languages and quality levels that an earlier test saved.
    /// </summary>
    public JobTests() {
        File.Delete("PlayerPrefs.txt");
        GlobalVariables.Language = 0;
        GlobalVariables.SkipFlyCam = false;
        Engine.Clips.Clear();
        Host.Start(1280, 720);
    }

    /// <summary>
    /// LoadLevel only marks the scene. The frame run by wait 0 loads it at its end, and Run then
    /// runs the new scene's first frame, so the output starts with "scene " and the name.
    /// </summary>
    static string Open(string scene) {
        Application.LoadLevel(scene);
        return Host.Run("wait 0");
    }

    /// <summary>
    /// Returns null for a label that was not drawn in the last frame.
    /// </summary>
    static GUIControl Control(string label) {
        return GUI.Drawn.FirstOrDefault(c => c.label == label);
    }

    /// <summary>
    /// Taps one pixel inside the control's top-left corner, in the same top-down pixels the host
    /// takes. A tap runs a Began frame and then an Ended frame, so a button fires once.
    /// </summary>
    static string Tap(string label) {
        var rect = Control(label).rect;
        return Host.Run(FormattableString.Invariant($"tap {rect.x + 1} {rect.y + 1}"));
    }

    static T Find<T>() where T : Component {
        return Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    [Fact]
    public void SplashLoadsTheBetaNoticeAfterTwoAndAHalfSeconds() {
        Assert.Equal("", Host.Run("wait 2.484375"));
        Assert.StartsWith("scene BetaPopup", Host.Run("wait 0.015625"));
    }

    [Fact]
    public void LoadButtonLoadsItsSceneOnlyWhenTouched() {
        Open("BetaPopup");
        // 10,10 is 10,710 from the bottom, outside the load button's 490..790 by 310..410; 640,360
        // is inside it.
        Assert.DoesNotContain("scene", Host.Run("tap 10 10"));
        Assert.StartsWith("scene MainMenu", Host.Run("tap 640 360"));
    }

    [Fact]
    public void TextShowsInThePlayersLanguage() {
        Assert.Contains("text Title \"Choose a level\"", Open("Levels"));
        GlobalVariables.Language = 1;
        // A changed language shows in the next frame, without reloading the scene.
        Assert.Contains("text Title \"Wähle ein Level\"", Host.Run("wait 0"));
    }

    [Fact]
    public void MainMenuRestoresDefaultsLaysOutAndLoads() {
        // Language and quality are changed here first, so the asserts show that MainMenu sets them
        // back from the empty prefs.
        GlobalVariables.Language = 1;
        QualitySettings.SetQualityLevel(2);
        Assert.Contains("button 365,110 550x110 \"Levels\"", Open("MainMenu"));
        Assert.Equal(0, GlobalVariables.Language);
        Assert.Equal(QualityLevel.Fantastic, QualitySettings.currentLevel);
        Assert.StartsWith("scene Levels", Tap("Levels"));
        Open("MainMenu");
        // The options button is hit by its position rather than by a label.
        Assert.StartsWith("scene Optionen", Host.Run("tap 1120 490"));
        Open("MainMenu");
        // Quit sets Engine.Quit, which makes the host end its output with a quit line.
        Assert.EndsWith("quit\n", Tap("Exit"));
        // Restarting at 800x480 gives smaller buttons than at 1280x720 (350x80 instead of
        // 550x110).
        Host.Start(800, 480);
        Assert.Contains("button 225,90 350x80 \"Levels\"", Open("MainMenu"));
    }

    [Fact]
    public void LevelSelectLaysOutAndLoadsTheFirstTwoCells() {
        Assert.Contains("button 200,137 122.22222x190 \"Level 1\"", Open("Levels"));
        Assert.StartsWith("scene Level1", Tap("Level 1"));
        Open("Levels");
        // Only the first two cells load a level, so tapping the third prints no scene line.
        Assert.DoesNotContain("scene", Tap("Level 3"));
        Assert.StartsWith("scene Level2", Tap("Level 2"));
        Open("Levels");
        Assert.StartsWith("scene MainMenu", Tap("<--"));
        Host.Start(800, 480);
        Assert.Contains("button 110,82 100x155 \"Level 1\"", Open("Levels"));
    }

    [Fact]
    public void OptionsSetSaveAndHighlightLanguageAndQuality() {
        Open("MainMenu");
        var shown = Open("Optionen");
        Assert.Contains("\"English\" [Active]", shown);
        Assert.Contains("\"Fantastic\" [Active]", shown);
        Assert.Contains("text LanguageText \"Language:\"", shown);
        Tap("Deutsch");
        shown = Tap("Schnell");
        Assert.Contains("\"Deutsch\" [Active]", shown);
        Assert.Contains("\"Schnell\" [Active]", shown);
        Assert.Contains("\"Perfekt\" [Normal]", shown);
        Assert.Contains("text Quality \"Qualitäts Level:\"", shown);
        Assert.StartsWith("scene MainMenu", Tap("<--"));
        // The language is cleared and the host restarted, so the later values can only come from
        // the prefs file that the options scene wrote.
        GlobalVariables.Language = 0;
        Host.Start(1280, 720);
        Open("MainMenu");
        Assert.Equal(1, GlobalVariables.Language);
        // The quality button labelled Schnell sets level Simple, index 2.
        Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
        shown = Open("Optionen");
        Assert.Contains("\"Deutsch\" [Active]", shown);
        Assert.Contains("\"Schnell\" [Active]", shown);
    }

    [Fact]
    public void IngameLayoutFitsTheScreen() {
        var shown = Open("Level1");
        Assert.Contains("button 1015,450 100x100 \"ActionButton\"", shown);
        Assert.Contains("texture Cable1 462,313.2 100x180 Cable1", shown);
        Assert.Contains("texture DoorBackground 390,110 500x500 DoorBackground", shown);
        Host.Start(800, 480);
        shown = Open("Level2");
        Assert.Contains("button 625,260 70x70 \"ActionButton\"", shown);
        Assert.DoesNotContain("HackProcessView", shown);
        // Both platforms start inactive in Level 2 and become active only after the hack.
        Assert.False(Find<IngameGUI>().Plato1.active || Find<IngameGUI>().Plato2.active);
        Assert.Equal(300, Find<IngameGUI>().FingerprintSensorButton.x);
    }

    [Fact]
    public void ActionButtonMovesTheTutorialOnOnlyAtTheStepsPlace() {
        Open("Level1");
        // Standing at x 22 picks up the USB stick, which moves the step to 2. The computer for
        // step 2 is at x 30, 8 away, so this tap leaves the step at 2; at x 30 the tap moves it to
        // 3.
        Host.Run("move Player 22 0 0");
        Tap("ActionButton");
        Assert.Equal(2, GlobalVariables.GameStat);
        Host.Run("move Player 30 0 0");
        Assert.Contains("text Message \"Go to the last door (door 2)!\"", Tap("ActionButton"));
        Assert.Equal(3, GlobalVariables.GameStat);
    }

    [Fact]
    public void TipButtonShowsTheCurrentHintAgain() {
        Open("Level1");
        // After six seconds the start hint has cleared, and the ? button posts it again.
        Assert.Contains("text Message \"\"", Host.Run("wait 6.1"));
        Assert.Contains("text Message \"Move the lever!\"", Tap("?"));
    }

    [Fact]
    public void LeverInLevelOneOpensTheDoorOnce() {
        Assert.DoesNotContain("LeverButton", Open("Level1"));
        // The player at 10,0,2 is 2 from the lever, within the GUI's distance of 3, so the lever
        // button is drawn.
        Assert.Contains("LeverButton", Host.Run("move Player 10 0 2"));
        var shown = Tap("LeverButton");
        Assert.Contains("clip DoorAnim2", shown);
        Assert.Contains("clip SchalterAnim", shown);
        Assert.Equal(1, GlobalVariables.GameStat);
        // The second tap plays no clip, so the door opens only once.
        Assert.DoesNotContain("clip", Tap("LeverButton"));
    }

    [Fact]
    public void LeverInLevelTwoIsHackedWithTheLaptop() {
        Open("Level2");
        Host.Run("move Player 10 0 0");
        // Without the laptop the lever only posts the sensor message. Walking to x 20 picks up the
        // laptop, and the next tap starts the hack.
        Assert.Contains("\"The lever has a fingerprintsensor! (search a device to hack it)\"", Tap("LeverButton"));
        Host.Run("move Player 20 0 0");
        Host.Run("move Player 10 0 0");
        Tap("LeverButton");
        // The hack stages are checked at 2.9, 3.1, 6.1 and 9.1 seconds after the tap.
        Assert.Contains("text HackProcessView \"Searching for a security hole...\"", Host.Run("wait 2.9"));
        Assert.Contains("text HackProcessView \"Overriding system...\"", Host.Run("wait 0.2"));
        Assert.Contains("text HackProcessView \"Rebooting system...\"", Host.Run("wait 3"));
        var shown = Host.Run("wait 3");
        Assert.Contains("text HackProcessView \"Setting up new fingerprint...\"", shown);
        Assert.Contains("text Message \"Put your finger on the fingerprint to scan it!\"", shown);
        // A 2.9 second hold still leaves the laptop held; 0.2 seconds more uses it up, empties the
        // slot and plays the lever's clip.
        Host.Run("hold 640 360 2.9");
        Assert.True(GlobalVariables.Items[1]);
        shown = Host.Run("hold 640 360 0.2");
        Assert.Contains("texture Slot1 19,171 90x90 EmptySlot", shown);
        Assert.Contains("clip SchalterAnim", shown);
        Assert.False(GlobalVariables.Items[1]);
        Assert.True(Find<IngameGUI>().Plato1.active && Find<IngameGUI>().Plato2.active);
        Assert.Equal(4, GlobalVariables.GameStat);
    }

    [Fact]
    public void DropDownOpensClosesGoesBackAndRestarts() {
        Open("Level1");
        var shown = Tap("<");
        Assert.Contains("\"v\"", shown);
        Assert.Contains("\"Back\"", shown);
        Assert.DoesNotContain("\"Back\"", Tap("v"));
        // Standing at x 22 picks up the stick and sets step 2, so the Restart below is checked to
        // clear both the step and the slot.
        Host.Run("move Player 22 0 0");
        Tap("<");
        Assert.StartsWith("scene Level1", Tap("Restart"));
        Assert.Equal(0, GlobalVariables.GameStat);
        Assert.Contains("texture Slot1 19,171 90x90 EmptySlot", Host.Run("wait 0"));
        Tap("<");
        Assert.StartsWith("scene Levels", Tap("Back"));
    }

    [Fact]
    public void PickupFillsTheInventoryAndDisappears() {
        Open("Level1");
        // At x 19 the stick at 22 is 3 away, beyond its distance of 2; at x 21 it is 1 away and is
        // picked up.
        Assert.DoesNotContain("USBStick", Host.Run("move Player 19 0 0"));
        Assert.Contains("texture Slot1 19,171 90x90 USBStick", Host.Run("move Player 21 0 0"));
        Assert.False(Engine.Objects.First(o => o.name == "USBStick").active);
        Assert.Equal(2, GlobalVariables.GameStat);
        Open("Level1");
        var inventory = Find<Inventory>();
        // With every slot full, the pickup is refused: the stick stays visible and the step stays
        // at 0.
        inventory.Slots = new[] { 1, 1, 1 };
        Host.Run("move Player 21 0 0");
        Assert.True(Engine.Objects.First(o => o.name == "USBStick").active);
        Assert.Equal(0, GlobalVariables.GameStat);
        // Deleting item 1 frees the first slot, and the stick, still nearby, fills it in the next
        // frame, giving 0,1,1.
        inventory.DeleteItem(1);
        Host.Run("wait 0");
        Assert.Equal(new[] { 0, 1, 1 }, inventory.Slots);
    }

    [Fact]
    public void InventoryFillsSlotsInOrderAndDeletesTheFirstHeld() {
        Open("Level1");
        var inventory = Find<Inventory>();
        // Items fill the slots in order, so 1, 0, 1 gives 1,0,1, and a fourth item with all slots
        // full changes nothing.
        inventory.ItemCollected(1);
        inventory.ItemCollected(0);
        inventory.ItemCollected(1);
        Host.Run("wait 0");
        Assert.True(GlobalVariables.Items[0]);
        inventory.ItemCollected(0);
        Assert.Equal(new[] { 1, 0, 1 }, inventory.Slots);
        // DeleteItem clears the first slot holding that item: item 1 frees slot 1, the first 0
        // frees slot 2, and the second 0 finds none and changes nothing.
        inventory.DeleteItem(1);
        var shown = Host.Run("wait 0");
        Assert.Contains("texture Slot1 19,171 90x90 EmptySlot", shown);
        // Slot2 at viewport y 0.5 is 360-45 = 315 from the bottom, and 720-315-90 = 315 from the
        // top as well.
        Assert.Contains("texture Slot2 19,315 90x90 USBStick", shown);
        Assert.Contains("texture Slot3 19,459 90x90 Laptop", shown);
        inventory.DeleteItem(0);
        inventory.DeleteItem(0);
        Assert.Equal(new[] { -1, -1, 1 }, inventory.Slots);
        Assert.False(GlobalVariables.Items[0]);
    }

    [Fact]
    public void HintsFollowTheStepsAndEachLevelStartsOver() {
        Open("Level1");
        Host.Run("move Player 10 0 0");
        Assert.Contains("\"Go to door 1 and collect the USBStick!\"", Tap("LeverButton"));
        // Opening Level2 right after shows its own first hint, so the steps do not carry over from
        // Level 1.
        Assert.Contains("\"Go to the laptop! (->)\"", Open("Level2"));
        GlobalVariables.Language = 1;
        Assert.Contains("\"Lege den Schalter um!\"", Open("Level1"));
    }

    [Fact]
    public void MessageShowsWithItsBackgroundForSixSeconds() {
        var shown = Open("Level1");
        Assert.Contains("texture MessageBackground 215,0 850x55 MessageBackground", shown);
        Assert.Contains("text Message \"Move the lever!\"", Host.Run("wait 5.9"));
        shown = Host.Run("wait 0.2");
        // After six seconds the background is hidden and the message text is empty.
        Assert.DoesNotContain("MessageBackground", shown);
        Assert.Contains("text Message \"\"", shown);
    }

    [Fact]
    public void KillZoneReloadsTheLevelAndAsksForAnAd() {
        Open("Level2");
        var console = new StringWriter();
        // The ad stub writes to the console, so the console is captured to see the request.
        Console.SetOut(console);
        Assert.StartsWith("scene Level2", Host.Run("enter KillZone"));
        Assert.Contains("ad asked for", console.ToString());
    }

    [Fact]
    public void LaserLoadsItsSceneNearItsEmitter() {
        Open("Level1");
        Assert.DoesNotContain("scene", Host.Run("move Player 25 3.9 0"));
        Assert.StartsWith("scene Level1", Host.Run("move Player 25 4.1 0"));
    }

    [Fact]
    public void LoadTriggerLoadsItsScene() {
        Open("Level1");
        Assert.StartsWith("scene Levels", Host.Run("enter Exit"));
    }

    [Fact]
    public void SkipFlyCamIsSetByATouchOnItsTexture() {
        Open("Level1");
        Host.Run("tap 100 648");
        Assert.False(GlobalVariables.SkipFlyCam);
        Host.Run("tap 640 648");
        Assert.True(GlobalVariables.SkipFlyCam);
    }

    [Fact]
    public void AnimationsPlayOnceWhenFlagged() {
        Open("Level1");
        SchalterAnim.AnimState = 1;
        DoorAnim2.AnimState = 1;
        WandAnim.AnimState = 1;
        // The clips come out in the order the objects were made: the lever, then door 1, then the
        // wall, which plays WandSecret.
        Assert.Equal("clip SchalterAnim\nclip DoorAnim2\nclip WandSecret\n", string.Concat(Host.Run("wait 0").Split('\n').Where(l => l.StartsWith("clip")).Select(l => l + "\n")));
        Assert.Equal(0, SchalterAnim.AnimState + DoorAnim2.AnimState + WandAnim.AnimState);
        // Each flag is cleared when its clip plays, so the next frame plays nothing.
        Assert.DoesNotContain("clip", Host.Run("wait 0"));
    }

    [Fact]
    public void ScreenNotLargeInBothWaysGetsTheSmallLayout() {
        // 1280 is wide, but 610 is not tall enough, so every scene uses its small layout, down to
        // a button font size of 28.
        Host.Start(1280, 610);
        Assert.Contains("button 465,155 350x80 \"Levels\"", Open("MainMenu"));
        Assert.Contains("button 350,147 100x155 \"Level 1\"", Open("Levels"));
        Assert.Contains("button 520,175 150x45 \"Deutsch\"", Open("Optionen"));
        Assert.Contains("button 865,325 70x70 \"ActionButton\"", Open("Level1"));
        Assert.Equal(28, Find<IngameGUI>().Skin1.button.fontSize);
    }
}
