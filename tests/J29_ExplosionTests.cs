/*
 * J29 and J30, things that explode: the launcher's grenade and a rifle's rocket slug flying into
 * the enemy, their blast by distance (none past the radius) and their removal when they hit
 * nothing, and explosive barrels shot, burning, blowing up in a chain onto the player and an
 * enemy, or leaving their removal to an enemy's Npc_AI.
 */
using UnityEngine;
using Xunit;
using static PlayerScene;

public class J29_ExplosionTests : GameTest
{
    [Fact]
    public void J29_GrenadeFliesAndExplodesOnContactWithFalloffDamageAndPush()
    {
        StartGame();
        PlayerScene s = Load(s => s.manager.i_CurentWeapon = 1);
        // A barrel beside the grenade's path, at x = 3.
        ExplosionObject near = Explosive(new Vector3(3, 0.6f, 9.5f));
        // A 0.1 s press throws the grenade past z = 1.5. 0.5 s later it has exploded: the enemy
        // keeps 925 to 940 of 1000, the barrel 70 to 85 of 100, and the barrel is pushed along +x.
        Mouse(0, true);
        Mouse(0, false, 0.1f);
        GameObject grenade = GameObject.Find("Grenade");
        Assert.True(grenade.transform.position.z > 1.5f);
        Engine.Run(0.5f);
        Assert.True(grenade == null);
        Assert.InRange(s.enemy.fLifePoints, 925, 940);
        Assert.InRange(near.f_Life, 70, 85);
        Assert.True(near.GetComponent<Rigidbody>().velocity.x > 0);
        // The blast faces back along -z, against the grenade's flight.
        Assert.True(GameObject.Find("Blast").transform.forward.z < -0.99f);
        // The trail is detached from the grenade so it outlives it, and it is gone 2 s later.
        GameObject trail = GameObject.Find("Trail");
        Assert.Null(trail.transform.parent);
        Engine.Run(2f);
        Assert.True(trail == null);
    }

    [Fact]
    public void J29_BodyPastTheRadiusTakesNoDamage()
    {
        StartGame();
        PlayerScene s = Load();
        // A grenade set down at z = 8 costs the enemy exactly 69, while the far barrel keeps all
        // 100.
        ExplosionObject far = Explosive(new Vector3(-5.4f, 0.6f, 9.6f));
        Object.Instantiate(s.grenade, new Vector3(0, 0.6f, 8), Quaternion.identity);
        Engine.Run(0.2f);
        Assert.Equal(1000 - 69, s.enemy.fLifePoints, 3);
        Assert.Equal(100, far.f_Life);
    }

    [Fact]
    public void J29_RocketSlugFliesForwardAndExplodesOnFirstContact()
    {
        StartGame();
        // The assault weapon fires a visible rocket slug. After 0.2 s it is between 1.5 and 9
        // along z, and 0.4 s later it has blown up with an unrotated blast, leaving the enemy's
        // 1000 untouched.
        PlayerScene s = Load(s => { s.assault.b_UsedVisibleBullet = true; s.assault.GetComponent<FPS_WeaponEffect>().m_Slug = s.rocket; });
        Mouse(0, true);
        Mouse(0, false, 0.2f);
        GameObject rocket = GameObject.Find("Rocket");
        Assert.InRange(rocket.transform.position.z, 1.5f, 9f);
        Engine.Run(0.4f);
        Assert.True(rocket == null);
        Assert.Equal(Quaternion.identity, GameObject.Find("Blast").transform.rotation);
        Assert.Equal(1000, s.enemy.fLifePoints);
    }

    [Fact]
    public void J29_UnhitProjectilesAreRemovedAfterTheirWaitTime()
    {
        StartGame();
        PlayerScene s = Load();
        // Both projectiles are fired backwards into nothing. The rocket is removed between 4.9 and
        // 5.1 s; the grenade, already past z = -50, is removed by 8.1 s. Neither leaves a blast.
        GameObject grenade = Object.Instantiate(s.grenade, new Vector3(5, 0, -2), Quaternion.Euler(0, 180, 0));
        GameObject rocket = Object.Instantiate(s.rocket, new Vector3(-5, 0, -2), Quaternion.Euler(0, 180, 0));
        Engine.Run(4.9f);
        Assert.True(rocket && grenade.transform.position.z < -50);
        Engine.Run(0.2f);
        Assert.True(!rocket && grenade);
        Engine.Run(3f);
        Assert.True(grenade == null);
        Assert.Null(GameObject.Find("Blast"));
    }

    [Fact]
    public void J30_ShotBarrelBurnsThenExplodesInAChainOntoThePlayerAndEnemy()
    {
        GameRoot g = StartGame();
        PlayerScene s = Load();
        GameObject boom = Engine.Prefab(GameScenes.Make("Boom", null, false));
        boom.tag = "Boom";
        // The shot barrel has 15 life and the chained one 50, 3 apart along z. The enemy stands 3
        // on the shot barrel's other side, and the player turns to face the shot barrel.
        ExplosionObject shot = Explosive(new Vector3(-4, 0.6f, 0), 15);
        shot.m_IgnitionEffect = Engine.Prefab(GameScenes.Make("Fire", null, false));
        ExplosionObject chained = Explosive(new Vector3(-4, 0.6f, 3), 50);
        shot.m_DestroyEffect = chained.m_DestroyEffect = boom;
        s.enemy.transform.position = new Vector3(-4, 0.6f, -3);
        s.player.transform.rotation = Quaternion.Euler(0, -90, 0);
        Mouse(0, true);
        Mouse(0, false, 0.3f);
        // The shot ignites the barrel with its fire parented to it, leaving between 1.5 and 2.5
        // life to burn.
        Assert.True(shot.bIgnition && GameObject.Find("Fire").transform.parent == shot.transform);
        Assert.InRange(shot.f_Life, 1.5f, 2.5f);
        // Within 0.3 s both barrels blow up and two Boom objects remain. The player is at 62 and
        // the enemy has lost 120.
        Engine.Run(0.3f);
        Assert.True(shot == null && chained == null);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Boom").Length);
        Assert.Equal(62, g.parameter.iLifePoint);
        Assert.Equal(1000 - 120, s.enemy.fLifePoints, 3);
    }

    [Fact]
    public void J30_ExternalDemolitionLeavesTheRemovalToTheEnemy()
    {
        StartGame();
        PlayerScene s = Load();
        ExplosionObject barrel = Explosive(new Vector3(30, 0, 0));
        // With an external demolition object set, 200 damage removes the enemy by the next frame
        // and leaves the barrel in place.
        barrel.m_ExternalDemolitionObject = s.enemy.gameObject;
        barrel.SetDemage(200);
        Engine.Frame();
        Assert.True(s.enemy == null && barrel);
    }
}
