/*
 * On a pointer click, reloads by name the first of the currently loaded scenes, which replaces all
 * loaded scenes.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.EventSystems;

public class LevelReset : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData data)
    {
        SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
    }


    // Update is called once per frame
    void Update () {
		
	}
}
