/*
 * Blinks a front panel GUITexture between an unlit and an all-lit texture in a repeating pattern.
 * The pattern continues as long as frontPanelIsOn stays true, which is checked once per wait.
 */
using UnityEngine;

[System.Serializable]
public class FrontPanelLighting : MonoBehaviour
{

	public GUITexture panelGUITexture;

	public Texture Unlit;

	public Texture AllLit;

	public float Ctr;

	public bool frontPanelIsOn;

	public virtual void  Start()
	{
	}

	public virtual System.Collections.IEnumerator flashScoreboardNormal()
	{
		bool blink = false;
		int waitTotalSeconds = 0;
		float noOfBlinks = 0;
		float totalTimeWaited = 0;
		float curLightStep = 0;
		float waitTime = default(float);
		// Exits at once if frontPanelIsOn is false when the coroutine starts, so call
		// setFrontPanelIsOn(true) first.
		while (frontPanelIsOn)
		{
			// Zero targets force the first pass into step 1: ten switches 0.3 s apart over about 3
			// s. Step 2 then clears blink, holds the panel all lit for 3 s and resets the step so
			// the cycle restarts.
			if (! (totalTimeWaited < waitTotalSeconds)) 
			{
				curLightStep = curLightStep + 1;
				if (curLightStep == 1)
				{
					waitTotalSeconds = 3;
					noOfBlinks = 10;
					totalTimeWaited = 0;
				}
				else if (curLightStep == 2)
				{
					waitTotalSeconds = 3;
					noOfBlinks = 1;
					blink = false;
					curLightStep = 0;
					totalTimeWaited = 0;
				}

				waitTime = waitTotalSeconds / noOfBlinks;
			}
			
			if (blink) setPointMaterial(Unlit);
			if (! blink) setPointMaterial(AllLit);
			blink = ! blink;
			totalTimeWaited = totalTimeWaited + waitTime;
			yield return new WaitForSeconds(waitTime);            
		}
	}

	public virtual void  setFrontPanelIsOn( bool isOn  )
	{
		frontPanelIsOn = isOn;
	}

	public virtual void  setPointMaterial( Texture newMaterial  )
	{
		panelGUITexture.texture = newMaterial;
	}

	public virtual void  Main()
	{
	}

}
