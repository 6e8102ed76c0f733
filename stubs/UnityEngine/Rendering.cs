/*
 * Stand-in for the Unity engine's rendering parts, which draw nothing here: Camera (field of view
 * and far clip plane), Renderer and MeshRenderer (enabled, material), Material with its texture
 * offsets, ParticleSystem (playing or not), and the engine's own UI namespace.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float farClipPlane = 1000f;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material ownMaterial;
        public Material material { get => ownMaterial ??= new Material(); set => ownMaterial = value; }
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    /// <summary>The engine's own UI kit; the scripts import its namespace but draw with NGUI.</summary>
    public class Text : Behaviour { }
}
