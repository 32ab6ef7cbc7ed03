/*
 * These xUnit tests place components with AddComponent and call IMono's non-public Start by
 * reflection. They check that Init runs once even when it was called before Start, that Instance
 * returns a placed component or else one on a new GameObject, that Start and both setters change
 * the registered instance, and that SingleInstance gives every thread the same object and builds a
 * new one after being set to null.
 */
using System.Reflection;
using System.Threading.Tasks;
using SingleInstance;
using UnityEngine;
using Xunit;

public class Tests
{
    public class Counted : IMono
    {
        public int inits;
        public override void Init() { inits++; base.Init(); }
    }

    // The type argument only gives each test a singleton of its own.
    public class Bhv<Tag> : SingleBhv<Bhv<Tag>>
    {
        public int initials;
        public override void Initial() => initials++;
    }

    public class Plain { }

    static void Start(MonoBehaviour component) =>
        typeof(IMono).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(component, null);

    [Fact]
    public void StartRunsInitOnceOnly()
    {
        var fresh = new GameObject("a").AddComponent<Counted>();
        var early = new GameObject("b").AddComponent<Counted>();
        // Init is called before Start here, yet the count must stay at one, so Start is expected
        // to skip an object that has already run Init.
        early.Init();
        Start(fresh);
        Start(early);
        Assert.Equal(1, fresh.inits);
        Assert.Equal(1, early.inits);
    }

    [Fact]
    public void InstanceFindsThePlacedComponentElseCreatesOne()
    {
        var placed = new GameObject("placed").AddComponent<Bhv<int>>();
        Assert.Same(placed, Bhv<int>.Instance);
        Start(placed);
        Assert.Same(placed, Bhv<int>.Instance);
        Assert.Equal(1, placed.initials);

        // No Bhv<long> was ever placed, so Instance is expected to create one on a GameObject
        // named an underscore plus the type's name, and to run its Initial once.
        var created = Bhv<long>.Instance;
        Assert.Equal("_" + typeof(Bhv<long>), created.gameObject.name);
        Assert.Same(created, Bhv<long>.Instance);
        Assert.Equal(1, created.initials);
    }

    [Fact]
    public void StartRegistersTheComponentAndSettersReplaceIt()
    {
        var first = Bhv<bool>.Instance;
        var started = new GameObject("started").AddComponent<Bhv<bool>>();
        Start(started);
        Assert.Same(started, Bhv<bool>.Instance);
        Assert.Equal(1, started.initials);
        Assert.True(started.isInited);

        Bhv<bool>.SetInstance(first);
        Assert.Same(first, Bhv<bool>.Instance);
        Bhv<bool>.Instance = started;
        Assert.Same(started, Bhv<bool>.Instance);
    }

    [Fact]
    public void SingleInstanceIsSharedAcrossThreadsAndRebuiltAfterNull()
    {
        var seen = new Plain[64];
        // There are 64 concurrent first reads, and every slot must hold the object GetInstance
        // returns afterwards.
        Parallel.For(0, seen.Length, i => seen[i] = SingleInstance<Plain>.Instance);
        Assert.All(seen, p => Assert.Same(SingleInstance<Plain>.GetInstance(), p));

        SingleInstance<Plain>.Instance = null;
        Assert.NotSame(seen[0], SingleInstance<Plain>.Instance);

        var set = new Plain();
        SingleInstance<Plain>.Instance = set;
        Assert.Same(set, SingleInstance<Plain>.GetInstance());
    }
}
