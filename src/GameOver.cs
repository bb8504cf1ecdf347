/*
 * Any collider entering this trigger, whatever its tag, pauses the game and shows the game-over
 * panel.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        Gamecontroler gameCon = FindObjectOfType<Gamecontroler>();
        gameCon.GameOver();
    }
}
