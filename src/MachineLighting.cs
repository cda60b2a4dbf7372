/*
 * Drives a light display of fourteen paired lamps, seven per side. Each lamp has a lit renderer
 * and an Off renderer, and every write here sets the two to opposite states. Start darkens
 * everything, and setAllLights and setSideOn switch whole groups at once. The coroutine
 * flashMachineLightsForGame cycles through six timed patterns while machineIsOn is true.
 * setmachineIsOn sets that flag along with the components' enabled state, and setLightColors tints
 * the materials of the first left pair.
 */
using UnityEngine;
using System.Collections;
	
/// <summary>
/// Holds 28 renderer references that need to be assigned in the inspector. Every method except
/// setLightColors reaches all 28 of them. A missing one throws at its first use, which leaves the
/// lamps written after it unchanged.
/// </summary>
[System.Serializable]
	public class MachineLighting : MonoBehaviour {
	
		public float Ctr = new float();
		/// <summary>
		/// Loop condition of flashMachineLightsForGame. It is read once per pass of that
		/// coroutine's outer loop, so clearing it lets the current pass finish first.
		/// </summary>
		public bool machineIsOn = new bool();
		/// <summary>
		/// Lit renderers: five per side plus two top ones per side. Together they form the
		/// 14-position chain the chase patterns walk: Left1 to Left5, LeftTop1, LeftTop2,
		/// RightTop2, RightTop1, then Right5 down to Right1.
		/// </summary>
		public Renderer starLeft1 = null;
		public Renderer starLeft2 = null;
		public Renderer starLeft3 = null;
		public Renderer starLeft4 = null;
		public Renderer starLeft5 = null;
		public Renderer starLeftTop1 = null;
		public Renderer starLeftTop2 = null;
		public Renderer starRight1 = null;
		public Renderer starRight2 = null;
		public Renderer starRight3 = null;
		public Renderer starRight4 = null;
		public Renderer starRight5 = null;
		public Renderer starRightTop1 = null;
		public Renderer starRightTop2 = null;
		/// <summary>
		/// Unlit counterparts, one per lit renderer. Each write in this class sets a counterpart to
		/// the inverse of its lit renderer, so exactly one of each pair shows.
		/// </summary>
		public Renderer starLeft1Off = null;
		public Renderer starLeft2Off = null;
		public Renderer starLeft3Off = null;
		public Renderer starLeft4Off = null;
		public Renderer starLeft5Off = null;
		public Renderer starLeftTop1Off = null;
		public Renderer starLeftTop2Off = null;
		public Renderer starRight1Off = null;
		public Renderer starRight2Off = null;
		public Renderer starRight3Off = null;
		public Renderer starRight4Off = null;
		public Renderer starRight5Off = null;
		public Renderer starRightTop1Off = null;
		public Renderer starRightTop2Off = null;
		/// <summary>
		/// Fixed renderer states. lightOff is false because new bool() yields the default value,
		/// and lightOn is true. Neither is reassigned. Inside setAllLights, the parameter of the
		/// same name hides the lightOn field.
		/// </summary>
		private bool lightOff = new bool();
		private bool lightOn = true;
	
		/// <summary>
		/// Starts with every lamp dark: all lit renderers hidden and all Off renderers shown. The
		/// flash coroutine is not started here.
		/// </summary>
		public virtual void Start () {
			setAllLights(lightOff);
		}
		
		/// <summary>
		/// Puts all fourteen pairs into one state: true shows every lit renderer and hides every
		/// Off one, and false does the reverse. The coroutine calls it with lightOff to clear the
		/// board before steps that light only a few lamps.
		/// </summary>
		public virtual void  setAllLights ( bool lightOn  )  {
			starLeft1.renderer.enabled = lightOn;
			starRight1.renderer.enabled = lightOn;
			starLeft2.renderer.enabled = lightOn;
			starRight2.renderer.enabled = lightOn;
			starLeft3.renderer.enabled = lightOn;
			starRight3.renderer.enabled = lightOn;
			starLeft4.renderer.enabled = lightOn;
			starRight4.renderer.enabled = lightOn;
			starLeft5.renderer.enabled = lightOn;
			starRight5.renderer.enabled = lightOn;
			starLeftTop1.renderer.enabled = lightOn;
			starLeftTop2.renderer.enabled = lightOn;
			starRightTop1.renderer.enabled = lightOn;
			starRightTop2.renderer.enabled = lightOn;
			starLeft1Off.renderer.enabled = !lightOn;
			starRight1Off.renderer.enabled = !lightOn;
			starLeft2Off.renderer.enabled = !lightOn;
			starRight2Off.renderer.enabled = !lightOn;
			starLeft3Off.renderer.enabled = !lightOn;
			starRight3Off.renderer.enabled = !lightOn;
			starLeft4Off.renderer.enabled = !lightOn;
			starRight4Off.renderer.enabled = !lightOn;
			starLeft5Off.renderer.enabled = !lightOn;
			starRight5Off.renderer.enabled = !lightOn;
			starLeftTop1Off.renderer.enabled = !lightOn;
			starLeftTop2Off.renderer.enabled = !lightOn;
			starRightTop1Off.renderer.enabled = !lightOn;
			starRightTop2Off.renderer.enabled = !lightOn;
		}
		
		/// <summary>
		/// Lights one whole side and darkens the other, top lamps included. Only the exact,
		/// case-sensitive string "right" lights the right side. Any other value, including null or
		/// "Right", takes the else branch and lights the left side.
		/// </summary>
		public virtual void  setSideOn ( string sideToAffect  )  {
			if ( sideToAffect == "right" )
			{
				starLeft1.renderer.enabled = lightOff;
				starRight1.renderer.enabled = lightOn;
				starLeft2.renderer.enabled = lightOff;
				starRight2.renderer.enabled = lightOn;
				starLeft3.renderer.enabled = lightOff;
				starRight3.renderer.enabled = lightOn;
				starLeft4.renderer.enabled = lightOff;
				starRight4.renderer.enabled = lightOn;
				starLeft5.renderer.enabled = lightOff;
				starRight5.renderer.enabled = lightOn;
				starLeftTop1.renderer.enabled = lightOff;
				starLeftTop2.renderer.enabled = lightOff;
				starRightTop1.renderer.enabled = lightOn;
				starRightTop2.renderer.enabled = lightOn;
				starLeft1Off.renderer.enabled = !lightOff;
				starRight1Off.renderer.enabled = !lightOn;
				starLeft2Off.renderer.enabled = !lightOff;
				starRight2Off.renderer.enabled = !lightOn;
				starLeft3Off.renderer.enabled = !lightOff;
				starRight3Off.renderer.enabled = !lightOn;
				starLeft4Off.renderer.enabled = !lightOff;
				starRight4Off.renderer.enabled = !lightOn;
				starLeft5Off.renderer.enabled = !lightOff;
				starRight5Off.renderer.enabled = !lightOn;
				starLeftTop1Off.renderer.enabled = !lightOff;
				starLeftTop2Off.renderer.enabled = !lightOff;
				starRightTop1Off.renderer.enabled = !lightOn;
				starRightTop2Off.renderer.enabled = !lightOn;
			}
			else
			{
				starLeft1.renderer.enabled = lightOn;
				starRight1.renderer.enabled = lightOff;
				starLeft2.renderer.enabled = lightOn;
				starRight2.renderer.enabled = lightOff;
				starLeft3.renderer.enabled = lightOn;
				starRight3.renderer.enabled = lightOff;
				starLeft4.renderer.enabled = lightOn;
				starRight4.renderer.enabled = lightOff;
				starLeft5.renderer.enabled = lightOn;
				starRight5.renderer.enabled = lightOff;
				starLeftTop1.renderer.enabled = lightOn;
				starLeftTop2.renderer.enabled = lightOn;
				starRightTop1.renderer.enabled = lightOff;
				starRightTop2.renderer.enabled = lightOff;
				starLeft1Off.renderer.enabled = !lightOn;
				starRight1Off.renderer.enabled = !lightOff;
				starLeft2Off.renderer.enabled = !lightOn;
				starRight2Off.renderer.enabled = !lightOff;
				starLeft3Off.renderer.enabled = !lightOn;
				starRight3Off.renderer.enabled = !lightOff;
				starLeft4Off.renderer.enabled = !lightOn;
				starRight4Off.renderer.enabled = !lightOff;
				starLeft5Off.renderer.enabled = !lightOn;
				starRight5Off.renderer.enabled = !lightOff;
				starLeftTop1Off.renderer.enabled = !lightOn;
				starLeftTop2Off.renderer.enabled = !lightOn;
				starRightTop1Off.renderer.enabled = !lightOff;
				starRightTop2Off.renderer.enabled = !lightOff;
			}
		}
		
		/// <summary>
		/// Runs six patterns in order, tracked by curLightSet: a paired climb, a one-lamp bounce
		/// around the chain, accelerating blinks of everything, a paired fill, a ring that fills
		/// then empties, and alternating sides. The set blocks are separate ifs, not else-ifs. When
		/// a block advances curLightSet, the next block runs in the same pass of the while loop. A
		/// pass ends after the first block that leaves the set unchanged, or after set 6 wraps back
		/// to 1, and only then is machineIsOn checked again.
		/// </summary>
		public virtual IEnumerator  flashMachineLightsForGame (){
			// curLightStep is the position within the current pattern, curLightCtr counts its
			// completed runs, and tempLightStatus is the state set 5 writes. All of these are
			// locals, so each new enumerator begins fresh at set 1.
			float curLightStep = new float();
			var curLightCtr = new int();
			var curLightSet = 1;
			var tempLightStatus = new bool();
			while ( machineIsOn == true ) {
				if ( curLightSet == 1 )
				{
					// Set 1 climbs both sides together at 0.2 seconds per step. Step 1 clears the
					// board and lights Left1 and Right1, and each later step moves the lit pair
					// one position up, ending at Top2. The step wraps from 7 back to 1.
					curLightStep += 1;
					if ( curLightStep <= 7 )
					{
					}
					else
					{
						curLightStep = 1;
					}
					// Step 1 begins every climb from a cleared board, so nothing the previous
					// climb left lit survives.
					if ( curLightStep == 1 )
					{
						setAllLights(lightOff);
						starLeftTop2.renderer.enabled = lightOff;
						starLeft1.renderer.enabled = lightOn;
						starRightTop2.renderer.enabled = lightOff;
						starRight1.renderer.enabled = lightOn;
						starLeftTop2Off.renderer.enabled = !lightOff;
						starLeft1Off.renderer.enabled = !lightOn;
						starRightTop2Off.renderer.enabled = !lightOff;
						starRight1Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 2 )
					{
						starLeft1.renderer.enabled = lightOff;
						starLeft2.renderer.enabled = lightOn;
						starRight1.renderer.enabled = lightOff;
						starRight2.renderer.enabled = lightOn;
						starLeft1Off.renderer.enabled = !lightOff;
						starLeft2Off.renderer.enabled = !lightOn;
						starRight1Off.renderer.enabled = !lightOff;
						starRight2Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 3 )
					{
						starLeft2.renderer.enabled = lightOff;
						starLeft3.renderer.enabled = lightOn;
						starRight2.renderer.enabled = lightOff;
						starRight3.renderer.enabled = lightOn;
						starLeft2Off.renderer.enabled = !lightOff;
						starLeft3Off.renderer.enabled = !lightOn;
						starRight2Off.renderer.enabled = !lightOff;
						starRight3Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 4 )
					{
						starLeft3.renderer.enabled = lightOff;
						starLeft4.renderer.enabled = lightOn;
						starRight3.renderer.enabled = lightOff;
						starRight4.renderer.enabled = lightOn;
						starLeft3Off.renderer.enabled = !lightOff;
						starLeft4Off.renderer.enabled = !lightOn;
						starRight3Off.renderer.enabled = !lightOff;
						starRight4Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 5 )
					{
						starLeft4.renderer.enabled = lightOff;
						starLeft5.renderer.enabled = lightOn;
						starRight4.renderer.enabled = lightOff;
						starRight5.renderer.enabled = lightOn;
						starLeft4Off.renderer.enabled = !lightOff;
						starLeft5Off.renderer.enabled = !lightOn;
						starRight4Off.renderer.enabled = !lightOff;
						starRight5Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 6 )
					{
						starLeft5.renderer.enabled = lightOff;
						starLeftTop1.renderer.enabled = lightOn;
						starRight5.renderer.enabled = lightOff;
						starRightTop1.renderer.enabled = lightOn;
						starLeft5Off.renderer.enabled = !lightOff;
						starLeftTop1Off.renderer.enabled = !lightOn;
						starRight5Off.renderer.enabled = !lightOff;
						starRightTop1Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 7 )
					{
						starLeftTop1.renderer.enabled = lightOff;
						starLeftTop2.renderer.enabled = lightOn;
						starRightTop1.renderer.enabled = lightOff;
						starRightTop2.renderer.enabled = lightOn;
						starLeftTop1Off.renderer.enabled = !lightOff;
						starLeftTop2Off.renderer.enabled = !lightOn;
						starRightTop1Off.renderer.enabled = !lightOff;
						starRightTop2Off.renderer.enabled = !lightOn;
						// Counts finished climbs. The first arrival at step 7 makes the count 1
						// and the climb repeats. The second makes it 2 and switches to set 2 with
						// step and count zeroed, after 14 steps or 2.8 seconds. The 0.2 second
						// wait below still runs first, and set 2's block then starts in the same
						// pass.
						curLightCtr++;
						if ( curLightCtr >= 2 )
						{
							curLightSet = 2;
							curLightStep = 0;
							curLightCtr = 0;
						}
					}
					yield return new WaitForSeconds(0.2f);
				}
				// Set 2 sends one lit lamp along the 14-position chain from Left1 to Right1 and
				// back, at 0.1 seconds per step. The counter doubles as the direction. While it is
				// below 2, the step rises and wraps after 14. Once it reaches 2, the step falls
				// and is floored at 1.
				if ( curLightSet == 2 )
				{
					if ( curLightCtr < 2 )
					{
						curLightStep += 1;
						if ( curLightStep <= 14 )
						{
						}
						else
						{
							curLightStep = 1;
						}
					}
					else
					{
						// The falling direction is floored at 1, so the step never leaves the
						// range the branches below handle.
						curLightStep -= 1;
						if ( curLightStep >= 1 )
						{
						}
						else
						{
							curLightStep = 1;
						}
					}
					// Step 1 is reached twice. Going out, it raises the count to 1. Coming back,
					// after step 14 raised the count to 2, it raises the count to 3 and moves on
					// to set 3. Left1 then shows for the 0.1 second wait until set 3 clears the
					// board. That makes 14 steps forward plus 13 back, 27 steps in all.
					if ( curLightStep == 1 )
					{
						setAllLights(lightOff);
						curLightCtr++;
						if ( curLightCtr >= 2 )
						{
							curLightSet = 3;
							curLightStep = 0;
							curLightCtr = 0;
						}
						starLeft1.renderer.enabled = lightOn;
						starLeft1Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 2 )
					{
						// Each step lights its own position and darkens both neighbours, so the
						// same branch is correct whether the lamp arrives from below or, after the
						// turn, from above.
						starLeft1.renderer.enabled = lightOff;
						starLeft2.renderer.enabled = lightOn;
						starLeft3.renderer.enabled = lightOff;
						starLeft1Off.renderer.enabled = !lightOff;
						starLeft2Off.renderer.enabled = !lightOn;
						starLeft3Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 3 )
					{
						starLeft2.renderer.enabled = lightOff;
						starLeft3.renderer.enabled = lightOn;
						starLeft4.renderer.enabled = lightOff;
						starLeft2Off.renderer.enabled = !lightOff;
						starLeft3Off.renderer.enabled = !lightOn;
						starLeft4Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 4 )
					{
						starLeft3.renderer.enabled = lightOff;
						starLeft4.renderer.enabled = lightOn;
						starLeft5.renderer.enabled = lightOff;
						starLeft3Off.renderer.enabled = !lightOff;
						starLeft4Off.renderer.enabled = !lightOn;
						starLeft5Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 5 )
					{
						starLeft4.renderer.enabled = lightOff;
						starLeft5.renderer.enabled = lightOn;
						starLeftTop1.renderer.enabled = lightOff;
						starLeft4Off.renderer.enabled = !lightOff;
						starLeft5Off.renderer.enabled = !lightOn;
						starLeftTop1Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 6 )
					{
						starLeft5.renderer.enabled = lightOff;
						starLeftTop1.renderer.enabled = lightOn;
						starLeftTop2.renderer.enabled = lightOff;
						starLeft5Off.renderer.enabled = !lightOff;
						starLeftTop1Off.renderer.enabled = !lightOn;
						starLeftTop2Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 7 )
					{
						starLeftTop1.renderer.enabled = lightOff;
						starLeftTop2.renderer.enabled = lightOn;
						starRightTop2.renderer.enabled = lightOff;
						starLeftTop1Off.renderer.enabled = !lightOff;
						starLeftTop2Off.renderer.enabled = !lightOn;
						starRightTop2Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 8 )
					{
						starLeftTop2.renderer.enabled = lightOff;
						starRightTop2.renderer.enabled = lightOn;
						starRightTop1.renderer.enabled = lightOff;
						starLeftTop2Off.renderer.enabled = !lightOff;
						starRightTop2Off.renderer.enabled = !lightOn;
						starRightTop1Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 9 )
					{
						starRightTop2.renderer.enabled = lightOff;
						starRightTop1.renderer.enabled = lightOn;
						starRight5.renderer.enabled = lightOff;
						starRightTop2Off.renderer.enabled = !lightOff;
						starRightTop1Off.renderer.enabled = !lightOn;
						starRight5Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 10 )
					{
						starRightTop1.renderer.enabled = lightOff;
						starRight5.renderer.enabled = lightOn;
						starRight4.renderer.enabled = lightOff;
						starRightTop1Off.renderer.enabled = !lightOff;
						starRight5Off.renderer.enabled = !lightOn;
						starRight4Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 11 )
					{
						starRight5.renderer.enabled = lightOff;
						starRight4.renderer.enabled = lightOn;
						starRight3.renderer.enabled = lightOff;
						starRight5Off.renderer.enabled = !lightOff;
						starRight4Off.renderer.enabled = !lightOn;
						starRight3Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 12 )
					{
						starRight4.renderer.enabled = lightOff;
						starRight3.renderer.enabled = lightOn;
						starRight2.renderer.enabled = lightOff;
						starRight4Off.renderer.enabled = !lightOff;
						starRight3Off.renderer.enabled = !lightOn;
						starRight2Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 13 )
					{
						starRight3.renderer.enabled = lightOff;
						starRight2.renderer.enabled = lightOn;
						starRight1.renderer.enabled = lightOff;
						starRight3Off.renderer.enabled = !lightOff;
						starRight2Off.renderer.enabled = !lightOn;
						starRight1Off.renderer.enabled = !lightOff;
					}
					else if ( curLightStep == 14 )
					{
						starRight2.renderer.enabled = lightOff;
						starRight1.renderer.enabled = lightOn;
						starRight2Off.renderer.enabled = !lightOff;
						starRight1Off.renderer.enabled = !lightOn;
						// Reaching the end of the chain raises the count to 2, which turns the
						// next step around to 13.
						curLightCtr++;
					}
					yield return new WaitForSeconds(0.1f);
				}
				// Set 3 blinks everything off and on with shrinking intervals: one cycle at 0.5
				// seconds, two each at 0.4, 0.3 and 0.2, and three at 0.1. A last 0.1 second off
				// follows, then an on held for 3 seconds, about 8.3 seconds in total. It runs to
				// the end in one visit and hands over to set 4 with the board dark. Set 2 already
				// zeroed curLightCtr.
				if ( curLightSet == 3 )
				{
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.5f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.5f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.4f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.4f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.4f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.4f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.3f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.3f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.3f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.3f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.2f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.2f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.2f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.2f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.1f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.1f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.1f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.1f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.1f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(0.1f);
					setAllLights(lightOff);
					yield return new WaitForSeconds(0.1f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(3.0f);
					curLightSet = 4;
					curLightStep = 0;
					setAllLights(lightOff);
				}
				// Set 4 fills both sides together. Step 1 clears the board and lights the bottom
				// pair, and each later step adds the next pair without darkening earlier ones, so
				// every lamp is lit by step 7. As in set 1, two full fills move on to set 5.
				if ( curLightSet == 4 )
				{
					curLightStep += 1;
					if ( curLightStep <= 7 )
					{
					}
					else
					{
						curLightStep = 1;
					}
					if ( curLightStep == 1 )
					{
						setAllLights(lightOff);
						starLeft1.renderer.enabled = lightOn;
						starRight1.renderer.enabled = lightOn;
						starLeft1Off.renderer.enabled = !lightOn;
						starRight1Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 2 )
					{
						starLeft2.renderer.enabled = lightOn;
						starRight2.renderer.enabled = lightOn;
						starLeft2Off.renderer.enabled = !lightOn;
						starRight2Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 3 )
					{
						starLeft3.renderer.enabled = lightOn;
						starRight3.renderer.enabled = lightOn;
						starLeft3Off.renderer.enabled = !lightOn;
						starRight3Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 4 )
					{
						starLeft4.renderer.enabled = lightOn;
						starRight4.renderer.enabled = lightOn;
						starLeft4Off.renderer.enabled = !lightOn;
						starRight4Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 5 )
					{
						starLeft5.renderer.enabled = lightOn;
						starRight5.renderer.enabled = lightOn;
						starLeft5Off.renderer.enabled = !lightOn;
						starRight5Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 6 )
					{
						starLeftTop1.renderer.enabled = lightOn;
						starRightTop1.renderer.enabled = lightOn;
						starLeftTop1Off.renderer.enabled = !lightOn;
						starRightTop1Off.renderer.enabled = !lightOn;
					}
					else if ( curLightStep == 7 )
					{
						starLeftTop2.renderer.enabled = lightOn;
						starRightTop2.renderer.enabled = lightOn;
						starLeftTop2Off.renderer.enabled = !lightOn;
						starRightTop2Off.renderer.enabled = !lightOn;
						curLightCtr++;
						if ( curLightCtr >= 2 )
						{
							curLightSet = 5;
							curLightStep = 0;
							curLightCtr = 0;
						}
					}
					yield return new WaitForSeconds(0.2f);
				}
				// Set 5 fills the 14-position chain one lamp at a time from Left1 to Right1, then
				// empties it in reverse. tempLightStatus is the value each step writes. It is set
				// to lit on every rising step, and step 14 switches it to dark. It stays dark
				// through the falling steps because they never reset it.
				if ( curLightSet == 5 )
				{
					if ( curLightCtr < 2 )
					{
						curLightStep += 1;
						tempLightStatus = lightOn;
						if ( curLightStep <= 14 )
						{
						}
						else
						{
							curLightStep = 1;
						}
					}
					else
					{
						curLightStep -= 1;
						if ( curLightStep >= 1 )
						{
						}
						else
						{
							curLightStep = 1;
						}
					}
					if ( curLightStep == 1 )
					{
						setAllLights(lightOff);
						curLightCtr++;
						if ( curLightCtr >= 2 )
						{
							curLightSet = 6;
							curLightStep = 0;
							curLightCtr = 0;
						}
						// On the first visit this lights Left1 and leaves the count at 1. On the
						// return visit the count reaches 3, the set moves to 6, and Left1 is
						// written dark, matching the board setAllLights just cleared.
						starLeft1.renderer.enabled = tempLightStatus;
						starLeft1Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 2 )
					{
						starLeft2.renderer.enabled = tempLightStatus;
						starLeft2Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 3 )
					{
						starLeft3.renderer.enabled = tempLightStatus;
						starLeft3Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 4 )
					{
						starLeft4.renderer.enabled = tempLightStatus;
						starLeft4Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 5 )
					{
						starLeft5.renderer.enabled = tempLightStatus;
						starLeft5Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 6 )
					{
						starLeftTop1.renderer.enabled = tempLightStatus;
						starLeftTop1Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 7 )
					{
						starLeftTop2.renderer.enabled = tempLightStatus;
						starLeftTop2Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 8 )
					{
						starRightTop2.renderer.enabled = tempLightStatus;
						starRightTop2Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 9 )
					{
						starRightTop1.renderer.enabled = tempLightStatus;
						starRightTop1Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 10 )
					{
						starRight5.renderer.enabled = tempLightStatus;
						starRight5Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 11 )
					{
						starRight4.renderer.enabled = tempLightStatus;
						starRight4Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 12 )
					{
						starRight3.renderer.enabled = tempLightStatus;
						starRight3Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 13 )
					{
						starRight2.renderer.enabled = tempLightStatus;
						starRight2Off.renderer.enabled = !tempLightStatus;
					}
					else if ( curLightStep == 14 )
					{
						// Right1 lights for 0.1 seconds, then goes dark before the shared 0.1
						// second wait, since it is also the first lamp to empty. The count is now
						// 2, so the next step is 13, where Right2 is written dark.
						starRight1.renderer.enabled = tempLightStatus;
						starRight1Off.renderer.enabled = !tempLightStatus;
						curLightCtr++;
						tempLightStatus = lightOff;
						yield return new WaitForSeconds(0.1f);
						starRight1.renderer.enabled = tempLightStatus;
						starRight1Off.renderer.enabled = !tempLightStatus;
					}
					yield return new WaitForSeconds(0.1f);
				}
				// Set 6 alternates sides, right first: four switches at 0.3 seconds, four at 0.2
				// and four at 0.4, then everything lights for 4 seconds. It returns to set 1
				// without touching curLightStep or curLightCtr. Set 5 zeroed both, so set 1 starts
				// at step 1 on the next pass, after machineIsOn is checked.
				if ( curLightSet == 6 )
				{
					setSideOn("right");
					yield return new WaitForSeconds(0.3f);
					setSideOn("left");
					yield return new WaitForSeconds(0.3f);
					setSideOn("right");
					yield return new WaitForSeconds(0.3f);
					setSideOn("left");
					yield return new WaitForSeconds(0.3f);
					setSideOn("right");
					yield return new WaitForSeconds(0.2f);
					setSideOn("left");
					yield return new WaitForSeconds(0.2f);
					setSideOn("right");
					yield return new WaitForSeconds(0.2f);
					setSideOn("left");
					yield return new WaitForSeconds(0.2f);
					setSideOn("right");
					yield return new WaitForSeconds(0.4f);
					setSideOn("left");
					yield return new WaitForSeconds(0.4f);
					setSideOn("right");
					yield return new WaitForSeconds(0.4f);
					setSideOn("left");
					yield return new WaitForSeconds(0.4f);
					setAllLights(lightOn);
					yield return new WaitForSeconds(4.0f);
					curLightSet = 1;
				}
			}
		}
		
		/// <summary>
		/// Writes enabled directly on each referenced component rather than through its renderer
		/// property. Lit ones get isOn and Off ones get the inverse, and then the flag is stored.
		/// Passing false ends flashMachineLightsForGame at its next loop check, not at once.
		/// Passing true does not start the coroutine.
		/// </summary>
		public virtual void setmachineIsOn (bool isOn){
			starLeft1.enabled = isOn;
			starRight1.enabled = isOn;
			starLeft2.enabled = isOn;
			starRight2.enabled = isOn;
			starLeft3.enabled = isOn;
			starRight3.enabled = isOn;
			starLeft4.enabled = isOn;
			starRight4.enabled = isOn;
			starLeft5.enabled = isOn;
			starRight5.enabled = isOn;
			starLeftTop1.enabled = isOn;
			starLeftTop2.enabled = isOn;
			starRightTop1.enabled = isOn;
			starRightTop2.enabled = isOn;
			starLeft1Off.enabled = !isOn;
			starRight1Off.enabled = !isOn;
			starLeft2Off.enabled = !isOn;
			starRight2Off.enabled = !isOn;
			starLeft3Off.enabled = !isOn;
			starRight3Off.enabled = !isOn;
			starLeft4Off.enabled = !isOn;
			starRight4Off.enabled = !isOn;
			starLeft5Off.enabled = !isOn;
			starRight5Off.enabled = !isOn;
			starLeftTop1Off.enabled = !isOn;
			starLeftTop2Off.enabled = !isOn;
			starRightTop1Off.enabled = !isOn;
			starRightTop2Off.enabled = !isOn;
			machineIsOn = isOn;
		}
		
		/// <summary>
		/// Colors only the Left1 pair: off goes to starLeft1Off's material and on goes to
		/// starLeft1's. It writes sharedMaterial rather than a per-renderer copy, so every renderer
		/// using either material takes the color too.
		/// </summary>
		public virtual void setLightColors (Color off, Color on){
			starLeft1Off.sharedMaterial.color = off;
			starLeft1.sharedMaterial.color = on;
		}
	}
