// Stand-in for the rest of the Unity engine that the scripts use: vectors, colours, materials,
// time, random numbers, logging, rendering and sound components, the camera, input, the immediate
// GUI and the platform. Nothing is drawn or played: each part keeps the state the scripts set.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right
        {
            get { return new Vector3(1, 0, 0); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    /// <summary>A turn about z, the only axis this 2D scene turns on.</summary>
    public struct Quaternion
    {
        public float z, w;
        internal float angle;

        public static Quaternion identity
        {
            get { return AboutZ(0); }
        }

        internal static Quaternion AboutZ(float degrees)
        {
            double half = degrees * Math.PI / 360;
            return new Quaternion { z = (float)Math.Sin(half), w = (float)Math.Cos(half), angle = degrees };
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Material : Object
    {
        public Color color;
        public Texture mainTexture;

        /// <summary>"_Color" is the main colour; no other property is used.</summary>
        public void SetColor(string propertyName, Color value)
        {
            color = value;
        }
    }

    /// <summary>The game's art is not here: every texture asked for is a blank one named by its path.</summary>
    public static class Resources
    {
        public static Object Load(string path)
        {
            return new Texture2D { name = path };
        }
    }

    /// <summary>Set by the frame driver.</summary>
    public static class Time
    {
        public static float time;
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float Range(float min, float max)
        {
            return min + (float)generator.NextDouble() * (max - min);
        }

        /// <summary>max is exclusive.</summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Mathf
    {
        public static int Abs(int value) { return Math.Abs(value); }
        public static float Abs(float value) { return Math.Abs(value); }
    }

    /// <summary>Log lines go to standard error.</summary>
    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public readonly float min, max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        IPhonePlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>There is no browser or store app: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL: " + url);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Counts the particles emitted; nothing is drawn.</summary>
    public class ParticleSystem : Component
    {
        public int particleCount;

        public void Emit(int count)
        {
            particleCount += count;
        }
    }

    /// <summary>Counts the plays; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public bool mute;
        public int plays;

        public void Play()
        {
            plays++;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer
    {
    }

    /// <summary>An orthographic camera: orthographicSize world units from the centre to the top of the screen.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float pixelWidth = 640;
        public float pixelHeight = 960;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.scene)
                {
                    Camera camera = go.GetComponent<Camera>();
                    if (camera != null && camera.enabled && go.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            float unitsPerPixel = orthographicSize * 2 / pixelHeight;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (screen.x - pixelWidth / 2) * unitsPerPixel, centre.y + (screen.y - pixelHeight / 2) * unitsPerPixel, centre.z + screen.z);
        }
    }

    /// <summary>The pointer is set by the start.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
    }

    public static class GUILayout
    {
        /// <summary>True during the OnGUI pass in which the start pressed this label.</summary>
        public static bool Button(string text)
        {
            return Engine.pressedLabel == text;
        }
    }
}
