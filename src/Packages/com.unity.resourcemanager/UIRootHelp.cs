/*
 * Each frame raises UIRoot.manualHeight when the screen is taller than the design ratio; a 960x640
 * design on a 1024x768 screen gives 640*1.125=720.
 */
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class UIRootHelp : MonoBehaviour
{
	private UIRoot uiroot;
	public int manualWidth = 960;
	public int manualHeight = 640;

	void Awake()
	{
		uiroot = GetComponent<UIRoot> ();
	}

	void Update()
	{
		if (uiroot == null || manualHeight <= 0 || manualWidth <= 0) {
			return;		
		}
		int manualh = manualHeight;
		float target = (Screen.height * manualWidth) / (float)(Screen.width * manualHeight);
		if (target > 1f)
		{
			manualh = (int)(manualh * target);
		}
		if (uiroot.manualHeight != manualh) 
		{
			uiroot.manualHeight = manualh;
		}
	}
}
