// The builders of the level select scenes and of the one plain layout that every Level<box>_<sub>
// and Endless<n> scene shares.
using System;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Builds LevelSelect when endless is false and LevelSelectEndless when true, as Register maps
    /// them. The flag picks three or ten level cubes, their child parts, and whether each cube gets
    /// levelBoxEndless or levelBox.
    /// </summary>
    static void LevelSelect(bool endless)
    {
        // Managers comes first because it resets the button slot counter. Nothing before the first
        // Button here takes a slot, so cube1 lands in slot 0 at (-8, 4, 0) and cube2 in slot 1 at
        // (-7, 4, 0).
        Managers();
        MenuCamera("mainCamera");
        Gaze(typeof(controllerManager), "controllerManager");
        Obj("exitButtonsLeft", null, "exitButtonsLeft"); Obj("exitButtonsRight", null, "exitButtonsRight");
        for (int n = 1; n <= (endless ? 3 : 10); n++)
        {
            var cube = Button("cube" + n, null);
            foreach (var part in endless ? new[] { "high score", "highlight", "locked", "numbertounlock", "the", "tounlock", "word2" }
                                         : new[] { "digit", "digit0", "highlight", "locked", "play", "star1", "star2", "star3", "starPerfect" })
                Shown(part, cube);
            // Only endless cubes get a score display: boxScore, with digit meshes s1 to s6.
            if (endless) Digits(Obj("boxScore", cube, null, typeof(boxScore)), 6);
            // Add runs the setter at once, so each lambda reads the n of its own pass even though
            // the for variable is shared; subLevel gets the text "1" to "10".
            if (endless) Add<levelBoxEndless>(cube, b => b.subLevel = n.ToString());
            else Add<levelBox>(cube, b => b.subLevel = n.ToString());
        }
        // The back button is made after the loop, so it takes slot 3 or slot 10, the one after the
        // last cube.
        Button("buttonBack", null, typeof(buttonBack));
        Shop();
        Walls(false);
    }

    /// <summary>The sphere shop of the level select scenes, on the panel that buttonPressY raises.</summary>
    static void Shop()
    {
        var panel = Obj("spherePanel", null, "spherePanel");
        Shown("base", panel);
        Shown("highlight", Button("buttonPressY", panel, typeof(buttonPressY)));
        var shop = Obj("shop", panel);
        var row = Obj("buttons", shop);
        // All six buy buttons get the same parts and a buySphere component, so only their names
        // tell them apart.
        foreach (var name in new[] { "buttonNormal", "buttonSplode", "buttonHeavy", "buttonHoming", "buttonSlow", "buttonDecoy" })
        {
            var button = Button(name, row);
            foreach (var part in new[] { "sphereCount", "buyPrice", "buttonNormalSplitter", "buttonNormalSplitter2" }) Shown(part, button);
            var unlock = Shown("unlock", button);
            Shown("unlockBlue", unlock); Shown("unlockBlue2", unlock);
            button.AddComponent<buySphere>();
        }
        Digits(Obj("moneyPoints", row, null, typeof(moneyPoints)), 6);
        var boxes = Obj("confirmBoxes", shop);
        foreach (var kind in new[] { "Splitter3", "Splitter5", "Splode", "Heavy", "Homing", "Slow", "Decoy" }) Shown("confirmBox" + kind, boxes);
        Shown("confirmBox", shop, null, typeof(confirmBg));
        Button("buttonConfirm", shop, typeof(buyConfirm));
        Button("buttonCancel", shop);
        Shown("confirmButtonsRight", shop);
        Button("buttonClose", Obj("confirmButtonsLeft", shop), typeof(closeConfirm));
        foreach (var text in new[] { "textHeader_a", "textBody_a", "textPrompt" }) Obj(text, null, null, typeof(UnityEngine.UI.Text));
        Obj("confirmBoxesText", null, "confirmBoxesText");
        // achieve slides the uvs of this mesh and of the achievementText mesh. From Shown's start,
        // achievement 2 moves the u values 0 and 0.05 to 0.046875 and 0.096875.
        Add<achieve>(Shown("achievement", null, "achievement"));
        Shown("achievementText", null, "achievementText");
    }

    /// <summary>
    /// By default the body is solid and falls. Callers that want a fixed sensor pass true and
    /// false, then set isKinematic themselves.
    /// </summary>
    static GameObject Body(GameObject go, Vector3 size, bool trigger = false, bool gravity = true)
    {
        go.AddComponent<Collider>().size = size;
        go.GetComponent<Collider>().isTrigger = trigger;
        Add<Rigidbody>(go, r => r.useGravity = gravity);
        return go;
    }

    /// <summary>
    /// The out value is the object as built, and the return value is what Prefab gives back for it;
    /// the callers here use only the out value.
    /// </summary>
    static GameObject CubePrefabs(out GameObject cubeBreakSmall)
    {
        cubeBreakSmall = Obj("cubeBreakSmall", null, null, typeof(bigCube));
        for (int i = 0; i < 4; i++)
        {
            var bit = Body(Shown("cubeBit" + i, cubeBreakSmall, "enemyMini", typeof(cubeEnemyMini)), Vector3.one * 0.4f);
            // i % 2 picks the x side and i / 2 the z side, so the four bits sit at (-0.25, 0,
            // -0.25), (0.25, 0, -0.25), (-0.25, 0, 0.25) and (0.25, 0, 0.25).
            bit.transform.localPosition = new Vector3(i % 2 * 0.5f - 0.25f, 0, i / 2 * 0.5f - 0.25f);
        }
        return Prefab(cubeBreakSmall);
    }

    static GameObject Cube(string name, Vector3 at, GameObject cubeBreakSmall)
    {
        var cube = Body(Shown(name, null, "enemy"), Vector3.one);
        cube.transform.position = at;
        Add<cubeEnemy>(cube, c => { c.cubeSize = cubeEnemy.CubeSize.small; c.cubeBreakSmall = cubeBreakSmall; c.iceMaterial = new Material("ice"); c.cubeRed = new Material("red"); });
        var push = Body(Obj("pusher", cube, null, typeof(pusher)), Vector3.one * 0.2f);
        // Layer 9 lies outside layers 11 and 12, the ones Program's touch check casts against, so
        // a pusher never blocks a button in that check.
        push.layer = 9;
        Shown("shadowCube", cube);
        Obj("particleFireCube", cube, null, typeof(ParticleEmitter));
        return cube;
    }

    /// <summary>The end screen that ScoreManager drops in when the level is over.</summary>
    static GameObject EndScreen(bool endless)
    {
        var parent = Obj(endless ? "cubeEndParentEndless" : "cubeEndParent");
        var end = Body(Shown("cubeEnd", parent), Vector3.one * 2);
        end.transform.localPosition = Vector3.up * 3;
        Digits(end, 6);
        // The endless screen gets only endGameEndless. The plain screen adds the rank signs, three
        // stars each with a particle, the next button and endGame.
        if (endless) Add<endGameEndless>(end);
        else
        {
            foreach (var sign in new[] { "endAwesome", "endFailed", "endGreat", "endOkay", "endPerfect", "starPerfect" }) Shown(sign, end);
            for (int i = 1; i <= 3; i++) Obj("particle", Shown("star" + i, end, null, typeof(endStars)), null, typeof(ParticleEmitter));
            Button("buttonNext", end, typeof(nextLevel));
            Add<endGame>(end);
        }
        var highScore = Obj("cubeHighScoreParent");
        Body(Shown("cubeHighScore", highScore, null, typeof(endHighScore)), Vector3.one);
        Shown("shadowHS", highScore, null, typeof(endShadowHS));
        var hs = Prefab(highScore);
        // Reflection sets a public field named cubeHighScoreParent on any component of cubeEnd
        // that has one; components without the field are skipped. Only components already on
        // cubeEnd itself are reached, so endGame or endGameEndless must be added above before this
        // runs.
        foreach (var c in end.GetComponents<MonoBehaviour>()) c.GetType().GetField("cubeHighScoreParent")?.SetValue(c, hs);
        Button("buttonRestart", end, typeof(buttonRestart));
        Button("buttonLevelSelect", end, typeof(buttonLevelSelect));
        Shown("rankBar", end, null, typeof(rankBar));
        Shown("rankBarGrey", end, null, typeof(rankBarGrey));
        // Each call builds a separate screen; Level calls this twice and hands both results to
        // ScoreManager.
        return Prefab(parent);
    }

    /// <summary>Eight pieces that boomBreak throws apart.</summary>
    static GameObject Pieces(string name, Type type)
    {
        var pieces = Obj(name, null, null, type);
        for (int i = 0; i < 8; i++) Body(Shown("piece" + i, pieces), Vector3.one * 0.25f).layer = 9;
        return Prefab(pieces);
    }

    static GameObject Sphere(string name, playerSphere.PlayerType type)
    {
        // Each call builds its own ice particle, explosion, ice patch and break pieces, so no two
        // sphere kinds share them.
        var sphere = Body(Shown(name, null, "playerSphere"), Vector3.one * 0.5f);
        sphere.layer = 8;
        var iced = Prefab(Obj("particleIced", null, null, typeof(ParticleEmitter)));
        var blast = Prefab(Body(Shown("sphereExplosion", null, "sphereExplosion", typeof(sphereExplosion)), Vector3.one, false, false));
        blast.GetComponent<Rigidbody>().isKinematic = true;
        // The ice patch is built as a still trigger with a particle child, and it is turned into a
        // prefab only inside the setter.
        var ice = Still("icePatch", typeof(icePatch), null, new Vector3(1, 1, 0.2f));
        ice.GetComponent<icePatch>().particleIcedPrefab = iced;
        Obj("particle", ice, null, typeof(ParticleEmitter));
        Add<playerSphere>(sphere, p =>
        {
            // All four break kinds use the boomBreak component; they differ only in the names
            // passed to Pieces.
            p.playerType = type; p.boomBreak = Pieces("boomBreak", typeof(boomBreak)); p.sphereExplosion = blast; p.homingBreak = Pieces("homingBreak", typeof(boomBreak));
            p.heavyBreak = Pieces("heavyBreak", typeof(boomBreak)); p.decoyBreak = Pieces("decoyBreak", typeof(boomBreak)); p.icePatch = Prefab(ice); p.particleIcedPrefab = iced;
        });
        Obj("trail", sphere, null, typeof(TrailRenderer));
        Shown("shadowSphere", sphere, null, typeof(sphereShadow));
        // Only the boom kind gets the 6-unit bulletTimeZone trigger and sphereSplode. Homing gets
        // an 8-unit kinematic lockOn trigger, and decoy gets a heart prefab and its own break
        // pieces.
        if (type == playerSphere.PlayerType.boom) { Body(Obj("bulletTimeZone", sphere, null, typeof(boomBulletTime)), Vector3.one * 6, true, false); sphere.AddComponent<sphereSplode>(); }
        if (type == playerSphere.PlayerType.homing) Body(Obj("lockOn", sphere, null, typeof(sphereLockOn)), Vector3.one * 8, true, false).GetComponent<Rigidbody>().isKinematic = true;
        if (type == playerSphere.PlayerType.decoy)
            Add<decoy>(sphere, d => { d.heart = Prefab(Shown("heart", null, null, typeof(spinHeart))); d.decoyBreak = Pieces("decoyBreak", typeof(boomBreak)); d.explosion = blast; });
        return Prefab(sphere);
    }

    /// <summary>
    /// One layout serves every Level and Endless scene. The flag only swaps the enemy setup, and
    /// Hazards reads the scene name for the rest.
    /// </summary>
    static void Level(bool endless)
    {
        Managers();
        Obj("LevelManager", null, null, typeof(LevelManager));
        var rig = Obj("mainCameraParent", null, "mainCameraParent", typeof(mainCamera), typeof(cameraParent));
        TouchCamera("Main Camera", rig);
        var hud = Obj("HUD", rig, "HUD");
        var menu = Obj("menu", hud);
        Button("menuPause", menu, typeof(menuPause)); Button("menuClose", menu, typeof(menuPause));
        Shown("menuTop", menu);
        Button("buttonHelp", Shown("menuBottom", menu), typeof(buttonHelp));
        // controllerManagerLevel must exist before the lookup by name further down, which hands it
        // the normal sphere.
        Gaze(typeof(controllerManagerLevel), "controllerManagerLevel");
        Obj("controllerMap", null, "controllerMap");
        Obj("powerMeter", null, "powerMeter");
        Obj("bulletTimeManager", null, "bulletTimeManager", typeof(bulletTime));
        Add<achieve>(Shown("achievement", null, "achievement"));
        Shown("achievementText", null, "achievementText");

        var floor = Shown("floor", null, "floor");
        // A 60 by 1 by 60 collider centred at y -0.5 and z 32 has its top at y 0 and runs from z 2
        // to z 62.
        floor.AddComponent<Collider>().size = new Vector3(60, 1, 60);
        floor.transform.position = new Vector3(0, -0.5f, 32);
        Walls(true);

        var lift = Obj("lifter", null, "lifter", typeof(lifter));
        lift.transform.position = new Vector3(0, -0.35f, 0);
        var platform = lift.AddComponent<Collider>();
        (platform.center, platform.size) = (new Vector3(0, -1.3f, 0), new Vector3(1, 0.2f, 1));
        Button("flickPad", null, typeof(flickPad)).tag = "flickPad";
        // This one normal sphere prefab is shared by swipePad, controllerManagerLevel and
        // buttonNormal's sphereSpawn.
        var normal = Sphere("sphereNormal", playerSphere.PlayerType.normal);
        Add<swipePad>(Button("swipePad", null), p => p.splitClone = normal);
        GameObject.Find("controllerManagerLevel").GetComponent<controllerManagerLevel>().splitClone = normal;
        Obj("sphereChooser", null, "sphereChooser");
        // The button names map to sphere kinds as follows: Splode is boom and Slow is ice.
        var types = new[] { ("Normal", playerSphere.PlayerType.normal), ("Splode", playerSphere.PlayerType.boom), ("Heavy", playerSphere.PlayerType.heavy),
                            ("Homing", playerSphere.PlayerType.homing), ("Slow", playerSphere.PlayerType.ice), ("Decoy", playerSphere.PlayerType.decoy) };
        foreach (var (name, type) in types)
        {
            var button = Button("button" + name, null);
            if (type != playerSphere.PlayerType.normal) Shown("digit", button);
            else { Shown("buttonNormalSplitter", button); Shown("buttonNormalSplitter2", button); }
            // Every button except buttonNormal builds its own sphere prefab here.
            Add<sphereSpawn>(button, s => s.attachedSphere = type == playerSphere.PlayerType.normal ? normal : Sphere("sphere" + name, type));
            Shown("sphereDummy" + name);
        }

        var damage = Obj("damage", rig);
        damage.transform.position = new Vector3(0, 0, 5);
        Shown("damageSphere", damage);
        Body(Obj("damageLine", damage, "damageLine"), new Vector3(8, 4, 1), true, false).GetComponent<Rigidbody>().isKinematic = true;
        Add<damageLine>(damage.transform.Find("damageLine").gameObject, d => d.livesShatterGO = Prefab(Obj("livesShatter", null, null, typeof(livesShatter))));
        var lives = Obj("scoreLives", hud, "scoreLives", typeof(scoreLives));
        foreach (var part in new[] { "lives1", "lives2", "lives3", "score", "cubes score" }) Shown(part, lives);
        Digits(lives, 6);

        var scores = Obj("ScoreManager", null, "ScoreManager");
        // All twenty score holders, scoreFloat0 to scoreFloat19, exist before ScoreManager is
        // added to their parent.
        for (int i = 0; i < 20; i++) Digits(Obj("scoreFloat" + i, scores, null, typeof(scoreFloatParent), typeof(scoreParent)), 6);
        Add<ScoreManager>(scores, s => { s.cubeEndParent = EndScreen(false); s.cubeEndParentEndless = EndScreen(true); });

        var splosions = Obj("SplosionManager", null, null, typeof(SplosionManager));
        for (int i = 0; i < 10; i++) Obj("particle", Shown("explosion" + i, splosions, null, typeof(explosion)), null, typeof(ParticleEmitter));
        CubePrefabs(out var breakSmall);
        // Endless levels get one small cube prefab for all seven EndlessManager kinds, plus spawn
        // points at x -3, 0 and 3. Plain levels get three cubes at z 40, 43 and 46, then whatever
        // Hazards adds.
        if (endless)
        {
            var cube = Prefab(Cube("cubeSmall", Vector3.zero, breakSmall));
            Add<EndlessManager>(Obj("EndlessManager"), m => m.cubeSmall = m.cubeFire = m.cubeGhost = m.cubeLarge = m.cubeHeavyLarge = m.cubeHeavySmall = m.cubeShielder = cube);
            for (int i = 0; i < 3; i++) Obj("endlessSP" + i, null, "endlessSP", typeof(endlessSP)).transform.position = new Vector3(i * 3 - 3, 0.5f, 40);
        }
        else
        {
            for (int i = 0; i < 3; i++) Cube("cube" + i, new Vector3(0, 0.5f, 40 + i * 3), breakSmall);
            Hazards(breakSmall);
        }
        var tutorialRoot = Obj("tutorial", hud, "tutorial", typeof(tutorial));
        Shown("tutorialFinger", tutorialRoot);
        Shown("tutorialLine", Shown("tutorialLine", tutorialRoot));
        Shown("tutorialArrow", Shown("tutorialLowerLeft", hud));
        var upperRight = Shown("tutorialUpperRight", hud);
        // Button places objects by slot in world space; the localPosition set afterwards overrides
        // that, putting confirm and cancel 0.5 to either side of tutorialUpperRight.
        upperRight.transform.localPosition = new Vector3(6, -4, 0);
        Button("buttonConfirm", upperRight, typeof(tutorialButton)).transform.localPosition = new Vector3(-0.5f, 0, 0);
        Button("buttonCancel", upperRight, typeof(tutorialButton)).transform.localPosition = new Vector3(0.5f, 0, 0);
        Obj("tutorialTextMain", Obj("tutorialText", hud, "tutorialText"), null, typeof(GUIText));

        // menuBottom is the object made earlier under menu, which already holds buttonHelp; the
        // other bottom buttons and icons join it here.
        var bottom = menu.transform.Find("menuBottom").gameObject;
        Button("buttonSound", bottom, typeof(buttonSound));
        Button("buttonSwipeOrTilt", bottom, typeof(buttonSwipeOrTilt));
        Button("buttonCalibrateInvert", bottom, typeof(buttonCalibrateInvert)).tag = "buttonCalibrate";
        foreach (var icon in "menuSoundOn menuMusicOn menuSwipeOn menuTiltOn menuCalibrate menuSwipe menuInvert menuCalibrateText menuInvertText".Split(' ')) Shown(icon, bottom);
        var calibration = Obj("calibrating", hud, null, typeof(calibrating));
        foreach (var piece in new[] { "calibrating1", "calibrating2", "calibrating3" }) Shown(piece, calibration).transform.localEulerAngles = new Vector3(0, 90, 0);
        Shown("calibratingCircle", calibration);
    }
}
