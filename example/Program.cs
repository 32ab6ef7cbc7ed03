/*
 * Exercises the singleton helpers: it places a Player, calls its non-public Start by reflection as
 * the engine would, then prints the Init and Initial counts, whether Player.Instance is the placed
 * component, the name of the GameObject behind Audio.Instance, and a value written and read back
 * through SingleInstance<Settings>.
 */
using System;
using System.Reflection;
using SingleInstance;
using UnityEngine;

// The engine's part: place a component in the scene and call its Start as the first frame does.
var player = new GameObject("Player").AddComponent<Player>();
// Start is non-public on IMono, so reflection needs the NonPublic and Instance flags to find it.
typeof(IMono).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(player, null);

Console.WriteLine($"IMono: Init ran {player.inits} time(s), isInited = {player.isInited}");
Console.WriteLine($"SingleBhv: Instance is the placed Player: {Player.Instance == player}, Initial ran {player.initials} time(s)");
Console.WriteLine($"SingleBhv: Audio.Instance created GameObject \"{Audio.Instance.gameObject.name}\"");
SingleInstance<Settings>.Instance.volume = 7;
Console.WriteLine($"SingleInstance: volume read back as {SingleInstance<Settings>.Instance.volume}");

class Player : SingleBhv<Player>
{
    public int inits, initials;
    /// <summary>
    /// The count is kept before base.Init runs, so the printed number shows each time Init was
    /// reached.
    /// </summary>
    public override void Init() { inits++; base.Init(); }
    public override void Initial() { initials++; Console.WriteLine("Player: Initial"); }
}

class Audio : SingleBhv<Audio> { }

class Settings { public int volume; }
