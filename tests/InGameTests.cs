/*
 * Drives the in-game wave spawner, the game-end events and the devil bullet through a freshly
 * built scene, checking positions, directions, colours and pooling against traced numbers. Each
 * test calls Start to rebuild the scene from save text, then advances time with Scene.Run or
 * single Engine.Frame steps and reads private fields by name through Scene.Get. The sides table
 * and Near are shared: sides maps a warning-back index to an edge direction, and Near compares
 * vectors per axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests : SceneTest
{
    /// <summary>
    /// Indexed like scene.warningBacks (up, down, right, left); a mark on edge i must face
    /// sides[i], and its enemies must move along the opposite direction.
    /// </summary>
    static readonly Vector3[] sides = { Vector3.up, Vector3.down, Vector3.right, Vector3.left };
    /// <summary>
    /// Enemies leave this list when killed, as the bullet test checks.
    /// </summary>
    List<IngameEnemy> Enemies => MonsterSpawnManager.Instance.ingameEnemies;

    /// <summary>
    /// Each axis is compared to three decimal places, so float rounding in the scene does not fail
    /// the test.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    [Fact]
    public void LineWaveWarnsThenSendsLinesInwardFromOneEdgePoint()
    {
        Start();
        scene.spawner.MakeLineWave(3, 5, 5);
        // Exactly one edge warning is active; its index picks both the expected direction and
        // which start coordinate to check.
        int side = Array.FindIndex(scene.warningBacks, b => b.activeSelf);
        Assert.Equal(1, scene.warningBacks.Count(b => b.activeSelf));
        var mark = scene.markPool.transform.GetChild(0).GetComponent<EffectController>();
        Near(sides[side], mark.transform.up);
        Assert.Equal(Color.green, mark.GetComponent<SpriteRenderer>().color);
        Vector3 start = mark.transform.position;
        // Top and bottom edges sit at y = 5 and -5, right and left at x = 2.8125 and -2.8125, in
        // sides order.
        float[] edges = { 5f, -5f, 2.8125f, -2.8125f };
        Assert.Equal(edges[side], side < 2 ? start.y : start.x, 3);

        // The first line spawns at exactly 2 seconds: none exist at 1.9 s, and five exist at 2.0
        // s, when the mark is hidden.
        Scene.Run(1.9f);
        Assert.Empty(Enemies);
        Scene.Run(0.1f);
        Assert.False(mark.gameObject.activeSelf);
        Assert.Equal(5, Enemies.Count);
        // Enemies are spaced 0.3 along the edge; on the top edge, for example, enemy 4 sits at
        // start + (1.2, 0, 0).
        Vector3 gap = side < 2 ? Vector3.right * 0.3f : Vector3.up * 0.3f;
        for (int i = 0; i < 5; i++)
        {
            Near(start + gap * i, Enemies[i].transform.position);
            Near(sides[side] * -1, Scene.Get<Vector3>(Enemies[i], "moveDirection"));
        }
        Scene.Run(0.5f);
        Assert.DoesNotContain(scene.warningBacks, b => b.activeSelf);
        // By 4 seconds there are 25 enemies, and index 20, the first of the fifth group of five,
        // starts again at the same edge point.
        Scene.Run(1.5f);
        Assert.Equal(25, Enemies.Count);
        Near(start, Enemies[20].transform.position);

        // A second wave reactivates the same pooled mark object.
        scene.spawner.MakeLineWave(3, 5, 5);
        Assert.True(mark.gameObject.activeSelf);
    }

    [Fact]
    public void TornadoWaveTurnsEachEnemy72DegreesFromOnePoint()
    {
        Start();
        // The first enemy spawns at once at a random point inside x ±1.41, y ±2.5, and the second
        // spawns half a second later at that same point.
        scene.spawner.MakeTornadoWave(3, 10, 5, 0.5f);
        Assert.Single(Enemies);
        Vector3 center = Enemies[0].transform.position;
        Assert.InRange(center.x, -1.41f, 1.41f);
        Assert.InRange(center.y, -2.5f, 2.5f);
        Scene.Run(0.5f);
        Assert.Equal(2, Enemies.Count);
        Near(center, Enemies[1].transform.position);
        Scene.Run(1.5f);
        // Enemy i heads at 90 + 72·i degrees: i = 0 goes straight up (0, 1), and i = 1 goes at
        // 162°, about (-0.951, 0.309).
        for (int i = 0; i < 5; i++)
        {
            float angle = (90 + 72 * i) * MathF.PI / 180;
            Near(new Vector3(MathF.Cos(angle), MathF.Sin(angle), 0), Scene.Get<Vector3>(Enemies[i], "moveDirection"));
        }
    }

    [Fact]
    public void GameEndStopsTheWaves()
    {
        Start();
        scene.spawner.MakeLineWave(3, 5, 5);
        EventManager.Instance.EventPost(ConstValue.EventInGameEnd, null);
        Scene.Run(5f);
        Assert.Empty(Enemies);

        scene.spawner.MakeTornadoWave(3, 10, 5, 0.5f);
        EventManager.Instance.EventPost(ConstValue.EventInGameForcedEnd, null);
        Scene.Run(5f);
        Assert.Single(Enemies);
    }

    [Fact]
    public void DevilBulletFliesHitsSlowsAndKills()
    {
        Start();
        DevilBullet bullet = scene.devilBullet;
        // The bullet is placed at the second point; one second later it is 5 units higher, at (1,
        // 3).
        bullet.ShootTo(new Vector2(0, 2), new Vector2(1, -2));
        Assert.Equal("Intro", Scene.Get<string>(bullet.GetComponent<Animator>(), "trigger"));
        Near(new Vector3(1, -2, 0), bullet.transform.position);
        Scene.Run(1f);
        Near(new Vector3(1, 3, 0), bullet.transform.position);

        scene.spawner.MakeTornadoWave(3, 1, 5, 0.5f);
        IngameEnemy enemy = Enemies[0];
        // Returns the vertical distance moved in one 0.1 s frame: 0.1 when unslowed, and a tenth
        // of that, 0.01, while slowed by a hit.
        float Moved()
        {
            Vector3 from = enemy.transform.position;
            Engine.Frame(0.1f);
            return enemy.transform.position.y - from.y;
        }
        Assert.Equal(0.1f, Moved(), 3);
        var collider = enemy.GetComponent<Collider2D>();
        bullet.gameObject.SendMessage("OnTriggerStay2D", collider);
        Assert.Equal(20, Scene.Get<int>(enemy, "hp"));
        Assert.Equal(0.01f, Moved(), 3);
        // The slow has worn off within 3 seconds, and the speed is back to 0.1 per frame.
        Scene.Run(3f);
        Assert.Equal(0.1f, Moved(), 3);

        // The enemy survives the second hit; the third removes it from the list, deactivates it
        // and returns it to the pool.
        bullet.gameObject.SendMessage("OnTriggerStay2D", collider);
        Assert.Contains(enemy, Enemies);
        bullet.gameObject.SendMessage("OnTriggerStay2D", collider);
        Assert.DoesNotContain(enemy, Enemies);
        Assert.False(enemy.gameObject.activeSelf);
        // The killed enemy is the next one the enemy pool hands out.
        Assert.Same(enemy, ResourceManager.Instance.GetEnemyFromPool((int)EPoolIndex.Enemy));

        // A collider with no enemy on it: the test only requires that these two hits complete
        // without an exception.
        var wall = new GameObject("Wall", typeof(Collider2D)).GetComponent<Collider2D>();
        bullet.gameObject.SendMessage("OnTriggerStay2D", wall);
        bullet.gameObject.SendMessage("OnTriggerStay2D", wall);
    }
}
