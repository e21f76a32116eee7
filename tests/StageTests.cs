using UnityEngine;
using Xunit;

public class StageTests : Play
{
    [Fact]
    public void ReadyFreezesPlayThenSaysGoAndLetsPlayResume()
    {
        Load("Stage_1", "1");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("READY", Shown("go"));
        Run("180");
        Assert.Equal("GO", Shown("go"));
        Assert.Equal(0, Time.timeScale);
        Run("61");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Find("READY"));
        Assert.True(float.Parse(Shown("time")) < 0.2f);
    }
}
