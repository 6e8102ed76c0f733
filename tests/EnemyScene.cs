/*
 * The enemy tests' level and enemy: scene 2 loaded over the persistent root, holding the decal
 * manager and the player (tag Player, layer 11, PlayerDemage), then what a test adds; an enemy as
 * its prefab holds it (Npc_AI, agent, capsule, body, head and leg hit boxes on layer 15, a harm
 * collider, and a model with its clips, Npc_EnemyManager and Npc_EnemyAudioFX); a waypoint route.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public static class EnemyScene
{
    /// <summary>Loads the level with the player at the given place; random choices start from the seed.</summary>
    public static PlayerDemage Level(Vector3 player, Action build = null, int seed = 1)
    {
        PlayerDemage p = null;
        Engine.SceneBuilder = i =>
        {
            GameScenes.Add<ef_DecalManager>("DecalManager", null);
            GameObject go = GameScenes.Make("Player", null, false);
            go.tag = "Player"; go.layer = 11; go.transform.position = player;
            go.AddComponent<CapsuleCollider>();
            go.AddComponent<Rigidbody>().isKinematic = true;
            p = go.AddComponent<PlayerDemage>();
            p.Body_FX = p.BodyDead_FX = go.AddComponent<AudioSource>();
            p.BodyHit = new[] { new AudioClip("hit") };
            p.BodyFall = new[] { new AudioClip("fall"), new AudioClip("dead") };
            go.SetActive(true);
            build?.Invoke();
        };
        UnityEngine.Random.InitState(seed);
        SceneManager.LoadScene(2);
        Engine.Frame();
        return p;
    }

    /// <summary>An enemy built inactive, as a prefab or a scene holds it: the caller sets its fields and activates it.</summary>
    public static Npc_AI Enemy(Vector3 at, Waypoint_Union route = null)
    {
        GameObject root = GameScenes.Make("Enemy", null, false);
        root.tag = "Enemy";
        root.transform.position = at;
        Npc_AI ai = root.AddComponent<Npc_AI>();
        ai.m_Waypoint_Union = route;
        ai.m_NavMeshAgent = root.AddComponent<NavMeshAgent>();
        ai.m_NavMeshAgent.stoppingDistance = 0.5f;
        ai.m_CurentCollider = root.AddComponent<CapsuleCollider>();
        root.AddComponent<Rigidbody>().isKinematic = true;
        GameObject model = GameScenes.Make("Model", root.transform);
        Npc_EnemyManager m = ai.m_EnemyManager = model.AddComponent<Npc_EnemyManager>();
        Clips(m);
        Npc_EnemyAudioFX fx = m.m_EnemyAudioFX = model.AddComponent<Npc_EnemyAudioFX>();
        fx.Enemy_Hit_FX = model.AddComponent<AudioSource>();
        fx.Enemy_Activity_FX = model.AddComponent<AudioSource>();
        foreach (FieldInfo f in typeof(Npc_EnemyAudioFX).GetFields())
            if (f.FieldType == typeof(AudioClip[])) f.SetValue(fx, new[] { new AudioClip(f.Name) });
        foreach (enum_EnemyHitBoxesType t in Enum.GetValues<enum_EnemyHitBoxesType>())
        {
            BoxCollider box = GameScenes.Add<BoxCollider>(t.ToString(), root.transform);
            box.gameObject.layer = 15;
            box.transform.localPosition = new Vector3(0, (int)t == 0 ? 0 : (int)t == 1 ? 0.8f : -0.7f, 0);
            box.size = (int)t == 0 ? new Vector3(0.6f, 1, 0.6f) : Vector3.one * 0.4f;
            box.gameObject.AddComponent<Npc_EnemyHitBoxes>().en_EnemyHitBoxesType = t;
        }
        BoxCollider jaw = GameScenes.Add<BoxCollider>("Jaw", root.transform);
        jaw.isTrigger = true;
        jaw.transform.localPosition = new Vector3(0, 0, 1);
        Npc_HarmCollider harm = jaw.gameObject.AddComponent<Npc_HarmCollider>();
        harm.f_ActionTime = 0.3f;
        ai.m_HarmCollider = new[] { harm };
        return ai;
    }

    /// <summary>Each AnimationSet field names a one-second clip of its own name (walks and runs loop), used unless it is a howl.</summary>
    public static Animation Clips(Component c)
    {
        Animation anim = c.GetComponent<Animation>() ?? c.gameObject.AddComponent<Animation>();
        foreach (FieldInfo f in c.GetType().GetFields())
            if (f.FieldType.Name == "AnimationSet")
            {
                object set = Activator.CreateInstance(f.FieldType);
                f.FieldType.GetField("s_AnimationName").SetValue(set, f.Name);
                f.FieldType.GetField("bUseCurentAnimation").SetValue(set, !f.Name.StartsWith("howl"));
                f.SetValue(c, set);
                bool loop = f.Name.StartsWith("walk") || f.Name.StartsWith("run");
                anim.AddClip(new AnimationClip(f.Name, 1f) { wrapMode = loop ? WrapMode.Loop : WrapMode.Default }, f.Name);
            }
        return anim;
    }

    /// <summary>A route of waypoints in list order; the one at index breather is a breather.</summary>
    public static Waypoint_Union Route(int breather, params Vector3[] points)
    {
        Waypoint_Union u = GameScenes.Add<Waypoint_Union>("Route", null);
        for (int i = 0; i < points.Length; i++)
        {
            Waypoint_Node n = GameScenes.Add<Waypoint_Node>("Node", u.transform);
            n.transform.position = points[i];
            if (i == breather) n.en_WayPointType = enum_WayPointType.WAIPOINT_BREATHER;
        }
        return u;
    }

    public static Npc_EnemyHitBoxes Box(this Npc_AI ai, enum_EnemyHitBoxesType t)
        => ai.GetComponentsInChildren<Npc_EnemyHitBoxes>().First(b => b.en_EnemyHitBoxesType == t);

    public static bool Plays(this Npc_AI ai, string clip) => ai.m_EnemyManager.GetComponent<Animation>().IsPlaying(clip);

    public static List<string> Sounds(this AudioSource s) => s.record.Select(p => p.clip.name).ToList();

    public static AudioSource Activity(this Npc_AI ai) => ai.m_EnemyManager.m_EnemyAudioFX.Enemy_Activity_FX;

    /// <summary>Runs frames until the condition holds, at most the given seconds; tells whether it held.</summary>
    public static bool Until(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f)
        {
            if (done()) return true;
            Engine.Frame();
        }
        return done();
    }

    /// <summary>Runs frames and lists the points that the object comes within reach of, in turn.</summary>
    public static List<int> Visits(Transform t, Vector3[] points, float seconds)
    {
        List<int> seen = new List<int>();
        for (float s = 0; s < seconds; s += 0.02f)
        {
            for (int i = 0; i < points.Length; i++)
                if (Vector3.Distance(t.position, points[i]) < 1.05f && (seen.Count == 0 || seen[^1] != i)) seen.Add(i);
            Engine.Frame();
        }
        return seen;
    }
}
