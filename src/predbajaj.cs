using UnityEngine;

/// <summary>
/// Reads the space key but does nothing with it yet.
/// </summary>
public class predbajaj : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
        }
    }
}
