using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Runs the example's scenes on the stand-in, prefs in memory, with what it prints kept in Lines.
    public abstract class Harness
    {
        protected readonly Game game;
        protected readonly List<string> Lines = new List<string>();

        protected Harness()
        {
            game = new Game(null);
            Host.Print = Lines.Add;
            Host.Seed(7);
        }

        protected void Load(string scene, float seconds = 0.1f)
        {
            Host.LoadFirstScene(scene);
            game.Wait(seconds);
        }

        // Closes a level's opening hint or demo message.
        protected void CloseMessages()
        {
            UI.infoBox.Clear();
            foreach (dialogBoxYesNoType message in UI.demoMessage) message.Clear();
            game.Wait(0.02f);
        }

        protected static T Manager<T>(string tag) where T : Component => GameObject.FindGameObjectWithTag(tag).GetComponent<T>();

        protected static uimanager UI => Manager<uimanager>("UIMANAGER");

        protected static playerstats Stats => Manager<playerstats>("OBJ_PLAYERSTATS");

        protected static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);

        // The textures of the numeral quads under a tag, left to right.
        protected static string Numerals(string tag) => string.Concat(Tagged(tag).Where(o => o.transform.parent != null)
            .OrderBy(o => o.transform.position.x).Select(o => o.renderer.sharedMaterial.mainTexture.name));

        protected static string Numerals(GameObject container) => string.Concat(Enumerable.Range(0, container.transform.childCount)
            .Select(i => container.transform.GetChild(i).gameObject).Select(o => o.renderer.sharedMaterial.mainTexture.name));

        protected static string Texture(GameObject o) => o.renderer.sharedMaterial.mainTexture?.name;

        protected static IEnumerable<GameObject> WithTexture(string name) =>
            Host.SceneRoots().SelectMany(All).Where(o => o.renderer != null && o.renderer.sharedMaterial?.mainTexture?.name == name);

        protected static GameObject Named(string name) => Host.SceneRoots().SelectMany(All).First(o => o.name == name);

        static IEnumerable<GameObject> All(GameObject root) =>
            new[] { root }.Concat(Enumerable.Range(0, root.transform.childCount).SelectMany(i => All(root.transform.GetChild(i).gameObject)));
    }
}
