using UnityEngine;

public class GUIItemButton : MonoBehaviour
{
	public bool mIsDisabled = false;
	
	// A disabled button is greyed out and takes no touch.
	public void setDisabled(bool disabled)
	{
		mIsDisabled = disabled;
		renderer.material.color = disabled ? new Color(0.5f, 0.5f, 0.5f, 1) : new Color(1, 1, 1, 1);
	}
}
