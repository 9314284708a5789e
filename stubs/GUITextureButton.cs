// Stand-in for the base class of AdColony's sample buttons: a click on its GUITexture runs
// PerformButtonPressLogic.
using UnityEngine;

public class GUITextureButton : MonoBehaviour
{
	public virtual void Start()
	{
	}

	void OnMouseUpAsButton()
	{
		PerformButtonPressLogic();
	}

	public virtual void PerformButtonPressLogic()
	{
	}
}
