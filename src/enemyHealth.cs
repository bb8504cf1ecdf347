using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Tracks enemy health, shows its bar and drops a coin on death.
/// </summary>
public class enemyHealth : MonoBehaviour {
    public float maxHealth;
    private float currentHealth;

    // Thanh máu
    public Slider enemyHealthSlider;
    public GameObject coin;
	// Use this for initialization
	void Start () {

        currentHealth = maxHealth;

        enemyHealthSlider.maxValue = maxHealth;
        enemyHealthSlider.value = maxHealth;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // Hàm xử lý giảm máu nếu Enemy dính đạn hoặc các va chạm khác
    public void addDamge(float Damge)
    {
        // Nếu không có giá trị va chạm thì return
        if (Damge == 0)
        {
            // Zero damage leaves the health bar hidden.
            return;
        }

        currentHealth -= Damge;
        // The bar is shown on first hit.
        enemyHealthSlider.gameObject.SetActive(true);
        enemyHealthSlider.value = currentHealth;

        if (currentHealth <= 0)
        {
            // Health can go negative; the object is disabled, so no further hits land.
            makeDead();
        }

    }

    private void makeDead()
    {
        // Make game enemy disappear
        gameObject.SetActive(false);
        // them coint
        Instantiate(coin, transform.position + new Vector3(0, -1, 0), Quaternion.identity);
    }
}
