/*
 * Reloads the active scene by build index when the configured key is pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class ReloadSceneOnKeyDown : MonoBehaviour
{
    public KeyCode reloadKey = KeyCode.R;

    void Update()
    {
        // True only on the press frame, so holding the key reloads once.
        if (Input.GetKeyDown(reloadKey))
        {
            // Reload the current active scene
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
