/*
 * Checks gameplay rules by driving level 0 with held and pressed keys, frame steps and trigger
 * messages sent by hand. Each test then asserts on health sliders, velocities, camera height, game
 * time or object counts, so the outcome follows from the frames each test steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;
using static Program;

// The rules that the jobs rest on
public class RuleTests : LevelTest
{
    [Fact]
    public void FireRateAllowsOneShotPerHalfSecondAndLeftShotsFlyLeft()
    {
        // Holding A for one frame turns the player left before F is pressed, which is why the
        // bullet's x velocity is -10.
        Hold(KeyCode.A, 1);
        Input.Press(KeyCode.F);
        Frames(20);
        BulletHit bullet = Assert.Single(All<BulletHit>());
        Assert.Equal(-10, Velocity(bullet).x);
        // Twenty frames give one bullet; ten more while F stays pressed give a second, so the
        // cooldown ends in between.
        Frames(10);
        Assert.Equal(2, All<BulletHit>().Length);
    }

    [Fact]
    public void EnemyHitsOncePerHalfSecondAcrossEnterAndStay()
    {
        Slider health = player.GetComponent<playerHealth>().playerHealthSlider;
        // Enter and Stay in the same moment take 10 in all, 100 to 90, so a single cooldown covers
        // both messages.
        Touch(enemy, "OnTriggerEnter2D", player);
        Touch(enemy, "OnTriggerStay2D", player);
        Assert.Equal(90, health.value);
        // After 26 more frames the next Stay may hit again, lowering health to 80.
        Frames(26);
        Touch(enemy, "OnTriggerStay2D", player);
        Assert.Equal(80, health.value);
    }

    [Fact]
    public void ZeroDamageChangesNothing()
    {
        enemyHealth enemyHealth = enemy.GetComponent<enemyHealth>();
        // Zero damage leaves the enemy bar hidden at 20, the player at 100, and spawns no
        // DestroyMe.
        enemyHealth.addDamge(0);
        Assert.False(enemyHealth.enemyHealthSlider.gameObject.activeSelf);
        Assert.Equal(20, enemyHealth.enemyHealthSlider.value);
        player.GetComponent<playerHealth>().addDamge(0);
        Assert.Equal(100, player.GetComponent<playerHealth>().playerHealthSlider.value);
        Assert.Empty(All<DestroyMe>());
    }

    [Fact]
    public void PauseStopsPhysicsTimeAndShotsButNotStarts()
    {
        float time = Time.time;
        game.Pause();
        // While paused, the pressed D and F have no effect: time stands still, velocity stays 0
        // and no bullet appears.
        Input.Press(KeyCode.D);
        Input.Press(KeyCode.F);
        Frames(30);
        Assert.Equal(time, Time.time);
        Assert.Equal(0, Velocity(player.transform).x);
        Assert.Empty(All<BulletHit>());
        // GameOver still sets the panel text to 0 within a frame during the pause.
        game.GameOver();
        Frames(1);
        Assert.Equal("0", game.panelgameover.GetComponent<Text>().text);
        // After Resum the still-pressed keys act in one frame: x velocity 5 and one bullet.
        game.Resum();
        Frames(1);
        Assert.True(Time.time > time);
        Assert.Equal(5, Velocity(player.transform).x);
        Assert.Single(All<BulletHit>());
    }

    [Fact]
    public void CameraNeverGoesBelowItsStartHeightAndFollowsUpward()
    {
        Transform camera = Object.FindObjectOfType<CameraFollow>().transform;
        // With the player at y -5, the camera stays at its start height of 1.
        player.transform.position = new Vector3(0, -5, 0);
        Frames(50);
        Assert.Equal(1, camera.position.y);
        player.transform.position = new Vector3(0, 5, 0);
        // After 200 frames with the player at y 5, the camera reaches 6 to two decimal places.
        Frames(200);
        Assert.Equal(6, camera.position.y, 2);
    }

    [Fact]
    public void EnemyBeyondRangeGoesBackAndLeavingStopsIt()
    {
        enemyAutoHit auto = enemy.GetComponent<enemyAutoHit>();
        Touch(enemy, "OnTriggerEnter2D", player);
        // The player entering, then the ground leaving, stops the enemy and clears the Run flag;
        // after 52 frames it moves again.
        Touch(enemy, "OnTriggerExit2D", GameObject.FindWithTag("ground"));
        Assert.Equal(0, Velocity(auto).x);
        Assert.False(auto.enemyAI.GetComponent<Animator>().GetBool("Run"));
        Frames(52);
        Assert.NotEqual(0, Velocity(auto).x);
        enemy.transform.position = new Vector3(auto.ViTriNeo.position.x - 5, auto.ViTriNeo.position.y, 0);
        float speed = Velocity(auto).x;
        // One Stay moves the enemy deltaTime closer to ViTriNeo and leaves its velocity unchanged.
        // For example, with deltaTime 0.02 the gap of 5 becomes 4.98.
        Touch(enemy, "OnTriggerStay2D", player);
        Assert.Equal(5 - Time.deltaTime, auto.ViTriNeo.position.x - enemy.transform.position.x, 4);
        Assert.Equal(speed, Velocity(auto).x);
    }

    [Fact]
    public void OnlyThePlayerBringsTheBoss()
    {
        Hold(KeyCode.F, 1);
        GameObject zone = Object.FindObjectOfType<BossAI>().gameObject;
        // Neither a bullet nor the enemy entering the boss zone adds another enemyAutoHit, so
        // exactly one remains.
        Touch(zone, "OnTriggerEnter2D", Object.FindObjectOfType<BulletHit>().gameObject);
        Touch(zone, "OnTriggerEnter2D", enemy);
        Assert.Single(All<enemyAutoHit>());
    }
}
