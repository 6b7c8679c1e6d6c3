using UnityEngine;

/// <summary>
/// Fires a bullet from this object's position along its forward direction on left click.
/// </summary>
public class ShootingBullet : MonoBehaviour
{
    public GameObject go;
    public float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    } 

    // Update is called once per frame
    void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            GameObject tempBullet;
            tempBullet = Instantiate(go, transform.position, Quaternion.identity);
            // Force scales with speed, and the prefab must have a Rigidbody.
            tempBullet.GetComponent<Rigidbody>().AddForce(transform.forward * speed);
            tempBullet.transform.rotation = Quaternion.Euler(new Vector3(180, 0, 0));
            // Bullets are removed after 10 seconds so missed shots do not pile up.
            Destroy(tempBullet, 10);
        }
        
    }
}
