/*
 * J17 to J20, the player in a level: the HUD's labels and splashes, damage and death with the
 * restart that saves the play time, looking at and using things, and pick-ups, including the ones
 * the ammunition manager refuses.
 */
using UnityEngine;
using Xunit;
using static PlayerScene;

public class J17_PlayerTests : GameTest
{
    [Fact]
    public void J17_HudShowsAmmoLifeAndFlashesTheSplashes()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load();
        Assert.Equal("10", g.bar.t_NumBullet.text);
        Assert.Equal("50", g.bar.t_TotalBullet.text);
        Mouse(0, true);
        Mouse(0, false);
        Assert.Equal("9", g.bar.t_NumBullet.text);
        // A 10-point hit leaves 90 of 100 life. At 0.2 s the hit splash is still mid-fade, between
        // 0.1 and 0.9. By 0.6 s it is back to 0.
        s.demage.SetDemage(10);
        Engine.Run(0.2f);
        Assert.Equal("90", g.bar.t_CurentLife.text);
        Assert.InRange(g.bar.SplasHit.GetComponent<TweenAlpha>().value, 0.1f, 0.9f);
        Engine.Run(0.4f);
        Assert.Equal(0f, g.bar.SplasHit.GetComponent<TweenAlpha>().value);
        // A 100-point hit kills. 1.1 s later the dead splash is fully shown, while the hit splash
        // holds at 0.5 instead of fading to 0.
        s.demage.SetDemage(100);
        Engine.Run(1.1f);
        Assert.Equal("0", g.bar.t_CurentLife.text);
        Assert.Equal(1f, g.bar.SplasDead.GetComponent<TweenAlpha>().value);
        Assert.Equal(0.5f, g.bar.SplasHit.GetComponent<TweenAlpha>().value);
    }

    [Fact]
    public void J18_DamageCutsLifeThenDeathPutsTheWeaponAwayAndSavesThePlayTime()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load();
        // Life drops from 100 to 88, so the 12.7 hit costs 12 points. It plays a single "hit" on
        // the body's source.
        s.demage.SetDemage(12.7f);
        Assert.Equal(88, g.parameter.iLifePoint);
        Assert.Equal(new[] { "hit" }, Sounds(s.demage));
        // The 95 more takes life past zero. It is held at 0, the game is marked lost, and the
        // manager's dead state puts the assault weapon away with its hide sound.
        s.demage.SetDemage(95);
        Engine.Run(0.5f);
        Assert.True(g.parameter.bGameFail);
        Assert.Equal(0, g.parameter.iLifePoint);
        Assert.Equal(enum_WeaponManager.WEAPON_MANAGER_DEAD, s.manager.en_WeaponManager);
        Assert.Equal(Fps_Weapon.enumWeaponState.WEAPON_DISABLE, s.assault.en_WeaponState);
        Assert.Contains("s_Hide_FX", Sounds(s.assault));
        Assert.Equal(new[] { "hit", "fall" }, Sounds(s.demage));
        Assert.Equal("dead", s.demage.BodyDead_FX.record[0].clip.name);
        // By 2.1 s after the fatal hit the fade-in is active. Reloading the profile then shows the
        // level's play time saved, between 1.4 and 1.7 s.
        Engine.Run(1.6f);
        Assert.True(g.fader.m_FadeIn.activeSelf);
        StartProFile();
        Assert.InRange(ProFile.str_ProFileData.strPlayerData[0].fTimeTotal, 1.4f, 1.7f);
    }

    /// <summary>
    /// While bGameWin is set, a 30-point hit leaves life at 100. Once it is cleared, the 200 hit
    /// kills, and the later 5 adds no second "fall" and no second death record.
    /// </summary>
    [Fact]
    public void J18_DamageAfterAWinOrALossChangesNothing()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load();
        g.parameter.bGameWin = true;
        s.demage.SetDemage(30);
        Assert.Equal(100, g.parameter.iLifePoint);
        g.parameter.bGameWin = false;
        s.demage.SetDemage(200);
        s.demage.SetDemage(5);
        Assert.Equal(0, g.parameter.iLifePoint);
        Assert.Equal(new[] { "fall" }, Sounds(s.demage));
        Assert.Single(s.demage.BodyDead_FX.record);
    }

    [Fact]
    public void J19_LookingAtThingsShowsTheHandAndUseCollectsOrUses()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load();
        // Looking at the ammo pick-up swaps aim sprite 0 for the hand sprite 1 and shows pop-up 2,
        // which is gone after 4 s more. E then collects its 5 rounds, taking the reserve from 50
        // to 55.
        PickUp(enumLootType.LOOT_AMMO, p => p.iNumAmmo = 5);
        Engine.Run(0.3f);
        Assert.True(g.bar.m_AimSprite[1].activeSelf);
        Assert.False(g.bar.m_AimSprite[0].activeSelf);
        Assert.True(g.bar.m_PopUpText[2].activeSelf);
        Engine.Run(4f);
        Assert.False(g.bar.m_PopUpText[2].activeSelf);
        Press(KeyCode.E);
        Assert.Equal("55", g.bar.t_TotalBullet.text);

        // The locked door placed in front only plays its lock sound on E. Turning the player 180
        // degrees looks away from it and restores the plain aim sprite.
        GameObject door = Solid("Door", null, new Vector3(0, 0, 1.5f), 21, true);
        door.AddComponent<AudioSource>();
        InteractObject use = door.AddComponent<InteractObject>();
        use.b_ObjectLock = true;
        use.s_LockSound = new AudioClip("lock");
        door.SetActive(true);
        Engine.Run(0.2f);
        Press(KeyCode.E);
        Assert.Equal(new[] { "lock" }, Sounds(door.transform));
        s.player.transform.rotation = Quaternion.Euler(0, 180, 0);
        Engine.Run(0.2f);
        Assert.True(g.bar.m_AimSprite[0].activeSelf);
        Assert.False(g.bar.m_AimSprite[1].activeSelf);
    }

    [Fact]
    public void J20_PickUpsGiveAmmoAndKeysThenHideSoundAndGo()
    {
        GameRoot g = StartGame();
        Load();
        GameObject influence = GameScenes.Make("KeyInfluence", null, false);
        PickUpObject ammo = PickUp(enumLootType.LOOT_AMMO, p => { p.iNumAmmo = 20; p.en_ActivateText = enumPopUpText.TEXT_SECRET_PLACE; });
        PickUpObject key = PickUp(enumLootType.LOOT_KEY, p => { p.en_LootKey = enumLootKeyType.LOOT_KEY_03; p.m_Influence = influence; });
        // One frame runs so both pick-ups are live in the scene before they are used.
        Engine.Frame();
        // SetSelect does not add ammo at once: the reserve still reads 50 at 0.9 s and 70 by 1.1
        // s. By then the model and collider are hidden and "get" has played.
        ammo.SetSelect();
        Engine.Run(0.9f);
        Assert.Equal("50", g.bar.t_TotalBullet.text);
        Engine.Run(0.2f);
        Assert.Equal("70", g.bar.t_TotalBullet.text);
        Assert.False(ammo.GetComponent<MeshRenderer>().enabled);
        Assert.False(ammo.GetComponent<BoxCollider>().enabled);
        Assert.Equal(new[] { "get" }, Sounds(ammo));
        Assert.True(g.bar.m_PopUpText[1].activeSelf);
        // LOOT_KEY_03 sets b_KeyList[2], so key N maps to index N - 1. Taking it also activates
        // its influence object, and one bonus is counted as both found and total.
        key.GetObject();
        Assert.True(g.parameter.b_KeyList[2]);
        Assert.True(influence.activeSelf);
        Assert.Equal(1, g.parameter.iFoundBonus);
        Assert.Equal(1, g.parameter.iTotallBonus);
        // Both used pick-ups are destroyed within 2.6 s.
        Engine.Run(2.6f);
        Assert.True(ammo == null && key == null);
    }

    [Fact]
    public void J20_RefusedPickUpStaysAndSoundsTheRefusal()
    {
        GameRoot g = StartGame();
        // Lowering the reserve cap to 50, which the starting reserve already fills, makes the
        // 20-round pick-up a refusal. The equipment pick-up is refused because life is full.
        PlayerScene s = Load(s => s.ammo.m_ShellCatalog[0].i_MaxTotalShell = 50);
        PickUpObject ammo = PickUp(enumLootType.LOOT_AMMO, p => p.iNumAmmo = 20);
        PickUpObject life = PickUp(enumLootType.LOOT_EQUIPMENT);
        Engine.Frame();
        ammo.GetObject();
        life.GetObject();
        Engine.Run(3f);
        // A refused pick-up stays visible and makes no sound of its own. The ammo manager plays
        // one "error" per refusal, and no bonus is counted.
        Assert.True(ammo && ammo.GetComponent<MeshRenderer>().enabled);
        Assert.Empty(Sounds(life));
        Assert.Equal(new[] { "error", "error" }, Sounds(s.ammo));
        Assert.Equal(0, g.parameter.iFoundBonus);
        // After a 10-point hit the same equipment pick-up is accepted within a frame, restoring
        // life to 100 and counting one bonus.
        s.demage.SetDemage(10);
        life.GetObject();
        Engine.Frame();
        Assert.Equal("100", g.bar.t_CurentLife.text);
        Assert.Equal(1, g.parameter.iFoundBonus);
    }
}
