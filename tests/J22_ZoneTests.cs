/*
 * J22, zones: the player walks into a SecretPlace (counted once, pop-up, HUD, a reward shows), a
 * WarningMessage (its pop-up at each new entry) and an Npc_Enemy_Trigger (its enemy activated
 * once); TimeDelayEnable shows its objects with their sound after its delay.
 */
using UnityEngine;
using Xunit;

public class J22_ZoneTests : LevelScene
{
    GameObject reward, enemy, spider;

    void PlayZones(float seconds)
    {
        extra = l =>
        {
            // Zone<T>(z) and Walk(0, z) use the same numbers: the secret at 10, the warning at 20,
            // the enemy trigger at 30.
            Zone<SecretPlace>(10).m_NextActivate = reward = GameScenes.Make("Reward", l, false);
            Zone<WarningMessage>(20).en_PopUpWarning = enumPopUpText.TEXT_PRESS_TO_GET;
            Zone<Npc_Enemy_Trigger>(30).m_ObjectInfluence = enemy = GameScenes.Make("Enemy", l, false);
            TimeDelayEnable delay = GameScenes.Add<TimeDelayEnable>("Delay", l);
            delay.fDelayTime = 2f;
            // The first entry in the delayed list is null and must be skipped.
            delay.m_GameObjectList = new[] { null, spider = GameScenes.Make("Spider", l, false) };
            delay.gameObject.AddComponent<AudioSource>().clip = new AudioClip("Hiss");
        };
        Play(2, seconds);
    }

    GameObject PopUp(enumPopUpText text) => game.bar.m_PopUpText[(int)text];

    [Fact]
    public void J22_PlayerWalksThroughTheZones()
    {
        // With a 2 s delay nothing shows at 1.9 s. 0.2 s later the spider is active and the hiss
        // has played once, at volume 0.6.
        PlayZones(1.9f);
        AudioSource hiss = GameObject.Find("Delay").GetComponent<AudioSource>();
        Assert.False(spider.activeSelf);
        Assert.Empty(hiss.record);
        Engine.Run(0.2f);
        Assert.True(spider.activeSelf);
        Assert.Equal(0.6f, Assert.Single(hiss.record).volume);
        Assert.Equal("1", game.bar.t_TotalSecret.text);

        Walk(0, 10);
        Assert.Equal("1", game.bar.t_CurentSecret.text);
        Assert.True(PopUp(enumPopUpText.TEXT_SECRET_PLACE).activeSelf);
        Assert.True(reward.activeSelf);
        Walk(0, 20);
        Assert.True(PopUp(enumPopUpText.TEXT_PRESS_TO_GET).activeSelf);
        Walk(0, 30);
        Assert.True(enemy.activeSelf);
    }

    [Fact]
    public void J22_SecretAndEnemyTriggerFireOnceWarningAtEachEntry()
    {
        PlayZones(0.1f);
        // The warning pop-up is gone 4.1 s after entry. Leaving and entering again shows it anew.
        Walk(0, 20, 4.1f);
        Assert.False(PopUp(enumPopUpText.TEXT_PRESS_TO_GET).activeSelf);
        Walk(0, 0);
        Walk(0, 20);
        Assert.True(PopUp(enumPopUpText.TEXT_PRESS_TO_GET).activeSelf);

        // Entering the secret twice counts it once.
        Walk(0, 10);
        Walk(0, 0);
        Walk(0, 10);
        Assert.Equal(1, game.parameter.iFoundSecrets);

        Walk(0, 30);
        // The enemy is hidden by hand; walking out and back in must not activate it again.
        enemy.SetActive(false);
        Walk(0, 0);
        Walk(0, 30);
        Assert.False(enemy.activeSelf);
    }
}
