/*
 * Checks the level-0 scripts one behaviour at a time. Each test drives the scene through Program's
 * Hold, Frames and Touch, delivering keys and contacts by hand. It then asserts on velocities,
 * facing, slider values, active flags and Time.timeScale. Expected numbers come from the fields
 * Level0 sets, and a frame is 0.02 s at timeScale 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static Program;

// One test a job of shared/JOBS.md, in its order
public class JobTests : LevelTest
{
    [Fact]
    public void RunAndTurn()
    {
        // LeftArrow makes the Horizontal axis -1, so with maxSpeed 5 the expected x velocity is -5
        // and the expected localScale.x is -1.
        Hold(KeyCode.LeftArrow, 1);
        Assert.Equal(-5, Velocity(player.transform).x);
        Assert.Equal(1, player.GetComponent<Animator>().GetFloat("Speed"));
        Assert.Equal(-1, player.transform.localScale.x);
        Hold(KeyCode.D, 1);
        Assert.Equal(5, Velocity(player.transform).x);
        Assert.Equal(1, player.transform.localScale.x);
    }

    [Fact]
    public void Jump()
    {
        PlayerControler controls = player.GetComponent<PlayerControler>();
        Collision2D ground = new Collision2D { gameObject = GameObject.FindWithTag("ground") };
        // grounded follows delivered contacts alone. An enter with the "ground" object sets it and
        // a jump clears it. After an enter and then an exit it is expected false. 8 is Level0's
        // jumpHeight.
        player.SendMessage("OnCollisionEnter2D", ground);
        Assert.True(controls.grounded);
        Hold(KeyCode.Space, 1);
        Assert.False(controls.grounded);
        Assert.Equal(8, Velocity(controls).y);
        player.SendMessage("OnCollisionEnter2D", ground);
        player.SendMessage("OnCollisionExit2D", ground);
        Assert.False(controls.grounded);
    }

    [Fact]
    public void Shoot()
    {
        Vector3 tip = player.GetComponent<PlayerControler>().gunTip.position;
        // LeftAlt is the only key the GetAxisRaw in stubs/ answers to, whatever the axis name. The
        // bullet is expected one physics step past the tip: 10 × 0.02 = 0.2 in x.
        Hold(KeyCode.LeftAlt, 1);
        BulletHit bullet = Assert.Single(All<BulletHit>());
        Assert.Equal(10, Velocity(bullet).x);
        Assert.Equal(tip.x + 10 * Time.deltaTime, bullet.transform.position.x, 4);
        Assert.Equal(tip.y, bullet.transform.position.y);
    }

    [Fact]
    public void BulletHits()
    {
        Hold(KeyCode.F, 1);
        GameObject bullet = Object.FindObjectOfType<BulletHit>().gameObject;
        Touch(bullet, "OnTriggerEnter2D", enemy);
        Assert.Equal(0, Velocity(bullet.transform).x);
        Assert.Single(All<DestroyMe>());
        // The enemy's maxHealth of 20 minus the bullet's damge of 10 leaves 10.
        Assert.Equal(10, enemy.GetComponent<enemyHealth>().enemyHealthSlider.value);
        Frames(1);
        Assert.Empty(All<BulletHit>());
    }

    [Fact]
    public void EnemyHealthAndDeath()
    {
        enemyHealth health = enemy.GetComponent<enemyHealth>();
        health.addDamge(10);
        Assert.True(health.enemyHealthSlider.gameObject.activeSelf);
        Assert.Equal(10, health.enemyHealthSlider.value);
        Assert.True(enemy.activeSelf);
        health.addDamge(10);
        Assert.False(enemy.activeSelf);
        Vector3 coin = Object.FindObjectOfType<getCoin>().transform.position;
        Assert.Equal(enemy.transform.position.x, coin.x);
        Assert.Equal(enemy.transform.position.y - 1, coin.y);
    }

    [Fact]
    public void CoinAndScore()
    {
        enemy.GetComponent<enemyHealth>().addDamge(20);
        Frames(1);
        GameObject coin = Object.FindObjectOfType<getCoin>().gameObject;
        Touch(coin, "OnTriggerEnter2D", player);
        Assert.InRange(int.Parse(game.txtScore.text), 500, 999);
        Assert.False(coin.activeSelf);
        // The remaining DestroyMe is expected on a copy of CoinSound, the only prefab with an
        // AudioSource.
        Assert.NotNull(Assert.Single(All<DestroyMe>()).GetComponent<AudioSource>());
    }

    [Fact]
    public void EnemyHurtsPlayer()
    {
        Touch(enemy, "OnTriggerEnter2D", player);
        // 100 minus makeDamge's damge of 10 gives 90, and the upward 5 matches pushBackForce.
        Assert.Equal(90, player.GetComponent<playerHealth>().playerHealthSlider.value);
        Assert.Single(All<DestroyMe>());
        Assert.Equal(0, Velocity(player.transform).x);
        Assert.Equal(5, Velocity(player.transform).y);
    }

    [Fact]
    public void PlayerDeath()
    {
        player.GetComponent<playerHealth>().addDamge(100);
        // 95 frames are 1.9 s and 105 frames are 2.1 s, so the player should go and time should
        // stop between them.
        Frames(95);
        Assert.True(player.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Frames(10);
        Assert.False(player.activeSelf);
        Assert.True(game.panelgameover.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void DeathZone()
    {
        Touch(Object.FindObjectOfType<GameOver>().gameObject, "OnTriggerEnter2D", enemy);
        Assert.True(game.panelgameover.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void GameOverScreen()
    {
        game.IncreaseScore();
        game.GameOver();
        Frames(1);
        Assert.True(game.panelgameover.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(game.backround.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(game.txtScore.text, game.panelgameover.GetComponent<Text>().text);
    }

    [Fact]
    public void PauseResumeQuitRestart()
    {
        game.Pause();
        Assert.Equal(0, Time.timeScale);
        game.Resum();
        Assert.Equal(1, Time.timeScale);
        // quitRequested is static and stays set, so it is cleared first to make this assertion
        // mean anything.
        Application.quitRequested = false;
        game.Quit();
        Assert.True(Application.quitRequested);
        game.Pause();
        game.Restart();
        Assert.Equal(1, Time.timeScale);
        // activeInHierarchy also needs scene membership, so after Restart the old player reference
        // is expected to be out of the scene while a new PlayerControler is found.
        Assert.False(player.activeInHierarchy);
        Assert.NotNull(Object.FindObjectOfType<PlayerControler>());
    }

    [Fact]
    public void EnemyPatrolAndChase()
    {
        enemyAutoHit auto = enemy.GetComponent<enemyAutoHit>();
        float facing = auto.enemyAI.transform.localScale.x;
        float speed = Velocity(auto).x;
        // 52 frames take Time.time to 1.04 s, past the timeRate of 1. The patrol is expected to
        // turn and shift x velocity by speedAuto 10 × 0.02 = 0.2 against the old facing.
        Frames(52);
        Assert.Equal(-facing, auto.enemyAI.transform.localScale.x);
        Assert.Equal(speed - facing * auto.speedAuto * 0.02f, Velocity(auto).x, 4);
        Touch(enemy, "OnTriggerEnter2D", player);
        Assert.False(auto.isAutoRun);
        // With the player 2 units to the left, one chase frame should restore the original facing
        // and take AIMoveSpeed 20 × 0.02 = 0.4 off x velocity.
        player.transform.position = new Vector3(enemy.transform.position.x - 2, 0, 0);
        speed = Velocity(auto).x;
        Touch(enemy, "OnTriggerStay2D", player);
        Assert.Equal(facing, auto.enemyAI.transform.localScale.x);
        Assert.Equal(speed - auto.AIMoveSpeed * 0.02f, Velocity(auto).x, 4);
        Assert.True(auto.enemyAI.GetComponent<Animator>().GetBool("Run"));
    }

    [Fact]
    public void BossZone()
    {
        BossAI zone = Object.FindObjectOfType<BossAI>();
        Touch(zone.gameObject, "OnTriggerEnter2D", player);
        enemyAutoHit[] enemies = All<enemyAutoHit>();
        Assert.Equal(2, enemies.Length);
        // FindObjectsOfType lists objects in scene order, and Instantiate appends copies, so index
        // 1 is the later of the two active enemies.
        Assert.Equal(zone.TransBoss.position.x, enemies[1].transform.position.x);
        Assert.Equal(zone.TransBoss.position.y, enemies[1].transform.position.y);
    }

    [Fact]
    public void CameraFollow()
    {
        Transform camera = Object.FindObjectOfType<CameraFollow>().transform;
        // 50 frames at speed 5 move the player about 5 units. The camera, with smoothing 5, should
        // lag behind, then sit within 0.01 of the player after 200 more frames.
        Hold(KeyCode.D, 50);
        Assert.InRange(camera.position.x, 0.5f, player.transform.position.x - 0.5f);
        Frames(200);
        Assert.Equal(player.transform.position.x, camera.position.x, 2);
        Assert.Equal(1, camera.position.y, 2);
        Assert.Equal(-10, camera.position.z);
    }

    [Fact]
    public void EffectsExpire()
    {
        Touch(enemy, "OnTriggerEnter2D", player);
        // aliveTime is 0.5 s, so the effect should still be there after 20 frames (0.4 s) and gone
        // after 10 more (0.6 s).
        Frames(20);
        Assert.Single(All<DestroyMe>());
        Frames(10);
        Assert.Empty(All<DestroyMe>());
    }
}
