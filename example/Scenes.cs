// The scenes, built in code as the designer filled them in Unity's Inspector (see shared/scenes.md), with blank
// placeholder art: textures, clips and materials that have only a name. No game rule lives here.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Maps each scene name to the method that builds it: the title card, the start menu,
        /// Level_001 to Level_100, survival, land and overworld, 105 names in all.
        /// </summary>
        public static void Register()
        {
            Host.RegisterScene("titlecard", TitleCard);
            Host.RegisterScene("startMenu", StartMenu);
            for (int n = 1; n <= 100; n++)
            {
                // A C# for-loop variable is shared across iterations. Without this copy, every
                // lambda would see n after the loop ends (101).
                int number = n;
                Host.RegisterScene(LevelName(number), () => Level(number, false));
            }
            // Survival builds with number 0; Level's !survival check keeps it out of the night
            // levels.
            Host.RegisterScene("Level_Survival", () => Level(0, true));
            Host.RegisterScene("land", Land);
            Host.RegisterScene("overworld", Overworld);
        }

        /// <summary>
        /// The "000" format pads to three digits, so 7 gives Level_007 and 100 gives Level_100.
        /// </summary>
        public static string LevelName(int number) => "Level_" + number.ToString("000");

        /// <summary>
        /// Each call makes a new texture object, even for a name used before.
        /// </summary>
        static Texture2D Tex(string name) => new Texture2D { name = name };

        /// <summary>
        /// Every clip is 0.5 s long, which is how long AudioSource.isPlaying stays true after Play
        /// without loop.
        /// </summary>
        static AudioClip Clip(string name) => new AudioClip(name, 0.5f);

        // The one helper that makes a prefab: an empty object or a primitive, with tag, scale and texture.
        static GameObject Prefab(string name, string tag, PrimitiveType? shape = null, Vector3? scale = null, string texture = null)
        {
            // Only a primitive has a renderer, and every call here that passes a texture also
            // passes a shape.
            GameObject prefab = shape.HasValue ? GameObject.CreatePrimitive(shape.Value) : new GameObject();
            prefab.name = name;
            // A null tag becomes "Untagged".
            prefab.tag = tag ?? "Untagged";
            if (scale.HasValue) prefab.transform.localScale = scale.Value;
            // Reading renderer.material gives this renderer its own copy, so the texture lands on
            // that copy and not on a shared material.
            if (texture != null) prefab.renderer.material.SetTexture("_MainTex", Tex(texture));
            return Host.MakePrefab(prefab);
        }

        /// <summary>
        /// Tagged MainCamera, so Camera.main finds it once it is in the scene. With an orthographic
        /// half-height of 12 on the 800×480 screen (aspect 5/3), the view spans x = ±20 and y = ±12
        /// around the camera.
        /// </summary>
        static GameObject CameraPrefab()
        {
            GameObject prefab = Prefab("Camera", "MainCamera");
            Camera view = prefab.AddComponent<Camera>();
            view.isOrthoGraphic = true;
            view.orthographicSize = 12;
            return prefab;
        }

        /// <summary>
        /// The inventory and world counts come from playerstats. Slot i is named "item" + i, the
        /// same name Land gives landItems[i].
        /// </summary>
        static GameObject PlayerStatsPrefab()
        {
            GameObject prefab = Prefab("PlayerStats", "OBJ_PLAYERSTATS");
            playerstats stats = prefab.AddComponent<playerstats>();
            for (int i = 0; i < stats.playerInventory.Length; i++) stats.playerInventory[i] = new inventoryItems { itemName = "item" + i };
            stats.completedLevels = new worldCompletion();
            for (int w = 0; w < stats.completedLevels.worlds.Length; w++) stats.completedLevels.worlds[w] = new levelCompletion { worldNumber = w };
            return prefab;
        }

        // The UIMANAGER object that every scene with UI holds.
        static uimanager UIManager(enum_typesOfUIBehaviors behaviour, Material material)
        {
            var holder = new GameObject { name = "UIManager", tag = "UIMANAGER" };
            uimanager ui = holder.AddComponent<uimanager>();
            ui.behaviorType = behaviour;
            ui.theAudioSource = holder.AddComponent<AudioSource>();
            ui.theSoundSource = new[] { holder.AddComponent<AudioSource>(), holder.AddComponent<AudioSource>(), holder.AddComponent<AudioSource>() };
            ui.allAudioButtons = new[]
            {
                new audioButtonType { buttonType = enum_audioButtonTypes.sound, buttonMaterial = material, buttonLocation = new Vector3(-18, -10, -9),
                    buttonSoundTex = Tex("sound_on"), buttonNoSoundTex = Tex("sound_off") },
                new audioButtonType { buttonType = enum_audioButtonTypes.music, buttonMaterial = material, buttonLocation = new Vector3(-14, -10, -9),
                    buttonMusicTex = Tex("music_on"), buttonNoMusicTex = Tex("music_off") },
            };
            ui.allNumeralMaterial = new Material("numerals");
            ui.allNumeralTextures = new Texture2D[10];
            // Texture i is named after digit i, so index 7 is "7".
            for (int i = 0; i < 10; i++) ui.allNumeralTextures[i] = Tex(i.ToString());
            ui.prefab_playerStats = PlayerStatsPrefab();
            return ui;
        }

        /// <summary>
        /// Every dialog here shares the scroll texture named "dialog_scroll"; the tag and effect
        /// vary per box.
        /// </summary>
        static dialogBoxType Box(string texture, string tag, enum_dialogBoxEffects effect, Material material) => new dialogBoxType
        {
            dialogBoxTexture = Tex(texture), dialogBoxScrollTexture = Tex("dialog_scroll"), buttonMaterial = material, UITag = tag, specialEffects = effect,
        };

        /// <summary>
        /// Yes/no boxes always carry the UI_DISPLAY tag and set only the yes-effect.
        /// </summary>
        static dialogBoxYesNoType YesNoBox(string texture, enum_DialogYesNoEffects effect, Material material) => new dialogBoxYesNoType
        {
            dialogBoxTexture = Tex(texture), dialogBoxScrollTexture = Tex("dialog_scroll"), buttonMaterial = material, UITag = "UI_DISPLAY",
            yesTexture = Tex("yes"), noTexture = Tex("no"), yesEffect = effect,
        };

        /// <summary>
        /// Places a copy of the camera prefab at z = -10 and a title-card script. It also adds a
        /// 20×12 quad that loops through three frames at 4 per second.
        /// </summary>
        static void TitleCard()
        {
            // The copy, not the prefab, is what stands in the scene.
            Object.Instantiate(CameraPrefab(), new Vector3(0, 0, -10), Quaternion.identity);
            new GameObject { name = "TitleCard" }.AddComponent<script_titlecard>();
            GameObject billboard = GameObject.CreatePrimitive(PrimitiveType.Quad);
            billboard.name = "Billboard";
            billboard.transform.localScale = new Vector3(20, 12, 1);
            animate_billboard frames = billboard.AddComponent<animate_billboard>();
            frames.loops = true;
            frames.FPS = 4;
            frames.animationFrames = new Texture[] { Tex("title_frame0"), Tex("title_frame1"), Tex("title_frame2") };
        }

        static void StartMenu()
        {
            Object.Instantiate(CameraPrefab(), new Vector3(0, 0, -10), Quaternion.identity);
            var material = new Material("ui");
            uimanager ui = UIManager(enum_typesOfUIBehaviors.startScreen, material);
            var kinds = new[] { enum_typesOfMenuButtons.start, enum_typesOfMenuButtons.resume, enum_typesOfMenuButtons.survival, enum_typesOfMenuButtons.quit, enum_typesOfMenuButtons.facebook };
            // places is parallel to kinds, so quit sits at (-7, -7, -5) and facebook at (7, -7,
            // -5).
            var places = new[] { new Vector3(-13, 4, -5), new Vector3(0, 4, -5), new Vector3(13, 4, -5), new Vector3(-7, -7, -5), new Vector3(7, -7, -5) };
            ui.allMenuButtons = new menuButtonType[kinds.Length];
            for (int i = 0; i < kinds.Length; i++)
                ui.allMenuButtons[i] = new menuButtonType { db = kinds[i], menuButtonTexture = Tex("menu_" + kinds[i]), menuButtonBackgroundTexture = Tex("menu_background"),
                    buttonMaterial = material, menuButtonLocation = places[i] };
            // The start menu's toggles are scene quads; their buttons point at this manager from the Inspector.
            foreach (audioButtonType button in ui.allAudioButtons) button.theUIManager = ui.gameObject;
            // Sound goes on the left at x = -17 and music on the right at x = 17, both at y = -9.
            foreach (string tag in new[] { "UI_AUDIO", "UI_MUSIC" })
            {
                GameObject toggle = GameObject.CreatePrimitive(PrimitiveType.Quad);
                toggle.name = tag == "UI_AUDIO" ? "SoundToggle" : "MusicToggle";
                toggle.tag = tag;
                toggle.transform.position = new Vector3(tag == "UI_AUDIO" ? -17 : 17, -9, -5);
                toggle.transform.localScale = new Vector3(3, 3, 1);
            }
        }
    }
}
