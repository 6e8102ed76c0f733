/*
 * J38, other enemy animation: Npc_EnemyAnimator's calls (random idles that chain, hit, attack, far
 * attack and death-walk clips that set and release their flags, show-up marking the intro done),
 * Npc_EnemyManager freeing an action's gate when another clip cuts it short, and Npc_EnemyCutScenes
 * playing its three clips in turn with their sounds and effects at the sound volume, then stopping.
 */
using UnityEngine;
using Xunit;
using static EnemyScene;

public class J38_EnemyAnimationTests : GameTest
{
    [Fact]
    public void J38_AnimatorClipsSetAndReleaseTheirFlagsAndIdlesChain()
    {
        GameObject go = GameScenes.Make("Beast", null, false);
        Npc_EnemyAnimator a = go.AddComponent<Npc_EnemyAnimator>();
        // Clips supplies the Animation that holds the animator's clips.
        Animation anim = Clips(a);
        go.SetActive(true);
        Engine.Frame();
        bool Idle() => anim.IsPlaying("idle_01") || anim.IsPlaying("idle_02");
        // After 2.5 s an idle clip is still playing, so each random idle must lead into another.
        a.SetRandomIdle();
        Engine.Run(2.5f);
        Assert.True(Idle());
        // The show-up clip clears bFreeForShowUp while it plays. One second later the flag is set
        // again and an idle has taken over.
        a.SetAnimation(a.show_up);
        a.SetAnimatioHandle(a.ShowUp);
        Engine.Frame();
        Assert.False(a.bFreeForShowUp);
        Engine.Run(1);
        Assert.True(a.bFreeForShowUp);
        Assert.True(Idle());
        // Each row pairs a call with the flag it should clear and the clip prefix it picks from,
        // numbered 1 or 2.
        foreach ((System.Action act, System.Func<bool> free, string clip) in new (System.Action, System.Func<bool>, string)[] {
            (a.SetRandomHit, () => a.bFreeForGetDemage, "hit_0"), (a.SetRandomAttack, () => a.bFreeForAttack, "attack_0"),
            (a.SetRandomFarAttack, () => a.bFreeForFarAttack, "far_attack_0"), (a.SetRandomDeathWalk, () => a.bFreeForDeath, "death_walk_0") })
        {
            act();
            Engine.Frame();
            Assert.False(free());
            Assert.True(anim.IsPlaying(clip + "1") || anim.IsPlaying(clip + "2"));
            // One second later each clip has ended and released its flag.
            Engine.Run(1);
            Assert.True(free());
        }
        Assert.True(a.bFreeForAttack);
        // After the death walk nothing plays; unlike show-up, no idle follows it.
        Assert.False(anim.isPlaying);
    }

    [Fact]
    public void J38_ManagerClipCutShortByAnotherFreesItsGate()
    {
        StartGame();
        Npc_AI ai = Enemy(Vector3.zero);
        // Disabling the AI leaves the manager's calls as the only thing driving the animation.
        ai.enabled = false;
        ai.gameObject.SetActive(true);
        Engine.Frame();
        Npc_EnemyManager m = ai.m_EnemyManager;
        AudioSource hits = m.m_EnemyAudioFX.Enemy_Hit_FX;
        m.SetNpcAiAnimState(enum_NpcAiState.NPC_AI_ATTACK);
        // The hit cuts the attack short in the same frame. The attack starting 1.2 s later shows
        // that the attack gate was still freed.
        m.SetNpcAiAnimState(enum_NpcAiState.NPC_AI_GET_DAMAGE);
        Engine.Run(1.2f);
        m.SetNpcAiAnimState(enum_NpcAiState.NPC_AI_ATTACK);
        Assert.True(ai.Plays("attack_01") || ai.Plays("attack_02"));
        Engine.Run(1.2f);
        m.SetNpcAiAnimState(enum_NpcAiState.NPC_AI_GET_DAMAGE);
        // The hunt run cuts the hit short. The hit on the next frame plays again, giving three hit
        // sounds: this one and the two before.
        m.SetNpcAiAnimState(enum_NpcAiState.NPC_AI_HUNT_RUN);
        Engine.Frame();
        m.SetNpcAiAnimState(enum_NpcAiState.NPC_AI_GET_DAMAGE);
        Assert.Equal(3, hits.record.Count);
    }

    [Fact]
    public void J38_CutScenesPlayInTurnWithSoundsAndEffectsThenStop()
    {
        StartGame();
        Animation anim = null;
        AudioSource sound = null;
        Level(new Vector3(100, 0, 100), () =>
        {
            GameObject go = GameScenes.Make("Intro", null, false);
            anim = go.AddComponent<Animation>();
            sound = go.AddComponent<AudioSource>();
            Npc_EnemyCutScenes cs = go.AddComponent<Npc_EnemyCutScenes>();
            var cuts = new Npc_EnemyCutScenes.AnimationCutScenes[3];
            for (int i = 0; i < 3; i++)
            {
                anim.AddClip(new AnimationClip("cut_" + i, 1), "cut_" + i);
                // Each cut plays its own clip with its own sound and effect prefab.
                cuts[i] = new Npc_EnemyCutScenes.AnimationCutScenes { s_AnimationName = "cut_" + i, bUseCurentAnimation = true, a_Clip = new AudioClip("sound_" + i), m_Sfx = Engine.Prefab(GameScenes.Make("sfx_" + i, null)) };
            }
            (cs.cut_scene_01, cs.cut_scene_02, cs.cut_scene_03) = (cuts[0], cuts[1], cuts[2]);
            go.SetActive(true);
        });
        // The clips are 1 s long, so at 1.5 s the second cut is playing.
        Engine.Run(1.5f);
        Assert.True(anim.IsPlaying("cut_1"));
        Engine.Run(2);
        // All three sounds play in order, at 0.6, the sound volume the test expects.
        Assert.Equal(new[] { "sound_0", "sound_1", "sound_2" }, sound.Sounds());
        Assert.All(sound.record, r => Assert.Equal(0.6f, r.volume));
        for (int i = 0; i < 3; i++) Assert.NotNull(GameObject.Find("sfx_" + i));
        // After the third cut nothing plays; the cut scenes do not loop.
        Assert.False(anim.isPlaying);
    }
}
