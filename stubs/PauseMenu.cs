// Stand-in for the Standard Assets class PauseMenu, written from its one caller
// (SceneAndURLLoader): MenuOff closes the menu.
using UnityEngine;

public class PauseMenu : MonoBehaviour
{
    public void MenuOff() => gameObject.SetActive(false);
}
