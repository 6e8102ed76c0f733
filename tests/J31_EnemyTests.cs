/*
 * J31 to J36, the enemy in a level: patrol (the loop, the turn at the last waypoint, breathers,
 * waiting without waypoints), hunt (view cone, clear line, full detection), attack (harm once per
 * window, howls, demolition), hurt and death (hit-box factors, difficulty, the stagger threshold,
 * the flying fall), digging out, and going home when the game is won.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static EnemyScene;

public class J31_EnemyTests : GameTest
{
    /// <summary>
    /// A player position far from every enemy, so none sees the player.
    /// </summary>
    static readonly Vector3 Far = new Vector3(100, 0, 100);

    /// <summary>
    /// Sets the full detection distance and activates the enemy; with no route it stays where it
    /// was placed.
    /// </summary>
    static Npc_AI Waiting(Vector3 at, float detection = 20)
    {
        Npc_AI ai = Enemy(at);
        ai.fFullDetectionDist = detection;
        ai.gameObject.SetActive(true);
        return ai;
    }

    [Fact]
    public void J31_WalksTheLoopWithStepsAndPausesAtTheBreather()
    {
        StartGame();
        // Three waypoints forming an L with legs of 6.
        Vector3[] pts = { new(0, 0, 0), new(6, 0, 0), new(6, 0, 6) };
        Npc_AI ai = null;
        Level(Far, () =>
        {
            ai = Enemy(pts[0], Route(1, pts));
            ai.bLoopWayPoint = true;
            ai.b_UseFootSteps = true;
            ai.gameObject.SetActive(true);
        });
        // After 0.6 s it walks, with footstep sounds on its hit source.
        Engine.Run(0.6f);
        Assert.True(ai.Plays("walk"));
        Assert.Contains("s_FootSteps_FX", ai.m_EnemyManager.m_EnemyAudioFX.Enemy_Hit_FX.Sounds());

        // Within 2 s it is within 1.05 of the second waypoint. 0.5 s later it looks around there,
        // and after 5 s more it is still there and not walking.
        Assert.True(Until(() => Vector3.Distance(ai.transform.position, pts[1]) < 1.05f, 2));
        Engine.Run(0.5f);
        Assert.True(ai.Plays("look_around"));
        Engine.Run(5);
        Assert.True(Vector3.Distance(ai.transform.position, pts[1]) < 1.05f);
        Assert.False(ai.Plays("walk"));
        // Over 20 s the looping route visits 1, then 2, then goes back round to 0 and 1.
        Assert.Equal(new[] { 1, 2, 0, 1 }, Visits(ai.transform, pts, 20).Take(4));
    }

    [Fact]
    public void J31_BackAndForthTurnsAtTheLastWaypoint()
    {
        StartGame();
        Vector3[] pts = { new(0, 0, 0), new(6, 0, 0), new(6, 0, 6) };
        Npc_AI ai = null;
        Level(Far, () => { ai = Enemy(pts[0], Route(-1, pts)); ai.gameObject.SetActive(true); });
        // Route(-1, pts) reverses at the last waypoint, giving 0, 1, 2, 1, 0, 1, 2 within 9 s.
        Assert.Equal(new[] { 0, 1, 2, 1, 0, 1, 2 }, Visits(ai.transform, pts, 9).Take(7));
    }

    [Fact]
    public void J31_WithoutWaypointsWaitsAndLooksAround()
    {
        StartGame();
        Npc_AI ai = null;
        Level(Far, () => ai = Waiting(new Vector3(0, 0, 0)));
        // Without a route it plays one of the idle clips and looks around within 10 s, never
        // leaving the origin.
        Engine.Run(1);
        Assert.True(ai.Plays("idle_01") || ai.Plays("idle_02"));
        Assert.True(Until(() => ai.Plays("look_around"), 10));
        Assert.Equal(Vector3.zero, ai.transform.position);
    }

    [Fact]
    public void J32_HuntsTheSeenPlayerAndChargesWithSounds()
    {
        StartGame();
        Npc_AI ai = null;
        // Detection is 5 and the player is 15 away along z. Within 0.2 s the first activity sound
        // is the angry one and it walks. Within 8 s it runs fast with a lash-out sound and has
        // passed z = 8.
        Level(new Vector3(0, 0, 15), () => ai = Waiting(Vector3.zero, 5));
        Engine.Run(0.2f);
        Assert.Equal("s_Angry_FX", ai.Activity().Sounds().First());
        Assert.True(ai.Plays("walk_silent") || ai.Plays("walk"));
        Assert.True(Until(() => ai.Plays("run_fast"), 8));
        Assert.Contains("s_LashOut_FX", ai.Activity().Sounds());
        Assert.True(ai.transform.position.z > 8);
    }

    [Fact]
    public void J32_SeesOnlyInItsConeAlongAClearLineElseNearby()
    {
        StartGame();
        Npc_AI ai = null;
        // The player starts 15 behind. The wall at z = 8 then blocks the line to z = 15, so no
        // sound plays. Moving to 4 behind, inside the detection distance of 5, makes it angry.
        PlayerDemage player = Level(new Vector3(0, 0, -15), () =>
        {
            ai = Waiting(Vector3.zero, 5);
            GameScenes.Add<BoxCollider>("Wall", null).transform.position = new Vector3(0, 0, 8);
        });
        Engine.Run(0.5f);
        player.transform.position = new Vector3(0, 0, 15);
        Engine.Run(0.5f);
        Assert.Empty(ai.Activity().Sounds());
        player.transform.position = new Vector3(0, 0, -4);
        Engine.Run(0.2f);
        Assert.Equal("s_Angry_FX", ai.Activity().Sounds().First());
    }

    [Fact]
    public void J33_AttackHurtsOncePerWindowPausesAndChargesAgain()
    {
        GameRoot g = StartGame();
        Npc_AI ai = null;
        // With the player 3 away, the first strike brings life to 90 within 4 s with one "hit".
        // Life then holds at 90 for a second and falls to 80 within 2 s more.
        PlayerDemage player = Level(new Vector3(0, 0, 3), () => ai = Waiting(Vector3.zero, 5));
        Assert.True(Until(() => g.bar.t_CurentLife.text == "90", 4));
        Assert.Equal(new[] { "hit" }, player.Body_FX.Sounds());
        Assert.Contains("s_Attack_FX", ai.Activity().Sounds());
        Engine.Run(1);
        Assert.Equal("90", g.bar.t_CurentLife.text);
        Assert.True(Until(() => g.bar.t_CurentLife.text == "80", 2));
        // Moving the player to z = 10 makes the enemy run fast again within 1.5 s and pass z = 3.
        player.transform.position = new Vector3(0, 0, 10);
        Assert.True(Until(() => ai.Plays("run_fast"), 1.5f));
        Engine.Run(0.3f);
        Assert.True(ai.transform.position.z > 3);
    }

    [Fact]
    public void J33_WithBothHowlsSomeAttacksHowlButNeverTwoInARow()
    {
        StartGame();
        Npc_AI ai = null;
        Level(new Vector3(0, 0, 3), () =>
        {
            ai = Enemy(Vector3.zero);
            // With fDemagePoints of 1, life counts the attacks: each attack sound costs exactly
            // one point. The 30 s must contain a howl, but never two howls in a row.
            ai.fDemagePoints = 1;
            ai.m_EnemyManager.howl_01.bUseCurentAnimation = ai.m_EnemyManager.howl_02.bUseCurentAnimation = true;
            ai.gameObject.SetActive(true);
        });
        Engine.Run(30);
        string strikes = string.Concat(ai.Activity().Sounds().Select(s => s == "s_Howl_FX" ? "H" : s == "s_Attack_FX" ? "A" : ""));
        Assert.Contains("H", strikes);
        Assert.DoesNotContain("HH", strikes);
        Assert.Equal(100 - strikes.Count(c => c == 'A'), GameParameter.instace.iLifePoint);
    }

    [Fact]
    public void J33_DemolitionEnemySetsOffItsExplosive()
    {
        StartGame();
        Npc_AI ai = null;
        PlayerDemage player = Level(new Vector3(0, 0, 3), () =>
        {
            // A demolition enemy with a child explosive of radius 4 and damage 20, which names the
            // enemy as its external demolition object.
            ai = Enemy(Vector3.zero);
            ai.bDemolitionDead = true;
            ExplosionObject bomb = GameScenes.Add<ExplosionObject>("Bomb", ai.transform);
            bomb.gameObject.layer = 19;
            bomb.gameObject.AddComponent<BoxCollider>();
            bomb.fExplosionRadius = 4;
            bomb.fExplosionDemage = 20;
            bomb.m_IgnitionEffect = Engine.Prefab(GameScenes.Make("Fire", null));
            bomb.m_DestroyEffect = Engine.Prefab(GameScenes.Make("Blast", null));
            bomb.m_ExternalDemolitionObject = ai.gameObject;
            ai.m_DemolitionObject = bomb.gameObject;
            ai.gameObject.SetActive(true);
        });
        // Within 4 s the enemy is gone and the blast exists. The player, 3 away, has lost some but
        // not all life.
        Assert.True(Until(() => ai == null, 4));
        Assert.NotNull(GameObject.Find("Blast"));
        Assert.InRange(GameParameter.instace.iLifePoint, 1, 99);
    }

    [Fact]
    public void J34_HitBoxesAndDifficultyScaleDamageThenDeathAndTheFlyersFall()
    {
        GameRoot g = StartGame();
        // Difficulty 0, with its adjustment applied before the level is built.
        g.parameter.iDifficulty = 0;
        g.parameter.SetDifficultAdjustment();
        Npc_AI ai = null, flyer = null;
        Level(Far, () =>
        {
            ai = Enemy(Vector3.zero);
            ai.mAfterDeath = GameScenes.Make("AfterDeath", null, false);
            ai.gameObject.SetActive(true);
            flyer = Enemy(new Vector3(5, 0, 0));
            flyer.bFly = true;
            flyer.m_EnemyManager.transform.localPosition = new Vector3(0, 10, 0);
            flyer.gameObject.SetActive(true);
        });
        Engine.Frame();
        // A head hit of 20 leaves 55 and staggers the enemy with one hit sound. A leg hit and a
        // body hit of 20 each then bring 55 to 10.
        ai.Box(enum_EnemyHitBoxesType.ENEMY_HEAD).GetDamage(20);
        Assert.Equal(55, ai.fLifePoints);
        Assert.True(ai.Plays("get_demage_01") || ai.Plays("get_demage_02"));
        Assert.Equal(new[] { "s_Hit_FX" }, ai.m_EnemyManager.m_EnemyAudioFX.Enemy_Hit_FX.Sounds());
        ai.Box(enum_EnemyHitBoxesType.ENEMY_LEG).GetDamage(20);
        ai.Box(enum_EnemyHitBoxesType.ENEMY_BOODY).GetDamage(20);
        Assert.Equal(10, ai.fLifePoints);
        // The next body hit kills it, and the flyer, raised to height 10, dies from 200.
        ai.Box(enum_EnemyHitBoxesType.ENEMY_BOODY).GetDamage(20);
        flyer.Box(enum_EnemyHitBoxesType.ENEMY_BOODY).GetDamage(200);
        Assert.True(ai.Plays("death_01") || ai.Plays("death_02"));
        Assert.Contains("s_Death_FX", ai.Activity().Sounds());
        // 1.2 s later one death is counted, the collider is off and the after-death object shows.
        // The flyer is still above ground; 1 s later it is at 0, counted second, with its collider
        // off.
        Engine.Run(1.2f);
        Assert.Equal(1, g.parameter.iEnemyCounter);
        Assert.False(ai.m_CurentCollider.enabled);
        Assert.True(ai.mAfterDeath.activeSelf);
        Assert.True(flyer.m_EnemyManager.transform.localPosition.y > 0);
        Engine.Run(1);
        Assert.Equal(0, flyer.m_EnemyManager.transform.localPosition.y);
        Assert.Equal(2, g.parameter.iEnemyCounter);
        Assert.False(flyer.m_CurentCollider.enabled);
    }

    [Fact]
    public void J34_AfterAStaggerHitsBelowTheThresholdDoNotStagger()
    {
        StartGame();
        Npc_AI ai = null;
        // 1000 life, so no hit in this test kills.
        Level(Far, () => { ai = Enemy(Vector3.zero); ai.fLifePoints = 1000; ai.gameObject.SetActive(true); });
        Engine.Frame();
        Npc_EnemyHitBoxes body = ai.Box(enum_EnemyHitBoxesType.ENEMY_BOODY);
        AudioSource hits = ai.m_EnemyManager.m_EnemyAudioFX.Enemy_Hit_FX;
        // The first 1-point hit sounds at volume 0.6 and leads to running within 2 s.
        body.GetDamage(1);
        Assert.Equal(0.6f, Assert.Single(hits.record).volume);
        Assert.True(Until(() => ai.Plays("run"), 2));
        // Two more 1-point hits right after add no sound. Hitting again at each check of the
        // condition gives a second sound within 1 s.
        body.GetDamage(1);
        body.GetDamage(1);
        Assert.Single(hits.record);
        Assert.True(Until(() => { body.GetDamage(1); return hits.record.Count == 2; }, 1));
    }

    [Fact]
    public void J35_BuriedEnemyDigsOutWhenThePlayerComesNear()
    {
        StartGame();
        Npc_AI ai = null;
        PlayerDemage player = Level(new Vector3(0, 0, 10), () =>
        {
            ai = Enemy(Vector3.zero);
            ai.bUseDigOut = true;
            ai.m_CurentCollider.enabled = false;
            ai.m_DigOut_Sfx = Engine.Prefab(GameScenes.Make("DigOutFx", null));
            ai.gameObject.SetActive(true);
        });
        // Buried, with its collider off, it plays no animation while the player is 10 away.
        Engine.Run(1);
        Assert.False(ai.m_EnemyManager.GetComponent<Animation>().isPlaying);
        // With the player 2.5 away it digs out within 0.1 s, with its sound and effect, while the
        // collider stays off. 1.2 s later the collider is back and it has moved toward the player.
        player.transform.position = new Vector3(0, 0, 2.5f);
        Engine.Run(0.1f);
        Assert.True(ai.Plays("dig_out"));
        Assert.Equal(new[] { "s_DigOut_FX" }, ai.Activity().Sounds());
        Assert.NotNull(GameObject.Find("DigOutFx"));
        Assert.False(ai.m_CurentCollider.enabled);
        Engine.Run(1.2f);
        Assert.True(ai.m_CurentCollider.enabled);
        Assert.True(ai.transform.position.z > 0.5f);
    }

    [Fact]
    public void J35_BuriedEnemyDigsOutWhenItsTriggerFires()
    {
        StartGame();
        Npc_AI ai = null;
        PlayerDemage player = Level(new Vector3(0, 0, 20), () =>
        {
            // A trigger zone at z = 10 serves as the dig-out trigger. With the player 20 away
            // there is no dig-out; stepping into the zone starts it within 0.1 s.
            Npc_Enemy_Trigger zone = GameScenes.Add<Npc_Enemy_Trigger>("Zone", null);
            zone.transform.position = new Vector3(0, 0, 10);
            zone.gameObject.AddComponent<MeshRenderer>();
            zone.gameObject.AddComponent<BoxCollider>().isTrigger = true;
            ai = Enemy(Vector3.zero);
            ai.bUseDigOut = true;
            ai.m_DigOutTrigger = zone;
            ai.gameObject.SetActive(true);
        });
        Engine.Run(0.5f);
        Assert.False(ai.Plays("dig_out"));
        player.transform.position = new Vector3(0, 0, 10);
        Engine.Run(0.1f);
        Assert.True(ai.Plays("dig_out"));
    }

    [Fact]
    public void J36_WhenTheGameIsWonEnemiesWalkHomeAndDyingOrDisappearingOnesSink()
    {
        GameRoot g = StartGame();
        Npc_AI ai = null, gone = null, dead = null;
        PlayerDemage player = Level(new Vector3(0, 0, 15), () =>
        {
            // Three waiting enemies: one 15 from the player, two 40 away on either side of it. The
            // last one detects only within 1.
            ai = Waiting(Vector3.zero);
            gone = Waiting(new Vector3(40, 0, 0));
            dead = Waiting(new Vector3(-40, 0, 0), 1);
            ef_DecalManager.instance.i_MaxEnemy = 0;
            NextLevelLoader end = GameScenes.Add<NextLevelLoader>("End", null);
            end.transform.position = new Vector3(0, 0, -40);
            end.gameObject.AddComponent<MeshRenderer>();
            end.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        });
        Engine.Frame();
        // SetDisappear sinks the enemy to between -4 and -2 after 3 s and removes it by 6 s.
        // Meanwhile the first enemy chases past z = 5.
        gone.SetDisappear();
        Engine.Run(3);
        Assert.InRange(gone.transform.position.y, -4, -2);
        Assert.True(ai.transform.position.z > 5);
        Engine.Run(3);
        Assert.True(gone == null);
        player.transform.position = new Vector3(0, 0, -40);
        // shot dead as the game is won: counted, its collider off, its body handed on and sunk
        dead.Box(enum_EnemyHitBoxesType.ENEMY_BOODY).GetDamage(200);
        Assert.True(Until(() => GameParameter.instace.bGameWin, 1));
        Engine.Frame();
        // Once the game is won, the chasing enemy walks. It is idle within 5 s, and 2 s later it
        // stands within 1 of the origin, no longer walking.
        Assert.True(ai.Plays("walk"));
        Engine.Run(1.2f);
        Assert.Equal(1, g.parameter.iEnemyCounter);
        Assert.False(dead.m_CurentCollider.enabled);
        // The dead body is removed within 8 s.
        Assert.True(Until(() => dead == null, 8));
        Assert.True(Until(() => ai.Plays("idle_01") || ai.Plays("idle_02"), 5));
        Engine.Run(2);
        Assert.True(ai.transform.position.magnitude < 1);
        Assert.False(ai.Plays("walk"));
    }
}
