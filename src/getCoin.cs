using UnityEngine;

public class getCoin : MonoBehaviour {
    public GameObject aud;
    private Gamecontroler gameControler;
	// Use this for initialization
	void Start () {
        // Found once at start; a Gamecontroler must already exist in the scene.
        gameControler = FindObjectOfType<Gamecontroler>();
	}
	
	/// <summary>
	/// Coin is disabled, not destroyed, so it cannot be collected twice.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
    {
        // Nếu player va chạm với seed
        if(other.tag == "Player")
        {
            // Emit âm thanh nếu cần
            Instantiate(aud,transform.position,Quaternion.identity);

            // Tăng điểm
            gameControler.IncreaseScore();

            // Tắt đối tượng coin
            gameObject.SetActive(false);
        }
    }
}
