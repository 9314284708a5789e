/*
 * Tracks which mission checkpoint trigger this object is inside, by matching the other collider's
 * tag miss_check_01 to miss_check_10. Entering a checkpoint sets its flag and leaving clears it.
 * OnGUI reads these flags every GUI pass. At the first checkpoint it shows a start button, and
 * once that is pressed it shows a banner panel with the greeting text. The dialog stays open until
 * the exit handler clears it.
 */
using UnityEngine;

public class Missions : MonoBehaviour {
    //баннер
    public Texture PanelTexture;
    //вехи
    public GameObject miss_check_01;
    public GameObject miss_check_02;
    public GameObject miss_check_03;
    public GameObject miss_check_04;
    public GameObject miss_check_05;
    public GameObject miss_check_06;
    public GameObject miss_check_07;
    public GameObject miss_check_08;
    public GameObject miss_check_09;
    public GameObject miss_check_10;
    private GameObject activeObject;
    /// <summary>
    /// Each mission_NN flag is true only while this object is inside the trigger tagged
    /// miss_check_NN.
    /// </summary>
    private bool mission_01 = false;
    private bool mission_02 = false;
    private bool mission_03 = false;
    private bool mission_04 = false;
    private bool mission_05 = false;
    private bool mission_06 = false;
    private bool mission_07 = false;
    private bool mission_08 = false;
    private bool mission_09 = false;
    private bool mission_10 = false;
    /// <summary>
    /// Latched open by the start button and cleared only when the object leaves checkpoint 01.
    /// </summary>
    private bool dialog_01 = false;
    /// <summary>
    /// A single style shared by every OnGUI call; its size and colour are set at the start of each
    /// pass.
    /// </summary>
    GUIStyle styleMissText = new GUIStyle();
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other) {
        // The checks are independent ifs, but a collider has one tag, so each entry sets at most
        // one flag.
        if (other.CompareTag("miss_check_01")) {
            Debug.Log("Hello missions01");
            mission_01 = true;
        }
        if (other.CompareTag("miss_check_02"))
        {
            mission_02 = true;
        }
        if (other.CompareTag("miss_check_03"))
        {
            mission_03 = true;
        }
        if (other.CompareTag("miss_check_04"))
        {
            mission_04 = true;
        }
        if (other.CompareTag("miss_check_05"))
        {
            mission_05 = true;
        }
        if (other.CompareTag("miss_check_06"))
        {
            mission_06 = true;
        }
        if (other.CompareTag("miss_check_07"))
        {
            mission_07 = true;
        }
        if (other.CompareTag("miss_check_08"))
        {
            mission_08 = true;
        }
        if (other.CompareTag("miss_check_09"))
        {
            mission_09 = true;
        }
        if (other.CompareTag("miss_check_10"))
        {
            mission_10 = true;
        }
        
    }
    void OnTriggerExit(Collider other) {
        if (other.CompareTag("miss_check_01"))
        {
            // Leaving checkpoint 01 also closes its dialog, so coming back shows the button again.
            mission_01 = false;
            dialog_01 = false;
        }
        if (other.CompareTag("miss_check_02"))
        {
            mission_02 = false;
        }
        if (other.CompareTag("miss_check_03"))
        {
            mission_03 = false;
        }
        if (other.CompareTag("miss_check_04"))
        {
            mission_04 = false;
        }
        if (other.CompareTag("miss_check_05"))
        {
            mission_05 = false;
        }
        if (other.CompareTag("miss_check_06"))
        {
            mission_06 = false;
        }
        if (other.CompareTag("miss_check_07"))
        {
            mission_07 = false;
        }
        if (other.CompareTag("miss_check_08"))
        {
            mission_08 = false;
        }
        if (other.CompareTag("miss_check_09"))
        {
            mission_09 = false;
        }
        if (other.CompareTag("miss_check_10"))
        {
            mission_10 = false;
        }
    }
    void OnGUI () {
        styleMissText.fontSize = 24;
        styleMissText.normal.textColor = Color.white;
        // The button is 120 by 50, centred horizontally and 100 px above the bottom edge: on a
        // 1280 by 720 screen it sits at x 580, y 620.
        if (mission_01) {
            // Pressing the button opens the dialogue; it stays open until the car leaves the checkpoint.
            if (GUI.Button(new Rect((Screen.width / 2) - 60, Screen.height - 100, 120, 50), "Начало...") || dialog_01){
                // GUI.Button returns true only during the click, so this flag is what keeps the
                // branch running on later GUI passes.
                dialog_01 = true;
                // The panel spans the full width from y 100 at half the screen height, scaled to
                // fit with aspect 2 and alpha blending on.
                GUI.DrawTexture(new Rect(0, 100, Screen.width, Screen.height / 2), PanelTexture, ScaleMode.ScaleToFit, true, 2);
                GUI.Label(new Rect(200, 10, 400, 150), "Здравствуй! рад видеть тебя в нашей деревне, хотя, признаюсь, удивлен, что кто то едет сюда, а не отсюда. После недавней катастрофы все спешно покидают эти места... Об этом, я думаю, тебе лучше поговорить со старостой. Ты найдешь его около старой церкви.", styleMissText);
                
            }
        }
    }
}
