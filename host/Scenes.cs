/*
 * Builds each scene's objects when the engine loads a scene by name. The host hands Make to
 * Engine.MakeScene, and Engine.Load replaces Engine.Objects before calling it, so every GameObject
 * made here joins the new scene. Level builds the objects both levels share, links them to each
 * other through their public fields, and then adds the parts that differ in Level 1 or Level 2.
 * Thing, Picture, Text, Art and Skin are the helpers that make the objects, pictures, texts and
 * named textures that the host prints.
 */
using UnityEngine;

/// <summary>
/// Makes each scene's objects from the game's scripts, with the values a scene file would set;
/// art is blank placeholder textures with names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The order is load-bearing: the host starts with Names[0], Application.loadedLevel is the
    /// index of a loaded name here, and Application.LoadLevel(int) looks a scene up by that index.
    /// </summary>
    public static string[] Names = { "Splash", "BetaPopup", "MainMenu", "Levels", "Optionen", "Level1", "Level2" };

    /// <summary>
    /// Each name is tested on its own; a name matching none of them makes no objects, so that scene
    /// is empty.
    /// </summary>
    public static void Make(string scene) {
        if (scene == "Splash") {
            new GameObject("BetaPopupDelay").AddComponent<BetaPopupDelay>();
        }
        if (scene == "BetaPopup") {
            // On 1280x720 the button sits at viewport 0.5,0.5 (640,360) with a centred inset, so
            // it covers x 490 to 790 and y 310 to 410 from the bottom; a tap at 640,360 lands
            // inside it.
            Picture("LoadButton", 0.5f, 0.5f, new Rect(-150, -50, 300, 100)).gameObject.AddComponent<LoadButton>().Scene = "MainMenu";
        }
        if (scene == "MainMenu") {
            var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
            menu.Skin1 = new GUISkin();
            menu.Skin2 = Skin("Options");
        }
        if (scene == "Levels") {
            var levels = new GameObject("Levels").AddComponent<Levels>();
            levels.Skin1 = new GUISkin();
            levels.Skin2 = new GUISkin();
            levels.Grids = new[] { "Level 1", "Level 2", "Level 3", "Level 4", "Level 5" };
            // The title's text comes from the two strings given here, so it shows in the language
            // currently set.
            var title = Text("Title").gameObject.AddComponent<TextTranslater>();
            title.English = "Choose a level";
            title.German = "Wähle ein Level";
        }
        if (scene == "Optionen") {
            var options = new GameObject("Optionen").AddComponent<Optionen>();
            options.Skin1 = new GUISkin();
            options.Skin2 = new GUISkin();
            options.Skin3 = new GUISkin();
            options.Skin4 = new GUISkin();
            options.Skin5 = new GUISkin();
            options.Skin6 = new GUISkin();
            // The names Active and Normal are what the host prints in brackets after an options
            // button, which shows which choice is highlighted.
            options.Active = Art("Active");
            options.Normal = Art("Normal");
            options.LanguageText = Text("LanguageText");
            options.Quality = Text("Quality");
        }
        if (scene == "Level1") {
            Level(1);
        }
        if (scene == "Level2") {
            Level(2);
        }
    }

    /// <summary>
    /// The player starts at the origin and the level runs along x: the lever at 10; in Level 1
    /// door 1 at 20 with the USB stick behind it, the computer at 30 and door 2 at 40; in Level 2
    /// the laptop at 20 and the building's door at 30; the exit at 50.
    /// </summary>
    static void Level(int level) {
        // The engine passes the first object with a Collider to OnTriggerEnter, so the player is
        // made first and is the only object given a Collider.
        var player = Thing("Player", 0, 0);
        player.gameObject.AddComponent<Collider>();
        var lever = Thing("Lever", 10, 0);
        // The Animation component is needed because the animation property looks it up and is null
        // without one.
        lever.gameObject.AddComponent<SchalterAnim>();
        lever.gameObject.AddComponent<Animation>();

        var inventory = new GameObject("Inventory").AddComponent<Inventory>();
        inventory.EmptySlot = Art("EmptySlot");
        inventory.ItemTextures = new Texture[] { Art("USBStick"), Art("Laptop") };
        // Item ids index both arrays: 0 is the USB stick and 1 the laptop, in the order of
        // ItemTextures.
        inventory.CurrentItems = new bool[2];
        // A slot value of -1 means the slot is empty.
        inventory.Slots = new[] { -1, -1, -1 };
        // On 1280x720, Slot1 sits at x 0.05*1280-45 = 19 and y 0.7*720-45 = 459 from the bottom,
        // which the host prints top-down as 720-459-90 = 171.
        inventory.Slot1 = Picture("Slot1", 0.05f, 0.7f, new Rect(-45, -45, 90, 90), "EmptySlot");
        inventory.Slot2 = Picture("Slot2", 0.05f, 0.5f, new Rect(-45, -45, 90, 90), "EmptySlot");
        inventory.Slot3 = Picture("Slot3", 0.05f, 0.3f, new Rect(-45, -45, 90, 90), "EmptySlot");

        var hints = new GameObject("TutorialHints").AddComponent<TutorialHints>();
        hints.Level = level;
        var action = new GameObject("Action").AddComponent<Action>();
        action.Player = player;
        action.Distance = 3;
        // Places is indexed by tutorial step; each level fills only the steps done with the action
        // button at a place.
        action.Places = new Transform[5];

        var gui = new GameObject("IngameGUI").AddComponent<IngameGUI>();
        gui.Level = level;
        gui.Player = player;
        gui.SchalterObj = lever;
        gui.Distance = 3;
        gui.DoAction = action;
        gui.GiveTipp = hints;
        gui.Inv = inventory;
        gui.Skin1 = new GUISkin();
        gui.Skin2 = new GUISkin();
        gui.ActionButtonTex = Art("ActionButton");
        gui.SchalterTex = Art("LeverButton");
        gui.RightTouchPad = Picture("RightTouchPad", 1, 0, new Rect(0, 0, 300, 225));
        gui.LeftTouchPad = Picture("LeftTouchPad", 0, 0, new Rect(0, 0, 300, 225));
        gui.InventoryBackground = Picture("InventoryBackground", 0.05f, 0.5f, new Rect(-65, -225, 130, 450));
        gui.Slot1 = inventory.Slot1;
        gui.Slot2 = inventory.Slot2;
        gui.Slot3 = inventory.Slot3;
        // Anchored at the top centre: x 640-425 = 215 and bottom-up y 720-55 = 665, which prints
        // top-down as 215,0 850x55.
        gui.MessageBackground = Picture("MessageBackground", 0.5f, 1, new Rect(-425, -55, 850, 55));
        gui.Message = Text("Message");
        // MessageViewer gets the background so that it can show and hide it along with the
        // message.
        gui.Message.gameObject.AddComponent<MessageViewer>().MessegeBackground = gui.MessageBackground;

        // The id level-1 makes the USB stick item 0 in Level 1 and the laptop item 1 in Level 2.
        // With Distance 2, a player at x 19 (3 away) does not pick up the stick at 22, but a
        // player at 21 (1 away) does.
        var item = Thing(level == 1 ? "USBStick" : "Laptop", level == 1 ? 22 : 20, 0).gameObject.AddComponent<Item>();
        item.Inv = inventory;
        item.ItemiD = level - 1;
        item.Player = player;
        item.Distance = 2;
        item.Level = level;

        // Nothing in the frame loop reaches the KillZone or the Exit by position; they react only
        // when the host's enter command feeds them to OnTriggerEnter.
        Thing("KillZone", 0, -10).gameObject.AddComponent<KillZone>();
        // The laser reloads its own level. With Disrance 1 and the emitter at 25,5, a player at
        // 25,4.1 (0.9 away) triggers it and one at 25,3.9 (1.1 away) does not.
        var laser = Thing("Laser", 25, 5).gameObject.AddComponent<Laser>();
        laser.Scene = "Level" + level;
        laser.Player = player;
        laser.Emitter = laser.transform;
        laser.Disrance = 1;
        Thing("Exit", 50, 0).gameObject.AddComponent<LoadTrigger>().Scene = "Levels";
        // On 1280x720 this covers x 540 to 740 and bottom-up y 42 to 102, so a tap at 640,648
        // (bottom-up 72) hits it and one at 100,648 misses.
        Picture("SkipFlyCam", 0.5f, 0.1f, new Rect(-100, -30, 200, 60)).gameObject.AddComponent<SkipFlyCam>();

        if (level == 1) {
            var door = Thing("Door1", 20, 0);
            door.gameObject.AddComponent<DoorAnim2>();
            door.gameObject.AddComponent<Animation>();
            var wall = Thing("Wall", 35, 2);
            wall.gameObject.AddComponent<WandAnim>();
            wall.gameObject.AddComponent<Animation>();
            action.Places[2] = Thing("Computer", 30, 0);
            action.Places[3] = Thing("Door2", 40, 0);
            gui.Cable1 = Picture("Cable1", 0.4f, 0.5f, new Rect(-50, -90, 100, 180));
            gui.Cable2 = Picture("Cable2", 0.5f, 0.5f, new Rect(-50, -90, 100, 180));
            gui.Cable3 = Picture("Cable3", 0.6f, 0.5f, new Rect(-50, -90, 100, 180));
            // 640-250 = 390 and 360-250 = 110 from the bottom, which is also 720-110-500 = 110
            // from the top.
            gui.DoorBackground = Picture("DoorBackground", 0.5f, 0.5f, new Rect(-250, -250, 500, 500));
            gui.SwitchPanel = Picture("SwitchPanel", 0.5f, 0.5f, new Rect(-150, -150, 300, 300));
            gui.Platine = Picture("Platine", 0.5f, 0.5f, new Rect(-225, -225, 450, 450));
        }
        if (level == 2) {
            // In Level 2, step 0 is done at the laptop itself and step 1 at the building door.
            action.Places[0] = item.transform;
            action.Places[1] = Thing("BuildingDoor", 30, 0);
            gui.HackProcessView = Text("HackProcessView");
            gui.Plato1 = Thing("Plato1", 40, 1).gameObject;
            gui.Plato2 = Thing("Plato2", 45, 2).gameObject;
            // The sensor skin's button background is named Fingerprint, so a button drawn with it
            // prints that name.
            gui.FingerprintSensor = Skin("Fingerprint");
        }
    }

    /// <summary>
    /// Objects are placed at z 0. The transform is returned because most callers store a Transform.
    /// </summary>
    static Transform Thing(string name, float x, float y) {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        return thing.transform;
    }

    /// <summary>
    /// x and y are viewport units from 0 to 1, which GUITexture.screenRect multiplies by the screen
    /// size, and inset is added in pixels. The texture's name defaults to the object's name.
    /// </summary>
    static GUITexture Picture(string name, float x, float y, Rect inset, string texture = null) {
        var picture = Thing(name, x, y).gameObject.AddComponent<GUITexture>();
        picture.texture = Art(texture ?? name);
        picture.pixelInset = inset;
        return picture;
    }

    static GUIText Text(string name) {
        return new GameObject(name).AddComponent<GUIText>();
    }

    /// <summary>
    /// The texture is blank; only its name matters, since the host prints it.
    /// </summary>
    static Texture2D Art(string name) {
        return new Texture2D { name = name };
    }

    /// <summary>
    /// Sets only the button's normal background, so buttons drawn with this skin print that
    /// texture's name in brackets.
    /// </summary>
    static GUISkin Skin(string background) {
        var skin = new GUISkin();
        skin.button.normal.background = Art(background);
        return skin;
    }
}
