/*
 * J37, waves: an Npc_Enemy_Generator zone that the player walks into, or that starts by itself,
 * spawns its start group once and then one enemy each interval at random points of its
 * Npc_GeneratingPlace, opens its gates one by one, and when time runs out stops and shows the next
 * object; the zone fires once.
 */
using UnityEngine;
using Xunit;
using static EnemyScene;

public class J37_WaveTests : GameTest
{
    /// <summary>
    /// Centre of the generating place; Build scales it to 10 by 10, and the test expects every
    /// spawn within 5 of this point.
    /// </summary>
    static readonly Vector3 Place = new Vector3(40, 0, 0);
    Npc_Enemy_Generator gen;
    /// <summary>
    /// Two gates, which the generator is expected to open one after the other.
    /// </summary>
    InteractObject[] gates = new InteractObject[2];

    /// <summary>
    /// start, number, time and auto go to iNpc_StartLaunch, iNpc_Number, fTotalGeneratioinTime and
    /// b_AutoStart. Each object is made inactive and switched on only after its fields are set.
    /// </summary>
    void Build(int start, int number, float time, bool auto)
    {
        Npc_AI prefab = Enemy(Vector3.zero);
        prefab.fDemagePoints = 0;
        Engine.Prefab(prefab.gameObject);
        Npc_GeneratingPlace place = GameScenes.Add<Npc_GeneratingPlace>("Place", null, false);
        place.transform.position = Place;
        place.transform.localScale = new Vector3(10, 1, 10);
        place.gameObject.AddComponent<MeshRenderer>();
        place.gameObject.SetActive(true);
        for (int i = 0; i < 2; i++)
        {
            gates[i] = GameScenes.Add<InteractObject>("Gate", null, false);
            // The gates sit at x = -30 and x = -35, away from both the zone and the player.
            gates[i].transform.position = new Vector3(-30 - 5 * i, 0, 0);
            gates[i].gameObject.AddComponent<BoxCollider>();
            gates[i].LeftDoor = GameScenes.Make("Leaf", gates[i].transform);
            // Opened checks this 1-second Open_180 clip on the left door.
            gates[i].LeftDoor.AddComponent<Animation>().AddClip(new AnimationClip("Open_180", 1), "Open_180");
            gates[i].gameObject.SetActive(true);
        }
        gen = GameScenes.Add<Npc_Enemy_Generator>("Generator", null, false);
        gen.transform.position = new Vector3(0, 0, 10);
        gen.gameObject.AddComponent<MeshRenderer>();
        // A trigger collider, so the player walking into the zone can start it.
        gen.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        gen.gameObject.AddComponent<AudioSource>().clip = new AudioClip("alarm");
        gen.m_EnemyWave = new[] { new EnemyWave { m_EnemyPrefab = prefab.gameObject, m_NpcGeneratingPlace = place, iNpc_StartLaunch = start, iNpc_Number = number } };
        gen.m_GateList = new[] { gates[0].gameObject, gates[1].gameObject };
        gen.fTotalGeneratioinTime = time;
        gen.b_AutoStart = auto;
        // Made inactive; the test expects it to become active only when the waves end.
        gen.m_NextObjecyActivate = GameScenes.Make("Next", null, false);
        gen.gameObject.SetActive(true);
    }

    static int Spawned => GameObject.FindGameObjectsWithTag("Enemy").Length;
    bool Opened(int i) => gates[i].LeftDoor.GetComponent<Animation>().IsPlaying("Open_180");

    [Fact]
    public void J37_ThePlayerStartsTheWavesGatesOpenInTurnAndTheEndShowsTheNextObject()
    {
        StartGame();
        // The player starts at z = -20, outside the zone at z = 10. The waves use a start group of
        // 2, then 3 more enemies over 6 seconds, with no auto start.
        PlayerDemage player = Level(new Vector3(0, 0, -20), () => Build(2, 3, 6, false));
        // A full second with no enemies shows that a zone without auto start waits for the player.
        Engine.Run(1);
        Assert.Equal(0, Spawned);
        // Setting the position onto the zone is how the player walks in.
        player.transform.position = new Vector3(0, 0, 10);
        Engine.Frame();
        GameObject[] group = GameObject.FindGameObjectsWithTag("Enemy");
        // The start group of 2 appears on the same frame the player enters.
        Assert.Equal(2, group.Length);
        Assert.All(group, e => Assert.InRange(Vector3.Distance(e.transform.position, Place), 0, 5));
        Assert.Equal(new[] { "alarm" }, gen.GetComponent<AudioSource>().Sounds());
        // 0.6 s after entering, only the first gate is opening, and its collider is already off.
        Engine.Run(0.6f);
        Assert.True(Opened(0));
        Assert.False(Opened(1));
        Assert.False(gates[0].GetComponent<BoxCollider>().enabled);
        Engine.Run(0.5f);
        Assert.True(Opened(1));
        // By now the start group has walked more than 5 from Place, so it has left the spawn area.
        Assert.All(group, e => Assert.True(Vector3.Distance(e.transform.position, Place) > 5));
        // 2.3 s after entering, one enemy has joined the start group of 2.
        Engine.Run(1.2f);
        Assert.Equal(3, Spawned);
        Assert.False(gen.m_NextObjecyActivate.activeSelf);
        Engine.Run(2);
        Assert.True(gen.m_NextObjecyActivate.activeSelf);
        // Once the next object shows, the count must not change, so spawning has stopped.
        int n = Spawned;
        Engine.Run(3);
        Assert.Equal(n, Spawned);
    }

    [Fact]
    public void J37_AnAutoStartedZoneDoesNotStartAgainWhenEntered()
    {
        StartGame();
        // Auto start with 1 enemy in the start group, none after it, and 1 second in total.
        PlayerDemage player = Level(new Vector3(0, 0, -20), () => Build(1, 0, 1, true));
        Engine.Run(0.5f);
        Assert.Equal(1, Spawned);
        player.transform.position = new Vector3(0, 0, 10);
        // Entering the zone after it started by itself adds no enemy; the zone fires once.
        Engine.Run(1);
        Assert.Equal(1, Spawned);
        Assert.True(gen.m_NextObjecyActivate.activeSelf);
    }
}
