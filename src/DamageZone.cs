/*
 * Ends the run when an active player enters this trigger: it shows the loss message in red, starts
 * the player's loss reaction, then disables its controller.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class DamageZone : MonoBehaviour
{

    public GameObject lostText;


    void OnTriggerEnter2D(Collider2D other)
    {
        PlayerController player = other.GetComponent<PlayerController>();
        if (player != null && player.enabled == true)
        {
            var objText = lostText.GetComponent<Text>();
            objText.text = "Oh no! We lost Ruckus...";
            objText.color = Color.red;
            lostText.SetActive(true);
            player.Lost();
            // After this, input stops and every hazard and goal trigger skips this player.
            player.enabled = false;
        }

    }
}
