/*
 * Drives the example game only through Game.Start and Game.Step, then finds objects by name and
 * reads their fields to check movement, bars, sounds, tutorials and scene changes. Until steps
 * frames until a condition holds and returns their count, which the tests compare with times at 30
 * frames a second. All game state is static and shared, so each test begins with Game.Start, which
 * resets it; xUnit runs the methods of one class one after another.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test loads the example's scenes anew and runs frames of 1/30 s through the stand-in.
public class GameTests
{
    /// <summary>
    /// Only active objects are found, so null means not yet made, hidden or destroyed.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    static string Scene => SceneManager.GetActiveScene().name;

    // Runs frames until done, and gives their count; with repair, it mashes Space at a shown
    // transparent bridge and types the word shown, a letter a frame.
    static int Until(Func<bool> done, bool repair = true)
    {
        int frames = 0;
        for (; !done(); frames++)
        {
            // The cap of 3000 frames, 100 s of play, fails a test whose condition never comes true
            // instead of letting it run on.
            Assert.True(frames < 3000);
            string word = Find("Word(Clone)")?.GetComponent<Text>().text ?? "";
            // Space is mashed while the see-through bridge is shown and the real bridge is not yet
            // active.
            bool mash = Find("TransparantBridge") != null && Find("Bridge") == null;
            // One character a frame: the word's first letter takes precedence over Space.
            Game.Step(!repair ? "" : word != "" ? word.Substring(0, 1) : mash ? " " : "");
        }
        return frames;
    }

    [Fact]
    public void MainMenuStartLoadsLevelOneWithAClickAndQuitEnds()
    {
        Game.Start(0);
        Game.Step("1");
        Assert.Equal("Level 1", Scene);
        var players = Find("AudioManager").GetComponent<AudioManager>().audioPlayers;
        Assert.Contains(players, player => player.GetComponent<AudioSource>().clip.name == "clip 3");
        Game.Start(0);
        Game.Step("2");
        Assert.True(Application.quitting);
    }

    [Fact]
    public void MenuMusicGoesWithTheMenuLevelMusicStaysAndAFinishedSoundIsDestroyed()
    {
        Game.Start(0);
        Game.Step("");
        var players = Find("AudioManager").GetComponent<AudioManager>().audioPlayers;
        var menuMusic = players[0].GetComponent<AudioSource>();
        Assert.Equal(("clip 4", true), (menuMusic.clip.name, menuMusic.isPlaying));
        Game.Step("1");
        Game.Step("");
        var click = players[1];
        var levelMusic = players[2].GetComponent<AudioSource>();
        Assert.True(menuMusic.gameObject.destroyed);
        Assert.Equal(("clip 3", "clip 1", true), (click.GetComponent<AudioSource>().clip.name, levelMusic.clip.name, levelMusic.loop));
        // The click clip is 1 s long, so its player goes after about 30 frames.
        Assert.InRange(Until(() => click.destroyed), 28, 31);
        SceneManager.LoadScene(2);
        Until(() => Scene == "Level 2");
        Game.Step("");
        Assert.Equal(3, players.Count);
        Assert.True(levelMusic.isPlaying && !levelMusic.gameObject.destroyed);
    }

    [Fact]
    public void LevelTwoMovesWizardMapAndBookAtSpeedsScaledByItsDifficulty()
    {
        Game.Start(2);
        Game.Step("");
        // Over one frame the map moves -2 × 1.2 / 30 = -0.08, the wizard 0.0015 and the book
        // -0.003, each checked to five decimals.
        Assert.Equal(-2 * 1.2f / 30, Find("Map").transform.position.x, 5);
        Assert.Equal(0.05f * 0.9f / 30, Find("Wizard").transform.position.x, 5);
        Assert.Equal(6 - 0.1f * 0.9f / 30, Find("MagicBook").transform.position.x, 5);
    }

    [Fact]
    public void TutorialHalvesTimeAndShowsTheLevelsOwnTutorialForOneAndAHalfSeconds()
    {
        foreach (int level in new[] { 1, 2 })
        {
            Game.Start(level);
            Until(() => Find("tutorial" + level) != null);
            Assert.Equal(0.5f, Time.timeScale);
            Assert.Null(Find("tutorial" + (3 - level)));
            // 90 frames at half speed are 90 × 1/60 = 1.5 s of game time.
            Assert.InRange(Until(() => Find("tutorial" + level) == null), 89, 91);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void MashingSpaceFillsTheTypeBarAndTheWizardCrossesOnTheBridge()
    {
        Game.Start(1);
        // With repair off, the presses below are the only ones sent.
        Until(() => Find("TransparantBridge") != null, false);
        for (int i = 0; i < 8; i++)
            Game.Step(" ");
        Assert.Null(Find("Bridge"));
        // The bridge is not found right after the eighth press, but is found one frame later.
        Game.Step("");
        Assert.NotNull(Find("Bridge"));
        Assert.Equal(0.99f, Find("TypeBar").GetComponent<Image>().fillAmount);
        // Past map x -25 the wizard, at x 0, stands at map x 25, beyond the gap from 20 to 24; y
        // still 0 shows it never dropped.
        Until(() => Find("Map").transform.position.x < -25, false);
        Assert.Equal(0, Find("Wizard").transform.position.y);
    }

    [Fact]
    public void TypingTheWordShownRepairsThePlatformAndWrongLettersAreIgnored()
    {
        Game.Start(1);
        Until(() => Find("Word(Clone)") != null);
        var text = Find("Word(Clone)").GetComponent<Text>();
        string word = text.text;
        // Wrong keys around the right letter leave the word with just its first letter removed.
        Game.Step("#");
        Game.Step(word.Substring(0, 1));
        Game.Step("#");
        Assert.Equal(word.Substring(1), text.text);
        Until(() => Find("Word(Clone)") == null);
        Assert.NotNull(Find("PlatformPiece"));
        Game.Step("");
        Assert.Equal(1f, Find("CombBar").GetComponent<Image>().fillAmount);
        var repair = Find("Typing").GetComponent<TypeWordRepair>();
        repair.Addword();
        repair.Addword(); // a third word for the two word bridges
        repair.words.ForEach(w => w.word = "xy");
        repair.TypeLetter('x');
        // With every word set to xy, typing x advances only the first word.
        Assert.Equal(new[] { 1, 0 }, repair.words.ConvertAll(w => w.typeIndex));
    }

    [Fact]
    public void FallingThroughAnUnrepairedGapOntoDeadRestartsTheLevel()
    {
        Game.Start(1);
        var wizard = Find("Wizard");
        Until(() => Find("Wizard") != wizard, false);
        // The dead box overlaps the wizard only once its y is below -2, since |y + 3| × 2 must be
        // under 2.
        Assert.True(wizard.transform.position.y < -2);
        Assert.Equal("Level 1", Scene);
        Assert.Equal(0, Find("Wizard").transform.position.y);
    }

    [Fact]
    public void ThePlayerAtTheGoalShowsTextWinSlowsAllAndTheNextLevelLoads()
    {
        Game.Start(1);
        Until(() => Find("TextWin") != null);
        Assert.Equal(-0.1f, Find("Wizard").GetComponent<WizardMovement>().moveSpeed);
        Assert.Equal(-0.1f, Find("Map").GetComponent<PlatformMove>().speed, 1);
        Assert.Equal(-0.1f, Find("MagicBook").GetComponent<BookFlying>().flyingSpeed);
        // About 120 frames, four seconds, from the win text to Level 2.
        Assert.InRange(Until(() => Scene == "Level 2"), 119, 121);
    }

    [Fact]
    public void TheBookAtItsMarksChangesSpeedsAndCreditsLoadAfterCensorWin()
    {
        Game.Start(2);
        var book = Find("MagicBook").GetComponent<BookFlying>();
        var wizard = Find("Wizard").GetComponent<WizardMovement>();
        Until(() => book.flyingSpeed == -1.5f);
        Assert.Equal(1.5f, wizard.moveSpeed);
        Until(() => book.flyingSpeed == 5);
        Assert.Equal(5f, wizard.moveSpeed);
        // About 60 frames, two seconds, from the book's second speed change to Credits.
        Assert.InRange(Until(() => Scene == "Credits"), 59, 61);
    }

    [Fact]
    public void TheTransitionShowsBeforeALoadAndItsAnimationEventHidesItInTheNewScene()
    {
        Game.Start(1);
        var transition = Find("Transition");
        // The 0.5 s animation event hides the transition after about 15 frames.
        Assert.InRange(Until(() => Find("Transition") == null), 14, 16);
        Find("LevelLoader").GetComponent<LevelLoader>().NextLevel();
        // NextLevel shows the transition and sets its state to start at once, before any frame
        // runs.
        Assert.Equal((true, "start"), (transition.activeSelf, transition.GetComponent<Animator>().state));
        Until(() => Scene == "Level 2");
        // In Level 2 a transition is shown again until its own event hides it.
        Assert.NotNull(Find("Transition"));
        Until(() => Find("Transition") == null);
    }

    [Fact]
    public void CreditsBackLoadsTheMainMenu()
    {
        Game.Start(3);
        Game.Step("1");
        Assert.Equal("Main Menu", Scene);
    }
}
