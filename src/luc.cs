/*
 * Raises this object's Light intensity with elapsed time up to maxintensity, then cuts it to
 * minintensity or below within one physics step.
 */
using UnityEngine;

public class luc : MonoBehaviour
{
    public float minintensity;
    public Light lucka;
    public float maxintensity = 2.5f;
    public float zamik = 1f;

    // Start is called before the first frame update
    void Start()
    {
        lucka = GetComponent<Light>();
    }

    void FixedUpdate()
    {
        if(lucka.intensity < maxintensity)
        {
            // With the default 2.5 cap, this reaches the cap after 5 seconds.
            lucka.intensity = System.MathF.Min(Time.time * 0.5f, maxintensity);
        }
        else if (lucka.intensity >= maxintensity)
        {
            while(lucka.intensity > minintensity)
            {
                lucka.intensity = lucka.intensity - 0.4f;
            }
        }
    }
}
