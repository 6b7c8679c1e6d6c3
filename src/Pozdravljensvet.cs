/*
 * Logs a greeting on start and, every frame, pushes zoga's Rigidbody along world X or Z while W,
 * S, A or D is held.
 */
using UnityEngine;

public class Pozdravljensvet : MonoBehaviour
{

    public GameObject zoga;
    public float hitrost = 1f;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Pozdravljen svet!");
    }

    // Update is called once per frame
    void Update()
    {
        // W and S act on X, A and D on Z; opposite keys held together cancel out.
        if (Input.GetKey(KeyCode.W))
        {
            zoga.GetComponent<Rigidbody>().AddForce(new Vector3(0.8f, 0f, 0f));
        }
        if (Input.GetKey(KeyCode.S))
        {
            zoga.GetComponent<Rigidbody>().AddForce(new Vector3(-0.8f, 0f, 0f));
        }
        if (Input.GetKey(KeyCode.D))
        {
            zoga.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0f, -0.8f));
        }
        if (Input.GetKey(KeyCode.A))
        {
            zoga.GetComponent<Rigidbody>().AddForce(new Vector3(0, 0f, 0.8f));
        }

    }
}
