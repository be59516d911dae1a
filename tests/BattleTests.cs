/*
 * Checks the combat scripts by building small scenes with inherited helpers, driving them with
 * Host frames of 0.02 s, and using SendMessage calls in place of trigger and collision hits, then
 * reading results from components and PlayerPrefs. PlayerPrefs is shared state both ways: the test
 * seeds the tank, mission and upgrade levels before the first frame and reads kills, score and
 * money back. Host.Reset in mid-test clears PlayerPrefs, the scene and Time, so a second scenario
 * must seed its prefs again.
 */
using UnityEngine;
using Xunit;

public class BattleTests : SceneTest
{
    [Fact]
    public void FiveBallHitsKillOnceAndPayByTheCurrentTanksArmour()
    {
        PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
        PlayerPrefs.SetFloat(Utils.TANKB_ARMOR_BAR, 50);
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission2");
        new GameObject("Player").tag = "Player";
        EnemyDeath enemy = Enemy(new Vector3(0, 0, 500));
        Collider ball = Shell("Ball");
        // One frame first, so the scripts have run Start before any hit arrives.
        Host.Frame();

        // The enemy keeps moving through the first four hits and stops only after the fifth.
        for (int hit = 1; hit <= 5; hit++)
        {
            Assert.True(enemy.GetComponent<MoveToWards>().enabled);
            enemy.SendMessage("OnTriggerEnter", ball);
            Host.Frame();
        }
        Assert.False(enemy.GetComponent<MoveToWards>().enabled);
        // On death the turret's CheckDistnce is switched off and the turret is thrown upward.
        Transform turret = enemy.transform.FindChild("turret");
        Assert.False(turret.GetComponent<CheckDistnce>().enabled);
        Assert.True(turret.GetComponent<Rigidbody>().velocity.y > 0);

        // A sixth hit on the dead enemy must not count again: every counter stays at one and the
        // money at 100.
        enemy.SendMessage("OnTriggerEnter", ball);
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.PLAYERSCORE));
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.CURRENTKILLS));
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT));
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.KILL_COUNT));
        Assert.Equal(100, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));

        // 245 frames is 4.9 s and the wreck is still there; 10 more, 5.1 s in all, and it is gone.
        Host.Frames(245);
        Assert.NotNull(GameObject.FindWithTag("Enemy"));
        Host.Frames(10);
        Assert.Null(GameObject.FindWithTag("Enemy"));
    }

    /// <summary>
    /// Fills every field PlayerHealth uses; the game-over panel and requirement box start hidden so
    /// a test can see them appear, and the power-up prefab carries the tag Heal.
    /// </summary>
    static PlayerHealth Player()
    {
        var player = new GameObject("Player");
        player.tag = "Player";
        var health = player.AddComponent<PlayerHealth>();
        health.hit_sound = player.AddComponent<AudioSource>();
        health.HitPoint = Child(player, "HitPoint").transform;
        health.GameOverPanel = new GameObject("GameOver");
        health.GameOverPanel.SetActive(false);
        health.PausePanel = new GameObject("Pause");
        health.UIpanel = new GameObject("UI");
        health.Health_bar = new GameObject("HealthBar");
        health.fireEffect = Prefab("Smoke");
        health.fireExplosion = Prefab("Blast");
        health.requirmentBox = new GameObject("Requirement");
        health.requirmentBox.SetActive(false);
        health.PowerUp = Prefab("PowerUp", "Heal");
        return health;
    }

    [Fact]
    public void EnemyFireCostsHitPointsByArmourAndDeathEndsTheGame()
    {
        PlayerPrefs.SetFloat(Utils.DAMAGE_BAR, 100);
        PlayerHealth health = Player();
        Host.Frame();
        // One EnemyFire trigger takes 6.5 of 100 hit points, and the health bar's x scale is hit
        // points over 100: 93.5 gives 0.935.
        health.SendMessage("OnTriggerEnter", Shell("EnemyFire"));
        Assert.Equal(93.5f, health.hitPoints);
        Assert.Equal(0.935f, health.Health_bar.transform.localScale.x, 3);

        Host.Reset();
        // Reset cleared the prefs above; with armour at 100, a collision (not a trigger) costs
        // only 3 points, so 100 becomes 97.
        PlayerPrefs.SetFloat(Utils.ARMOR_BAR, 100);
        PlayerPrefs.SetInt(Utils.BESTSCORE, 3);
        health = Player();
        Host.Frame();
        // The score of 7 beats the best of 3, so death must store 7 as the best and reset the
        // score to 0.
        PlayerPrefs.SetInt(Utils.PLAYERSCORE, 7);
        var shell = new Collision(Shell("EnemyFire").gameObject);
        health.SendMessage("OnCollisionEnter", shell);
        Assert.Equal(97f, health.hitPoints);

        // Hits repeat until hit points fall below 1; the game then pauses with timeScale 0 and
        // swaps the UI and pause panels for the game-over panel.
        while (health.hitPoints >= 1)
            health.SendMessage("OnCollisionEnter", shell);
        Assert.True(health.GameOverPanel.activeSelf);
        Assert.False(health.UIpanel.activeSelf);
        Assert.False(health.PausePanel.activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt(Utils.BESTSCORE));
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.PLAYERSCORE));
        Assert.Equal(0, Time.timeScale);
    }

    /// <summary>
    /// Heading about the vertical axis in degrees, from atan2 of the forward vector's x and z: 0
    /// faces +z, 90 faces +x, and forward (1, 0, 1) gives 45.
    /// </summary>
    static float Yaw(Transform t)
    {
        Vector3 f = t.rotation * Vector3.forward;
        return (float)(System.Math.Atan2(f.x, f.z) * 180 / System.Math.PI);
    }

    [Fact]
    public void TurretTurnsAndGunTiltsWithinItsLimits()
    {
        var turret = new GameObject("Turret").AddComponent<MoveTurretC>();
        var gun = new GameObject("Gun").AddComponent<MoveGunC>();
        // D held for 50 frames (1 s) turns the turret to 30 degrees, 30 a second; MoveLeft for 2 s
        // swings it 60 degrees, back to -30.
        Host.SetKey(KeyCode.D, true);
        Host.Frames(50);
        Host.SetKey(KeyCode.D, false);
        Assert.Equal(30f, Yaw(turret.transform), 1);
        CrossPlatformInput.SetButton("MoveLeft", true);
        Host.Frames(100);
        CrossPlatformInput.SetButton("MoveLeft", false);
        Assert.Equal(-30f, Yaw(turret.transform), 1);

        // Held for 10 s, the gun's tilt stops at its 45 degree limit, and at -5 the other way; the
        // ranges allow each limit to be passed by up to 0.31 degree.
        Host.SetKey(KeyCode.S, true);
        Host.Frames(500);
        Host.SetKey(KeyCode.S, false);
        Assert.InRange(gun.curRotation, 45f, 45.31f);
        CrossPlatformInput.SetButton("MoveUp", true);
        Host.Frames(500);
        Assert.InRange(gun.curRotation, -5.31f, -5f);
    }

    [Fact]
    public void Fire1FiresAfterTheUpgradedReloadTime()
    {
        // At reload level 50 a shot waits 0.6 s: after 29 frames (0.58 s) nothing has fired, after
        // 32 (0.64 s) exactly one shell and one flash have.
        PlayerPrefs.SetFloat(Utils.RELOAD_BAR, 50);
        MoveTankC tank = PlayerTank();
        tank.spawnPoint = Child(tank.gameObject, "SpawnPoint").transform;
        tank.spawnPoint.localPosition = new Vector3(0, 1, 3);
        tank.bulletObject = Prefab("Shell", "Ball");
        tank.fireEffect = Prefab("Flash", "Flash");
        tank.fire_sound = Audio("Fire");
        tank.transform.position = new Vector3(10, 0, 0);
        Host.Frame();

        Host.PressButton("Fire1");
        Host.Frames(29);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
        Host.Frames(3);
        GameObject shell = Assert.Single(GameObject.FindGameObjectsWithTag("Ball"));
        // The spawn point's local offset (0, 1, 3) from the tank at (10, 0, 0) puts the shell at
        // (10, 1, 3).
        Assert.Equal(new Vector3(10, 1, 3).ToString(), shell.transform.position.ToString());
        Assert.Single(GameObject.FindGameObjectsWithTag("Flash"));
        // The fire sound stays silent until the Sound pref is set to 1 below.
        Assert.False(tank.fire_sound.isPlaying);

        PlayerPrefs.SetInt(Utils.Sound, 1);
        // A one-frame hold of the cross-platform button also fires, a second shell after the
        // reload.
        CrossPlatformInput.SetButton("Fire1", true);
        Host.Frame();
        CrossPlatformInput.SetButton("Fire1", false);
        Host.Frames(31);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Ball").Length);
        Assert.True(tank.fire_sound.isPlaying);

        // Held for 1.2 s, Fire1 fires once per 0.6 s reload, not once a frame.
        CrossPlatformInput.SetButton("Fire1", true);
        Host.Frames(60);
        CrossPlatformInput.SetButton("Fire1", false);
        Host.Frames(40);
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Ball").Length);
    }

    [Fact]
    public void EnemiesSpawnEverySpawnTimeUpToTheCap()
    {
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission1");
        var create = new GameObject("EnemyCreate").AddComponent<EnemyCreate>();
        create.enemy = Prefab("EnemyTank", "Enemy");
        create.spawnPoints = new[] { new GameObject("Spawn1").transform, new GameObject("Spawn2").transform };
        create.spawnPoints[0].position = new Vector3(50, 0, 0);
        create.spawnPoints[1].position = new Vector3(-50, 0, 0);
        // No enemy in the first 3.98 s, one by 4.08 s, standing on one of the two spawn points at
        // x = 50 or -50.
        Host.Frames(199);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Host.Frames(5);
        GameObject first = Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Equal(50f, Mathf.Abs(first.transform.position.x));

        // 20 more seconds leave three enemies, the cap at score 0; at score 6, another 20 s reach
        // five.
        Host.Frames(1000);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Enemy").Length);

        PlayerPrefs.SetInt(Utils.PLAYERSCORE, 6);
        Host.Frames(1000);
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Enemy").Length);

        // Past score 20, spawns below the cap come 2 s apart.
        PlayerPrefs.SetInt(Utils.PLAYERSCORE, 21);
        // Destroy takes effect at the end of the next frame, so the field is empty from then on;
        // one enemy has come by 4 s and a second by 6 s.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
            Object.Destroy(enemy);
        Host.Frames(200);
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Host.Frames(100);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Enemy").Length);
    }

    [Fact]
    public void EnemyClosesInHoldsAtFifteenAndFiresEveryFourSeconds()
    {
        // Sound on, so the enemy's fire sound can be checked below.
        PlayerPrefs.SetInt(Utils.Sound, 1);
        new GameObject("Player").tag = "Player";
        EnemyDeath enemy = Enemy(new Vector3(0, 0, 60));
        Transform turret = enemy.transform.FindChild("turret");
        // 50 frames move the enemy from z 60 to 55, 5 units a second toward the player at the
        // origin, with its turret facing -z; at that range it does not fire.
        Host.Frames(50);
        Assert.Equal(55f, enemy.transform.position.z, 1);
        Assert.True((turret.rotation * Vector3.forward).z < -0.99f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyFire"));

        // Ten more seconds bring it in to 15 units, where it holds.
        Host.Frames(500);
        Assert.InRange(enemy.transform.position.z, 14.9f, 15f);

        Host.Reset();
        PlayerPrefs.SetInt(Utils.Sound, 1);
        new GameObject("Player").tag = "Player";
        // At 20 units the enemy fires in its first frame, with sound, then not again for about 4
        // s: one shell after 3.98 s, two after 4.08 s.
        enemy = Enemy(new Vector3(0, 0, 20));
        Host.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("EnemyFire"));
        Assert.True(enemy.transform.FindChild("turret").GetComponent<CheckDistnce>().fire_sound.isPlaying);
        Host.Frames(198);
        Assert.Single(GameObject.FindGameObjectsWithTag("EnemyFire"));
        Host.Frames(5);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("EnemyFire").Length);
    }

    [Fact]
    public void LeopardAtFullDamageKillsInOneHitAndOnlyBallsHurt()
    {
        PlayerPrefs.SetString(Utils.CurrentTANK, "Leopard_2A7");
        PlayerPrefs.SetFloat(Utils.TANKC_DAMAGE_BAR, 100);
        PlayerPrefs.SetFloat(Utils.TANKC_ARMOR_BAR, 100);
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission9");
        new GameObject("Player").tag = "Player";
        EnemyDeath enemy = Enemy(new Vector3(0, 0, 500));
        Host.Frame();
        // Enemy fire does not hurt an enemy, while one Ball kills it outright at the Leopard's
        // damage level 100.
        enemy.SendMessage("OnTriggerEnter", Shell("EnemyFire"));
        Assert.True(enemy.GetComponent<MoveToWards>().enabled);

        enemy.SendMessage("OnTriggerEnter", Shell("Ball"));
        Assert.False(enemy.GetComponent<MoveToWards>().enabled);
        // The kill pays 200 here, and the total kill count rises, but a Mission9 kill adds nothing
        // to Mission1's count.
        Assert.Equal(200, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.KILL_COUNT));
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.MISSION1_KILL_COUNT));
    }

    [Fact]
    public void PickupsHealOnlyWithRegenerationAfterTheDelayAndPowerUpsSpawnWhileHurt()
    {
        PlayerPrefs.SetInt(Utils.BESTSCORE, 9);
        PlayerHealth health = Player();
        health.transform.position = new Vector3(0, 0, 0);
        Host.Frame();
        // Two EnemyFire triggers: 100 - 6.5 - 6.5 = 87.
        health.SendMessage("OnTriggerEnter", Shell("EnemyFire"));
        health.SendMessage("OnTriggerEnter", Shell("EnemyFire"));
        Assert.Equal(87f, health.hitPoints);

        var heal = new Collision(Shell("Heal").gameObject);
        // Without regenerateHealth a Heal pickup heals nothing, yet it is still destroyed by the
        // end of the frame.
        health.SendMessage("OnCollisionEnter", heal);
        Assert.Equal(87f, health.hitPoints);
        Host.Frame();
        Assert.False(heal.gameObject);

        // With regeneration on, a pickup right after a hit still heals nothing; after 400 frames
        // (8 s) one adds 3.25, giving 90.25, and Heal-tagged power-ups have appeared while the
        // player was hurt.
        health.regenerateHealth = true;
        health.SendMessage("OnCollisionEnter", new Collision(Shell("Heal").gameObject));
        Assert.Equal(87f, health.hitPoints);
        Host.Frames(400);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag("Heal"));
        health.SendMessage("OnCollisionEnter", new Collision(Shell("Heal").gameObject));
        Assert.Equal(90.25f, health.hitPoints);
        // A Healfull pickup restores full health and a full bar.
        health.SendMessage("OnCollisionEnter", new Collision(Shell("Healfull").gameObject));
        Assert.Equal(100f, health.hitPoints);
        Assert.Equal(1f, health.Health_bar.transform.localScale.x);

        // Death below the best score keeps the best score.
        PlayerPrefs.SetInt(Utils.PLAYERSCORE, 4);
        while (health.hitPoints >= 1)
            health.SendMessage("OnTriggerEnter", Shell("EnemyFire"));
        Assert.Equal(9, PlayerPrefs.GetInt(Utils.BESTSCORE));
    }
}
