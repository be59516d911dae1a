using System;
using UnityEngine;

/// <summary>
/// The host's part, as the engine and the scenes would do it: builds a Home menu and a mission,
/// fills the scripts' public fields, runs frames with input and prints what the scripts computed.
/// </summary>
public static class Program
{
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var go = new GameObject(name);
        go.tag = tag;
        Host.MakePrefab(go);
        return go;
    }

    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = localPosition;
        return go;
    }

    public static void Main()
    {
        Host.Reset();

        // Home: the Play and Battle buttons and the money label.
        foreach (mainmenu.Status status in new[] { mainmenu.Status.Play, mainmenu.Status.Battle })
        {
            var menu = Add<GUITexture>(status.ToString()).gameObject.AddComponent<mainmenu>();
            menu.btns = status;
            menu.audio_source = Add<AudioSource>("Click");
            menu.BG_music = Add<AudioSource>("Music");
            menu.Loading_window = new GameObject("Loading");
        }
        var money = Add<UsersCueerncy>("Money");
        money.dollars = Add<GUIText>("MoneyText");

        Host.Frame(); // first launch
        Console.WriteLine("First launch: sound " + PlayerPrefs.GetInt(Utils.Sound) + ", tank " + PlayerPrefs.GetString(Utils.CurrentTANK)
            + ", mission " + PlayerPrefs.GetString(Utils.CURRENT_MISSION) + ", money label '" + money.dollars.text + "'");

        GameObject.Find("Battle").SendMessage("OnMouseUp");
        Host.Frame();
        Console.WriteLine("Battle loads: " + Application.loadedLevelName);

        // The mission: the player's tank with its tracks, one enemy, the labels.
        var player = new GameObject("Player");
        player.tag = "Player";
        var tank = player.AddComponent<MoveTankC>();
        tank.spawnPoint = Child(player, "SpawnPoint", new Vector3(0, 1, 3)).transform;
        tank.bulletObject = Prefab("Shell", "Ball");
        tank.fireEffect = Prefab("Flash");
        tank.fire_sound = player.AddComponent<AudioSource>();
        foreach (string side in new[] { "Lefttrack", "Righttrack" })
            Child(player, side, Vector3.zero).AddComponent<Renderer>().gameObject.AddComponent<MoveTrackC>();

        var enemy = new GameObject("Enemy");
        enemy.tag = "Enemy";
        enemy.transform.position = new Vector3(0, 0, 120);
        var death = enemy.AddComponent<EnemyDeath>();
        death.hit_sound = enemy.AddComponent<AudioSource>();
        death.ExplosionEffect = Prefab("Explosion");
        var drive = enemy.AddComponent<MoveToWards>();
        drive.speed = 4;
        var turret = Child(enemy, "turret", new Vector3(0, 1, 0)).AddComponent<CheckDistnce>();
        turret.enemyrotation = enemy;
        turret.fire_sound = turret.gameObject.AddComponent<AudioSource>();
        turret.spawnPoint = Child(turret.gameObject, "Muzzle", new Vector3(0, 0, 3)).transform;
        turret.bulletObject = Prefab("EnemyShell", "EnemyFire");
        turret.fireEffect = Prefab("EnemyFlash");

        Add<MissionKills>("MissionKills").missionkills = Add<GUIText>("MissionKillsText");
        var score = Add<PlayerScore>("Score");
        score.Kills = Add<GUIText>("ScoreText");
        var kills = Add<Kill_Count>("Kills");
        kills.kill_count = Add<GUIText>("KillsText");
        money = Add<UsersCueerncy>("Money");
        money.dollars = Add<GUIText>("MoneyText");

        // Drive forward with the up arrow for three seconds.
        Host.SetKey(KeyCode.UpArrow, true);
        Host.Frames(150);
        Host.SetKey(KeyCode.UpArrow, false);
        Console.WriteLine("Driving: speed " + tank.currentVelocity.ToString("F2") + ", position " + player.transform.position
            + ", enemy at " + enemy.transform.position);

        // The player's shells hit the enemy until it is wrecked.
        var shell = new GameObject("Ball");
        shell.tag = "Ball";
        var hit = shell.AddComponent<BoxCollider>();
        int shots = 0;
        while (drive.enabled && shots < 20)
        {
            enemy.SendMessage("OnTriggerEnter", hit);
            shots++;
            Host.Frame();
        }
        Console.WriteLine("Enemy wrecked after " + shots + " hits");
        Host.Frames(300);
        Console.WriteLine("Enemy left in the scene: " + (GameObject.FindWithTag("Enemy") != null));
        Console.WriteLine("Labels: score '" + score.Kills.text + "', kills '" + kills.kill_count.text + "', money '" + money.dollars.text + "'");
    }
}
