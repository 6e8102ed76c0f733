/*
 * A level as its scene would hold it, loaded as scene 2 on top of StartGame's root: LevelSettings,
 * the player (layer 11, tag Player, PlayerDemage, PlayerInteract, FPS_PlayerInput) with the cameras
 * MainCamera and WeaponCamera, an assault rifle and a round-by-round grenade launcher (Fps_Weapon
 * and its animator, effect and sounds, an Animation with its clips), the ammunition and weapon
 * managers, grenade and rocket prefabs, an enemy hit box 10 m ahead (the smallest enemy that
 * Npc_EnemyHitBoxes reaches), and helpers for pick-ups and explosives. Clips and sounds are named
 * after the fields that hold them.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerScene
{
    public GameObject player;
    public Camera mainCam, weaponCam;
    public PlayerDemage demage;
    public Fps_Weapon assault, launcher;
    public FPS_AmmunitionManager ammo;
    public FPS_WeaponManager manager;
    public Npc_AI enemy;
    public GameObject grenade, rocket;

    /// <summary>Loads the level (after StartGame), setup sets fields as the inspector would, then runs until the weapon is shown.</summary>
    public static PlayerScene Load(Action<PlayerScene> setup = null)
    {
        PlayerScene s = new PlayerScene();
        // Engine calls this builder with the scene index being loaded: index 1 rebuilds the main
        // menu, and any other index calls Build on this same instance, which reassigns every
        // field.
        Engine.SceneBuilder = i => { if (i == 1) GameScenes.BuildMainMenu(); else s.Build(setup); };
        SceneManager.LoadScene(2);
        Engine.Run(0.6f);
        return s;
    }

    /// <summary>
    /// The level root is made with false and is only activated at the end. Every child set up here,
    /// along with any change that setup makes, is therefore in place before the level's components
    /// become active.
    /// </summary>
    void Build(Action<PlayerScene> setup)
    {
        GameObject level = GameScenes.Make("Level", null, false);
        level.AddComponent<LevelSettings>().SoundClip = new AudioClip[0];
        // Layer 11 and still = true give the player a kinematic body at the origin.
        player = Solid("Player", level.transform, Vector3.zero, 11, true);
        player.tag = "Player";
        player.GetComponent<BoxCollider>().size = new Vector3(1, 2, 1);
        player.AddComponent<FPS_PlayerInput>();
        player.AddComponent<PlayerInteract>();
        demage = player.AddComponent<PlayerDemage>();
        demage.Body_FX = player.AddComponent<AudioSource>();
        demage.BodyDead_FX = player.AddComponent<AudioSource>();
        // The fall sounds are two clips, named "fall" and "dead", so a recorded sound shows which
        // one was played.
        demage.BodyFall = new[] { new AudioClip("fall"), new AudioClip("dead") };
        demage.BodyHit = new[] { new AudioClip("hit") };

        mainCam = GameScenes.Add<Camera>("MainCamera", player.transform);
        mainCam.tag = "MainCamera";
        // The player sits at the origin, so the main camera is at world height 0.6. The enemy box
        // below uses the same height.
        mainCam.transform.localPosition = new Vector3(0, 0.6f, 0);
        weaponCam = GameScenes.Add<Camera>("WeaponCamera", mainCam.transform);
        mainCam.fieldOfView = weaponCam.fieldOfView = 65f;

        GameObject rounds = GameScenes.Make("Round", null, false);
        // Grenade and rocket are root objects, so Solid passes false to Make. With still = false
        // they get dynamic bodies that have no gravity.
        grenade = Solid("Grenade", null, Vector3.zero, 0, false);
        grenade.GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
        GrenadeGun gun = grenade.AddComponent<GrenadeGun>();
        gun.f_Z_impuls = 20f;
        gun.fExplosionDemage = 50f;
        gun.m_Explosion = Engine.Prefab(GameScenes.Make("Blast", null, false));
        gun.m_UntieParticleList = GameScenes.Add<UntieParticleList>("Trail", grenade.transform);
        rocket = Solid("Rocket", null, Vector3.zero, 0, false);
        rocket.GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
        rocket.AddComponent<Rocket>().m_Explosion = gun.m_Explosion;

        assault = Weapon("Assault", enum_Weapon.ASSAULT, enum_Shell.NORMAL_BULLET);
        // The launcher has the MAGNUM weapon type but fires GRENADE shells.
        launcher = Weapon("Launcher", enum_Weapon.MAGNUM, enum_Shell.GRENADE);
        // These settings make the launcher load round by round instead of by clip. It has three
        // slug objects, one for each of the three rounds in its catalog entry below.
        launcher.bClipReload = false;
        launcher.b_UseSeparateSlugLoad = true;
        launcher.f_WaitSlugTime = launcher.f_HideSlugTime = 0.1f;
        launcher.m_Slug = new GameObject[3];
        for (int i = 0; i < 3; i++) launcher.m_Slug[i] = GameScenes.Make("Round" + i, launcher.transform);
        FPS_WeaponEffect effect = launcher.GetComponent<FPS_WeaponEffect>();
        effect.m_Projectile = Engine.Prefab(grenade);
        effect.m_UsedShell = Engine.Prefab(rounds);
        Engine.Prefab(rocket);

        GameObject managers = GameScenes.Make("Managers", level.transform);
        ammo = managers.AddComponent<FPS_AmmunitionManager>();
        manager = ammo.m_WeaponManager = managers.AddComponent<FPS_WeaponManager>();
        // m_ShellCatalog lists its entries in the same order as m_Weapon: entry 0 (10 in clip, 100
        // total) sits beside the assault rifle and entry 1 (3 in clip, 10 total) beside the
        // launcher.
        manager.m_Weapon = new[] { assault, launcher };
        ammo.Ammunition_FX = managers.AddComponent<AudioSource>();
        ammo.s_ErrorGet_FX = new AudioClip("error");
        ammo.m_ShellCatalog = new[] {
            new FPS_AmmunitionManager.ShellSet { i_RemainShellInClip = 10, i_MaxShellInClip = 10, i_MaxTotalShell = 100 },
            new FPS_AmmunitionManager.ShellSet { i_RemainShellInClip = 3, i_MaxShellInClip = 3, i_MaxTotalShell = 10 } };

        // The enemy box is at (0, 0.6, 10), level with the main camera. A shot straight ahead from
        // the origin meets it 10 m out. It is on layer 15 and kinematic.
        GameObject enemyBox = Solid("Enemy", level.transform, new Vector3(0, 0.6f, 10), 15, true);
        enemyBox.AddComponent<Npc_EnemyHitBoxes>().en_EnemyHitBoxesType = enum_EnemyHitBoxesType.ENEMY_HEAD;
        enemy = enemyBox.AddComponent<Npc_AI>();
        enemy.fLifePoints = 1000;
        enemy.m_EnemyManager = enemyBox.AddComponent<Npc_EnemyManager>();
        // AI and manager are disabled, so the enemy stays put. With 1000 life points it outlasts
        // the shots of a test.
        enemy.enabled = enemy.m_EnemyManager.enabled = false;
        enemy.m_EnemyManager.bFreeForGetDemage = false;

        // setup runs after every default is assigned and before activation, so the values it sets
        // replace the defaults.
        setup?.Invoke(this);
        level.SetActive(true);
    }

    Fps_Weapon Weapon(string name, enum_Weapon type, enum_Shell shell)
    {
        // Each weapon hangs under the weapon camera. Its starting local position also becomes
        // normalposition, and aiming moves it to (0, -0.1, 0.5).
        GameObject go = GameScenes.Make(name, weaponCam.transform);
        go.transform.localPosition = new Vector3(0.2f, -0.2f, 0.5f);
        Animation anim = go.AddComponent<Animation>();
        Fps_Weapon w = go.AddComponent<Fps_Weapon>();
        w.en_WeaponType = type;
        w.en_ShellType = shell;
        w.normalposition = go.transform.localPosition;
        w.aimposition = new Vector3(0, -0.1f, 0.5f);
        w.b_UseAiming = true;
        w.m_Slug = new GameObject[0];
        Fps_WeaponAnimator animator = go.AddComponent<Fps_WeaponAnimator>();
        // Each public AnimationSet field on the animator gets an Animation clip named after the
        // field: 0.1 s for "shoot" and 0.2 s for all the others. The set's s_AnimationName is
        // given the same name, so every animation the animator asks for exists.
        foreach (FieldInfo f in typeof(Fps_WeaponAnimator).GetFields())
            if (f.FieldType == typeof(Fps_WeaponAnimator.AnimationSet))
            {
                anim.AddClip(new AnimationClip(f.Name, f.Name == "shoot" ? 0.1f : 0.2f), f.Name);
                f.SetValue(animator, new Fps_WeaponAnimator.AnimationSet { s_AnimationName = f.Name });
            }
        FPS_WeaponEffect effect = go.AddComponent<FPS_WeaponEffect>();
        // The muzzle is 0.6 ahead of the weapon, which puts it at z 1.1 in weapon-camera space.
        effect.m_Muzzle = GameScenes.Make("Muzzle", go.transform).transform;
        effect.m_Muzzle.localPosition = new Vector3(0, 0, 0.6f);
        FPS_WeaponAudioFX fx = go.AddComponent<FPS_WeaponAudioFX>();
        fx.Weapon_FX = go.AddComponent<AudioSource>();
        // Every AudioClip[] field on the audio effect gets a single clip named after that field,
        // so Sounds reports which field's sound was played.
        foreach (FieldInfo f in typeof(FPS_WeaponAudioFX).GetFields())
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(fx, new[] { new AudioClip(f.Name) });
        return w;
    }

    /// <summary>A box collider with a rigidbody (kinematic when still, no gravity), on a layer.</summary>
    public static GameObject Solid(string name, Transform parent, Vector3 pos, int layer, bool still)
    {
        // Make gets true only when a parent is given. The gravity-free body is kinematic only when
        // still is true.
        GameObject go = GameScenes.Make(name, parent, parent != null);
        go.transform.position = pos;
        go.layer = layer;
        go.AddComponent<BoxCollider>();
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.isKinematic = still;
        body.useGravity = false;
        return go;
    }

    public static PickUpObject PickUp(enumLootType type, Action<PickUpObject> setup = null)
    {
        // The pick-up is a root object at z 1.5, just ahead of the player. It has a 0.5 m box on
        // layer 18. setup runs before it is activated.
        GameObject go = GameScenes.Make("PickUp", null, false);
        go.transform.position = new Vector3(0, 0, 1.5f);
        go.layer = 18;
        go.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
        go.AddComponent<MeshRenderer>();
        go.AddComponent<AudioSource>();
        PickUpObject p = go.AddComponent<PickUpObject>();
        p.en_LootType = type;
        p.s_GetSound = new AudioClip("get");
        setup?.Invoke(p);
        go.SetActive(true);
        return p;
    }

    public static ExplosionObject Explosive(Vector3 pos, float life = 100)
    {
        // The barrel is a dynamic gravity-free box on layer 19 with a 5 m explosion radius. Its
        // life defaults to 100.
        GameObject go = Solid("Barrel", null, pos, 19, false);
        ExplosionObject e = go.AddComponent<ExplosionObject>();
        e.f_Life = life;
        e.fExplosionRadius = 5;
        go.SetActive(true);
        return e;
    }

    /// <summary>Presses (or releases) a mouse button and runs the given time.</summary>
    public static void Mouse(int button, bool down, float seconds = 0.02f)
    {
        // The button state lasts until another call changes it. A click is a press, then a
        // release.
        Input.SetMouseButton(button, down);
        Engine.Run(seconds);
    }

    public static string[] Sounds(Component c)
    {
        // This reads the record of the component's AudioSource and returns the clip names in it.
        // Because clips are named after fields, the names show which sounds played.
        return c.GetComponent<AudioSource>().record.ConvertAll(p => p.clip.name).ToArray();
    }
}
