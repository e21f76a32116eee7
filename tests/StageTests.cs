/*
 * Each test loads a stage scene and drives it with Play's steps, then reads what the game shows:
 * UI texts, Time.timeScale, saved PlayerPrefs records and the loaded scene name. A step begins
 * with a frame count and can add a held button such as z or pouse, an axis value such as
 * Horizontal=1, or a pair of object names such as hand_left+block_1 or body+kill. A "send" step
 * calls a method on an object by name, which Clear uses to reach the result screen without playing
 * through a stage.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageTests : Play
{
    /// <summary>
    /// The stage's resultChecker, whose result, timeScore, rankS and newRecord texts hold what the
    /// result screen shows.
    /// </summary>
    static resultChecker Results => Script<resultChecker>("stage");

    /// <summary>
    /// Sends the time, then the RESULT message, then runs one frame, so Clear(33) puts up the
    /// result screen for a 33-second clear.
    /// </summary>
    static void Clear(float seconds) => Run("send stage setScore " + seconds, "send stage setMessage RESULT", "1");

    [Fact]
    public void ReadyFreezesPlayThenSaysGoAndLetsPlayResume()
    {
        Load("Stage_1", "1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("READY", Shown("go"));
        Run("180");
        Assert.Equal("GO", Shown("go"));
        Assert.Equal(0, Time.timeScale);
        // GO shows 181 frames in and play resumes within the next 61, 242 frames in all, which the
        // 250 frames of Ready cover.
        Run("61");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("READY"));
        // the clock stood still during READY
        Assert.True(float.Parse(Shown("time")) < 0.2f);
    }

    [Fact]
    public void InOrderOnlyTheNextBlockCounts()
    {
        Load("Stage_1", Ready);
        Assert.Equal("1", Shown("stage_number"));
        Assert.Equal("NONE", Shown("best"));
        Assert.Equal("すべてのあかブロックを\r\nじゅんばんにつかめ", Shown("message"));
        // A grab out of order leaves every mark at ×; ○ marks a block that counted.
        Run("40 z hand_left+block_2", "1");
        Assert.Equal(" ×××", Shown("blocks"));
        Run("40 z hand_left+block_1", "1", "40 x hand_right+block_2", "1");
        Assert.Equal(" ○○×", Shown("blocks"));
        // Once block_1 and block_2 have counted, block_3 takes the block_next sprite as the one to
        // grab next.
        Assert.Equal("block_next", Script<SpriteRenderer>("block_3").sprite.name);
        Assert.Equal("2.2", Shown("time"));
    }

    [Fact]
    public void InAnyOrderEachBlockCountsOnce()
    {
        Load("Stage_2", Ready);
        Assert.Equal("すべてのあかブロックを\r\nつかめ", Shown("message"));
        // A 20-frame hold is too short, while the 40-frame holds below count.
        Run("20 z hand_left+block_3", "1");
        Assert.Equal(" ××××", Shown("blocks"));
        // block_3 grabbed twice counts once, so three ○ show and no result screen appears until
        // block_4.
        Run("40 z hand_left+block_3", "1", "40 z hand_left+block_3", "1", "40 x hand_right+block_1", "1", "40 z hand_left+block_2", "1");
        Assert.Equal(" ○○○×", Shown("blocks"));
        Assert.Null(Find("result"));
        Run("40 z hand_left+block_4", "1");
        Assert.Equal("STAGE CLEAR", Shown("headline"));
    }

    [Fact]
    public void LettingGoResetsTheHold()
    {
        // Two 20-frame holds with one frame of release between them do not add up, but one
        // unbroken 35-frame hold counts.
        Load("Stage_1", Ready, "20 z hand_left+block_1", "1", "20 z hand_left+block_1", "1");
        Assert.Equal(" ×××", Shown("blocks"));
        Run("35 z hand_left+block_1");
        Assert.Equal(" ○××", Shown("blocks"));
    }

    [Fact]
    public void MinimapFollowsThePlayerAndTurnsCaughtBlocksBlue()
    {
        Load("Stage_1", Ready, "30 Horizontal=1");
        // The minimap point sits at the body's world position scaled by 20.
        Assert.Equal(Find("body").transform.position * 20, Find("point").transform.localPosition);
        GameObject[] markers = Engine.ActiveObjects.Where(o => o.name == "marker(Clone)").ToArray();
        Assert.Equal(3, markers.Length);
        Run("40 z hand_left+block_1");
        // The markers keep their order from Engine.ActiveObjects, so the first one is block_1's.
        Assert.Equal(new[] { Color.blue, Color.red, Color.red }, markers.Select(m => m.GetComponent<Image>().color));
    }

    [Fact]
    public void PauseStopsTheClockAndResumesRearmed()
    {
        Load("Stage_1", Ready, "1 pouse", "1");
        Assert.Equal("POUSE", Shown("headline"));
        string clock = Shown("time");
        Run("60");
        Assert.Equal(clock, Shown("time"));
        // After a second press the clock runs again with no result screen, and a third press
        // pauses again.
        Run("1 pouse", "20");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("result"));
        Run("1 pouse", "1");
        Assert.Equal("POUSE", Shown("headline"));
        // While paused, z leaves for the title within 31 frames.
        Run("1 z", "31");
        Assert.Equal("title", Application.loadedLevelName);
    }

    [Fact]
    public void ClearingTheLastStageSavesGradeAndRecordAndZDoesNothing()
    {
        // Stage_3 is the last stage; a clear after 82 frames reads 1.4 s, which grades S.
        Load("Stage_3", Ready, "40 z hand_left+block_1", "1", "40 x hand_right+block_2", "1");
        Assert.Equal("STAGE CLEAR", Shown("headline"));
        Assert.Equal("new record!!", Shown("newRecord"));
        Assert.Equal("S", Shown("rankS"));
        Assert.Equal("S", PlayerPrefs.GetString("rank_Stage_3"));
        Assert.Equal("1.4", Shown("timeScore"));
        Assert.InRange(PlayerPrefs.GetFloat("Stage_3"), 1.35f, 1.45f);
        // With no next stage, z on the result screen keeps Stage_3 loaded and time stopped; only
        // pause leaves for the title.
        Run("60", "1 z", "40");
        Assert.Equal("Stage_3", Application.loadedLevelName);
        Assert.Equal(0, Time.timeScale);
        Run("1 pouse", "31");
        Assert.Equal("title", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("z", "Stage_2")]
    [InlineData("x", "Stage_1")]
    public void ResultScreenGoesOnOrRetriesAfterOneSecond(string button, string scene)
    {
        Load("Stage_1", Ready);
        Clear(20);
        // A press within 41 frames of the result screen is ignored; one after another 60 frames
        // loads the next stage for z or reloads Stage_1 for x.
        Run("1 " + button, "40");
        Assert.Null(Find("READY"));
        Run("60", "1 " + button, "31");
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.NotNull(Find("READY"));
    }

    // Space is held until the title loads: released in a stage, it opens the pause.
    [Theory]
    [InlineData("z", "Stage_1")]
    [InlineData("pouse", "title")]
    public void GameOverShowsTheRecordAndRetriesOrLeaves(string button, string scene)
    {
        // The best time saved beforehand is what the game-over screen shows.
        PlayerPrefs.SetFloat("Stage_1", 41);
        Load("Stage_1", Ready, "send stage setMessage GAMEOVER", "1");
        Assert.Equal("GameOver", Results.result.text);
        Assert.Equal("record is 41", Results.timeScore.text);
        Assert.Equal(0, Time.timeScale);
        Run("60", "40 " + button);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.NotNull(Find(scene == "title" ? "push_space" : "READY"));
    }

    [Theory]
    [InlineData(45, "D")]
    [InlineData(14, "S")]
    [InlineData(70, "F")]
    public void StageGradeFollowsTheLimits(float seconds, string grade)
    {
        Load("Stage_1", Ready);
        // Per the cases, 14 s grades S, 45 s D and 70 s F.
        Clear(seconds);
        Assert.Equal(grade, Results.rankS.text);
    }

    [Theory]
    [InlineData(0, "new record!!", "33", 33, "B")]
    [InlineData(40, "new record!!", "40 -> 33", 33, "B")]
    [InlineData(20, "Not update", "20 <- 33", 20, "S")]
    public void OnlyAFasterClearIsSaved(float best, string label, string times, float saved, string rank)
    {
        // With no saved best, 33 s is a new record; a saved 40 is replaced by 33 with grade B; a
        // saved 20 is kept along with its S grade.
        if (best > 0)
        {
            PlayerPrefs.SetFloat("Stage_1", best);
            PlayerPrefs.SetString("rank_Stage_1", "S");
        }
        Load("Stage_1", Ready);
        Clear(33);
        Assert.Equal(label, Results.newRecord.text);
        Assert.Equal(times, Results.timeScore.text);
        Assert.Equal(saved, PlayerPrefs.GetFloat("Stage_1"));
        Assert.Equal(rank, PlayerPrefs.GetString("rank_Stage_1"));
    }

    [Fact]
    public void TimesShowMinutesSecondsAndTenths()
    {
        // After 60 frames the clock shows 1.2 with no minutes; past a minute it shows minutes,
        // seconds and tenths.
        Load("Stage_1", Ready, "60");
        Assert.Equal("1.2", Shown("time"));
        Run("4161");
        Assert.Equal("1:10.5", Shown("time"));
        Clear(75.34f);
        Assert.Equal("1:15.3", Results.timeScore.text);
    }

    [Fact]
    public void AxesPushTheBodyUpJumpsFromTheGroundAndHandsGrab()
    {
        // Vertical=1 gives no lift while the foot touches nothing; in contact with ground it sets
        // the foot's upward velocity to 5.
        Load("Stage_1", Ready, "30 Horizontal=1", "1 Vertical=1");
        Assert.True(Find("body").transform.position.x > -6);
        Assert.Equal(0, Script<Rigidbody2D>("foot").velocity.y);
        Run("1 foot+ground", "1 Vertical=1 foot+ground");
        Assert.Equal(5, Script<Rigidbody2D>("foot").velocity.y);
        Run("1 z hand_left+block_1");
        // A grab points the block's DistanceJoint2D at that hand, the other hand takes it over,
        // and on release the joint points back at block_1 itself.
        Assert.Equal("hand_left", Script<DistanceJoint2D>("block_1").connectedBody.name);
        Run("1", "1 x hand_right+block_1");
        Assert.Equal("hand_right", Script<DistanceJoint2D>("block_1").connectedBody.name);
        Run("1");
        Assert.Equal("block_1", Script<DistanceJoint2D>("block_1").connectedBody.name);
    }

    [Fact]
    public void AHeldBlockChangesItsGravityScale()
    {
        Load("Stage_1", Ready, "1 z hand_left+block_1");
        // While held the block's gravityScale is 0.5, and once let go it is 0.
        Assert.Equal(0.5f, Script<Rigidbody2D>("block_1").gravityScale);
        Run("1");
        Assert.Equal(0, Script<Rigidbody2D>("block_1").gravityScale);
    }

    [Fact]
    public void AKillZonePutsThePlayerBackAtItsStart()
    {
        Load("Stage_1", Ready, "30 Horizontal=1", "1 body+kill");
        // (-6, -2) is where the body starts, and x > -6 in the axis test shows movement away from
        // it.
        Assert.Equal(new Vector2(-6, -2), (Vector2)Find("body").transform.position);
    }

    [Fact]
    public void ABarMovesEachFrameAndIsReplacedAfterAKillZone()
    {
        Load("Stage_1", "10");
        GameObject bar = Find("bar(Clone)");
        float x = bar.transform.position.x;
        Run("1");
        // The bar moves 0.02 right each frame.
        Assert.Equal(x + 0.02f, bar.transform.position.x, 4);
        Run(Ready, "1 bar(Clone)+kill", "1");
        // The old bar is destroyed and compares equal to null, and a new bar appears near x = -8.
        Assert.True(bar == null);
        Assert.Equal(-8, Find("bar(Clone)").transform.position.x, 1);
    }

    [Theory]
    [InlineData("Stage_1")]
    [InlineData("Stage_2")]
    public void CamerasFollowThePlayer(string scene)
    {
        Load(scene, Ready, "60");
        Vector3 eye = Find("Main Camera").transform.position;
        // The camera stays at z = -10 and centres on the player's start of x = -6, y = 0.
        Assert.Equal(-6, eye.x, 1);
        Assert.Equal(0, eye.y, 1);
        Assert.Equal(-10, eye.z);
    }
}
