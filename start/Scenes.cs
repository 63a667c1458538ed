// One builder per scene that src/ loads. Each makes in code only the objects that the scripts of
// that scene look up, with the src/ components the scene would hold. No art: every shown object is
// a blank placeholder with a renderer and a four-point mesh.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Registers every builder with the stand-in's scene loading.</summary>
    public static void Register()
    {
        Engine.Scenes["Title"] = Title;
        Engine.Scenes["BoxSelect"] = BoxSelect;
        Engine.Scenes["Credits"] = Credits;
        Engine.Scenes["LevelSelect"] = () => LevelSelect(false);
        Engine.Scenes["LevelSelectEndless"] = () => LevelSelect(true);
        // Forty names, Level1_1 to Level4_10, all build the same plain layout. box and sub appear
        // only in the names, and the lambdas never read them.
        for (int box = 1; box <= 4; box++)
            for (int sub = 1; sub <= 10; sub++) Engine.Scenes[$"Level{box}_{sub}"] = () => Level(false);
        // Endless1 to Endless3 all share the endless layout.
        for (int n = 1; n <= 3; n++) Engine.Scenes[$"Endless{n}"] = () => Level(true);
    }

    static GameObject Managers()
    {
        // Every scene builder calls Managers first, so this reset makes each scene's first Button
        // take slot 0, at (-8, 4, 0).
        slot = 0;
        var gm = Prefab(Obj("GameManager", null, null, typeof(GameManager)));
        var am = Obj("AudioManager", null, null, typeof(AudioManager));
        // Twelve single sounds plus ten kinds in three variants each (buySound1 to buySound3, from
        // string plus int) give 42 AudioSource children, each with a clip named after it.
        foreach (var sound in "achievementSound boomExplosionSound buttonCancelSound buttonSound decoyHeartSound homingLockSound iceStartSound lifterSound sphereLaunchHeavySound sphereLaunchSound splitterSound titleMusic".Split(' ')
            .Concat(new[] { "buySound", "cooldownCompleteSound", "cubeExplosionSound", "cubeGiantSound", "cubeLargeSound", "damageSound", "iceCubeSound", "sphereBounceHeavySound", "sphereBounceSound", "starBlingSound" }.SelectMany(s => new[] { s + 1, s + 2, s + 3 })))
            Add<AudioSource>(Obj(sound, am), a => a.clip = new AudioClip { name = sound });
        // AudioManager is made a prefab only after all its sound children exist.
        Prefab(am);
        var boot = Obj("bootstrap");
        // bootstrap gets what Prefab returned for GameManager, but gets the AudioManager object as
        // built.
        Add<bootstrap>(boot, b => { b.GameManager = gm; b.AudioManagerz = am; });
        return boot;
    }

    /// <summary>The camera rig of the menu scenes: a parent with mainCamera and a touch camera under it.</summary>
    static GameObject MenuCamera(string name)
    {
        // The rig is tagged mainCameraParent in every menu scene, whether it is named mainCamera
        // or mainCameraTitle.
        var rig = Obj(name, null, "mainCameraParent", typeof(mainCamera));
        TouchCamera("Main Camera", rig);
        return rig;
    }

    /// <summary>Where VRPointer aims at nothing: behind the camera.</summary>
    public static readonly Vector3 PointerAway = new Vector3(0, 0, -100);

    /// <summary>The controller (gaze) path: its manager and a pointer aimed at nothing.</summary>
    static void Gaze(Type manager, string name)
    {
        Obj(name, null, null, manager);
        // The pointer starts at PointerAway, at z -100; Program's gaze command finds it by the
        // name VRPointer and moves it.
        Obj("VRPointer", null, "vrPointer", typeof(Animation)).transform.position = PointerAway;
    }

    static void Title()
    {
        // Title's ten buttons take slots 0 to 9 in the order they are made, from buttonInfo at
        // (-8, 4, 0) to exitNo at (1, 4, 0).
        Managers();
        Gaze(typeof(controllerManager), "controllerManager");
        var root = Obj("title");
        var left = Obj("titleButtonsLeft", root);
        Button("buttonInfo", left, typeof(buttonInfo));
        Button("buttonSound", left, typeof(buttonSoundTitle));
        Shown("titleSoundOn", left); Shown("titleMusicOn", left);
        var right = Obj("titleButtonsRight", root);
        Button("buttonController", right, typeof(buttonController)).tag = "buttonController";
        Button("titlePlay", root, typeof(playButton));
        var select = Obj("controlSelect", root, null, typeof(controlSelect));
        Button("controlSwipe", select, typeof(controlSwipe));
        Button("controlTilt", select, typeof(controlTilt));
        Button("controlInvert", select, typeof(controlInvert));
        Shown("controlText", null, "controlText");
        var cheat = Button("cheatSwitch", root, typeof(cheatSwitch));
        Shown("title dot", cheat); Shown("title s2", cheat); Shown("title v", cheat);
        Obj("controllerMap", null, "controllerMap");
        var exit = Obj("exitMenu");
        Button("exitYes", exit, typeof(exitYes));
        Button("exitNo", exit, typeof(exitNo));
        Obj("exitButtonsLeft", null, "exitButtonsLeft"); Obj("exitButtonsRight", null, "exitButtonsRight");
        MenuCamera("mainCameraTitle");
    }

    static void Credits()
    {
        Managers();
        MenuCamera("mainCamera");
        Gaze(typeof(controllerManager), "controllerManager");
        Obj("exitButtonsLeft", null, "exitButtonsLeft"); Obj("exitButtonsRight", null, "exitButtonsRight");
        Obj("LevelManager", null, null, typeof(LevelManager));
        Body(Shown("credits", null, null, typeof(credits)), Vector3.one * 2, false, false).GetComponent<Rigidbody>().isKinematic = true;
        var end = Obj("theEndParent", null, null, typeof(theEndParent));
        CubePrefabs(out var breakSmall);
        // The three letter cubes all start at (0, 0.5, 8), are moved under theEndParent, and each
        // gets a theEnd component.
        foreach (var letter in new[] { "title t", "title h", "title e" })
        {
            var cube = Cube(letter, new Vector3(0, 0.5f, 8), breakSmall);
            cube.transform.SetParent(end.transform);
            cube.AddComponent<theEnd>();
        }
        Add<logoTitle>(Body(Shown("logo", null, "titleLogo"), Vector3.one * 2));
        Button("buttonDeleteAll", null, typeof(buttonDeleteAll));
        Achievements();
        var floor = Shown("floor", null, "floor");
        // This floor is longer: 60 by 80 centred at z 20, so it runs from z -20 to z 60 with its
        // top at y 0.
        floor.AddComponent<Collider>().size = new Vector3(60, 1, 80);
        floor.transform.position = new Vector3(0, -0.5f, 20);
    }

    static void BoxSelect()
    {
        Managers();
        MenuCamera("mainCamera");
        Gaze(typeof(controllerManager), "controllerManager");
        Obj("exitButtonsLeft", null, "exitButtonsLeft"); Obj("exitButtonsRight", null, "exitButtonsRight");
        var slider = Obj("boxSlider", null, null, typeof(boxSlider));
        Shown("floorCube", slider); Shown("wallCube", slider);
        for (int n = 1; n <= 4; n++)
        {
            var b = Button("box" + n, slider, typeof(box));
            // Setting localPosition after Button replaces the slot position, so box1 to box4 sit
            // at x 0, 8.1, 16.2 and 24.3 along boxSlider.
            b.transform.localPosition = new Vector3(8.1f * (n - 1), 0, 0);
            b.GetComponent<box>().boxNum = n;
            Shown("highlight", b);
            Digits(Obj("boxScore", b, null, typeof(boxScore)), 6);
            // The gold and perfect counts have only two digit meshes, s1 and s2.
            Digits(Obj("goldCount", b, null, typeof(twoDigitCount)), 2);
            Digits(Obj("perfectCount", b, null, typeof(twoDigitCount)), 2);
        }
        var endless = Button("boxEndless", slider, typeof(box));
        endless.transform.localPosition = new Vector3(-8.1f, 0, 0);
        // boxNum -1 marks the endless box, which sits at x -8.1, left of box1; the level boxes get
        // 1 to 4.
        endless.GetComponent<box>().boxNum = -1;
        Shown("highlight", endless);
        Digits(Obj("boxScore", endless, null, typeof(boxScore)), 6);
        Button("buttonBackBox", null, typeof(buttonBackBox));
        Achievements();
        Walls(false);
    }

    /// <summary>The achievements screen with its close button.</summary>
    static void Achievements()
    {
        var screen = Obj("achievements");
        Shown("achPed", screen);
        // achieveBack moves its parent away when released, so it must be a direct child of the
        // achievements object for the whole screen to leave.
        Button("achieveBack", screen, typeof(achieveBack));
    }

    static void Walls(bool defaultColor)
    {
        var walls = Obj("walls");
        Shown("floorMain", walls, "floor"); Shown("wallRight", walls); Shown("wallFront", walls);
        // Level passes true here, and the menu scenes pass false.
        Add<wallColor>(walls, w => w.isDefaultColor = defaultColor);
    }
}
