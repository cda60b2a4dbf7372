using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AnimationScript : MonoBehaviour
{   //spins the progress wheel (GameController.progressWheel) while something loads

	public Vector3 rotationStep = new Vector3(0, 0, -12); // degrees turned each step: 30 steps a second give one turn a second
	public float stepTime = 1f / 30;
	private int runCtr; // numbers the runs: a new start or stopAnimation moves it on, which ends the running loop (so a second start does not double the speed)

	// The caller shows the wheel's renderer and starts this; the wheel turns until stopAnimation is called.
	public virtual IEnumerator runAnimation()
	{
		runCtr++;
		int thisRun = runCtr;
		while (thisRun == runCtr)
		{
			transform.Rotate(rotationStep);
			yield return new WaitForSeconds(stepTime);
		}
	}

	// The running loop ends at its next step; hiding the wheel is left to the caller.
	public virtual void stopAnimation()
	{
		runCtr++;
	}
}
