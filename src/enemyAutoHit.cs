using UnityEngine;

/// <summary>
/// Enemy that wanders near an anchor point and chases the player inside its trigger.
/// </summary>
public class enemyAutoHit : MonoBehaviour {
    private Rigidbody2D AIbody;
    private Animator AIAnim;
    public GameObject enemyAI;
    public float AIMoveSpeed;

    public float timeRate;
    private float timeNext;
    
    public float speedAuto;
    public Transform ViTriNeo;
    public float Range;
    
    
    private bool facingRight = true;

    public bool isAutoRun = true;

	// Use this for initialization
	void Start () {
        AIbody = GetComponent<Rigidbody2D>();
        AIAnim = GetComponentInChildren<Animator>();

        
        
	}
	
	// Update is called once per frame
    // Thời gian gọi lại hàm tự di chuyển sau một khoảng time rate
    void Update () {
        // Every timeRate seconds, reverse direction and push once, giving a back-and-forth patrol.
        if(timeNext < Time.time)
        {
            timeNext = timeRate + Time.time;
            flip();
            autoRun();
        }
        
        

        
        
	}

    void OnTriggerEnter2D(Collider2D other)
    {

        // Nếu xác định vị trí nhân vật vượt phạt vị trí neo -> kích hoạt di chuyển lại vị trí neo
        if (Mathf.Abs(transform.position.x - ViTriNeo.position.x) > Range)
        {
            transform.position = Vector3.MoveTowards(transform.position, ViTriNeo.position, 1 * Time.deltaTime);
        }
        else
        {
            // Nếu player đi vào trong phạm vi 
            if (other.tag == "Player")
            {

                // Không chạy tự động
                isAutoRun = false;

                // Xác định hướng dựa vào vịt rí nhân vật
                checkfacing(other);
            }
        }
    }

    // Dùng circle collider để xử lý
    void OnTriggerStay2D(Collider2D other)
    {
        if (Mathf.Abs(transform.position.x - ViTriNeo.position.x) > Range)
        {
            transform.position = Vector3.MoveTowards(transform.position, ViTriNeo.position, 1 * Time.deltaTime);
        }
        else
        {
            if (other.tag == "Player")
            {
                // Turn toward the player before pushing, so the force always points at them.
                checkfacing(other);
                if (facingRight)
                {
                    // AddForce every physics step while the player stays inside, so speed keeps
                    // building.
                    AIbody.AddForce(new Vector2(1 * AIMoveSpeed, 0));
                }
                else
                {
                    AIbody.AddForce(new Vector2(-1 * AIMoveSpeed, 0));

                }

                // Kích hoạt chạy của animation
                AIAnim.SetBool("Run", true);
            }
        }
    }

    // Hàm kiểm tra khi quay về phía bên tay phải
    void checkfacing(Collider2D other)
    {
        if (facingRight)
        {
            // Compares with enemyAI's position, not this transform, so enemyAI must be the visible
            // body.
            if ((other.transform.position.x - enemyAI.transform.position.x) < 0)
            {
                flip();
            }
        }
        else
        {
            if ((other.transform.position.x - enemyAI.transform.position.x) > 0)
            {
                flip();
            }
        }
    }

    // Kiểm tra khi đối tượng thoát khỏi 2/3 trong vùng circle
    // Dừng chạy và quay về chế dộ nhàn rỗi
    void OnTriggerExit2D(Collider2D other)
    {
        // Fires for any collider leaving, not only the player, and stops the enemy dead.
        AIbody.velocity = Vector2.zero;
        AIAnim.SetBool("Run", false);

        // Kích hoạt chạy automaic
        isAutoRun = true;
    }

    // Hàm lipflop
    void flip()
    {
        facingRight = !facingRight;
        Vector3 theScale = enemyAI.transform.localScale;
        theScale.x *= -1;
        enemyAI.transform.localScale = theScale;
    }

    /// <summary>
    /// Patrol step; skipped while chasing the player.
    /// </summary>
    void autoRun()
    {
        // Nếu đối tượng đã thoát khỏi circle -> ko cho chạy automaic
        if (!isAutoRun)
        {
            return;
        }


        // Nếu vị trí nhân vật vượt ngoài so với vị trí neo -> cho chạy về vị trí neo
        if (Mathf.Abs(transform.position.x - ViTriNeo.position.x) > Range)
        {
            transform.position = Vector3.MoveTowards(transform.position, ViTriNeo.position, 1 * Time.deltaTime);
        }
        else
        {
            // Kiểm tra hướng
            if (facingRight)
            {
                // Add một đối tượng 2D về hướng phải 1, vận tốc là 1 speed
                AIbody.AddForce(new Vector2(1 * speedAuto, 0));
            }
            else
            {
                AIbody.AddForce(new Vector2(-1 * speedAuto, 0));

            }

            // Kích hoạt chạy của animation
            AIAnim.SetBool("Run", true);
        }
    }
}
