using UnityEngine;

/// <summary>
/// Logs an alarm when the assigned intruder enters this trigger collider.
/// </summary>
public class Alarm : MonoBehaviour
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
        // Only the exact assigned object counts; other colliders are ignored.
        if (other.gameObject == vsiljivec)
        {
            Debug.Log("ALAAAAAAAREM!!");
        }
    }
}
