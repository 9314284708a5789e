using UnityEngine;

/// <summary>
/// Does nothing unless displayWarningText is set in the inspector.
/// </summary>
public class NoAdsInUnityEditorWarningLogic : MonoBehaviour
{
	// This is how you can enable or disable the "NO ADS IN UNITY EDITOR" warning.
	public bool displayWarningText = false;
	
	void Awake ()
	{
	}

	void Start ()
	{
		if (displayWarningText == true)
		{
			this.gameObject.GetComponent<GUIText>().color = Color.red;
		}
	}
	
	void Update ()
	{
	
	}
}
