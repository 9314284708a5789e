/*
 * Spins this object about the vertical axis at spin_speed degrees per second, tilted 270° about X.
 */
using UnityEngine;

public class rotate_crystal: MonoBehaviour {
    private float rotate_y;
    public float spin_speed = 50;
	void Update () {
        rotate_y += spin_speed * Time.deltaTime;
        transform.rotation = Quaternion.Euler(270 , rotate_y, 0);
    }
}
