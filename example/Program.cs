// The start: builds level 0 as its scene would hold it, then plays one short scripted run on the
// stand-in's frames, keys and contacts.
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    // Level 0, from the scripts of src/ with their public fields set as the inspector would
    public static void Level0()
    {
        // Each Prefab is an inactive template: RunFrame never starts or updates its scripts and
        // FindObjectOfType skips it, but it stays in the scene list so Instantiate can copy it,
        // and the stub's Instantiate makes the copy active.
        GameObject explosion = Prefab("Explosion");
        explosion.AddComponent<DestroyMe>().aliveTime = 0.5f;
        GameObject blood = Prefab("Blood");
        blood.AddComponent<DestroyMe>().aliveTime = 0.5f;
        GameObject coinSound = Prefab("CoinSound");
        coinSound.AddComponent<AudioSource>();
        coinSound.AddComponent<DestroyMe>().aliveTime = 1;
        GameObject coin = Prefab("Coin");
        coin.AddComponent<Collider2D>();
        coin.AddComponent<getCoin>().aud = coinSound;
        GameObject bullet = Prefab("Bullet");
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<Collider2D>();
        bullet.AddComponent<projectTileControler>().bulletSpeed = 10;
        BulletHit hit = bullet.AddComponent<BulletHit>();
        hit.bulletExplosion = explosion;
        hit.damge = 10;

        // The game-over panel holds a second Text and is switched off at the end of this block, so
        // RunFrame does not start its totalScore until the panel is made active.
        Gamecontroler game = Make("GameController").AddComponent<Gamecontroler>();
        game.backround = Make("Background");
        game.backround.AddComponent<AudioSource>();
        game.txtScore = Make("Score").AddComponent<Text>();
        game.txtScore.text = "0";
        game.panelgameover = Make("PanelGameOver");
        totalScore total = game.panelgameover.AddComponent<totalScore>();
        total.score = game.txtScore;
        total.gameScore = game.panelgameover.AddComponent<Text>();
        game.panelgameover.SetActive(false);

        GameObject player = Make("Player");
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
        PlayerControler controls = player.AddComponent<PlayerControler>();
        controls.maxSpeed = 5;
        controls.jumpHeight = 8;
        // GunTip is a child at local (0.6, 0.1), and the position getter multiplies that by the
        // player's localScale, so a player at (0, 0) with localScale.x of -1 has its tip at (-0.6,
        // 0.1).
        controls.gunTip = Make("GunTip", 0.6f, 0.1f, player).transform;
        controls.bullet = bullet;
        playerHealth health = player.AddComponent<playerHealth>();
        health.maxHealth = 100;
        health.bloodEfect = blood;
        health.playerHealthSlider = Make("PlayerHealthBar").AddComponent<Slider>();

        GameObject ground = Make("Ground", 0, -1);
        ground.tag = "ground";
        ground.AddComponent<Collider2D>();
        GameObject deathZone = Make("DeathZone", 0, -10);
        deathZone.AddComponent<Collider2D>();
        deathZone.AddComponent<GameOver>();
        GameObject bossZone = Make("BossZone", 12, 0);
        bossZone.AddComponent<Collider2D>();
        BossAI boss = bossZone.AddComponent<BossAI>();
        boss.TransBoss = Make("BossSpawn", 16, 0).transform;
        // The boss is deactivated, so Find<enemyHealth>() and Print's enemy line report the Enemy
        // at (-4, -0.5) rather than the boss.
        boss.BossAIObj = Enemy("Boss", 16, 0, 60, coin);
        boss.BossAIObj.SetActive(false);
        Enemy("Enemy", -4, -0.5f, 20, coin);

        CameraFollow camera = Make("Main Camera", 0, 1).AddComponent<CameraFollow>();
        // Make placed the camera at (0, 1, 0); with no parent, setting position writes
        // localPosition directly, so this moves it to z = -10 and keeps x and y.
        camera.transform.position = new Vector3(0, 1, -10);
        camera.taget = player.transform;
        camera.smoothing = 5;
    }

    /// <summary>
    /// The constructor adds the object to the scene. x and y are always a local position, set after
    /// SetParent: relative to the parent and scaled by its localScale when one is given, otherwise
    /// the world position.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.SetParent(parent.transform);
        }
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        return gameObject;
    }

    static GameObject Prefab(string name)
    {
        GameObject prefab = Make(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// Every enemy gets the same damage, push and speed values and differs only in name, place and
    /// maxHealth; the health bar and Body are children, and Anchor is not.
    /// </summary>
    static GameObject Enemy(string name, float x, float y, float maxHealth, GameObject coin)
    {
        GameObject enemy = Make(name, x, y);
        enemy.tag = "Shootable";
        // "enemy" is not among the stub's fixed layers, so the boss's call adds it as 5 + 3 = 8,
        // and the ordinary enemy's call gets 8 again.
        enemy.layer = LayerMask.NameToLayer("enemy");
        enemy.AddComponent<Rigidbody2D>();
        enemy.AddComponent<Collider2D>();
        enemyHealth health = enemy.AddComponent<enemyHealth>();
        health.maxHealth = maxHealth;
        health.enemyHealthSlider = Make(name + "HealthBar", 0, 1, enemy).AddComponent<Slider>();
        health.enemyHealthSlider.gameObject.SetActive(false);
        health.coin = coin;
        makeDamge damage = enemy.AddComponent<makeDamge>();
        damage.damge = 10;
        damage.pushBackForce = 5;
        enemyAutoHit auto = enemy.AddComponent<enemyAutoHit>();
        auto.enemyAI = Make(name + "Body", 0, 0, enemy);
        auto.enemyAI.AddComponent<Animator>();
        auto.AIMoveSpeed = 20;
        auto.timeRate = 1;
        auto.speedAuto = 10;
        // With no parent, x - 1 and y are world coordinates that stay put as the enemy moves: (-5,
        // -0.5) for the ordinary enemy and (15, 0) for the boss.
        auto.ViTriNeo = Make(name + "Anchor", x - 1, y).transform;
        auto.Range = 3;
        return enemy;
    }

    public static void Main()
    {
        // LoadLevel indexes this list directly, so Level0 must be added before it runs; loading
        // clears the scene, pending destroys and invokes, then builds.
        Application.levels.Add(Level0);
        Application.LoadLevel(0);
        (string, System.Action)[] run =
        {
            ("start", () => Frames(1)),
            ("run right", () => Hold(KeyCode.D, 10)),
            ("turn", () => Hold(KeyCode.A, 5)),
            ("touch the ground", () => Player().SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = GameObject.FindWithTag("ground") })),
            ("jump", () => Hold(KeyCode.Space, 1)),
            ("enemy touches player", () => Touch(Find<enemyHealth>(), "OnTriggerEnter2D", Player())),
            ("enemy chases", () => Touch(Find<enemyHealth>(), "OnTriggerStay2D", Player(), 10)),
            ("player leaves enemy", () => Touch(Find<enemyHealth>(), "OnTriggerExit2D", Player())),
            ("shoot", () => Hold(KeyCode.F, 5)),
            ("bullet hits enemy", () => Touch(Find<BulletHit>(), "OnTriggerEnter2D", Find<enemyHealth>())),
            ("shoot again", () => Hold(KeyCode.F, 25)),
            ("bullet hits enemy", () => Touch(Find<BulletHit>(), "OnTriggerEnter2D", Find<enemyHealth>())),
            ("take the coin", () => Touch(Find<getCoin>(), "OnTriggerEnter2D", Player())),
            ("step into boss zone", () => Touch(Find<BossAI>(), "OnTriggerEnter2D", Player())),
            ("pause", () => { Object.FindObjectOfType<Gamecontroler>().Pause(); Frames(10); }),
            ("resume", () => { Object.FindObjectOfType<Gamecontroler>().Resum(); Frames(10); }),
            ("fall into death zone", () => Touch(Find<GameOver>(), "OnTriggerEnter2D", Player())),
            ("restart", () => { Object.FindObjectOfType<Gamecontroler>().Restart(); Frames(1); }),
            ("enemy hits until death", () => { while (Player() != null) Touch(Find<enemyHealth>(), "OnTriggerStay2D", Player()); }),
            ("game over", () => Frames(1)),
            ("quit", () => Object.FindObjectOfType<Gamecontroler>().Quit())
        };
        // Each step runs, then Print reports the state under that step's name. The loop tests only
        // Application.quitRequested, not run.Length, so a step must set that flag by the last
        // entry.
        for (int i = 0; !Application.quitRequested; i++)
        {
            run[i].Item2();
            Print(run[i].Item1);
        }
    }

    static GameObject Find<T>() where T : Component
    {
        // Only components on objects active in the hierarchy are found, so a deactivated or
        // destroyed player gives null; the "enemy hits until death" step loops until exactly that
        // happens.
        T component = Object.FindObjectOfType<T>();
        return component == null ? null : component.gameObject;
    }

    static GameObject Player()
    {
        return Find<PlayerControler>();
    }

    public static void Frames(int count)
    {
        // Each frame advances Time.time by 0.02 × Time.timeScale: Frames(10) adds 0.2 s at
        // timeScale 1 and nothing at 0, though Update still runs.
        for (int i = 0; i < count; i++)
        {
            Application.RunFrame();
        }
    }

    public static void Hold(KeyCode key, int frames)
    {
        // The key counts as held for every frame in between, so Hold(KeyCode.D, 10) is 0.2 s of
        // input at timeScale 1.
        Input.Press(key);
        Frames(frames);
        Input.Release(key);
    }

    // Delivers a contact with other's collider to target, one a frame
    static void Touch(GameObject target, string message, GameObject other, int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            // The other object's Collider2D is passed, which suits trigger handlers. Collision
            // handlers take a Collision2D instead, as Main's ground step sends. target must not be
            // null.
            target.SendMessage(message, other.GetComponent<Collider2D>());
            Frames(1);
        }
    }

    static void Print(string step)
    {
        GameObject player = Player();
        GameObject enemy = Find<enemyHealth>();
        Gamecontroler game = Object.FindObjectOfType<Gamecontroler>();
        string playerState = player == null ? "gone" : string.Format("{0} v={1} Speed={2} grounded={3} facing={4} hp={5}",
            player.transform.position, player.GetComponent<Rigidbody2D>().velocity, player.GetComponent<Animator>().GetFloat("Speed"),
            player.GetComponent<PlayerControler>().grounded, player.transform.localScale.x, player.GetComponent<playerHealth>().playerHealthSlider.value);
        // The enemy bar shows its value only while the slider's own object is active, and "hidden"
        // otherwise.
        string enemyState = enemy == null ? "gone" : string.Format("{0} v={1} Run={2} bar={3}",
            enemy.transform.position, enemy.GetComponent<Rigidbody2D>().velocity, enemy.GetComponent<enemyAutoHit>().enemyAI.GetComponent<Animator>().GetBool("Run"),
            enemy.GetComponent<enemyHealth>().enemyHealthSlider.gameObject.activeSelf ? enemy.GetComponent<enemyHealth>().enemyHealthSlider.value.ToString() : "hidden");
        // The counts use FindObjectsOfType, so inactive prefabs are left out and only live copies
        // are counted.
        System.Console.WriteLine("{0}: t={1:F2} timeScale={2} | player {3} | bullets={4} effects={5} | enemies={6} first {7} | coins={8} score={9} panel={10} '{11}' music={12} | camera {13}",
            step, Time.time, Time.timeScale, playerState, Object.FindObjectsOfType<BulletHit>().Length, Object.FindObjectsOfType<DestroyMe>().Length,
            Object.FindObjectsOfType<enemyHealth>().Length, enemyState, Object.FindObjectsOfType<getCoin>().Length, game.txtScore.text,
            game.panelgameover.activeSelf, game.panelgameover.GetComponent<Text>().text, game.backround.GetComponent<AudioSource>().isPlaying,
            Object.FindObjectOfType<CameraFollow>().transform.position);
    }
}
