/*
 * When a collider tagged Enemy enters this trigger, it shows the black hole and teleport objects,
 * hides every torch, then starts the game manager's game-over coroutine.
 */
using UnityEngine;

public class GameOverZone : MonoBehaviour
{
    public GameObject[] torches;
    public GameObject blackHole;
    public GameObject teleport;
    public GameManager gameManager;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            blackHole.SetActive(true);
            teleport.SetActive(true);
            foreach (GameObject torch in torches)
            {
                torch.SetActive(false);
            }
            StartCoroutine(gameManager.GameOverGame());
        }
        
    }
}
