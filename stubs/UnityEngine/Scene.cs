// Stand-in for the Unity engine's scene components and assets (renderers, sprites, text, camera,
// colliders and raycasts, GUI textures, audio, Resources): they draw and play nothing; the host reads
// their state to print the screen, and each clip played is recorded in Engine.Sounds.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Shader : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    /// <summary>A sprite is one unit square unless given another size.</summary>
    public class Sprite : Object
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class AudioClip : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
    }

    public class TextMesh : Component
    {
        public string text = string.Empty;
    }

    public class Renderer : Component
    {
        private readonly Material ownMaterial = new Material();

        public Material material { get { return ownMaterial; } }

        /// <summary>The sprite's size times the scale, centred on the position.</summary>
        public Bounds bounds
        {
            get
            {
                SpriteRenderer sprite = this as SpriteRenderer;
                Vector2 size = sprite != null && sprite.sprite ? sprite.sprite.size : new Vector2(0f, 0f);
                Vector3 scale = transform.localScale;
                return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, 0f));
            }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>An orthographic camera that looks along +z, unturned.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public Ray ScreenPointToRay(Vector3 position)
        {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 eye = transform.position;
            Vector3 origin = new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y + (position.y - Screen.height / 2f) * unit, eye.z);
            return new Ray(origin, new Vector3(0f, 0f, 1f));
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 eye = transform.position;
            return new Vector3((position.x - eye.x) / unit + Screen.width / 2f, (position.y - eye.y) / unit + Screen.height / 2f, position.z - eye.z);
        }
    }

    /// <summary>A box of that size, times the scale, centred on its object.</summary>
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public static class Physics
    {
        /// <summary>The nearest active object with a BoxCollider whose box the ray passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit();
            float nearest = distance;
            foreach (GameObject o in Engine.Objects)
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                if (box == null)
                    continue;
                Vector3 scale = o.transform.localScale;
                Vector3 c = o.transform.position;
                Vector3 half = new Vector3(box.size.x * scale.x, box.size.y * scale.y, box.size.z * scale.z) * 0.5f;
                float near = 0f, far = nearest;
                if (Slab(ray.origin.x, ray.direction.x, c.x - half.x, c.x + half.x, ref near, ref far)
                    && Slab(ray.origin.y, ray.direction.y, c.y - half.y, c.y + half.y, ref near, ref far)
                    && Slab(ray.origin.z, ray.direction.z, c.z - half.z, c.z + half.z, ref near, ref far))
                {
                    nearest = near;
                    hitInfo.transform = o.transform;
                }
            }
            return hitInfo.transform != null;
        }

        private static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far)
        {
            if (direction == 0f)
                return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }

    public class GUIElement : Behaviour
    {
        /// <summary>The element's screen rectangle, in pixels from the bottom left.</summary>
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y));
        }
    }

    public class GUITexture : GUIElement
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool playOnAwake = true;
        public float volume = 1f;
        private bool playing;

        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            Played(clip);
        }

        public void Stop()
        {
            playing = false;
        }

        public void PlayOneShot(AudioClip clip)
        {
            Played(clip);
        }

        private static void Played(AudioClip clip)
        {
            if (clip)
                Engine.Sounds.Add(clip.name);
        }
    }

    /// <summary>Loads from the Resources folder shipped beside the game's scripts: any file of that
    /// name gives an asset of that name.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || !Directory.EnumerateFiles(folder, path + ".*").Any())
                return null;
            T asset = new T();
            asset.name = Path.GetFileName(path);
            return asset;
        }
    }
}
