/*
 * Keeps the zombi object's CharacterController and AI_zombie2 switched off until an object tagged
 * car01 enters this object's trigger. It switches both on while that object stays inside and off
 * again when it leaves, so the zombie only moves and attacks near the car.
 */
using UnityEngine;

public class AI_radius : MonoBehaviour {

    public GameObject zombi;

    // Use this for initialization
    void Start()
    {
        CharacterController character_controller = zombi.GetComponent<CharacterController>();
        AI_zombie2 zombie_ai = zombi.GetComponent<AI_zombie2>();

        // Turning both off at start means a zombie placed in the scene stays still until the first
        // car01 trigger entry.
        character_controller.enabled = false;
        zombie_ai.enabled = false;
}

    // Update is called once per frame
    void Update() {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("car01"))
        {
        CharacterController character_controller = zombi.GetComponent<CharacterController>();
        AI_zombie2 zombie_ai = zombi.GetComponent<AI_zombie2>();

        character_controller.enabled = true;
        zombie_ai.enabled = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("car01"))
        {
        CharacterController character_controller = zombi.GetComponent<CharacterController>();
        AI_zombie2 zombie_ai = zombi.GetComponent<AI_zombie2>();

        character_controller.enabled = false;
        zombie_ai.enabled = false;
        }
    }


}
