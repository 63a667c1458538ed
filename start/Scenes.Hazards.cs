// What the levels hold beside the plain layout's cubes: the last level of each box has the boss and
// its four launchers, the other levels of box 1 have the cubes alone, and those of the later boxes
// have one field of the spawner, shielder, meteor, pads, portal, maze walls and magnet.
using UnityEngine;

public static partial class Scenes
{
    static void Hazards(GameObject cubeBreakSmall)
    {
        string level = Application.loadedLevelName;
        if (level.EndsWith("_10")) { Boss(); return; }
        if (level.StartsWith("Level1_")) return;

        var small = Prefab(Cube("cubeSmall", Vector3.zero, cubeBreakSmall));
        Add<cubeSpawner>(Obj("cubeSpawner"), s => s.cubeSmall = s.cubeFire = s.cubeGhost = s.cubeHeavyLarge = s.cubeHeavySmall = s.cubeLarge = s.cubeShielder = s.cubeGiant = small)
            .transform.position = new Vector3(4, 0.5f, 44);

        var shield = Still("cubeShield", typeof(cubeShield), null);
        var shielder = Cube("cubeShielder", new Vector3(-4, 0.5f, 36), cubeBreakSmall);
        var enemy = shielder.GetComponent<cubeEnemy>();
        (enemy.cubeSize, enemy.cubeShield) = (cubeEnemy.CubeSize.shielder, Prefab(shield));
        Add<cubeShielder>(shielder, s => s.cubeShield = shield);

        var meteorGO = Obj("meteor", null, null, typeof(meteor));
        meteorGO.transform.position = new Vector3(0, 12, 30);
        for (int i = 0; i < 7; i++)
        {
            var bit = Cube("meteorBit" + i, new Vector3(i - 3, 12, 30), cubeBreakSmall);
            bit.GetComponent<cubeEnemy>().cubeState = cubeEnemy.CubeState.still;
            bit.transform.SetParent(meteorGO.transform);
        }

        Still("popPad", typeof(popPad), null, new Vector3(2, 0.2f, 2)).transform.position = new Vector3(-8, 1.3f, 30);
        Still("popPadVolcano", typeof(popPadVolcano), null, new Vector3(2, 0.2f, 2)).transform.position = new Vector3(8, 0.5f, 30);

        var portal = Still("portpitIn1", typeof(portpitIn), null, new Vector3(5, 1, 5));
        (portal.transform.position, portal.GetComponent<portpitIn>().targetNumber) = (new Vector3(-10, 0, 20), "1");
        Obj("portpitTarget1", null, null, typeof(portpitTarget)).transform.position = new Vector3(10, 0, 20);

        var row = Add<mazeRow>(Obj("mazeRow"), r => (r.leftLimit, r.rightLimit) = (-6, 6)).gameObject;
        row.transform.position = new Vector3(0, 0, 15);
        Still("mazeShield1", typeof(mazeShield1), row).transform.localPosition = new Vector3(0, 1, 0);
        Still("mazeShield2", typeof(mazeShield2), null).transform.position = new Vector3(-6, 1, 25);

        var spinner = Obj("magnetParent");
        spinner.transform.position = new Vector3(12, 1, 35);
        Still("magnet", typeof(magnet), spinner).transform.localPosition = new Vector3(3, 0, 0);
        Still("magnetField", typeof(magnetField), spinner, Vector3.one * 10);
    }

    /// <summary>A still trigger that things run into: a wall, unless another size is given.</summary>
    static GameObject Still(string name, System.Type type, GameObject parent, Vector3? size = null)
    {
        var still = Body(Shown(name, parent, null, type), size ?? new Vector3(3, 2, 0.2f), true, false);
        still.GetComponent<Rigidbody>().isKinematic = true;
        return still;
    }

    /// <summary>The boss face, parts M1..M4, L1, L3, R1, R3, and the launchers that it loads with the level's cubes.</summary>
    static void Boss()
    {
        var face = Obj("boss");
        face.transform.position = new Vector3(0, 6, 60);
        foreach (var part in new[] { "M1", "M2", "M3", "M4", "L1", "L3", "R1", "R3" }) Shown(part, face);
        face.AddComponent<boss>();
        var poof = Prefab(Obj("poof", null, null, typeof(ParticleEmitter)));
        for (int i = 1; i <= 4; i++) Add<launcher>(Shown("launcher" + i), l => l.poofParticle = poof).transform.position = new Vector3(i * 6 - 15, 0, 50);
    }
}
