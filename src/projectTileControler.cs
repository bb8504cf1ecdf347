using UnityEngine;

public class projectTileControler : MonoBehaviour {

    // Tốc độ bay của viên đạn
    public float bulletSpeed;
    private Rigidbody2D myBody;
	// Use this for initialization
	void Awake () {

        // Lấy object chịu tác động lực
        myBody = GetComponent<Rigidbody2D>();

        // Nếu đối tượng đang quay mặt về phía bên phải thì đạn sẽ bay theo hướng phải
        // Ngược lại thì hướng bên trái
        // và kích hoạt tác động lực
        if (transform.localRotation.z > 0)
        {
            // Impulse in Awake, so the bullet has speed on its first physics step.
            myBody.AddForce(new Vector2(-1 * bulletSpeed,0),ForceMode2D.Impulse);
        }
        else
        {
            myBody.AddForce(new Vector2(1 * bulletSpeed, 0), ForceMode2D.Impulse);
        }
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public void removeForce()
    {
        // Dừng đạn lại
        myBody.velocity = Vector2.zero;
    }
}
