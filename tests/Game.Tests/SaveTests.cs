/*
 * Checks that fields written by DEF.SAVE come back from the prefs file on a later launch, and that
 * a save changed by hand is refused. Dispose resets the statics after each test, so state does not
 * carry into the next test.
 */
using System.IO;
using ScottGarland;
using Xunit;

public class SaveTests : System.IDisposable
{
    public void Dispose() => Play.ResetStatics();

    [Fact]
    public void SaveThenLoadGivesTheFieldsBack()
    {
        StartupTests.Start();
        // Thirty digits is well beyond the range of a long, so the gold must survive the save as a
        // BigInteger, not as a fixed-size number.
        DEF.gGOLD = new BigInteger("123456789012345678901234567890");
        DEF.ITEM_WING_BAG[499] = 42;
        DEF.GIFX_BOX_ID = "SAVEDGIFTBOXIDAAAAAAA";
        DEF.VIDEO_SKIP_JUMP = "VIDEO_SKIP";
        DEF.SAVE();
        // A new launch: DEF's statics as at process start, then RootInit.Awake's DEF.Init and DEF.LOAD.
        StartupTests.Start(save: File.ReadAllText(Play.Prefs));
        Assert.Equal("123456789012345678901234567890", DEF.GOLD.ToString());
        Assert.Equal(42, DEF.ITEM_WING_BAG[499]);
        // A neighbouring slot that was never set still loads as -1, the value for an empty bag
        // slot.
        Assert.Equal(-1, DEF.ITEM_WING_BAG[498]);
        Assert.Equal("SAVEDGIFTBOXIDAAAAAAA", DEF.GIFX_BOX_ID);
        Assert.Equal("VIDEO_SKIP", DEF.VIDEO_SKIP_JUMP);
    }

    [Fact]
    public void ASaveChangedByHandLeavesTheCurrentValues()
    {
        StartupTests.Start();
        DEF.gGOLD = new BigInteger(777);
        DEF.SAVE();
        // The gold is written into the file as +777+, so this edit changes the stored amount. LOAD
        // then refuses the edited file, and the 5 set just before stays.
        File.WriteAllText(Play.Prefs, File.ReadAllText(Play.Prefs).Replace("+777+", "+999999+"));
        DEF.gGOLD = new BigInteger(5);
        DEF.LOAD();
        Assert.Equal("5", DEF.GOLD.ToString());
    }
}
