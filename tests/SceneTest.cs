using UnityEngine;
using Xunit;

// The stand-in holds one global scene, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset scene, PlayerPrefs, Time and input, and builds the objects its
/// scene would hold.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
    }

    /// <summary>A GUITexture laid out in pixels, as a scene's buttons, labels and pads are.</summary>
    protected static GUITexture Gui(string name, float x = 0, float y = 0, float width = 100, float height = 50)
    {
        var go = new GameObject(name);
        go.transform.localScale = Vector3.zero;
        var gui = go.AddComponent<GUITexture>();
        gui.pixelInset = new Rect(x, y, width, height);
        return gui;
    }

    protected static GUIText Label(string name)
    {
        return new GameObject(name).AddComponent<GUIText>();
    }

    protected static AudioSource Audio(string name)
    {
        return new GameObject(name).AddComponent<AudioSource>();
    }

    protected static Touch Finger(TouchPhase phase, Vector2 position, int fingerId = 0)
    {
        return new Touch { fingerId = fingerId, phase = phase, position = position, deltaTime = 0.02f };
    }

    /// <summary>A finger that touches the GUITexture and lifts off it, over two frames.</summary>
    protected static void Tap(GUITexture gui)
    {
        Vector2 at = gui.GetScreenRect().center;
        Host.SetTouches(Finger(TouchPhase.Began, at));
        Host.Frame();
        Host.SetTouches(Finger(TouchPhase.Ended, at));
        Host.Frame();
    }

    /// <summary>The player's tank as the mission scenes hold it: MoveTankC with its two tracks.</summary>
    protected static MoveTankC PlayerTank()
    {
        var tank = new GameObject("Player");
        tank.tag = "Player";
        var move = tank.AddComponent<MoveTankC>();
        foreach (string name in new[] { "Lefttrack", "Righttrack" })
        {
            var track = new GameObject(name);
            track.transform.parent = tank.transform;
            track.AddComponent<Renderer>();
            track.AddComponent<MoveTrackC>();
        }
        return move;
    }

    /// <summary>An object kept out of the scene for Instantiate, as a prefab is.</summary>
    protected static GameObject Prefab(string name, string tag = "Untagged")
    {
        var go = new GameObject(name);
        go.tag = tag;
        Host.MakePrefab(go);
        return go;
    }

    protected static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>An enemy tank as EnemyCreate's prefab holds it: a "turret" child aims and fires.</summary>
    protected static EnemyDeath Enemy(Vector3 position)
    {
        var enemy = new GameObject("Enemy");
        enemy.tag = "Enemy";
        enemy.transform.position = position;
        var death = enemy.AddComponent<EnemyDeath>();
        death.hit_sound = enemy.AddComponent<AudioSource>();
        death.ExplosionEffect = Prefab("Explosion");
        enemy.AddComponent<MoveToWards>().speed = 5;
        var turret = Child(enemy, "turret").AddComponent<CheckDistnce>();
        turret.enemyrotation = enemy;
        turret.fire_sound = turret.gameObject.AddComponent<AudioSource>();
        turret.spawnPoint = Child(turret.gameObject, "Muzzle").transform;
        turret.bulletObject = Prefab("EnemyShell", "EnemyFire");
        turret.fireEffect = Prefab("EnemyFlash");
        return death;
    }

    /// <summary>A shell's collider, tagged as the game tags the player's ("Ball") or the enemies' ("EnemyFire").</summary>
    protected static Collider Shell(string tag)
    {
        var go = new GameObject(tag);
        go.tag = tag;
        return go.AddComponent<BoxCollider>();
    }
}
