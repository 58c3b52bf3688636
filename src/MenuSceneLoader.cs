using UnityEngine;

/// <summary>
/// When this object awakes, add the menu UI prefab.
/// </summary>
public class MenuSceneLoader : MonoBehaviour
{
    public GameObject menuUI;

    private GameObject m_Go;


    void Awake()
    {

        // m_Go is private and unserialized, so each loader adds exactly one menu.
        if (m_Go == null)
        { 
            m_Go = Instantiate(menuUI);
        }
    }
}
