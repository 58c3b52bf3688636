/*
 * Steps through an array of objects, activating only the next one on each call and showing its
 * name in a UI text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;

    public Text text;

    private int m_CurrentActiveObject;


    void OnEnable()
    {
        text.text = objects[m_CurrentActiveObject].name;
    }


    public void NextCamera()
    {
        // Wraps to 0: with three objects, index 2 goes to 0.
        var next = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        for (int i = 0; i < objects.Length; i++)
        {
            objects[i].SetActive(i == next);
        }

        m_CurrentActiveObject = next;
        text.text = objects[m_CurrentActiveObject].name;
    }
}
