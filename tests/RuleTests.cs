/*
 * Checks the refusals and limits behind the jobs: insects before the Kesha, a pickup during the
 * zoom back, a full inventory, too little money, repeated sights, zoom bounds and a paused
 * spawner. Each test starts fresh through Game.start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void insectIsRefusedUntilTheKeshaIsBought()
    {
        start();
        // Without the Kesha, e neither stores the beetle nor plays the pickup sound; once two m
        // presses pay for the Kesha, the same e stores it.
        run("press 8\npress n\nwait 0.3\npress e\nwait 1.5");
        Assert.Empty(inventory.inv);
        Assert.DoesNotContain("play pickup", output.ToString());
        run("press m\npress m\npress 5\npress e\nwait 0.1\npress 8\nwait 0.1\npress e\nwait 1.5");
        Assert.Equal("Beetle", inventory.inv[0].name);
    }

    [Fact]
    public void secondPickupWaitsForTheZoomBack()
    {
        start();
        // The second e comes 1.3 seconds after the first, while the zoom is still returning, and
        // is ignored; one second later a third e succeeds.
        run("press 1\npress n\nwait 1.2\npress e\nwait 1.3\npress e");
        Assert.Single(inventory.inv);
        run("wait 1\npress e");
        Assert.Equal(2, inventory.inv.Count);
    }

    [Fact]
    public void fullInventoryThrowsTheItemBack()
    {
        start();
        // With invSize 1 the second pickup overflows: the shell goes back near the player and full
        // reads true.
        inventory.invSize = 1;
        run("press 1\nwait 0.1\npress e\nwait 2.2\npress n\nwait 1.2\npress e\nwait 1.5");
        Assert.Single(inventory.inv);
        Assert.True(inventory.full);
        Assert.Single(around("Shell"));
    }

    [Fact]
    public void tooLittleMoneyBuysNothing()
    {
        start();
        // One m gives only 10, too little for the Kesha, so the stand, gotKesha and the money are
        // all unchanged.
        run("press m\npress 5\npress e\nwait 0.1");
        Assert.False(active("Kesha"));
        Assert.True(active("KeshaStandPrice"));
        Assert.False(inventory.gotKesha);
        Assert.Equal("money: 10", get<Text>("MoneyText").text);
    }

    [Fact]
    public void journalPageIsAddedOnce()
    {
        start();
        // Two e presses at the oak add one page only, so NextPage is already hidden after the
        // first turn.
        run("press 0\nwait 0.1\npress e\nwait 0.1\npress e\nwait 0.1\npress j\nwait 0.1\nclick NextPage\nclick NextPage");
        Assert.Equal("OakPage", get<Image>("Journal").sprite.name);
        Assert.False(active("NextPage"));
    }

    // A second sight within three seconds keeps its popup for its own three seconds, paging
    // back from its chapter shows next again, and paging from the last animal page into a
    // single other page hides next.
    [Fact]
    public void twoSightsInARow()
    {
        start();
        run("press 0\nwait 0.1\npress e\nwait 0.1\nhold a 2.2\nwait 0.3\npress e\nwait 0.1\nwait 2");
        Assert.True(active("JournalPopUp"));
        run("wait 1.2");
        Assert.False(active("JournalPopUp"));
        run("press j\nwait 0.1\nclick NextPage\nclick NextPage\nclick NextPage");
        Assert.Equal("DeerPage", get<Image>("Journal").sprite.name);
        Assert.False(active("NextPage"));
        run("click LastPage");
        Assert.Equal("OakPage", get<Image>("Journal").sprite.name);
        Assert.True(active("NextPage"));
        run("hold a 2.2\nwait 0.3\npress e\nwait 0.1\nclick NextPage\nclick NextPage");
        Assert.Equal("WaterfallPage", get<Image>("Journal").sprite.name);
        Assert.False(active("NextPage"));
        run("click NextPage");
        Assert.DoesNotContain("error", output.ToString());
    }

    [Fact]
    public void zoomStaysBetweenMinAndMaxScroll()
    {
        start();
        CameraController follow = get<CameraController>("Player");
        // Ten steps of 0.4 would take 8 down to 4 without a bound, so the offset must stop within
        // one step of minScroll; twenty steps out stop within one step of maxScroll.
        run(string.Concat(Enumerable.Repeat("scroll 1\n", 10)));
        Assert.InRange(follow.yOffset, follow.minScroll, follow.minScroll + 0.41f);
        run(string.Concat(Enumerable.Repeat("scroll -1\n", 20)));
        Assert.InRange(follow.yOffset, follow.maxScroll - 0.41f, follow.maxScroll);
    }

    [Fact]
    public void spawnerWaitsWhilePaused()
    {
        start();
        spawner box = get<spawner>("Spawner");
        // Six paused seconds spawn nothing, while 2.5 seconds after resuming spawn at least one
        // item.
        run("press escape\nwait 6");
        Assert.Equal(0, box.itemsSpawned);
        run("click ResumeButton\nwait 2.5");
        Assert.True(box.itemsSpawned > 0);
    }
}
