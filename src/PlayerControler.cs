using UnityEngine;

/// <summary>
/// Reads input, sets run velocity, flips facing, jumps and fires.
/// </summary>
public class PlayerControler : MonoBehaviour {

    // Cỏ dưới đất hay không
    public bool grounded;

    // Có di chuyển sang phải hay chưa
    private bool facingRight;

    // Vận tốc di chuyển
    public float maxSpeed;

    // Nhảy cao bao nhiêu
    public float jumpHeight;

    // đối tượng cơ thể vật lý và animator nhân vật chính
    private Rigidbody2D myBody;
    private Animator myAnim;

    //Bản sao của đối tượng gun trong player
    public Transform gunTip;

    // Đối tượng đạn
    public GameObject bullet;

    //Thời gian bắn
    private float nextFire;

    // tần suất bắn mặc định là 0.5
    private float fireRate = 0.5f;



    // Use this for initialization
    void Start () {
        // Tham chiếu tới đối tượng vật lý và đổ bóng của nhân vật chính
        myAnim = GetComponent<Animator>();
        myBody = GetComponent<Rigidbody2D>();

        // Mặc định quay mặt về phía bên phải
        facingRight = true;


	}
	
	// Cập nhật trạng thái và vị trí nhân vật
    // Các trạng thái sử dụng kết hợp lực, vận tốc ..
    void FixedUpdate()
    {
        //Nhãn vận tốc chạy trong animaion (idle - Run)
        float move = Input.GetAxis("Horizontal");
        // Absolute value, so the animation runs the same speed left or right.
        myAnim.SetFloat("Speed", Mathf.Abs(move));


        // Cập nhật lại vận tốc chuyển động
        myBody.velocity = new Vector2(move * maxSpeed, myBody.velocity.y);

        // Xử lý phần lật mặt nhân vật khi di chuyển sang phải hoặc trái
        if (move > 0 && !facingRight)
        {
            // Flip only on a change of sign; zero input keeps the current facing.
            flip();
        }
        else if (move < 0 && facingRight)
        {
            flip();
        }
        //Xử lý nhảy
        if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.W)  || Input.GetKey(KeyCode.UpArrow))
        {
            // Nếu trên mặt đất và nhận phím để nhảy
            if (grounded)
            {
                // Không ở trên mặt đất (ở giữa không trung)
                grounded = false;

                // Gán cho vị trí y của vận tốc một đơn vị độ cao
                // -> Rơi khỏi mặt đất
                myBody.velocity = new Vector2(myBody.velocity.x, jumpHeight);
            }
        }


        // Held fire keys call fireBullet every physics step; fireBullet's nextFire check limits
        // shots to one per fireRate.
        if(Input.GetAxisRaw("Fire2") > 0 || Input.GetKey(KeyCode.F))
        {
            fireBullet();
        }

    }
    // Hàm kiểm tra tiếp xúc hay rời khỏi mặt đất
    // (nếu đang ở trên không thì sẽ rơi xuống)
    // Mặt đất phải có lợi tag là "ground"
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag =="ground")
        {
            grounded = true;
        }
    }

    /// <summary>
    /// Re-sets grounded each physics step while touching ground, so grounded comes back after a
    /// jump is set while still touching.
    /// </summary>
    void OnCollisionStay2D(Collision2D other)
    {
        if (other.gameObject.tag == "ground")
        {
            grounded = true;
        }
    }
    /// <summary>
    /// Leaving any ground object clears grounded even if another ground collider still touches.
    /// </summary>
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "ground")
        {
            grounded = false;
        }
    }

    //Hàm lật mặt
    void flip()
    {
        // Đổi chiều bắt đầu di chuyển
        facingRight = !facingRight;

        // Lấy localscale về vị trí animation chính (central animation)
        Vector3 theScale = transform.localScale;
        // đổi hướng x
        theScale.x *= -1;
        // Đặt lại localscale
        transform.localScale = theScale;
    }


    // Hàm khởi tạo bullet
    void fireBullet()
    {
        // Kiểm tra thời gian bắn > thời gian hiện tại
        if (Time.time > nextFire)
        {
            // Tăng thời gian bắn thêm một giá trị tần suất bắn
            nextFire = Time.time + fireRate;

            // Nếu quay về hướng bên phải 
            if (facingRight)
            {
                // Khởi tạo đối tượng đạn, vị trí bắn, xoay đạn của encode
                Instantiate(bullet, gunTip.position, Quaternion.identity);
            }
            // Ngược lại nếu quay về hướng trái
            else
            {
                // A 180 degree z rotation marks a left shot; projectTileControler reads the
                // rotation to choose direction.
                Instantiate(bullet, gunTip.position, Quaternion.Euler(new Vector3(0, 0, 180f)));
            }
        }
    }
}
