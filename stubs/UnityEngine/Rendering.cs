// Stand-in for Unity's renderers, particle system, material, shader and textures: they hold their state and render nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] _materials = new Material[0];
        bool _instanced;

        public bool enabled { get; set; } = true;

        // As in Unity, the first read gives this renderer its own copies of the materials.
        public Material[] materials
        {
            get
            {
                if (!_instanced)
                {
                    _instanced = true;
                    _materials = System.Array.ConvertAll(_materials, m => m?.Copy());
                }
                // The same array is returned on every read, so changing an element changes the
                // renderer; Unity returns a new copy of the array each time.
                return _materials;
            }
            set
            {
                _materials = value ?? new Material[0];
                _instanced = false;
            }
        }

        internal override void Cloned()
        {
            _instanced = false;
        }
    }

    public sealed class MeshRenderer : Renderer
    {
    }

    public sealed class SkinnedMeshRenderer : Renderer
    {
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
    }

    public sealed class TrailRenderer : Renderer
    {
        public int clearCount;

        public void Clear() => clearCount++;
    }

    public sealed class ParticleSystem : Component
    {
        public Color startColor { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Material : Object
    {
        Dictionary<string, float> _floats = new Dictionary<string, float>();

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader?.name;
        }

        public Shader shader { get; set; }

        public void SetFloat(string name, float value) => _floats[name] = value;

        public float GetFloat(string name) => _floats.TryGetValue(name, out float v) ? v : 0f;

        internal Material Copy()
        {
            var m = (Material)MemberwiseClone();
            m._floats = new Dictionary<string, float>(_floats);
            return m;
        }
    }

    public sealed class Shader : Object
    {
        /// <summary>
        /// Never null here, unlike Unity for an unknown name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Texture : Object
    {
    }

    public sealed class Texture2D : Texture
    {
    }
}
