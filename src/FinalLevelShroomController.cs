/*
 * Finishes the game when an active player enters this trigger. It reveals the finish text and, if
 * assigned, the restart button. It then plays the player's win reaction and disables its
 * controller, so input stops.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinalLevelShroomController : MonoBehaviour
{
    public GameObject gameFinishText;
    public GameObject restartButton;

    void OnTriggerEnter2D(Collider2D other)
    {
        PlayerController player = other.GetComponent<PlayerController>();
        // Only a player still in play finishes the game.
        if (player == null || player.enabled == false)
        {
            return;
        }
        gameFinishText.SetActive(true);
        // The restart button is optional and is skipped when unassigned.
        if (restartButton != null)
        {
            restartButton.SetActive(true);
        }
        player.Won();
        player.enabled = false;
    }
}
