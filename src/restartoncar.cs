/*
 * Shows a single texture button in the top-left corner. Pressing it launches the rigidbody at 10
 * units/s along the object's up axis and hides the button for good.
 */
using UnityEngine;

public class restartoncar : MonoBehaviour
{
    public Texture btnTexture;
    private bool time_left = true;

    void Update()
    {
    }

    void OnGUI()
    {
        if (time_left)
        {
            if (GUI.Button(new Rect(10f, 10f, 80f, 80f), btnTexture))
                {
                rigidbody.velocity = transform.up * 10;		//метод через UI
                time_left=false;
                }  
        }
            }
} 
