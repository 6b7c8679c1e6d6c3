using UnityEngine;

/// <summary>
/// Quits the application while Escape is held.
/// </summary>
public class brexit : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey("escape"))
        {
            Application.Quit();
        }
    }
}
