/*
 * J41, music, bodies and statistics: LevelMusic.PlayMusic with LEVEL_MUSIK_NULL stops the music;
 * past its limit ef_DecalManager.AddEnemy, called by a dying enemy, makes the oldest body sink away
 * and go; GameParameter.ResetPlayerStatistic zeroes the statistic record.
 */
using UnityEngine;
using Xunit;
using static EnemyScene;

public class J41_MusicBodiesStatisticTests : GameTest
{
    [Fact]
    public void J41_MusicStopsTheOldestBodySinksAndTheStatisticIsZeroed()
    {
        GameRoot g = StartGame();
        AudioSource music = null;
        Npc_AI first = null, second = null;
        Level(new Vector3(100, 0, 100), () =>
        {
            music = GameScenes.Make("Music", null, false).AddComponent<AudioSource>();
            music.clip = new AudioClip("theme");
            music.gameObject.AddComponent<LevelMusic>();
            music.gameObject.SetActive(true);
            // The limit is 1, so the second body to die pushes the first, older one out.
            ef_DecalManager.instance.i_MaxEnemy = 1;
            (first = Enemy(Vector3.zero)).gameObject.SetActive(true);
            (second = Enemy(new Vector3(5, 0, 0))).gameObject.SetActive(true);
        });
        Engine.Frame();
        Assert.True(music.isPlaying);
        // Passing LEVEL_MUSIK_NULL for both stops the music.
        LevelMusic.instance.PlayMusic(enumLevelMusikType.LEVEL_MUSIK_NULL, enumLevelMusikType.LEVEL_MUSIK_NULL);
        Assert.False(music.isPlaying);

        // 200 damage to the body hit box kills the enemy, and a dying enemy registers with the
        // decal manager.
        first.Box(enum_EnemyHitBoxesType.ENEMY_BOODY).GetDamage(200);
        // The 1.2 s gap makes the first body clearly the older one.
        Engine.Run(1.2f);
        second.Box(enum_EnemyHitBoxesType.ENEMY_BOODY).GetDamage(200);
        Engine.Run(1.5f);
        // Only the oldest body sinks below the ground.
        Assert.True(first.transform.position.y < 0);
        Assert.Equal(0, second.transform.position.y);
        Engine.Run(5);
        // Five seconds later the first body is destroyed while the second remains.
        Assert.True(first == null);
        Assert.True(second != null);

        // Two fields are set non-zero, so the reset has something to clear.
        GameParameter.str_PlayerStatistic.fSpendTime = 5;
        GameParameter.str_PlayerStatistic.iCollapsePest = 3;
        g.parameter.ResetPlayerStatistic();
        Assert.Equal(default(structPlayerStatistic), GameParameter.str_PlayerStatistic);
    }
}
