// Stand-in for the Unity engine: only what the scripts in src/ call, and what the host in example/ sets.
using System.Collections.Generic;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public Transform transform { get; } = new Transform();
    }

    public class Transform
    {
        public Vector3 position = new Vector3(0, 0, 0);
        public Vector3 localScale = new Vector3(1, 1, 1);
        Numerics.Quaternion rotation = Numerics.Quaternion.Identity;

        // Degrees about the object's own axes: z, then x, then y.
        public void Rotate(Vector3 eulers)
        {
            float toRadians = (float)System.Math.PI / 180;
            rotation *= Numerics.Quaternion.CreateFromYawPitchRoll(eulers.y * toRadians, eulers.x * toRadians, eulers.z * toRadians);
        }

        public void Translate(Vector3 translation)
        {
            position += TransformDirection(translation);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            Numerics.Vector3 turned = Numerics.Vector3.Transform(new Numerics.Vector3(direction.x, direction.y, direction.z), rotation);
            return new Vector3(turned.X, turned.Y, turned.Z);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public enum KeyCode { R }

    // The host sets the axes and keys of the current frame; anything it did not set is at rest.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void LogWarning(object message) => System.Console.Error.WriteLine(message);
    }
}
