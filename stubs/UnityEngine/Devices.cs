// Stand-in for the Unity engine: the clock, keyboard, GUI buttons, screen, console and player, as
// the host in example/ drives them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { W, A, S, D, Escape }

    public static class Time
    {
        public const float deltaTime = 1f / 60;
    }

    public static class Input
    {
        // The keys that the host holds this frame.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class GUI
    {
        // The label that the host clicks in this frame.
        public static string clicked;
        public static bool Button(Rect position, string text) => text == clicked;
    }

    public static class Screen
    {
        public const int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        // The host's run ends when it sees this.
        public static bool quitting;
        public static void Quit() => quitting = true;
    }
}
