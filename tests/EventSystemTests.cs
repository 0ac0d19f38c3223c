/*
 * Checks the shared event bus: emit order, removal of one registration, and clearing by owner or
 * entirely. Each test clears the singleton first and records what handlers hear in a list.
 */
using System.Collections.Generic;
using Game.Utils;
using UnityEngine;
using Xunit;

public class EventSystemTests
{
    readonly EventSystem bus = EventSystem.instance;
    readonly List<string> heard = new List<string>();

    public EventSystemTests()
    {
        bus.clearAll();
    }

    [Fact]
    public void EmitReachesListenersWithAndWithoutObject()
    {
        bus.on("hit", arg => heard.Add("bound " + arg), new GameObject("owner"));
        bus.on("hit", arg => heard.Add("free " + arg));
        bus.on("miss", arg => heard.Add("miss"));
        // This handler only registers another event while hit is being emitted; nothing it adds is
        // heard, and miss never fires.
        bus.on("hit", arg => bus.on("later", later => heard.Add("later"), new GameObject("late")));

        bus.emit("hit", 7);

        Assert.Equal(new[] { "bound 7", "free 7" }, heard);
    }

    [Fact]
    public void OffRemovesOnlyTheFirstMatch()
    {
        EventDelegate handler = arg => heard.Add("handler");
        GameObject owner = new GameObject("owner");
        bus.on("hit", handler, owner);
        bus.on("hit", handler, owner);

        // The same handler and owner were added twice; off removes one, so one call remains.
        bus.off("hit", handler, owner);
        bus.emit("hit");

        Assert.Single(heard);
    }

    [Fact]
    public void ClearEmptiesOneObjectAndClearAllEmptiesEverything()
    {
        GameObject owner = new GameObject("owner");
        bus.on("hit", arg => heard.Add("bound"), owner);
        bus.on("hit", arg => heard.Add("other"), new GameObject("other"));
        bus.on("hit", arg => heard.Add("free"));

        // clear drops only owner's handlers; handlers of another object and those with no object
        // still run, in order.
        bus.clear(owner);
        bus.emit("hit");
        Assert.Equal(new[] { "other", "free" }, heard);

        heard.Clear();
        bus.clearAll();
        bus.emit("hit");
        Assert.Empty(heard);
    }
}
