using UnityEngine;

public class BossAI : MonoBehaviour {

    public GameObject BossAIObj;
    public Transform TransBoss;
    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// The player entering the trigger spawns a copy of BossAIObj at TransBoss, once per entry;
    /// nothing else brings it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag != "Player")
        {
            return;
        }

        Instantiate(BossAIObj, TransBoss.position, Quaternion.identity);
    }
}
