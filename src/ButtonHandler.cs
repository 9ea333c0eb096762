/*
 * Loads the scene whose name is passed in, replacing the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHandler : MonoBehaviour
{

    public void SceneLoader(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
