using UnityEngine;
using UnityEngine.Diagnostics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShroomsTrigger : MonoBehaviour
{
    public GameObject winText;
    public GameObject nextButton;

    /// <summary>
    /// Only a player still in play wins: a lost player's body or any other object entering does
    /// nothing.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)    {
        PlayerController player = other.GetComponent<PlayerController>();
        if (player == null || player.enabled == false)
        {
            return;
        }
       
        var objText = winText.GetComponent<Text>();
        objText.text = "Huurah! You helped Ruckus find his mushrooms";
        objText.color = Color.blue;
        winText.SetActive(true);

        // A null nextButton marks the last level in the sequence.
        if (nextButton != null)
        {
            nextButton.SetActive(true);
        } else
        {
            UnityEngine.Debug.Log("No next level available");
        }
        

        player.Won();
        // Disabling the controller stops input, and the hazard and win checks then ignore the player.
        player.enabled = false;


    }
}
