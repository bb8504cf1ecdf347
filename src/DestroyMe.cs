using UnityEngine;

public class DestroyMe : MonoBehaviour {

    public float aliveTime;
	// Use this for initialization
	void Start () {
        // Destroys this object aliveTime seconds after it starts; zero destroys it at end of
        // frame.
        Destroy(gameObject,aliveTime);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
