using Xunit;

public class SmokeTests
{
    [Fact]
    public void IntroThenInfoPageShowsCoinsAndGems()
    {
        Play.Start();
        Assert.True(Play.Shown("Canvas/page_intro"));
        Play.Tap("Canvas/page_intro", "OnClick");
        Assert.True(Play.Shown("Canvas/page_infomation"));
        Assert.Equal("0", Play.Text("Canvas/page_infomation/pop/coin"));
    }
}
