using UnityEngine;

/// <summary>
/// Logs once each time the assigned intruder object enters this trigger collider.
/// </summary>
public class alarm : MonoBehaviour
{

    public GameObject vsiljivec;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        // Any other collider entering the trigger is ignored.
        if(other.gameObject == vsiljivec)
        {
            Debug.Log("alaaarm");
        }
    }
}
