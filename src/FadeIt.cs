/*
 * Fades the alpha of whichever target the object carries: a GUITexture, a GUIText's font material
 * or a Renderer's material. Start detects the kind and records its starting alpha as the fade-in
 * target. startFade arms a fade; Update then waits out the initial delay and calls the matching
 * fade routine each frame until that routine marks the fade completed. restoreAlpha and setAlpha
 * write alpha directly to the target chosen by the fade type.
 */
using UnityEngine;

[System.Serializable]
public class FadeIt : MonoBehaviour
{
	public float fadeDuration = 2;

	public float initialDelay;

	private float timeLeft = 0.5f;

	private float totalAlphaStepsForFade = 100;

	private float fadeTimeStep;

	/// <summary>
	/// Starts true so that Update does nothing until startFade is called.
	/// </summary>
	private bool fadeCompleted = true;

	private bool fadeOut = true;

	private float holdInitialDelay;

	private float maxAlpha;

	private string theFadeType;

	public virtual void  Start()
	{
		holdInitialDelay = initialDelay;
		// The checks run in the order GUITexture, GUIText, Renderer, and the first one present
		// wins.
		if (guiTexture)
		{
			theFadeType = "GUITexture";
			maxAlpha = guiTexture.color.a;
			return;
		}
		
		if (guiText)
		{
			theFadeType = "GUIText";
			maxAlpha = guiText.font.material.color.a;
			return;
		}
		
		if (renderer)
		{
			theFadeType = "Renderer";
			maxAlpha = renderer.material.color.a;
		}
	}

	public virtual void  startFade( bool fadeOutImage , string fadeType  )
	{
		// Restores the delay used up by any previous fade, so each fade waits the full initial
		// delay. fadeType must be one of the three names set in Start; any other string leaves the
		// fade uncompleted with no routine to run.
		initialDelay = holdInitialDelay;
		timeLeft = fadeDuration;
		fadeOut = fadeOutImage;
		fadeCompleted = false;
		fadeTimeStep = fadeDuration / totalAlphaStepsForFade;
		theFadeType = fadeType;
	}

	public virtual void  Update()
	{
		if (fadeCompleted) return;
		// The delay counts down in frame time before any alpha changes.
		if (! (initialDelay <= 0))
		{
			initialDelay = initialDelay - Time.deltaTime;
			return;
		}
		
		if (theFadeType == "GUITexture")
		{
			fadeTexture();
			return;
		}
		
		if (theFadeType == "GUIText")
		{
			fadeText();
			return;
		}

		if (theFadeType == "Renderer")
		{
			fadeRenderer();
		}
	}

	public virtual void  fadeRenderer()
	{
		float newAlpha = 0;
		// Fade-out maps remaining time to alpha. With fadeDuration 2, after 0.5 s timeLeft is 1.5
		// and alpha is 0.75. Below 0.01 alpha snaps to 0, and the next frame sees alpha at 0 and
		// completes.
		if (fadeOut)
		{
			if (! (renderer.material.color.a <= 0))
			{
				timeLeft = timeLeft - Time.deltaTime;
				newAlpha = timeLeft / fadeDuration;
				if (! (newAlpha >= 0.01f)) newAlpha = 0;
				Color col1 = renderer.material.color;
				col1.a = newAlpha;
				renderer.material.color = col1;}
			else
			{
				fadeCompleted = true;
			}
		}
		else if (! (renderer.material.color.a >= maxAlpha))
		{
			// Fade-in rises as 1 - timeLeft / fadeDuration and snaps to 1 above 0.99. It completes
			// once alpha reaches the alpha recorded in Start.
			timeLeft = timeLeft - Time.deltaTime;
			newAlpha = 1 - timeLeft / fadeDuration;
			if (! (newAlpha <= 0.99f)) newAlpha = 1;
			Color col2 = renderer.material.color;
			col2.a = newAlpha;
			renderer.material.color = col2;}
		else
		{
			fadeCompleted = true;
		}
	}

	/// <summary>
	/// Same timing and snapping as fadeRenderer, applied to the GUITexture colour.
	/// </summary>
	public virtual void  fadeTexture()
	{
		float newAlpha = 0;
		if (fadeOut)
		{
			if (! (guiTexture.color.a <= 0))
			{
				timeLeft = timeLeft - Time.deltaTime;
				newAlpha = timeLeft / fadeDuration;
				if (! (newAlpha >= 0.01f)) newAlpha = 0;
				Color col1 = guiTexture.color;
				col1.a = newAlpha;
				guiTexture.color = col1;}
			else
			{
				fadeCompleted = true;
			}
		}
		else if (! (guiTexture.color.a >= maxAlpha))
		{
			timeLeft = timeLeft - Time.deltaTime;
			newAlpha = 1 - timeLeft / fadeDuration;
			if (! (newAlpha <= 0.99f)) newAlpha = 1;
			Color col2 = guiTexture.color;
			col2.a = newAlpha;
			guiTexture.color = col2;}
		else
		{
			fadeCompleted = true;
		}
	}

	/// <summary>
	/// Same timing and snapping as fadeRenderer, applied to the colour of the GUIText font
	/// material.
	/// </summary>
	public virtual void  fadeText()
	{
		float newAlpha = 0;
		if (fadeOut)
		{
			if (! (guiText.font.material.color.a <= 0))
			{
				timeLeft = timeLeft - Time.deltaTime;
				newAlpha = timeLeft / fadeDuration;
				if (! (newAlpha >= 0.01f)) newAlpha = 0;
				Color col1 = guiText.font.material.color;
				col1.a = newAlpha;
				guiText.font.material.color = col1;}
			else
			{
				fadeCompleted = true;
			}
		}
		else if (! (guiText.font.material.color.a >= maxAlpha))
		{
			timeLeft = timeLeft - Time.deltaTime;
			newAlpha = 1 - timeLeft / fadeDuration;
			if (! (newAlpha <= 0.99f)) newAlpha = 1;
			Color col2 = guiText.font.material.color;
			col2.a = newAlpha;
			guiText.font.material.color = col2;}
		else
		{
			fadeCompleted = true;
		}
	}

	/// <summary>
	/// Sets alpha to a full 1, not to the recorded maxAlpha, on the target named by the current
	/// fade type.
	/// </summary>
	public virtual void  restoreAlpha()
	{
		if (theFadeType == "GUITexture")
		{
			Color col1 = guiTexture.color;
			col1.a = 1;
			guiTexture.color = col1;}
		else if (theFadeType == "GUIText")
		{
			Color col2 = guiText.font.material.color;
			col2.a = 1;
			guiText.font.material.color = col2;}
		else if (theFadeType == "Renderer")
		{
			Color col3 = renderer.material.color;
			col3.a = 1;
			renderer.material.color = col3;}
	}

	public virtual void  setAlpha( float alphaSetting  )
	{
		if (theFadeType == "GUITexture")
		{
			Color col1 = guiTexture.color;
			col1.a = alphaSetting;
			guiTexture.color = col1;}
		else if (theFadeType == "GUIText")
		{
			Color col2 = guiText.font.material.color;
			col2.a = alphaSetting;
			guiText.font.material.color = col2;}
		else if (theFadeType == "Renderer")
		{
			Color col3 = renderer.material.color;
			col3.a = alphaSetting;
			renderer.material.color = col3;}
	}

	public virtual System.Collections.IEnumerator waitForSeconds( float secsToWait  )
	{
		// Yielding this from another coroutine pauses that caller for secsToWait seconds.
		yield return new WaitForSeconds(secsToWait);        
	}

	public virtual void  Main()
	{
	}




}
