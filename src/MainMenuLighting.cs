using System;
using UnityEngine;

[System.Serializable]
public class MainMenuLighting : MonoBehaviour
{
	
	public GUITexture panelGUITexture;
	public GUITexture panelFreeGUITexture;
	public Texture FreeUnlit;
	public Texture FreeLit;
	public float Ctr = 0;
	public bool frontPanelIsOn = false;

	public virtual void Start()
	{
	}

	//func for flashing the free tim lights
	public virtual System.Collections.IEnumerator flashMainMenu()
	{
		bool blink = false;
		int waitTotalSeconds = 0;
		float noOfBlinks = 0;
		float totalTimeWaited = 0;
		float curLightStep = 0;
		float waitTime = default(float);
		// Checked once per wait, so clearing frontPanelIsOn stops the loop only after the current
		// wait ends.
		while(frontPanelIsOn)
		{
			//Slow Blink On And Off
			if(totalTimeWaited >= waitTotalSeconds)
			{
				curLightStep += 1;
				if(curLightStep == 1)
				{
					// Integer Range excludes the max, so this phase lasts 3 to 5 seconds with 5 to
					// 9 blinks, e.g. 4 / 8 gives 0.5 second toggles.
					waitTotalSeconds = UnityEngine.Random.Range(3,6);
					noOfBlinks = UnityEngine.Random.Range(5,10);
					totalTimeWaited = 0;
				}
				else if(curLightStep == 2)//2nd step is the double TIM - TIM - TIM short blinks.
				{
					// One 3 second step, then curLightStep goes back to 0 so the next phase is a
					// random one again.
					waitTotalSeconds = 3;
					noOfBlinks = 1;
					blink = false;
					curLightStep = 0;
					totalTimeWaited = 0;
				}
				waitTime = waitTotalSeconds/noOfBlinks;
			}
			if(blink)
			{
				setPointMaterial(false);            
			}
			if(!blink)
			{
				setPointMaterial(true);
			}
			// Lit and unlit alternate on every step.
			blink = !blink;
			totalTimeWaited += waitTime;
			yield return new WaitForSeconds(waitTime);
		}
	}

	//basic settings functions to turn the lights on and off
	public virtual void setFrontPanelIsOn(bool isOn)
	{
		this.frontPanelIsOn = isOn;
	}

	public virtual void setPointMaterial(bool isLit)
	{
		if(isLit)
		{
			// The lit and unlit looks come from hiding or showing panelGUITexture, not only from
			// the texture swap.
			panelGUITexture.enabled = false;
			panelFreeGUITexture.texture = FreeLit;
		}
		else
		{
			panelGUITexture.enabled = true;
			panelFreeGUITexture.texture = FreeUnlit;
		}
	}
}
