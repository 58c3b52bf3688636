using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Both hooks are empty, so attaching this component changes nothing.
/// </summary>
public class Input_Control : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
