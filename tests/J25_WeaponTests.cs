/*
 * J25 to J28, the weapon in hand: firing (one shot a press, a burst after the bullet-shift delay),
 * reloading (a whole clip, round by round with its round models, nothing to load, a fire press
 * ending it), aiming, and the weapon manager with the ammunition kept in the player's profile.
 */
using UnityEngine;
using Xunit;
using static PlayerScene;

public class J25_WeaponTests : GameTest
{
    /// <summary>
    /// Each shot is a press, then a release followed by 0.2 s.
    /// </summary>
    static void Shots(int n)
    {
        for (int i = 0; i < n; i++) { Mouse(0, true); Mouse(0, false, 0.2f); }
    }

    [Fact]
    public void J25_FirePressShootsOnceHitsTheEnemyAndTakesARound()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load();
        float z = s.assault.transform.localPosition.z;
        // The press kicks the weapon back along z at once.
        Mouse(0, true);
        Assert.True(s.assault.transform.localPosition.z < z);
        // Holding for 0.5 s does not fire again. The enemy loses a single 15-point hit and the
        // clip drops from 10 to 9.
        Mouse(0, true, 0.5f);
        Assert.Equal(1000 - 15, s.enemy.fLifePoints);
        Assert.Equal("9", g.bar.t_NumBullet.text);
        Assert.Equal(new[] { "s_Show_FX", "s_Shoot_FX" }, Sounds(s.assault));
    }

    [Fact]
    public void J25_BurstFiresWhileHeldEachShotLandingAfterTheShiftDelay()
    {
        StartGame();
        // With burst and bullet shift, the press alone lands nothing; each round strikes only
        // after the 0.06 s shift delay.
        PlayerScene s = Load(s => { s.assault.b_WeaponBurst = s.assault.b_UseBulletShift = true; s.assault.b_BulletShiftDelay = 0.06f; });
        Mouse(0, true);
        Assert.Equal(1000, s.enemy.fLifePoints);
        Mouse(0, true, 0.5f);
        Mouse(0, false, 0.2f);
        // The number of shots fired is read back from the clip, 10 minus what remains. Each shot
        // must have cost the enemy 15.
        int shots = 10 - s.ammo.m_ShellCatalog[0].i_RemainShellInClip;
        Assert.True(shots > 3);
        Assert.Equal(1000 - 15 * shots, s.enemy.fLifePoints);
    }

    [Fact]
    public void J26_ReloadKeyOrAnEmptyClipMovesTheMissingRounds()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load(s => s.assault.bAutoReload = true);
        // Two shots then R refill the clip from the reserve, giving 10 and 48. Ten more shots
        // empty the clip, and auto reload moves 10 more, leaving 38. One shot afterwards shows 9,
        // with two reload sounds in all.
        Shots(2);
        Press(KeyCode.R);
        Engine.Run(0.4f);
        Assert.Equal("10", g.bar.t_NumBullet.text);
        Assert.Equal("48", g.bar.t_TotalBullet.text);
        Shots(10);
        Engine.Run(0.4f);
        Assert.Equal("38", g.bar.t_TotalBullet.text);
        Shots(1);
        Assert.Equal("9", g.bar.t_NumBullet.text);
        Assert.Equal(2, System.Array.FindAll(Sounds(s.assault), n => n == "s_Reload_FX").Length);
    }

    [Fact]
    public void J26_FullClipOrEmptyReserveOnlyDryFires()
    {
        StartGame();
        // With an empty reserve and a clip of 1, the first R, the second shot and the last R all
        // dry-fire. The first shot spends the last round, leaving the weapon idle with 0 in the
        // clip.
        ProFile.str_PlayerData.iAmmo_00 = 0;
        PlayerScene s = Load(s => s.ammo.m_ShellCatalog[0].i_RemainShellInClip = 1);
        Press(KeyCode.R);
        Shots(2);
        Press(KeyCode.R);
        Assert.Equal(new[] { "s_Show_FX", "s_BlankFire_FX", "s_Shoot_FX", "s_BlankFire_FX", "s_BlankFire_FX" }, Sounds(s.assault));
        Assert.Equal(Fps_Weapon.enumWeaponState.WEAPON_IDLE, s.assault.en_WeaponState);
        Assert.Equal(0, s.ammo.m_ShellCatalog[0].i_RemainShellInClip);
    }

    [Fact]
    public void J26_RoundByRoundReloadFillsTheClipWithItsRoundModels()
    {
        GameRoot g = StartGame();
        // The second weapon starts with a reserve of 5. Two shots leave one round, and m_Slug[2]
        // still shows.
        ProFile.str_PlayerData.iAmmo_01 = 5;
        PlayerScene s = Load(s => s.manager.i_CurentWeapon = 1);
        Shots(2);
        Assert.True(s.launcher.m_Slug[2].activeSelf);
        // During the round-by-round reload the round models change one at a time. After 1 s the
        // clip holds 3, the reserve is 5 - 2 = 3, every slug shows and a "Round" object exists.
        Press(KeyCode.R);
        Engine.Run(0.2f);
        Assert.False(s.launcher.m_Slug[1].activeSelf);
        Engine.Run(0.8f);
        Assert.Equal("3", g.bar.t_NumBullet.text);
        Assert.Equal("3", g.bar.t_TotalBullet.text);
        Assert.All(s.launcher.m_Slug, r => Assert.True(r.activeSelf));
        Assert.NotNull(GameObject.Find("Round"));
        Assert.Equal(Fps_Weapon.enumWeaponState.WEAPON_IDLE, s.launcher.en_WeaponState);
    }

    [Fact]
    public void J26_FirePressEndsARoundByRoundReloadAfterTheRoundInHand()
    {
        StartGame();
        ProFile.str_PlayerData.iAmmo_01 = 5;
        PlayerScene s = Load(s => { s.manager.i_CurentWeapon = 1; s.ammo.m_ShellCatalog[1].i_RemainShellInClip = 0; });
        // Frames run until the first round is loaded. A fire press then lets the round in hand
        // finish loading, giving a clip of 2 and a reserve of 5 - 2 = 3, and stops the reload
        // without launching a grenade.
        Press(KeyCode.R);
        while (s.ammo.m_ShellCatalog[1].i_RemainShellInClip < 1) Engine.Frame();
        Mouse(0, true);
        Mouse(0, false, 0.6f);
        Assert.Equal(2, s.ammo.m_ShellCatalog[1].i_RemainShellInClip);
        Assert.Equal(3, s.ammo.m_ShellCatalog[1].i_TotalShell);
        Assert.False(s.launcher.m_Slug[2].activeSelf);
        Assert.Null(GameObject.Find("Grenade"));
        Assert.Equal(Fps_Weapon.enumWeaponState.WEAPON_IDLE, s.launcher.en_WeaponState);
    }

    [Fact]
    public void J27_AimEasesViewAndWeaponInAndBackOnReleaseReloadAndHiding()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load();
        // Holding the right button for 1.5 s narrows both cameras to about 45, moves the weapon to
        // aimposition and hides the interact panel. Releasing restores about 65, normalposition
        // and the panel.
        Mouse(1, true, 1.5f);
        Assert.InRange(s.mainCam.fieldOfView, 45f, 45.5f);
        Assert.InRange(s.weaponCam.fieldOfView, 45f, 45.5f);
        Assert.Equal(s.assault.aimposition, s.assault.transform.localPosition);
        Assert.False(g.bar.InteractPanel.activeSelf);
        Mouse(1, false, 1.5f);
        Assert.InRange(s.weaponCam.fieldOfView, 64.5f, 65f);
        Assert.Equal(s.assault.normalposition, s.assault.transform.localPosition);
        Assert.True(g.bar.InteractPanel.activeSelf);
        // Shooting and reloading while aiming widen the view again within 0.12 s, and dying
        // returns it to about 65.
        Mouse(1, true, 1f);
        Shots(1);
        Press(KeyCode.R);
        Engine.Run(0.12f);
        Assert.True(s.mainCam.fieldOfView > 50f);
        s.demage.SetDemage(100);
        Engine.Run(1.5f);
        Assert.InRange(s.mainCam.fieldOfView, 64.5f, 65f);
    }

    [Fact]
    public void J28_ManagerShowsTheWeaponInHandThenAPickedUpOneAndKeepsAmmoInTheProfile()
    {
        GameRoot g = StartGame();
        // A reserve of 37 taken from the profile shows on the HUD. The assault weapon is idle and
        // the launcher is hidden.
        ProFile.str_PlayerData.iAmmo_00 = 37;
        PlayerScene s = Load();
        Assert.Equal(Fps_Weapon.enumWeaponState.WEAPON_IDLE, s.assault.en_WeaponState);
        Assert.False(s.launcher.gameObject.activeSelf);
        Assert.Equal("37", g.bar.t_TotalBullet.text);
        // The weapon pick-up hides the assault weapon and brings out the launcher with 3 in its
        // clip. The 20 ammo rounds go to the first reserve.
        PickUp(enumLootType.LOOT_WEAPON, p => p.en_Weapon = enum_Weapon.MAGNUM).GetObject();
        PickUp(enumLootType.LOOT_AMMO, p => p.iNumAmmo = 20).GetObject();
        Engine.Run(0.6f);
        Assert.False(s.assault.gameObject.activeSelf);
        Assert.Equal(Fps_Weapon.enumWeaponState.WEAPON_IDLE, s.launcher.en_WeaponState);
        Assert.Equal("3", g.bar.t_NumBullet.text);
        // Clicking a next-level loader saves the profile, whose first reserve then reads 37 + 20 =
        // 57.
        Click(GameScenes.Add<NGUI_NextLevelLoader>("Continue", null));
        StartProFile();
        Assert.Equal(57, ProFile.str_ProFileData.strPlayerData[0].iAmmo_00);
    }
}
