/*
 * Moves this object toward the FPSController object at speed units per second while facing it;
 * touching a Player-tagged collider loads build index 3, and a Bullet-tagged one destroys this
 * object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class follow : MonoBehaviour
{
    private GameObject target;
    public float speed = 6.0f;
    private Vector3 waypointpos;

    void Start()
    {
        target = GameObject.Find("FPSController");
    }

    void Update()
    {
        // Scaling by deltaTime keeps speed per second.
        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
        transform.LookAt(target.transform);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            SceneManager.LoadScene(3);
        }

        if (other.tag == "Bullet")
        {
            Debug.Log("Ghost Killed");
            Destroy(gameObject);
        }
    }
}
