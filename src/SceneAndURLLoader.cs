using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes and opens URLs.
/// </summary>
public class SceneAndURLLoader : MonoBehaviour
{
    private PauseMenu m_PauseMenu;


    void Awake()
    {
        //find a nested PauseMenu for turning off our menu when a scene is loaded
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }


    public void SceneLoad(string sceneName)
    {
        // Requires a PauseMenu among this object's children; the menu is closed before the new
        // scene replaces this one.
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }


    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
