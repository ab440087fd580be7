// Stand-in for Unity's engine, which cannot run here: values, time, input, log and the application.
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

        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public enum KeyCode { Space = ' ' }

    public static class Input
    {
        public static string inputString = "";

        public static bool GetKeyDown(KeyCode key) => inputString.Contains((char)key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Application
    {
        public static bool quitting;

        /// <summary>
        /// Quit only sets the flag that the host's frame loop checks; in Unity it closes the
        /// running player.
        /// </summary>
        public static void Quit() => quitting = true;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
