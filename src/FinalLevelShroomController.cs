using UnityEngine;
using UnityEngine.SceneManagement;

public class FinalLevelShroomController : MonoBehaviour
{
    public GameObject gameFinishText;
    public GameObject restartButton;

    void OnTriggerEnter2D(Collider2D other)
    {
        // Unlike ShroomsTrigger, this sets no text and relies on the object's preset content.
        gameFinishText.SetActive(true);
        if (restartButton != null)
        {
            restartButton.SetActive(true);
        }
        PlayerController player = other.GetComponent<PlayerController>();
        if (player != null)
        {
            player.Won();
            player.enabled = false;
        }
    }
}
