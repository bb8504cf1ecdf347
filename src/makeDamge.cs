using UnityEngine;

public class makeDamge : MonoBehaviour {

    public float damge;
    /// <summary>
    /// Starts at zero, so the first touch always hurts.
    /// </summary>
    private float damgeNext;
    public float pushBackForce;

    // thoi gian tấn công
    private float damgeRate = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Shared cooldown: one hit per damgeRate seconds across enter and stay.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        // Nếu va chạm với nhân vật và vượt quá thời gian tấn công
        // -> nhân vật bị tấn công
        if(other.gameObject.tag == "Player" && Time.time > damgeNext)
        {
            // Cập nhật lại thời gian tấn công
            damgeNext = Time.time + damgeRate;

            playerHealth hitPlayer = other.gameObject.GetComponent<playerHealth>();
            // gọi hàm tấn công
            hitPlayer.addDamge(damge);
            // gọi hàm đẩy lui
            pushBack(other.transform);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        // Nếu va chạm với nhân vật và vượt quá thời gian tấn công
        // -> nhân vật bị tấn công
        if (other.gameObject.tag == "Player" && Time.time > damgeNext)
        {
            // Cập nhật lại thời gian tấn công
            damgeNext = Time.time + damgeRate;

            playerHealth hitPlayer = other.gameObject.GetComponent<playerHealth>();
            // gọi hàm tấn công
            hitPlayer.addDamge(damge);
            // gọi hàm đẩy lui
            pushBack(other.transform);
        }
    }


    // Hàm đẩy lui nhân vật khi bị tấn công
    void pushBack(Transform pushedObj)
    {

        Vector2 pushDirection;
        // Only the vertical gap is used, so the knockback is straight up or down. Example: player
        // 2 above gives (0,1) times pushBackForce.
        Vector2 diff = new Vector2(0, pushedObj.position.y - transform.position.y);
        pushDirection = diff.normalized;

        // Directly above or below with zero gap normalizes to zero, so no push happens.
        pushDirection = pushDirection * pushBackForce;
        Rigidbody2D pushObjRb = pushedObj.gameObject.GetComponent<Rigidbody2D>();

        // Chuyển vận tốc về 0
        pushObjRb.velocity = Vector2.zero;

        // Thêm lại vận tốc đẩy Object lại z
        pushObjRb.AddForce(pushDirection, ForceMode2D.Impulse);

    }
}
