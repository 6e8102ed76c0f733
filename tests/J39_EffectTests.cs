/*
 * J39, effects in a level: DestroyEffect removes its object after its time, RotateGameObject spins
 * per second, in local mode about its own up axis, bloodUvscroller steps its texture offsets and goes at 1, randompitch plays once at a
 * pitch in range, UntieParticleList outlives its parent and goes later.
 * J40, footsteps and bob: FpsSteps plays a clip of the surface's set by tag (unknown: stone), jump
 * and body-fall clips, at the sound volume; LerpControlledBob's cycle, run as a coroutine of the
 * player's script, rises to BobAmount and back to 0.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class J39_EffectTests : LevelScene
{
    [Fact]
    public void J39_EffectsRunTheirCourse()
    {
        GameObject smoke = null, grenade = null;
        RotateGameObject fan = null, tilted = null;
        bloodUvscroller blood = null;
        randompitch splash = null;
        UntieParticleList trail = null;
        // extra runs inside the level build, before the level root is activated.
        extra = l =>
        {
            smoke = GameScenes.Make("Smoke", l);
            // Smoke should be gone within the 1.5 s the test runs in total.
            smoke.AddComponent<DestroyEffect>().f_time = 1f;
            fan = GameScenes.Add<RotateGameObject>("Fan", l);
            // 90 degrees per second about the world up axis.
            fan.rot_speed_y = 90f;
            tilted = GameScenes.Add<RotateGameObject>("Tilted", l);
            // The object is tilted 90 degrees about z and set to local mode with an x speed. The
            // test expects it to turn about its own up axis, which stays fixed.
            tilted.transform.rotation = Quaternion.Euler(0, 0, 90);
            tilted.local = true;
            tilted.rot_speed_x = 90f;
            blood = GameScenes.Add<bloodUvscroller>("Blood", l);
            blood.gameObject.AddComponent<MeshRenderer>();
            // The offset steps by (0.1, 0.05) every 0.1 s. After 0.5 s, x lies between 0.3 and
            // 0.6, and y is half of x.
            blood.UVoffsetrate = new Vector2(0.1f, 0.05f);
            blood.Animtime = 0.1f;
            splash = GameScenes.Add<randompitch>("Splash", l);
            splash.myaudio = splash.gameObject.AddComponent<AudioSource>();
            // One play is expected, with a pitch between 0.2 and 0.8.
            splash.clip = new AudioClip("Splat");
            grenade = GameScenes.Make("Grenade", l);
            // The trail is a child of the grenade.
            trail = GameScenes.Add<UntieParticleList>("Trail", grenade.transform);
        };
        Play(2, 0.5f);
        // Orientations are captured after 0.5 s so they can be compared after exactly one more
        // second.
        Vector3 facing = fan.transform.forward, tiltedFacing = tilted.transform.forward, tiltedUp = tilted.transform.up;
        Vector2 offset = blood.GetComponent<Renderer>().material.GetTextureOffset("_BumpMap");
        Assert.InRange(offset.x, 0.3f, 0.6f);
        Assert.Equal(offset, blood.GetComponent<Renderer>().material.GetTextureOffset("_MainTex"));
        Assert.Equal(offset.x, offset.y * 2, 4);
        AudioSource.Played played = Assert.Single(splash.myaudio.record);
        Assert.Equal("Splat", played.clip.name);
        Assert.InRange(played.pitch, 0.2f, 0.8f);
        // The trail is untied before its parent is destroyed. It must then outlive the grenade
        // with no parent.
        trail.UntieParticles();
        Object.Destroy(grenade);
        Engine.Run(1f);

        // At 90 degrees per second, 1 s gives a quarter turn about world y.
        Assert.True(Vector3.Distance(Quaternion.Euler(0, 90, 0) * facing, fan.transform.forward) < 1e-3f);
        Assert.True(Vector3.Distance(tiltedUp, tilted.transform.up) < 1e-3f);
        Assert.True(Vector3.Distance(Quaternion.AngleAxis(90, tiltedUp) * tiltedFacing, tilted.transform.forward) < 1e-3f);
        Assert.False(smoke);
        // The blood scroller removes itself once its offset has run its course.
        Assert.False(blood);
        Assert.False(grenade);
        Assert.True(trail && trail.transform.parent == null);
        // The untied trail goes on its own 1.1 s later.
        Engine.Run(1.1f);
        Assert.False(trail);
    }

    [Fact]
    public void J40_StepsPlayTheSurfacesClipsAndTheBobRisesAndFalls()
    {
        FpsSteps steps = null;
        // Each set holds two clips, named name1 and name2.
        AudioClip[] Clips(string name) => new[] { new AudioClip(name + 1), new AudioClip(name + 2) };
        extra = l =>
        {
            steps = player.AddComponent<FpsSteps>();
            steps.FootSteps_FX = player.AddComponent<AudioSource>();
            steps.GrassSteps = Clips("Grass"); steps.WoodSteps = Clips("Wood"); steps.StoneSteps = Clips("Stone");
            steps.GravelSteps = Clips("Gravel"); steps.MetalSteps = Clips("Metal"); steps.SandSteps = Clips("Sand");
            steps.WaterSteps = Clips("Water"); steps.JumpSound = Clips("Jump"); steps.BodyFall = Clips("Fall");
        };
        Play();
        AudioClip Last() => steps.FootSteps_FX.record.Last().clip;

        // Herbal maps to grass, and Default to gravel. Carpet is unknown, so it falls back to
        // stone.
        foreach ((string tag, AudioClip[] set) in new[] { ("Herbal", steps.GrassSteps), ("Wood", steps.WoodSteps), ("Stone", steps.StoneSteps),
            ("Metal", steps.MetalSteps), ("Gravel", steps.GravelSteps), ("Sand", steps.SandSteps), ("Default", steps.GravelSteps), ("Carpet", steps.StoneSteps) })
        {
            steps.SetFootStep(tag);
            Assert.Contains(Last(), set);
        }
        Assert.Equal(0.6f, steps.FootSteps_FX.volume);
        steps.SetJump("Wood");
        Assert.Contains(Last(), steps.JumpSound);
        steps.SetBodyFall();
        // The body fall is expected to use the set's first clip.
        Assert.Same(steps.BodyFall[0], Last());

        // A 0.2 s bob of 0.1. Twenty-five frames cover the whole cycle: the peak must reach
        // exactly 0.1 and the offset end at 0.
        LerpControlledBob bob = new LerpControlledBob { BobDuration = 0.2f, BobAmount = 0.1f };
        steps.StartCoroutine(bob.DoBobCycle());
        float top = 0f;
        for (int i = 0; i < 25; i++) { Engine.Frame(); top = Mathf.Max(top, bob.Offset()); }
        Assert.Equal(0.1f, top);
        Assert.Equal(0f, bob.Offset());
    }
}
