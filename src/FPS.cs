/*
 * Shows an averaged frame rate on the attached GUIText, refreshed every updateInterval seconds.
 * Start disables the component if there is no GUIText.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class FPS : MonoBehaviour
{

	public float updateInterval = 0.5f;

	private float accum;

	private int frames;

	private float timeleft;

	public virtual void  Start()
	{
		if (!guiText)
		{
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}

		timeleft = updateInterval;
	}

	public virtual void  Update()
	{
		timeleft = timeleft - Time.deltaTime;
		// Adds the instantaneous rate scaled by timeScale. For example, 30 frames of 1/60 s at
		// timeScale 1 each add 60, which averages to 60.00.
		accum = accum + Time.timeScale / Time.deltaTime;
		++frames;
		if (! (timeleft > 0)) 
		{
			guiText.text = RuntimeServices.op_Addition(string.Empty, (accum / frames).ToString("f2"));
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual void  Main()
	{
	}
}
