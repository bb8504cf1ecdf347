using UnityEngine;

/// <summary>
/// Bullet impact: stops the projectile, spawns an explosion, removes the bullet and damages
/// enemies.
/// </summary>
public class BulletHit : MonoBehaviour {
    private projectTileControler myPC;
    public GameObject bulletExplosion;
    public float damge;
    private bool isHit;
	// Use this for initialization
    void Awake()
    {
        // Uses GetComponentInParent, so the projectTileControler may sit on this object or any
        // ancestor.
        myPC = GetComponentInParent<projectTileControler>();
    }
	void Start () {
	}

    // Update is called once per frame
    void Update () {
	
	}
    // Hàm xử lý sự kiện khi đạn chạm vào đối tượng khác
    void OnTriggerEnter2D(Collider2D other)
    {
        // Kiểm tra đối tượng va chạm là "Shootable" (tất cả object đã gán tag này)
        if (other.gameObject.tag == "Shootable" && !isHit)
        {
            isHit = true;
            // Làm dừng vận tốc của đạn,
            myPC.removeForce();

            // Hiện phát nổ của đạn
            Instantiate(bulletExplosion, transform.position, transform.rotation);

            // Hủy đối tượng đạn
            Destroy(gameObject);
            // Trường hợp va chạm với enemy
            if (other.gameObject.layer == LayerMask.NameToLayer("enemy"))
            {
                // Lấy component enemy và gọi hàm giảm máu có sẵn
                enemyHealth enemy = other.gameObject.GetComponent<enemyHealth>();
                // Damage is applied after Destroy is requested; Destroy takes effect at end of
                // frame, so this still runs.
                enemy.addDamge(damge);
            }
        }
    }
    /// <summary>
    /// Same handling as on enter, so a bullet spawned already overlapping a target still hits it;
    /// a bullet hits once.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        // Kiểm tra đối tượng va chạm là "Shootable" (tất cả object đã gán tag này)
        if (other.gameObject.tag == "Shootable" && !isHit)
        {
            isHit = true;
            // Làm dừng vận tốc của đạn,
            myPC.removeForce();

            // Hiện phát nổ của đạn
            Instantiate(bulletExplosion, transform.position, transform.rotation);

            // Hủy đối tượng đạn
            Destroy(gameObject);
            // Trường hợp va chạm với enemy
            if (other.gameObject.layer == LayerMask.NameToLayer("enemy"))
            {
                // Lấy component enemy và gọi hàm giảm máu có sẵn
                enemyHealth enemy = other.gameObject.GetComponent<enemyHealth>();
                enemy.addDamge(damge);
            }
        }
    }
}
