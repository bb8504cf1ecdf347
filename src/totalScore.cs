using UnityEngine;
using UnityEngine.UI;
public class totalScore : MonoBehaviour {
   
    public Text score;
    public Text gameScore;

   
	// Use this for initialization
	void Start () {
        // Gán điểm đã ăn từ Seed được tích lũy trong khi chơi
        gameScore.text = score.text;
	}
	
}
