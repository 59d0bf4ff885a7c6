// The land (the shop) and the overworld (the map), built in code with blank placeholder art.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        // The inventory's order: 0-10 and 24 houses, 11-23 pets, 25-28 trade, 29-31 decorations, 32-36 water, 37-42 mining, 43-47 fire.
        public static typesOfItems ItemType(int i) =>
            i <= 10 || i == 24 ? typesOfItems.house : i <= 23 ? typesOfItems.pet : i <= 28 ? typesOfItems.trade : i <= 31 ? typesOfItems.decorations
            : i <= 36 ? typesOfItems.water : i <= 42 ? typesOfItems.mining : typesOfItems.fire;

        /// <summary>
        /// The price cycles through five steps by index, because `%` and `*` bind left to right as
        /// (i % 5) * 5. For example, i = 7 gives 7 % 5 = 2, so 10 + 10 = 20, and items 0–4 cost 10,
        /// 15, 20, 25 and 30.
        /// </summary>
        public static int ItemPrice(int i) => 10 + i % 5 * 5;

        /// <summary>
        /// Builds the land scene: a UI manager, a LandManager that holds all 48 items and twelve
        /// messages, and a row of category buttons whose child buttons point back into the item
        /// array by index.
        /// </summary>
        static void Land()
        {
            var material = new Material("ui");
            uimanager ui = UIManager(enum_typesOfUIBehaviors.land, material);
            LandManager land = new GameObject { name = "LandManager", tag = "LANDMANAGER" }.AddComponent<LandManager>();
            land.theLight = Prefab("Light", "LIGHT");
            land.theCamera = CameraPrefab();
            land.allLandBackgroundTextures = new Texture[10];
            // One background per world index 0–9; each item below also keeps ten locations and
            // scales, one per world.
            for (int w = 0; w < 10; w++) land.allLandBackgroundTextures[w] = Tex("land_world" + w);
            // This array is indexed by the numeric value of typesOfItems, so its order must follow
            // that enum's declaration order, or items get the wrong tag.
            var tags = new[] { "ITEM_HOUSE", "ITEM_WATER", "ITEM_PET", "ITEM_FIRE", "ITEM_DECOR", "", "ITEM_TRADE", "ITEM_MINING" };
            // 48 entries cover every index ItemType maps (0–47); any index above 42 falls through
            // to fire.
            land.allLandItems = new landItems[48];
            for (int i = 0; i < land.allLandItems.Length; i++)
            {
                land.allLandItems[i] = new landItems
                {
                    itemName = "item" + i, itemPrice = ItemPrice(i), itemType = ItemType(i), itemPopupGraphic = Tex("popup" + i),
                    itemWorldGraphic = Prefab("item" + i, tags[(int)ItemType(i)], PrimitiveType.Quad, new Vector3(3, 3, 1), "item" + i),
                    itemGraphicLocation = new Vector3[10], itemGraphicScale = new float[10],
                };
                // Ten entries per item, one per world, to match the ten background textures.
                for (int w = 0; w < 10; w++)
                {
                    // This lays the items on a grid eight wide, with columns 4 apart from x = -14
                    // to 14, and rows 2 apart from y = -8. Each world nudges the row up by 0.1.
                    // For example, i = 9 in world 3 gives x = 1 * 4 - 14 = -10 and y = 1 * 2 - 8 +
                    // 0.3 = -5.7.
                    land.allLandItems[i].itemGraphicLocation[w] = new Vector3(i % 8 * 4 - 14, i / 8 * 2 - 8 + w * 0.1f, 0);
                    land.allLandItems[i].itemGraphicScale[w] = 1;
                }
            }
            // All twelve messages use the UI_DISPLAY tag and no special effect.
            land.allLandMessages = new dialogBoxType[12];
            for (int i = 0; i < land.allLandMessages.Length; i++) land.allLandMessages[i] = Box("land_message" + i, "UI_DISPLAY", enum_dialogBoxEffects.none, material);
            land.thisLand = new theWorld();
            land.musicFile = Clip("music_land");

            // Eight category buttons in a row, each but nextLevel with two item buttons of its type under it.
            var kinds = new[] { enum_typesOfParentButtons.houses, enum_typesOfParentButtons.pets, enum_typesOfParentButtons.mining, enum_typesOfParentButtons.trade,
                enum_typesOfParentButtons.fire, enum_typesOfParentButtons.water, enum_typesOfParentButtons.misc, enum_typesOfParentButtons.nextLevel };
            // Holds the first item index for each of the first seven kinds, in the same order as
            // kinds, and it follows ItemType's ranges (pets start at 11, mining at 37, and so on).
            // A child button c shows item firstItems[b] + c, so the pets buttons show items 11 and
            // 12.
            var firstItems = new[] { 0, 11, 37, 25, 43, 32, 29 };
            ui.allParentButtons = new parentButtonType[kinds.Length];
            for (int b = 0; b < kinds.Length; b++)
            {
                // Spaces the buttons 4.8 apart, so b = 0..7 gives x from -16.8 to 16.8.
                float x = -16.8f + 4.8f * b;
                ui.allParentButtons[b] = new parentButtonType
                {
                    typeOfParentButton = kinds[b], parentButtonTexture = Tex("category_" + kinds[b]), parentButtonMaterial = material,
                    parentButtonLocation = new Vector3(x, 7, -1), childButtons = new childButtonType[b < firstItems.Length ? 2 : 0],
                };
                // nextLevel sits at index 7, past the end of firstItems, so it gets a zero-length
                // childButtons array and this loop skips it.
                for (int c = 0; c < ui.allParentButtons[b].childButtons.Length; c++)
                    ui.allParentButtons[b].childButtons[c] = new childButtonType
                    {
                        typeOfParentButton = kinds[b], landItemArrayID = firstItems[b] + c, childButtonMaterial = material, childButtonLocation = new Vector3(x, 0.5f - 5.5f * c, 0),
                        childButtonTexture = Tex("buy_item" + (firstItems[b] + c)), childButtonBackgroundTexture = Tex("buy_background"),
                    };
            }
            // The length of bankerTextures comes from uimanager. Box n gets the
            // enum_DialogYesNoEffects value whose number is n.
            for (int n = 0; n < ui.bankerTextures.Length; n++) ui.bankerTextures[n] = YesNoBox("merchant" + n, (enum_DialogYesNoEffects)n, material);
            // Empty info box and score display; nothing is set on them here.
            ui.infoBox = new dialogBoxType();
            ui.theScoreDisplay = new numberDisplayType();
        }

        /// <summary>
        /// Builds the map scene: a UI manager whose result is not kept, a WorldManager whose worlds
        /// each list ten levels, and its camera, light, icons and music.
        /// </summary>
        static void Overworld()
        {
            UIManager(enum_typesOfUIBehaviors.overland, new Material("ui"));
            overworld map = new GameObject { name = "WorldManager", tag = "WORLDMANAGER" }.AddComponent<overworld>();
            // The number of worlds comes from the length of overworld's worldMap array.
            for (int w = 0; w < map.worldMap.Length; w++)
            {
                map.worldMap[w] = new levelMap { theLevelName = "world" + w, theLevelGraphic = Prefab("Map", null, PrimitiveType.Quad, null, "map_world" + w) };
                // Level names count on across worlds as 10 * w + l + 1, so world 2, slot 4 is
                // Level_025. Icons sit at x = -3.2..3.2 in steps of 1.6, in two rows: z = 1 for
                // slots 0–4 and z = -1 for slots 5–9.
                for (int l = 0; l < 10; l++)
                    map.worldMap[w].theLevelArray[l] = new levelItem { level2_levelName = LevelName(10 * w + l + 1), iconLocation = new Vector3(l % 5 * 1.6f - 3.2f, 0, l < 5 ? 1 : -1) };
            }
            map.theCameraObject = CameraPrefab();
            map.theLightObject = Prefab("Light", "LIGHT");
            map.overworldIcon_Done = new[] { Tex("icon_done") };
            map.overworldIcon_NotDone = Tex("icon_not_done");
            map.overworldIcon_Material = new Material("icons");
            // Each slot gets its own empty levelIcons.
            for (int i = 0; i < map.allCreatedIcons.Length; i++) map.allCreatedIcons[i] = new levelIcons();
            map.musicFile = Clip("music_world");
        }
    }
}
