/*
 * Checks that a plan splits its items into uploads and skips and totals upload bytes when built,
 * that a record's display name falls back to its version for blank names, and that a profile keeps
 * its defaults and history through a JSON round trip.
 */
using System.Text.Json;
using Xunit;

namespace CalroNo.Tests;

public class ModelTests
{
    /// <summary>
    /// Only path, size and upload flag vary; every item gets a remote path under /installclient/
    /// and an empty reason.
    /// </summary>
    private static InstallClientPlanItem Item(string path, long size, bool shouldUpload) =>
        new(new InstallClientFile { Path = path, Size = size }, "/installclient/" + path, shouldUpload, "");

    [Fact]
    public void PlanSplitsItemsAndSumsUploadBytesOnceWhenBuilt()
    {
        var a = Item("a.dat", 10, true);
        var skipped = Item("b.dat", 40, false);
        var c = Item("c.dat", 25, true);
        var plan = new InstallClientPlan(new List<InstallClientPlanItem> { a, skipped, c }, new List<string>(), false);

        // Added after construction, so the totals below must still be 35 and not 134, and d.dat
        // must appear in neither list.
        plan.Items.Add(Item("d.dat", 99, true));

        // Uploads keep input order, so a precedes c.
        Assert.Equal(new[] { a, c }, plan.Uploads);
        Assert.Equal(new[] { skipped }, plan.Skips);
        Assert.Equal(35, plan.UploadBytes);
    }

    [Theory]
    [InlineData("Spring patch", "Spring patch")]
    [InlineData("", "1.2.3")]
    [InlineData("   ", "1.2.3")]
    public void DisplayNameFallsBackToVersionWhenNameIsBlank(string name, string expected)
    {
        Assert.Equal(expected, new UpdateRecord { Version = "1.2.3", Name = name }.DisplayName);
    }

    [Fact]
    public void ProfileRoundTripsThroughJsonWithItsHistory()
    {
        var profile = new StaffProfile { Host = "ftp.local", Port = 990 };
        Assert.Equal("main", profile.SelectedBranch);
        Assert.Empty(profile.UpdateHistory);
        profile.UpdateHistory.Add(new UpdateRecord { Version = "1.0.0" });
        // The first record sets no branch or name, so after the round trip it reads main and shows
        // its version 1.0.0.
        profile.UpdateHistory.Add(new UpdateRecord { Branch = "beta", Version = "1.1.0", Name = "Beta" });

        var back = JsonSerializer.Deserialize<StaffProfile>(JsonSerializer.Serialize(profile))!;

        Assert.Equal(("ftp.local", 990, "main"), (back.Host, back.Port, back.SelectedBranch));
        Assert.Collection(back.UpdateHistory,
            r => Assert.Equal(("main", "1.0.0"), (r.Branch, r.DisplayName)),
            r => Assert.Equal(("beta", "Beta"), (r.Branch, r.DisplayName)));
    }
}
