using UnityEngine;
using Xunit;

public class BattleTests : SceneTest
{
    [Fact]
    public void J16_FiveBallHitsKillOnceAndPayByTheCurrentTanksArmour()
    {
        PlayerPrefs.SetString(Utils.CurrentTANK, "Al_Khalid");
        PlayerPrefs.SetFloat(Utils.TANKB_ARMOR_BAR, 50);
        PlayerPrefs.SetString(Utils.CURRENT_MISSION, "Mission2");
        new GameObject("Player").tag = "Player";
        EnemyDeath enemy = Enemy(new Vector3(0, 0, 500));
        Collider ball = Shell("Ball");
        Host.Frame();

        for (int hit = 1; hit <= 5; hit++)
        {
            Assert.True(enemy.GetComponent<MoveToWards>().enabled);
            enemy.SendMessage("OnTriggerEnter", ball);
            Host.Frame();
        }
        Assert.False(enemy.GetComponent<MoveToWards>().enabled);
        Transform turret = enemy.transform.FindChild("turret");
        Assert.False(turret.GetComponent<CheckDistnce>().enabled);
        Assert.True(turret.GetComponent<Rigidbody>().velocity.y > 0);

        enemy.SendMessage("OnTriggerEnter", ball);
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.PLAYERSCORE));
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.CURRENTKILLS));
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.MISSION2_KILL_COUNT));
        Assert.Equal(1, PlayerPrefs.GetInt(Utils.KILL_COUNT));
        Assert.Equal(100, PlayerPrefs.GetInt(Utils.TOTAL_DOLLAR));

        Host.Frames(245);
        Assert.NotNull(GameObject.FindWithTag("Enemy"));
        Host.Frames(10);
        Assert.Null(GameObject.FindWithTag("Enemy"));
    }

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
    public void J17_EnemyFireCostsHitPointsByArmourAndDeathEndsTheGame()
    {
        PlayerPrefs.SetFloat(Utils.DAMAGE_BAR, 100);
        PlayerHealth health = Player();
        Host.Frame();
        health.SendMessage("OnTriggerEnter", Shell("EnemyFire"));
        Assert.Equal(93.5f, health.hitPoints);
        Assert.Equal(0.935f, health.Health_bar.transform.localScale.x, 3);

        Host.Reset();
        PlayerPrefs.SetFloat(Utils.ARMOR_BAR, 100);
        PlayerPrefs.SetInt(Utils.BESTSCORE, 3);
        health = Player();
        Host.Frame();
        PlayerPrefs.SetInt(Utils.PLAYERSCORE, 7);
        var shell = new Collision(Shell("EnemyFire").gameObject);
        health.SendMessage("OnCollisionEnter", shell);
        Assert.Equal(97f, health.hitPoints);

        while (health.hitPoints >= 1)
            health.SendMessage("OnCollisionEnter", shell);
        Assert.True(health.GameOverPanel.activeSelf);
        Assert.False(health.UIpanel.activeSelf);
        Assert.False(health.PausePanel.activeSelf);
        Assert.Equal(7, PlayerPrefs.GetInt(Utils.BESTSCORE));
        Assert.Equal(0, PlayerPrefs.GetInt(Utils.PLAYERSCORE));
        Assert.Equal(0, Time.timeScale);
    }
}
