using UnityEngine;
using UnityEngine.UI;
public class playerHealth : MonoBehaviour {
    public float maxHealth;
    private float currentHealth;
    public GameObject bloodEfect;
    private Animator myAnim;
    // Thec máu
    public Slider playerHealthSlider;
	// Use this for initialization
	void Start () {
        // Lấy Animtor nhân vật
        myAnim = GetComponent<Animator>();
        currentHealth = maxHealth;

        // Update lại độ đầy của thanh máu
        playerHealthSlider.maxValue = maxHealth;
        playerHealthSlider.value = maxHealth;
	}
	
    // Hàm xử lý khi player bị đạn enemy
    public void addDamge(float damge)
    {
        // Nếu damage = 0 thì trả về k làm gì cả
        // A dead player takes no more hits
        if (damge == 0 || currentHealth <= 0)
        {
            return;
        }

        // Make blood effect
        Instantiate(bloodEfect, transform.position, transform.rotation);
        currentHealth -= damge;

        
        playerHealthSlider.value = currentHealth;

        // Nếu máu player về 0 -> game over, tắt playerObj sau 2 giây
        if (currentHealth <= 0)
        {
            // Repeats every 2 seconds; the first call disables this object, and a disabled
            // object's invokes stop.
            InvokeRepeating("gameOver", 2.0f, 2.0f);
        }
    }

    void gameOver()
    {
        // Tắt nhân vật đi
        gameObject.SetActive(false);

        // hiện panel game over
        Gamecontroler gameCon = FindObjectOfType<Gamecontroler>();
        gameCon.GameOver();
    }
}
