/*
 * These tests cover the logo and title scenes: the logo fade, the window that releasing pause
 * opens, the looping ticker, stage select, the record and grade totals, and the spawned sparks and
 * balloons. Saved records come from Record in PlayerPrefs under the same keys the stage tests read
 * after a clear. Frame counts in the steps time each check, so the window is checked 80 frames
 * after OpenWindow and a select move after 15 frames.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
    // Releasing pause opens the window a second later; the select screen then waits rimit before a move.
    const string OpenWindow = "1 pouse";

    /// <summary>
    /// Saves a best time under Stage_N and its grade under rank_Stage_N.
    /// </summary>
    static void Record(int stage, float seconds, string rank)
    {
        PlayerPrefs.SetFloat("Stage_" + stage, seconds);
        PlayerPrefs.SetString("rank_Stage_" + stage, rank);
    }

    /// <summary>
    /// Colours a spark or balloon may take: white, cyan or magenta.
    /// </summary>
    static readonly Color[] tints = { Color.white, new Color(0, 1, 1, 1), new Color(1, 0, 1, 1) };

    [Fact]
    public void LogoFadesInThenLoadsTheTitle()
    {
        Load("logo", "10");
        // Ten frames in, the logo is partly faded in, and 120 frames later the title has loaded.
        Assert.InRange(Script<SpriteRenderer>("logo").color.a, 0.1f, 0.5f);
        Run("120");
        Assert.Equal("title", Application.loadedLevelName);
    }

    [Fact]
    public void ReleasingPauseOpensTheWindow()
    {
        Load("title", OpenWindow, "59");
        // 60 frames after the press, no window shows yet; it appears within the next 5.
        Assert.Null(Find("select"));
        Run("5");
        Assert.NotNull(Find("select"));
        Assert.NotNull(Find("records"));
        Assert.Null(Find("push_space"));
    }

    [Fact]
    public void TickerTypesEachEntryOneCharacterAtATimeInALoop()
    {
        Load("title");
        var seen = new List<string> { "" };
        for (int frame = 0; frame < 1700; frame++)
        {
            Run("1");
            string text = Shown("message");
            if (text == seen[^1]) continue;
            // Each change either clears the text or adds one character to the last text seen.
            Assert.True(text == "" || text == seen[^1] + text[^1], seen[^1] + " then " + text);
            seen.Add(text);
        }
        Assert.Contains("z / x: grab with the left / right hand", seen);
        Assert.Contains("space: start, and pause in a stage", seen);
        // "arrows: move" typed out twice within 1700 frames shows that the ticker starts over.
        Assert.Equal(2, seen.Count(t => t == "arrows: move"));
    }

    [Fact]
    public void StageSelectShowsRecordsMovesAndLoadsTheStage()
    {
        Record(1, 41, "A");
        Load("title", OpenWindow, "80");
        Assert.Equal("RECORD TIME 0:41 RANK A", Shown("record"));
        Run("1 Horizontal=1", "15");
        Assert.Equal("← STAGE 2 →", Shown("stage"));
        Assert.Equal("RECORD TIME X:XX.X NO RANK", Shown("record"));
        // Pause on the select screen loads the chosen stage between 120 and 121 frames later.
        Run("1 pouse", "119");
        Assert.Equal("title", Application.loadedLevelName);
        Run("2");
        Assert.Equal("Stage_2", Application.loadedLevelName);
    }

    [Theory]
    [InlineData("", 1)]
    [InlineData("2", 3)]
    [InlineData("1 2 3", 3)]
    public void SelectUnlocksTheStageAfterTheLastClearedAndClampsMoves(string cleared, int limit)
    {
        // A stage counts as cleared once it has a saved record.
        foreach (string stage in cleared.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)) Record(int.Parse(stage), 30, "B");
        Load("title", OpenWindow, "80", "1 Vertical=1", "15");
        // Vertical=1 jumps to the highest open stage: 1 with no clears, 3 after stage 2, and still
        // 3, the last stage, after all three.
        Assert.Equal("← STAGE " + limit + " →", Shown("stage"));
        Run("1 Horizontal=1", "15");
        // Moving past either end leaves the selection where it is.
        Assert.Equal("← STAGE " + limit + " →", Shown("stage"));
        Run("1 Vertical=-1", "15");
        Assert.Equal("← STAGE 1 →", Shown("stage"));
        Run("1 Horizontal=-1", "15");
        Assert.Equal("← STAGE 1 →", Shown("stage"));
    }

    [Fact]
    public void SelectShowsMinutesOverAMinute()
    {
        Record(1, 83.27f, "B");
        Load("title", OpenWindow, "80");
        Assert.Equal("RECORD TIME 1:23.3 RANK B", Shown("record"));
    }

    [Fact]
    public void AllRecordsShowEachStageTheTotalAndBalloons()
    {
        Record(1, 14, "S");
        Record(2, 30, "B");
        Load("title", OpenWindow, "80");
        Assert.Equal("1  0:14 S\r\n2  0:30 B\r\n3  X:XX.X NO RANK\r\n", Shown("stage_records"));
        Assert.Equal("All records Score 3044", Shown("total_score"));
        // One S and one B record bring out one balloon.
        Assert.Equal(1, Count("balloon(Clone)"));
    }

    [Theory]
    [InlineData(30, 30, 40, "B")]
    [InlineData(10, 10, 13, "S")]
    [InlineData(70, 70, 70, "F")]
    public void TotalGradeFollowsTheLimits(float first, float second, float third, string grade)
    {
        Record(1, first, "B");
        Record(2, second, "B");
        Record(3, third, "B");
        Load("title", OpenWindow, "80");
        // Per the cases, totals of 100 s grade B, 33 s S and 210 s F.
        Assert.Equal(grade, Shown("total_rank"));
    }

    [Fact]
    public void SpawnersSendWavesOfEveryPrefabOrOneAtATimeInTurn()
    {
        Load("title", "10");
        spawn turn = Script<spawn>("spawn_in_turn");
        // After 10 frames spawn_in_turn has sent out one spark and no other clone exists.
        Assert.Equal("spark(Clone)", turn.obj_sp.name);
        Assert.Equal(1, Engine.ActiveObjects.Count(o => o.name.EndsWith("(Clone)")));
        Run("130");
        // 130 frames later it has sent spark_long next, and the other spawner's wave holds one of
        // each prefab.
        Assert.Equal("spark_long(Clone)", turn.obj_sp.name);
        string[] wave = Engine.ActiveObjects.Where(o => o.name.EndsWith("(Clone)") && o != turn.obj_sp).Select(o => o.name).ToArray();
        Assert.Equal(new[] { "spark(Clone)", "spark_long(Clone)" }, wave);
    }

    [Fact]
    public void SparksFlyOffAndVanishAndBalloonsFloatTinted()
    {
        Record(1, 14, "S");
        Load("title", "10");
        GameObject spark = Script<spawn>("spawn_in_turn").obj_sp;
        Assert.NotEqual(new Vector2(4, 3), (Vector2)spark.transform.position);
        Assert.Contains(spark.GetComponent<SpriteRenderer>().color, tints);
        Run("120");
        // After 120 frames the spark has been destroyed and compares equal to null.
        Assert.True(spark == null);
        Run(OpenWindow, "80");
        GameObject balloon = Find("balloon(Clone)");
        Assert.Contains(balloon.GetComponent<SpriteRenderer>().color, tints);
        Vector2 start = balloon.transform.position;
        Run("90");
        // The balloon drifts under a nonzero ConstantForce2D.
        Assert.NotEqual(start, (Vector2)balloon.transform.position);
        Assert.NotEqual(Vector2.zero, balloon.GetComponent<ConstantForce2D>().force);
    }

    [Fact]
    public void TheFrameRateIsSetAtStart()
    {
        Load("title", "1");
        Assert.Equal(60, Application.targetFrameRate);
    }

    [Fact]
    public void TheStarSpins()
    {
        Load("title", "10");
        // Ten frames of spinning leave the star turned 30 degrees about z.
        Assert.Equal(30, Find("star").transform.eulerAngles.z);
    }
}
