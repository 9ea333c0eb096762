using UnityEngine;
using UnityEngine.Diagnostics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShroomsTrigger : MonoBehaviour
{
    public GameObject winText;
    public GameObject nextButton;

    /// <summary>
    /// Fires for any collider, so the win text shows even if a non-player object enters.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)    {
       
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
        

        PlayerController player = other.GetComponent<PlayerController>();
        if (player != null)
        {

            player.Won();
            // Disabling the controller stops input, and the hazard checks then ignore the player.
            player.enabled = false;
         
        }


    }
}
