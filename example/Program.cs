// The example: it does the engine's part for the game's scripts on the stand-in engine. It builds the scenes
// (Scenes.cs), starts at the title card and reads commands from standard input, one a line:
//   wait S | tap X Y | key K | steer V S | tilt Y | show      (# starts a comment)
// Usage: dotnet run --project example [-- --seed N]
using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var game = new Game("playerprefs.txt");
            int seedAt = Array.IndexOf(args, "--seed");
            if (seedAt >= 0 && seedAt + 1 < args.Length) Host.Seed(int.Parse(args[seedAt + 1]));
            game.Start();
            string line;
            while (!Host.HasQuit && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Console.WriteLine("> " + string.Join(" ", words));
                try { game.Run(words); }
                catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("usage: wait S | tap X Y | key K | steer V S | tilt Y | show"); }
            }
        }
    }

    // The engine's loop: frames of 0.02 s, with the input of each command.
    public class Game
    {
        public const float Frame = 0.02f;

        public Game(string prefsFile)
        {
            Host.Reset(prefsFile);
            Host.SetScreenSize(800, 480);
            Scenes.Register();
        }

        public void Start() => Host.LoadFirstScene("titlecard");

        public void Run(string[] words)
        {
            float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
            switch (words[0])
            {
                case "wait": Wait(Number(1)); break;
                case "tap": Tap(Number(1), Number(2)); break;
                case "key": Key(words[1]); break;
                case "steer": Steer(Number(1), Number(2)); break;
                case "tilt": Host.SetTilt(Number(1)); break;
                case "show": Show(); break;
                default: throw new FormatException();
            }
        }

        public void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Frame) && !Host.HasQuit; i++) Host.Step(Frame);
        }

        // A tap at a world point as the main camera sees it, turned into the mouse position.
        public void Tap(float x, float y)
        {
            Camera view = Camera.main;
            if (view == null) { Host.Print("error: no camera to tap through"); return; }
            float halfWidth = view.orthographicSize * view.aspect;
            var pixel = new Vector3(((x - view.transform.position.x) / halfWidth + 1) / 2 * Screen.width,
                ((y - view.transform.position.y) / view.orthographicSize + 1) / 2 * Screen.height, 0);
            Host.SetFrameInput(null, 0, pixel);
            Host.Step(Frame);
        }

        // A key held for 0.1 s, as a press lasts some frames.
        public void Key(string key)
        {
            for (int i = 0; i < 5 && !Host.HasQuit; i++)
            {
                Host.SetFrameInput(key, 0, null);
                Host.Step(Frame);
            }
        }

        public void Steer(float value, float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Frame) && !Host.HasQuit; i++)
            {
                Host.SetFrameInput(null, value, null);
                Host.Step(Frame);
            }
        }

        public void Show()
        {
            foreach (GameObject root in Host.SceneRoots()) Show(root.transform, "");
        }

        static void Show(Transform t, string indent)
        {
            Renderer look = t.renderer;
            Texture texture = look != null && look.sharedMaterial != null ? look.sharedMaterial.mainTexture : null;
            Host.Print(indent + t.name + " [" + t.tag + "] " + t.position + (texture != null ? " " + texture.name : "")
                + (look != null && !look.enabled ? " hidden" : ""));
            for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
        }
    }
}
