/*
 * Controls one basketball hoop: whether it shows lit, dark or hidden, its siren sprites, its
 * points or letter marker, whether a ball can score in it, how it moves, and its particle bursts.
 * Game-mode scripts call the public setup methods, and each one switches the hoop colliders
 * between solid and trigger, updates canScoreBasket and sets the marker texture offset in the same
 * step. Movement methods only store a target, a per-frame step and a flag, and Update does the
 * actual moving each frame. Horizontal moves go back and forth between two turn points, while
 * vertical moves stop once they reach the target. The ball and machine particle presets share one
 * emitter, which caches its last configuration, and coroutines switch emission on for short
 * bursts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HoopScript : MonoBehaviour 
{	public bool		hoopIsLitUp;

	private	float	holdColor;
	private Vector3 holdStartScale;

	public Vector3 	threePointBasketScale;
	/// <summary>
	/// This basket's number in the three-point shootout. setCurrentThreePointBasket and
	/// setupForThreePointShootout compare the requested number to it with exact float equality.
	/// </summary>
	public float 	threePointBasketNumber;
	/// <summary>
	/// Filled in Start by looking up the component named Score on scoreCtr and casting it.
	/// </summary>
	private Score	scoreScript;
	public	float	scoreAmt = 10; // points for made basket
	/// <summary>
	/// Copy of scoreAmt taken in Start. resetPointValue restores scoreAmt from it, so any value set
	/// by setPointValue or inBonus lasts only until the next reset.
	/// </summary>
	public	float	holdScoreAmt;

	/// <summary>
	/// The four siren sprites. setSirenImage and lightenHoop enable one of them and disable the
	/// rest, hideSiren disables all four, and flashSirenBombsAway toggles sirenLitScore by itself.
	/// </summary>
	public	Transform 	sirenUnlit;
	public 	Transform 	sirenNormal;
	public	Transform	sirenLit;
	public	Transform	sirenLitScore;

	/// <summary>
	/// Each lit part has a dark twin, and the set...Image methods enable exactly one of each pair.
	/// The hoop and hoopDark colliders always switch together, solid to let the ball score and
	/// trigger to let it pass.
	/// </summary>
	public 	Transform 	backboard;
	public 	Transform 	backboardDark;
	public 	Transform 	hoop;
	public 	Transform 	hoopDark;
	public 	Transform 	net;
	public 	Transform 	netDark;
	public 	Transform 	pointsMarker;
	public	Transform	scoreCtr;

	/// <summary>
	/// One emitter serves both the ball presets (setParticleEmitterForHoop) and the machine presets
	/// (setParticleEmitterForBackboard). Whichever preset ran last owns its settings.
	/// </summary>
	public 	ParticleEmitter		hoopParticleEmitter;
	public 	ParticleAnimator	hoopParticleAnimator;
	public 	ParticleRenderer 	hoopParticleRenderer; 
	/// <summary>
	/// A particle preset assigns one of these two materials and then chooses a cell in it by
	/// texture offset.
	/// </summary>
	public 	Material			materialNormal; 
	public 	Material			materialCutout; 

	// scoring or spellshot marker coords
	public Vector2	OnePt;
	/// <summary>
	/// Texture offsets for the marker, filled in Start. setPointMaterial and setLetterMaterial copy
	/// one of them into the marker material's mainTextureOffset.
	/// </summary>
	public Vector2	TwoPts;
	public Vector2	ThreePts;
	public Vector2	FourPts;
	public Vector2	SixPts;
	public Vector2	TenPts;
	public Vector2	letterC;
	public Vector2	letterO;
	public Vector2	letterW;
	public Vector2	letterD;
	public Vector2	letterG;
	public Vector2	letterA;
	public Vector2	letterB;
	public Vector2	letterT;
	public Vector2	letterP;
	public Vector2	letterI;
	public Vector2	Blank;
	
	public string 	bonusType;
	/// <summary>
	/// This basket's position in the rainbow bonus. setupForRainbowBonus lets only basket 1 score
	/// and maps numbers 2 to 5 to a colour name.
	/// </summary>
	public float 	hoopNumber;
	/// <summary>
	/// The last value passed to setLetterMaterial, kept even when it matches no letter cell.
	/// resetBasketForSpellShot treats the empty string as "no letter assigned".
	/// </summary>
	public string currentSpellShotLetter;
	public string currentRainbowColor;
	/// <summary>
	/// Cleared whenever a spell-shot letter or the rainbow bonus is set up. This class never sets
	/// it to true.
	/// </summary>
	public bool		basketWasMade;
	/// <summary>
	/// Kept in step with the hoop colliders: each method here that makes them solid sets this true,
	/// and each method that makes them triggers sets it false.
	/// </summary>
	public bool 	canScoreBasket = true;	
	
	// beam gameobject
	public LineRenderer	rainbowBeam;

	/// <summary>
	/// Cached in Start. Update and every movement method dereference it, so they depend on Start
	/// having run.
	/// </summary>
	public Transform	myTransform;

	private Vector3		holdBackboardScale;
	public Color 		rainbowDefaultColor;

	/// <summary>
	/// Flags polled by Update. The horizontal move goes back and forth until something clears it,
	/// while the vertical move clears itself on reaching endPosY.
	/// </summary>
	public bool	movingBasketHorizontal	= false;
	public bool	movingBasketVertical	= false;
	/// <summary>
	/// endPosY is the vertical target. startPosX and endPosX are the horizontal turn points.
	/// moveBasketForInBonus overwrites them with 0.45 and -0.45, and setBasketsForOldSchool
	/// restores them from the hold copies.
	/// </summary>
	public float startPosY;
	public float endPosY;
	public float startPosX;
	public float endPosX;
	/// <summary>
	/// Copies of the scene-set turn points taken in Start, before any bonus move overwrites them.
	/// </summary>
	public float holdStartPosX;
	public float holdEndPosX;
	/// <summary>
	/// Multiplier on the caller's speed. The per-frame step is moveSpeed * basketMoveSpeed, so a
	/// speed of 0.01 with the default 3 moves the basket 0.03 units per Update call.
	/// </summary>
	public float basketMoveSpeed = 3;
	/// <summary>
	/// Update reads only x from this. The movement setups copy the current y and z into it, and the
	/// glide back to start replaces all of it with startPosition.
	/// </summary>
	public Vector3 finishPosition;
	private Vector3 startingMovePosition;
	/// <summary>
	/// World position captured in Start. The setups, stopping a bonus move, and moving back into
	/// view all return to it.
	/// </summary>
	public Vector3 startPosition;
	/// <summary>
	/// Height used to hide a basket. Start sets it to 1.828, and moveBasketOutOfSight changes only
	/// y to reach it.
	/// </summary>
	public float	basketOutOfSightYPos;
	
	/// <summary>
	/// setBasketsForOldSchool stores the requested mode here and compares it to the two constants
	/// by exact equality: 2 starts the side-to-side move, 1 stops it, and any other value only
	/// resets the turn points and the step.
	/// </summary>
	private float	oldSchoolGameMode = 1;
	private float	OSGameModeNormal = 1;
	private float	OSGameModeDoublePoints = 2;

	public Color 	defaultNumberColor;
	
	/// <summary>
	/// Set when mode 1 is requested while the basket is moving. Update then heads for
	/// startPosition.x, and on arrival it clears this flag, runs setupForOldSchool and stops
	/// moving.
	/// </summary>
	private bool	movingBasketHorizontalBacktoStart = false;

	public Color 	normalNoColor;
	public Color 	flashNoColor;
	
	/// <summary>
	/// Signed step applied by Update. Each frame its sign is worked out again from holdMoveStep and
	/// the side the target is on.
	/// </summary>
	private	float   moveStep;

	/// <summary>
	/// The step as computed by the last movement setup. It stays 0 until one of them runs.
	/// </summary>
	private	float	holdMoveStep;

	// Prize types - on szbasketball too
	private int	totalPrizes = 45; // for game

	// Machines
	private int prizeMachineNormal;
	/// <summary>
	/// Prize ids compared with the ballType and machineType arguments. prizeMachineNormal has no
	/// initializer, so it is 0 and a machine type of 0 selects the normal machine.
	/// </summary>
	private int prizeBallNormal 			= 1;
	private int prizeChineseYoYo 			= 2;
	private int prizeRainbowBall 			= 3;
	private int prizeLCDNecklace 			= 4;
	private int prizeLCDRing 				= 5;
	private int prizeWhoopeeCushion 		= 6;
	private int prizeHandBuzzer 			= 7;
	private int prizeWoodYoYo 				= 8;
	private int prizeCowBall 				= 9;
	private int prizeMachineOnTheFarm 		= 10;
	private int prizeExtra10	 			= 11;
	private int prizeDisguise	 			= 12;
	private int prizeVampireTeeth	 		= 13;
	private int prizeBombBall	 			= 14;
	private int prizeCutFinger	 			= 15;
	private int prizeSpringEyes	 			= 16;
	private int prizeMP3Player	 			= 17;
	private int prizeJugglingBalls	 		= 18;
	private int prizeSmileyBall	 			= 19;
	private int prizeBlowout	 			= 20;
	private int prizeSpiritBall	 			= 21;
	private int prizeMachineGraveyard	 	= 22;
	private int prizeMagicCards	 			= 23;
	private int prizeClownNose	 			= 24;
	private int prizeTieDyeBall	 			= 25;
	private int prizePsychoSucker	 		= 26;
	private int prizeSquirtGun	 			= 27;
	private int prizeWaxLips	 			= 28;
	private int prizeMachineMummysTomb	 	= 29;
	private int prizeSandBall	 			= 30;
	private int prizeCandyBracelet	 		= 31;
	private int prizeHandClapper	 		= 32;
	private int prizeMoneyBall	 			= 33;
	private int prizeNoisemaker	 			= 34;
	private int prizeToyTrumpet	 			= 35;
	private int prizeBasketball	 			= 36;
	private int prizePeaceYoYo	 			= 37;
	private int prizeBlobLamp	 			= 38;
	private int prizeConfettiBall	 		= 39;
	private int prizeLEDTV		 			= 40;
	private int prizeMachineDarkForest	 	= 41;
	private int prizeBarkBall	 			= 42;
	private int prizeMachineMerryChristmas	= 43;
	private int prizeSnowBall	 			= 44;
	/// <summary>
	/// The ball type last loaded into the emitter by setParticleEmitterForHoop. Start sets -1,
	/// which matches no id, so the first call always configures the emitter.
	/// </summary>
	public	int currentHoopEmitterType;

	/// <summary>
	/// The machine type last loaded by setParticleEmitterForBackboard, with the same -1 start rule
	/// as currentHoopEmitterType.
	/// </summary>
	public	int currentBasketEmitterType;

	/// <summary>
	/// Set for the 0.3 second length of a burst. A show call that arrives while the matching flag
	/// is set emits nothing.
	/// </summary>
	public	bool	showingBallEffect;
	public	bool	showingBackboardEffect;
	
	public	Color 	darkNumberColor;

	/// <summary>
	/// Records which preset family last configured the shared emitter: 1 for backboard, 2 for hoop.
	/// It starts at 0, so the first call of either family clears its own cache.
	/// </summary>
	private int	lastEmitterEffect;
	private int	lastEmitterEffectForBasket	= 1;
	private int	lastEmitterEffectForHoop	= 2;

	// start here
	public virtual void Update()
	{	if (movingBasketHorizontal)
		{	if (myTransform.position.x != finishPosition.x)
			{			
				// Direction comes from the side the target is on, so the same code carries the
				// basket out to one turn point and back to the other. Example: x = 0.2, target
				// -0.45 and holdMoveStep 0.03 give moveStep -0.03, so x becomes 0.17.
				if (finishPosition.x > myTransform.position.x)
				{	moveStep = holdMoveStep;
				}
				else
				{	moveStep = -holdMoveStep; // move the other way for 1 pt baskets
				}
				// The step is applied once per Update call and is not scaled by Time.deltaTime, so
				// the distance covered per second follows the frame rate.
				float newX = myTransform.position.x + moveStep;
				// Vector3 is a struct, so the position is copied, changed and assigned back.
				// Changing transform.position.x directly would not compile.
				Vector3 basketPos = myTransform.position;
				basketPos.x = newX;
				myTransform.position = basketPos;
				
				// On the way back to start the basket snaps only when it lands within 0.04 of the
				// target. Example: target 0, x lands at 0.03, so it is set to exactly 0, and the
				// exact != test above then sees arrival on the next frame.
				if (movingBasketHorizontalBacktoStart)
				{	if (Mathf.Abs( myTransform.position.x - finishPosition.x) < 0.04f) // xpos just before end, to simulate stopping at exactly the start pos
					{	float  finalXPos = finishPosition.x;
						Vector3 finalPos = myTransform.position;
						finalPos.x = finalXPos;
						myTransform.position = finalPos;
					}
				}
				else
				{	if ((moveStep > 0 && myTransform.position.x > finishPosition.x) || (moveStep < 0 && myTransform.position.x < finishPosition.x))
					{	float  finalXPos = finishPosition.x;
						Vector3 finalPos = myTransform.position;
						finalPos.x = finalXPos;
						myTransform.position = finalPos;
					}
				}
			}
			else 
			{	if (movingBasketHorizontalBacktoStart)
				{	movingBasketHorizontalBacktoStart = false;

					moveStep = -moveStep;

	
					setupForOldSchool();
					movingBasketHorizontal = false;
					return;
				}
				// switch direction of movement
				if (finishPosition.x == startPosX)
				{	finishPosition.x = endPosX;
					startingMovePosition = myTransform.position;
				}
				else if (finishPosition.x == endPosX)
				{	finishPosition.x = startPosX;
					startingMovePosition = myTransform.position;
				}
			}
		}

		// The vertical move is a single trip toward endPosY. It snaps and clears the flag on
		// overshoot. If a step lands exactly on endPosY, the flag stays set but the != test skips
		// all further work.
		if (movingBasketVertical)
		{	if (myTransform.position.y != endPosY)
			{			
				if (endPosY > myTransform.position.y)
				{	moveStep = holdMoveStep;
				}
				else
				{	moveStep = -holdMoveStep; // move the other way for 1 pt baskets
				}
				float newY = myTransform.position.y + moveStep;
				Vector3 basketPos = myTransform.position;
				basketPos.y = newY;
				myTransform.position = basketPos;
			
				// Example: y = 1.80 with step 0.24 (speed 0.08 times 3) gives 2.04, which is above
				// 1.828, so y is set to 1.828 and vertical movement ends.
				if ((moveStep > 0 && myTransform.position.y > endPosY) || (moveStep < 0 && myTransform.position.y < endPosY))
				{	movingBasketVertical = false;
					
					float  finalYPos = endPosY;
					Vector3 finalPos = myTransform.position;
					finalPos.y = finalYPos;
					myTransform.position = finalPos;
 				}
			}		
		}	// end if
	}

	// using in melt down and other games too
	public virtual void Start()
	{	// holds for larger target games
		// Saved before any bonus move can overwrite the turn points, so setBasketsForOldSchool can
		// restore them later.
		holdStartPosX		= startPosX;
		holdEndPosX			= endPosX;
		myTransform 		= transform;
		// The single home position. Every reset in this class moves the basket back here.
		startPosition		= myTransform.position;
		
		scoreScript = 			(Score)scoreCtr.GetComponent("Score"); // "zero points, scorectr
		// The "normal" branch of setSirenImage has no yield, so StartCoroutine runs it to the end
		// at once and the siren is normal when Start returns.
		StartCoroutine(setSirenImage("normal"));
		holdScoreAmt = scoreAmt;

		// Scoring and Spell Shot Marker Texture Coords
		OnePt 	  	= new Vector2(0f,		0.75f);
		TwoPts    	= new Vector2(0.25f,		0.75f);
		ThreePts  	= new Vector2(0.5f,			0.75f);
		FourPts   	= new Vector2(0.75f,		0.75f);
		SixPts	  	= new Vector2(0f,		0.5f);
		TenPts		= new Vector2(0.25f,		0.5f);
		letterC		= new Vector2(0.5f,        	0.5f);
		letterO		= new Vector2(0.75f,		0.5f);
		letterW		= new Vector2(0f,     0.25f);
		letterD		= new Vector2(0.25f,       	0.25f);
		letterG		= new Vector2(0.5f,         0.25f);
		letterA		= new Vector2(0.75f,      	0.25f);
		letterB		= new Vector2(0f,		0f);
		letterT		= new Vector2(0.25f,       	0f);
		letterP		= new Vector2(0.5f,        	0f);
		letterI		= new Vector2(0.75f,      	0f);
		Blank  		= new Vector2(0f, 	0.5f);
		
		// -1 matches no prize id, so the first preset call for each family always configures the
		// emitter.
		currentHoopEmitterType = -1;
		currentBasketEmitterType 	= -1;
		
		// position of hoop when hidden - not just moved
		basketOutOfSightYPos	= 1.828f;
	
	}	// end

	/// <summary>
	/// Changes only visuals. Colliders and canScoreBasket stay as they were, so a darkened hoop can
	/// still score unless a caller also turns its colliders into triggers.
	/// </summary>
	public virtual void darkenHoop()
	{	
		StartCoroutine(setSirenImage("unlit"));
		
		setBackboardImage("unlit");
		setHoopImage("unlit");
		setNetImage("unlit");
		
		// renderer.material gives this renderer its own material instance, so the dark colour
		// changes only this marker.
		pointsMarker.renderer.material.color = darkNumberColor;
	}

	public virtual void disableBasket()
	{	// igm disables buckets per player in 2player (scorekeeeping games), baskets always showing anyway
		darkenHoop();
		// Trigger colliders raise events but do not block, so the ball passes through the rim.
		// Together with canScoreBasket false, this takes the basket out of play.
		hoop.collider.isTrigger = true;
		hoopDark.collider.isTrigger = true;
		
		pointsMarker.renderer.enabled = false;
		
		// cns we are using...
		canScoreBasket    = false;
	}

	public virtual void enableBasket()
	{	// igm enables buckets per player in 2player
		// lightenHoop restores sprites, marker visibility and colour. The siren coroutine then
		// also clears hoopIsLitUp.
		lightenHoop();
		hoop.collider.isTrigger = false;
		hoopDark.collider.isTrigger = false;
		
		StartCoroutine(setSirenImage("normal"));
		
		// cns we are using...
		canScoreBasket    = true;
	}
	
	// stkeep
	public virtual Color getRGBColor(float redValue, float greenValue, float blueValue)
	{	redValue   /= 255;
		greenValue /= 255;
		blueValue  /= 255;

		return new Color(redValue, greenValue, blueValue);
	}

	public virtual IEnumerator flashBasketNumber(string resetColor)//"dark" = darkenHoop flashes, anything else sets it to normal.
	{	pointsMarker.renderer.material.color = flashNoColor;
 		yield return new WaitForSeconds(0.5f);
		// If something changed the colour during the wait, such as lightenHoop or darkenHoop, that
		// newer colour is left in place. Another flash still leaves flashNoColor set, so it
		// continues.
		if (pointsMarker.renderer.material.color != flashNoColor)
		{	yield break;
		}
  
		if (resetColor == "dark")
		{	pointsMarker.renderer.material.color = darkNumberColor;
		}
		else
		{	pointsMarker.renderer.material.color = normalNoColor;
		}
	}

	// bball - single basket
	public virtual IEnumerator flashSiren()
	{	// flash the siren image
		// On an already lit hoop, "lit" runs its own 0.3 second score flash. Both timers run
		// independently, and this one ends by setting "normal", which also clears hoopIsLitUp.
		StartCoroutine(setSirenImage("lit"));
		
		yield return new WaitForSeconds(0.3f);
		StartCoroutine(setSirenImage("normal"));
	}
	
	public virtual IEnumerator flashSirenBombsAway()
	{	// flash the siren image
		// Enables the score sprite directly, without touching the other siren sprites or
		// hoopIsLitUp.
		sirenLitScore.renderer.enabled = true;
		
		yield return new WaitForSeconds(0.3f);
		sirenLitScore.renderer.enabled = false;
	}
	
	// multi used in most games
	public virtual void hideBasket()
	{	// hide basket completely (neither lit or dark)
		// Turns off every sprite, including both halves of each pair and the marker. Colliders and
		// canScoreBasket are left unchanged, so a hidden basket can still be hit.
		sirenUnlit.renderer.enabled = false;
		sirenNormal.renderer.enabled = false;
		sirenLit.renderer.enabled = false;
		sirenLitScore.renderer.enabled = false;
		
		backboard.renderer.enabled = false;
		hoop.renderer.enabled = false;
		net.renderer.enabled = false;

		// and dark component of basket
		backboardDark.renderer.enabled = false;
		hoopDark.renderer.enabled = false;
		netDark.renderer.enabled = false;
		
		pointsMarker.renderer.enabled = false;
	}
	
	public virtual void hideSiren()
	{	// show all siren must to hide a lit up siren, etc
		// Turns off all four sprites but leaves hoopIsLitUp as it was, so a later "lit" request
		// may play the flash instead of lighting.
		sirenUnlit.renderer.enabled = false;
		sirenNormal.renderer.enabled = false;
		sirenLit.renderer.enabled = false;
		sirenLitScore.renderer.enabled = false;
	}

	public virtual void inBonus(bool amInBonus)
	{	// in 2pt bonus set hoop score to 2 pts and for single too
		// Doubles the current scoreAmt rather than the saved one, so two calls without a reset
		// give 2, then 4, then 8. setPointMaterial only has cells for 0, 1, 2, 3, 4, 6 and 10; for
		// any other value the previous cell stays.
		if (amInBonus)
		{	setPointValue(scoreAmt * 2);
		}
		else
		{	resetPointValue();	
		}
	}

	public virtual void lightenHoop()
	{	// hide siren
		// Lit state: normal siren shown, lit parts on, dark twins off, marker shown in its normal
		// colour. Colliders and canScoreBasket are untouched.
		sirenUnlit.renderer.enabled = false;
		sirenNormal.renderer.enabled = true;
		sirenLit.renderer.enabled = false;
		sirenLitScore.renderer.enabled = false;

		// lighten baskets
		backboard.renderer.enabled = true;
		hoop.renderer.enabled = true;
		net.renderer.enabled = true;

		// hide dark component
		backboardDark.renderer.enabled = false;
		hoopDark.renderer.enabled = false;
		netDark.renderer.enabled = false;

		pointsMarker.renderer.enabled = true;
		pointsMarker.renderer.material.color = normalNoColor;
		
	}

	// 2 point bonus - bball and igm
	public virtual void moveBasketForInBonus(bool areMoving, float moveSpeed)
	{	// move the entire basket (when in 2pt bonus) 
		// Fixed bonus turn points replace the values from Start until setBasketsForOldSchool
		// restores them.
		startPosX = .45f;
		endPosX   = -.45f;
		// Example: moveSpeed 0.01 gives 0.03 per frame with the default multiplier.
		moveStep  = moveSpeed * basketMoveSpeed; 
		holdMoveStep = moveStep;
		
		if (areMoving)
		{	finishPosition.y = myTransform.position.y;	
			finishPosition.z = myTransform.position.z;	// keep in place on z axis
			finishPosition.x = endPosX;
			startingMovePosition = myTransform.position;
			
			movingBasketHorizontal = true;
		}
			
		// Stopping snaps the basket straight to startPosition. setBasketsForOldSchool mode 1
		// instead glides it back.
		if (!areMoving)
		{	movingBasketHorizontal = false;
			myTransform.position = startPosition;
		}
	}	
	
	// igm bounce, zbb multiple
	public virtual void moveBasketOutOfSight(bool moveOutOfSight, bool justMove, float moveSpeed)
	{	// move a completed basket out of sight, then back into place
			if (moveOutOfSight)
			{	if (justMove)
				{	myTransform.position = new Vector3(myTransform.position.x, basketOutOfSightYPos, myTransform.position.z);	// just move with settracker function
					movingBasketVertical = false;
				}
				else
				{	endPosY  = basketOutOfSightYPos;
					moveStep = moveSpeed * basketMoveSpeed;
					holdMoveStep = moveStep;
					movingBasketVertical = true;
				}
			}
			else
			{	if (justMove)
				{	myTransform.position = new Vector3(myTransform.position.x, startPosition.y, myTransform.position.z);	// just move with settracker function
					movingBasketVertical = false;
				}
				else
				{	endPosY  = startPosition.y;
					moveStep = moveSpeed * basketMoveSpeed;
					holdMoveStep = moveStep;
					movingBasketVertical = true;
				}
			}	// end if
	}	// end function

	public virtual void resetBasket()
	{	// all baskets on
		// Sprites, siren and marker return to the lit state. Point value, position and colliders
		// are not reset here.
		lightenHoop();
	}

	public virtual void resetBasketForSpellShot()
	{	// spell shot only - true/false to say if a basket is darkened or not...userhelp.
		// Only a basket with a letter assigned gets the unlit siren, and its basketWasMade is
		// cleared.
		if (currentSpellShotLetter != string.Empty)
		{	StartCoroutine(setSirenImage("unlit"));			
			basketWasMade = false;
		}
	}

	public virtual void resetPointValue()
	{	
		// setPointMaterial picks the marker cell for the restored value.
		scoreAmt = holdScoreAmt;
		setPointMaterial(scoreAmt);
	}

	public virtual void setBackboardImage(string imageType)
	{	// set the backboard to normal lit or unlit image
		// Any string other than "normal" or "unlit" leaves both renderers as they were.
		if (imageType == "normal")
		{	backboard.renderer.enabled = true;
			backboardDark.renderer.enabled = false;
		}
		else if (imageType == "unlit")
		{	backboard.renderer.enabled = false;
			backboardDark.renderer.enabled = true;
		}
	}

	public virtual void setBackboardMaterial(string theType)
	{	// ones igm that are different
		// sharedMaterial is the asset every renderer using it draws with, so this offset changes
		// every basket that shares the material, not just this one. An unknown theme name changes
		// nothing.
		if (theType == "normal")
		{	backboard.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0f, 0.75f);
			backboardDark.renderer.sharedMaterial.mainTextureOffset 	= new Vector2(0f, 0.75f);
		}
		else if (theType == "ghost")
		{	backboard.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0.25f, 0.75f);
			backboardDark.renderer.sharedMaterial.mainTextureOffset 	= new Vector2(0.25f, 0.75f);
		}
		else if (theType == "mummystomb")
		{	backboard.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0.5f, 0.75f);
			backboardDark.renderer.sharedMaterial.mainTextureOffset 	= new Vector2(0.5f, 0.75f);
		}
		else if (theType == "darkforest")
		{	backboard.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0f, 0.5f);
			backboardDark.renderer.sharedMaterial.mainTextureOffset 	= new Vector2(0f, 0.5f);
		}
		else if (theType == "onthefarm")
		{	backboard.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0.75f, 0.75f);
			backboardDark.renderer.sharedMaterial.mainTextureOffset 	= new Vector2(0.75f, 0.75f);
		}
		else if (theType == "xmasTree")
		{	backboard.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0.25f, 0.5f);
			backboardDark.renderer.sharedMaterial.mainTextureOffset 	= new Vector2(0.25f, 0.5f);
		}
	}

	public virtual void setBasketForMovingTarget(bool setIt)
	{	// on and off
		// Turns the basket into a live 10-point target. setPointValue(10) changes scoreAmt but not
		// holdScoreAmt, so resetPointValue later returns to the value from Start.
		setHoopImage("normal");
		setNetImage("normal");
		setBackboardImage("normal");

		hoop.collider.isTrigger = false;
		hoopDark.collider.isTrigger = false;
		
		setPointValue(10);
		pointsMarker.renderer.enabled = true;
		
		// cns we are using...
		canScoreBasket = true;
	}

	public virtual void setBasketsForOldSchool(float gameMode, float moveSpeed)
	{	// set for either 1 pt or 2 pt on old school game (wide open hoop)
		// Whatever the mode, the turn points and step are reset first, so a later back-and-forth
		// move uses the scene's range rather than the bonus range.
		oldSchoolGameMode = gameMode;
		startPosX = holdStartPosX;
		endPosX = holdEndPosX;

		moveStep  = moveSpeed * basketMoveSpeed; 
		holdMoveStep = moveStep;
		
		// Mode 2 starts the back-and-forth move from the current position toward endPosX.
		if (oldSchoolGameMode == OSGameModeDoublePoints)
		{	finishPosition.y = myTransform.position.y;	// keep in place on y axis
			finishPosition.z = myTransform.position.z;	// keep in place on z axis
			finishPosition.x = endPosX;
			startingMovePosition = myTransform.position;
			movingBasketHorizontal = true;
		}
		
		if (oldSchoolGameMode == OSGameModeNormal)
		{	if (movingBasketHorizontal)
			{	movingBasketHorizontalBacktoStart = true;
				finishPosition = startPosition;
			}
			else
			{	setupForOldSchool();
				movingBasketHorizontal = false;
			}
		}

		// Hides the siren right away. In the gliding case, setupForOldSchool hides it again when
		// the basket arrives.
		hideSiren();		
	}

	public virtual void setBasketsMoving(bool basketsMoving)
	{	// standard  - if flag set to true the baskets move for 2PT bonus etc.
		// Only flips the flag. Target and step come from whichever movement setup ran before, and
		// if none did, holdMoveStep is 0 and Update leaves the basket in place.
		movingBasketHorizontal = basketsMoving;
	}

	public virtual void setCurrentSpellShotBasket(string letter)
	{	// used in spell shot only - called from GM CN, sets the current basket for the current letter
		// The marker is set before the branch. Only the empty string disables the basket; any
		// other value, even one with no letter cell, enables scoring.
		setLetterMaterial(letter);
		basketWasMade = false; // always set on EVERY new basket

		if (letter != string.Empty)
		{	hoop.collider.isTrigger = false;
			hoopDark.collider.isTrigger = false;
			pointsMarker.renderer.enabled = true;
			setLetterMaterial(letter);
			
			// cns we are using...
			canScoreBasket = true;
		}
		else
		{	hoop.collider.isTrigger = true;
			hoopDark.collider.isTrigger = true;
			pointsMarker.renderer.enabled = false;
			
			// cns we are using...
			canScoreBasket = false;
		}
	}
	
	public virtual void setCurrentThreePointBasket(float basketNumber)
	{	// turn baskets as we go for current 3pt
		// Exactly one basket (the one whose number matches) is lit, solid and scoring. All the
		// others are darkened and let the ball pass through.
		if (basketNumber == threePointBasketNumber)
		{	lightenHoop();
			hoop.collider.isTrigger = false;
			hoopDark.collider.isTrigger = false;
			// The marker is hidden in both branches, so shootout baskets show no points value.
			pointsMarker.renderer.enabled = false;
			
			// cns we are using...
			canScoreBasket = true;
		}
		else
		{	darkenHoop();
			hoop.collider.isTrigger = true;
			hoopDark.collider.isTrigger = true;
			pointsMarker.renderer.enabled = false;
			
			// cns we are using...
			canScoreBasket = false;
		}
	}

	public virtual void setHoopImage(object imageType)
	{	// color of the rim, ie current point value
		// object.Equals with a string argument calls string's Equals override and so compares
		// contents. Any other value, including a non-string, changes nothing.
		if (object.Equals(imageType, "normal"))
		{	hoop.renderer.enabled = true;
			hoopDark.renderer.enabled = false;
		}
		else if (object.Equals(imageType, "unlit"))
		{	hoop.renderer.enabled = false;
			hoopDark.renderer.enabled = true;
		}
	}	

	public virtual void setHoopIsNotLit()
	{	hoopIsLitUp = false;
	}

	public virtual void setLetterMaterial(string letter)
	{	// spell shot only
		currentSpellShotLetter = letter;
		
		// A letter without a cell keeps the marker's previous offset, although
		// currentSpellShotLetter is still updated.
		if (letter == "C")
		{	pointsMarker.renderer.material.mainTextureOffset = letterC;
		}
		else if (letter == "O")
		{	pointsMarker.renderer.material.mainTextureOffset = letterO;
		}
		else if (letter == "W")
		{	pointsMarker.renderer.material.mainTextureOffset = letterW;
		}
		else if (letter == "D")
		{	pointsMarker.renderer.material.mainTextureOffset = letterD;
		}
		else if (letter == "G")
		{	pointsMarker.renderer.material.mainTextureOffset = letterG;
		}
		else if (letter == "A")
		{	pointsMarker.renderer.material.mainTextureOffset = letterA;
		}
		else if (letter == "B")
		{	pointsMarker.renderer.material.mainTextureOffset = letterB;
		}
		else if (letter == "T")
		{	pointsMarker.renderer.material.mainTextureOffset = letterT;
		}
		else if (letter == "P")
		{	pointsMarker.renderer.material.mainTextureOffset = letterP;
		}
		else if (letter == "I")
		{	pointsMarker.renderer.material.mainTextureOffset = letterI;
		}
		basketWasMade = false;
	}

	public virtual void setNetImage(object imageType)
	{	if (object.Equals(imageType, "normal"))
		{	net.renderer.enabled = true;
			netDark.renderer.enabled = false;
		}
		else if (object.Equals(imageType, "unlit"))
		{	net.renderer.enabled = false;
			netDark.renderer.enabled = true;
		}
	}

	public virtual void setNumberAndNumberFlashColor(Color normalColor, Color flashColor)
	{
		// These colours are what lightenHoop, the setups and flashBasketNumber apply later. The
		// normal one is also applied to the marker right away.
		normalNoColor = normalColor;
		flashNoColor = flashColor;
		pointsMarker.renderer.material.color = normalNoColor;
	}

	public virtual void setParticleEmitterDefaultsForHoops()
	{
		// A baseline every preset calls before its own overrides. Each preset sets only some
		// fields, so without this reset values from the previous preset would carry over into the
		// next effect.
		hoopParticleEmitter.minSize = 1f;
		hoopParticleEmitter.maxSize = 1f;
		hoopParticleEmitter.minEnergy = 1f;
		hoopParticleEmitter.maxEnergy = 1f;
		hoopParticleEmitter.minEmission = 1f;
		hoopParticleEmitter.maxEmission = 1f;
		// Vector3 properties return copies, so each vector is read, changed and written back.
		Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
		worldVelocity.x = 0;
		worldVelocity.y = 0;
		worldVelocity.z = 0;
		hoopParticleEmitter.worldVelocity = worldVelocity;
		
		Vector3 localVelocity = hoopParticleEmitter.localVelocity;
		localVelocity.z = 0;
		localVelocity.x = 0;
		localVelocity.y = 0;
		hoopParticleEmitter.localVelocity = localVelocity;
		
		Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
		rndVelocity.x = 0;
		rndVelocity.y = 0;
		rndVelocity.z = 0;
		hoopParticleEmitter.rndVelocity = rndVelocity;
		// Set to a non-zero value even in the baseline, so particles pick up a small part of the
		// emitter's own motion.
		hoopParticleEmitter.emitterVelocityScale = .05f;
		
		hoopParticleEmitter.angularVelocity = 0;
		hoopParticleEmitter.rndAngularVelocity = 0;
		hoopParticleEmitter.rndRotation = false;
		
		Vector3 worldRotationAxis = hoopParticleAnimator.worldRotationAxis;
		worldRotationAxis.x = 0;
		worldRotationAxis.y = 0;
		worldRotationAxis.z = 0;
		hoopParticleAnimator.worldRotationAxis = worldRotationAxis;
		
		Vector3 localRotationAxis = hoopParticleAnimator.localRotationAxis;
		localRotationAxis.x = 0;
		localRotationAxis.y = 0;
		localRotationAxis.z = 0;
		hoopParticleAnimator.localRotationAxis = localRotationAxis;
		
		// The baseline leaves a small upward force (y 0.02) in both force and rndForce. Presets
		// that do not override them keep this drift.
		hoopParticleAnimator.sizeGrow = 0;
		Vector3 rndForce = hoopParticleAnimator.rndForce;
		rndForce.x = 0;
		rndForce.y = .02f;
		rndForce.z = 0;
		hoopParticleAnimator.rndForce = rndForce;
		Vector3 force = hoopParticleAnimator.force;
		force.x = 0;
		force.y = .02f;
		force.z = 0;
		hoopParticleAnimator.force = force;
	}	

	public virtual bool setParticleEmitterForBackboard(int machineType)
	{	bool	isEmitting = false;
		
		// The caches are per family, but the emitter is shared. Example: backboard configures
		// machine 10, then hoop configures ball 14; lastEmitterEffect is now 2. A new backboard
		// request for 10 would hit the stale cache, so the reset to -1 forces it to configure
		// again.
		if (lastEmitterEffect != lastEmitterEffectForBasket) // reset the current basket emitter type for 2nd time 
		{	currentBasketEmitterType = -1;
		}
		
		// Marks the backboard family as the emitter's current owner.
		lastEmitterEffect = lastEmitterEffectForBasket;
	
		//winmachine
		// machine types 		prizeMachineOnTheFarm			= 10
		//						prizeMachineGraveyard			= 22
		//						prizeMachineMummysTomb			= 29
		//						prizeMachineMerryChristmas		= 43
		//						prizeMachineDarkForest			= 41

		// *normal
		if (machineType == prizeMachineNormal)
		{	isEmitting = true;
			// Same machine as last time and the emitter has not been touched by the hoop family
			// since, so setup is skipped and the effect replays as it is.
			if (currentBasketEmitterType == machineType)
			{	return isEmitting;
			}
			// The material is assigned first, and the offset is then set on the instance that
			// renderer.material returns.
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.25f);

			// Baseline first, then this machine's overrides. Reversing the order would wipe out
			// the overrides.
			setParticleEmitterDefaultsForHoops();

			hoopParticleEmitter.minSize = .3f;
			hoopParticleEmitter.maxSize = .3f;
			hoopParticleEmitter.minEnergy = 1f;
			hoopParticleEmitter.maxEnergy = 1f;
			hoopParticleEmitter.minEmission = 1f;
			hoopParticleEmitter.maxEmission = 1f;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.z = -.1f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
		
			hoopParticleAnimator.sizeGrow = 1;

			currentBasketEmitterType = machineType;
		}
		
		//onthefarm
		else if (machineType == prizeMachineOnTheFarm)
		{	isEmitting = true;
			// Cached early exit, as in the normal-machine branch.
			if (currentBasketEmitterType == machineType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material =  materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
			
			setParticleEmitterDefaultsForHoops(); 

			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 3f;
			hoopParticleEmitter.maxEnergy = 3f;
			hoopParticleEmitter.minEmission = 20f;
			hoopParticleEmitter.maxEmission = 30f;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .05f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .3f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentBasketEmitterType = machineType;
		}

		//mummystomb
		else if (machineType == prizeMachineMummysTomb)
		{	isEmitting = true;
			if (currentBasketEmitterType == machineType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialNormal;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.75f);
			
			setParticleEmitterDefaultsForHoops(); 

			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 3f;
			hoopParticleEmitter.maxEnergy = 3f;
			hoopParticleEmitter.minEmission = 30f;
			hoopParticleEmitter.maxEmission = 40f;

			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .08f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
		
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentBasketEmitterType = machineType;
		}
		
		//graveyard
		else if (machineType == prizeMachineGraveyard)
		{	isEmitting = true;
			if (currentBasketEmitterType == machineType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialNormal;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
			
			setParticleEmitterDefaultsForHoops(); 

			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 2.3f;
			hoopParticleEmitter.maxEnergy = 2.3f;
			hoopParticleEmitter.minEmission = 20f;
			hoopParticleEmitter.maxEmission = 30f;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .01f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentBasketEmitterType = machineType;
		}
		
		//darkforest
		else if (machineType == prizeMachineDarkForest)
		{	isEmitting = true;
			if (currentBasketEmitterType == machineType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset =  new Vector2(0.5f, 0.5f);
			
			setParticleEmitterDefaultsForHoops(); 

			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .09f;
			hoopParticleEmitter.minEnergy = 3f;
			hoopParticleEmitter.maxEnergy = 3f;
			hoopParticleEmitter.minEmission = 30f;
			hoopParticleEmitter.maxEmission = 40f;

			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .08f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
		
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentBasketEmitterType = machineType;
		}
		
		//merrychristmas
		else if (machineType == prizeMachineMerryChristmas)
		{	isEmitting = true;
			if (currentBasketEmitterType == machineType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialNormal;
			hoopParticleRenderer.material.mainTextureOffset =  new Vector2(0f, 0.75f);
			
			setParticleEmitterDefaultsForHoops(); 

			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 3f;
			hoopParticleEmitter.maxEnergy = 3f;
			hoopParticleEmitter.minEmission = 30f;
			hoopParticleEmitter.maxEmission = 40f;

			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .08f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
		
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentBasketEmitterType = machineType;
		}
		else
		{	// some machine types don't have caustic spray
		}
		// false for machine types without a preset. The emitter and its cache are then left
		// unchanged.
		return isEmitting;
	}	// end

	// particles
	public virtual bool setParticleEmitterForHoop(int ballType)
	{	bool	isEmitting = false;
		
		// Same cache invalidation as the backboard family, from the hoop side: if the backboard
		// presets used the emitter last, the ball cache is cleared.
		if (lastEmitterEffect != lastEmitterEffectForHoop) // reset the current hoop emitter type for 2nd time 
		{	currentHoopEmitterType = -1;
		}
		
		// Marks the hoop family as the emitter's current owner.
		lastEmitterEffect = lastEmitterEffectForHoop;
		
		// machine types 		prizeMachineOnTheFarm			= 10
		//						prizeMachineGraveyard			= 22
		//						prizeMachineMummysTomb			= 29
		//						prizeMachineMerryChristmas		= 43
		//						prizeMachineDarkForest			= 41

		//bombball
		if (ballType == prizeBombBall)
		{	isEmitting = true;
			// Repeated ball type with no backboard use in between, so the configured emitter is
			// reused.
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialNormal;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0.25f, 0.5f);
			
			setParticleEmitterDefaultsForHoops();
			
			hoopParticleEmitter.minSize = .1f;
			hoopParticleEmitter.maxSize = .3f;
			hoopParticleEmitter.minEnergy = .5f;
			hoopParticleEmitter.maxEnergy = .8f;
			hoopParticleEmitter.minEmission = 10;
			hoopParticleEmitter.maxEmission = 15;

			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .3f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			Vector3 force = hoopParticleAnimator.force;
			force.y = .08f;
			hoopParticleAnimator.force = force;

			currentHoopEmitterType = ballType;
		}
		// cow ball
		else if (ballType == prizeCowBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
					
			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 2.3f;
			hoopParticleEmitter.maxEnergy = 2.3f;
			hoopParticleEmitter.minEmission = 8;
			hoopParticleEmitter.maxEmission = 15;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .01f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .3f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;

			currentHoopEmitterType = ballType;
		}
		//sandball
		else if (ballType == prizeSandBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialNormal;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.75f);

			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 2.3f;
			hoopParticleEmitter.maxEnergy = 2.3f;
			hoopParticleEmitter.minEmission = 20;
			hoopParticleEmitter.maxEmission = 30;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .01f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentHoopEmitterType = ballType;
		}
		//snowball
		else if (ballType == prizeSnowBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialNormal;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.75f);

			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 2.3f;
			hoopParticleEmitter.maxEnergy = 2.3f;
			hoopParticleEmitter.minEmission = 20;
			hoopParticleEmitter.maxEmission = 30;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .01f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentHoopEmitterType = ballType;
		}
		//smiley
		else if (ballType == prizeSmileyBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0.25f, 0.75f);
			
			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .1f;
			hoopParticleEmitter.maxSize = .2f;
			hoopParticleEmitter.minEnergy = 1f;
			hoopParticleEmitter.maxEnergy = 1f;
			hoopParticleEmitter.minEmission = 1;
			hoopParticleEmitter.maxEmission = 2;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .2f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .02f;
			hoopParticleAnimator.rndForce = rndForce;

			currentHoopEmitterType = ballType;
		}
		//rainbow
		else if (ballType == prizeRainbowBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0.5f, 0.75f);
			
			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .1f;
			hoopParticleEmitter.maxSize = .1f;
			hoopParticleEmitter.minEnergy = 1.2f;
			hoopParticleEmitter.maxEnergy = 1.2f;
			hoopParticleEmitter.minEmission = 1;
			hoopParticleEmitter.maxEmission = 1;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .05f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			
			hoopParticleAnimator.sizeGrow = 1;

			currentHoopEmitterType = ballType;
		}
		//moneyball
		else if (ballType == prizeMoneyBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.75f);
			
			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = .1f;
			hoopParticleEmitter.maxEnergy = 1.2f;
			hoopParticleEmitter.minEmission = 6;
			hoopParticleEmitter.maxEmission = 10;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .2f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = 1.5f;
			rndForce.y = 1.5f;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 1;
			
			currentHoopEmitterType = ballType;
		}
		//spirit
		else if (ballType == prizeSpiritBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialNormal;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.5f);

			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 2.3f;
			hoopParticleEmitter.maxEnergy = 2.3f;
			hoopParticleEmitter.minEmission = 20;
			hoopParticleEmitter.maxEmission = 30;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .01f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentHoopEmitterType = ballType;
		}
		//bark
		else if (ballType == prizeBarkBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
			
			setParticleEmitterDefaultsForHoops(); 

			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .07f;
			hoopParticleEmitter.minEnergy = 1f;
			hoopParticleEmitter.maxEnergy = 2.3f;
			hoopParticleEmitter.minEmission = 20;
			hoopParticleEmitter.maxEmission = 30;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .04f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentHoopEmitterType = ballType;
		}
		//tiedye
		else if (ballType == prizeTieDyeBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0.25f, 0.5f);
			
			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .05f;
			hoopParticleEmitter.maxSize = .2f;
			hoopParticleEmitter.minEnergy = .1f;
			hoopParticleEmitter.maxEnergy = 1f;
			hoopParticleEmitter.minEmission = 10;
			hoopParticleEmitter.maxEmission = 15;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .4f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .1f;
			rndVelocity.y = .1f;
			rndVelocity.z = .1f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleAnimator.sizeGrow = 0.5f;

			currentHoopEmitterType = ballType;
		}
		//confetti
		else if (ballType == prizeConfettiBall)
		{	isEmitting = true;
			if (currentHoopEmitterType == ballType)
			{	return isEmitting;
			}
			hoopParticleRenderer.material = materialCutout;
			hoopParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.25f);
			
			setParticleEmitterDefaultsForHoops(); 
			
			hoopParticleEmitter.minSize = .01f;
			hoopParticleEmitter.maxSize = .12f;
			hoopParticleEmitter.minEnergy = 2.3f;
			hoopParticleEmitter.maxEnergy = 2.3f;
			hoopParticleEmitter.minEmission = 20;
			hoopParticleEmitter.maxEmission = 30;
			Vector3 worldVelocity = hoopParticleEmitter.worldVelocity;
			worldVelocity.y = .3f;
			hoopParticleEmitter.worldVelocity = worldVelocity;
			Vector3 rndVelocity = hoopParticleEmitter.rndVelocity;
			rndVelocity.x = .09f;
			rndVelocity.y = .02f;
			hoopParticleEmitter.rndVelocity = rndVelocity;
			hoopParticleEmitter.rndRotation = true;
			
			Vector3 force = hoopParticleAnimator.force;
			force.y = -.6f;
			hoopParticleAnimator.force = force;
			Vector3 rndForce = hoopParticleAnimator.rndForce;
			rndForce.x = .1f;
			rndForce.y = 1;
			hoopParticleAnimator.rndForce = rndForce;
			hoopParticleAnimator.sizeGrow = 0;
			
			currentHoopEmitterType = ballType;
		}
		else
		{	// some machine types don't have caustic spray
		}
		
		// false means this ball type has no effect and showBallEffect will not emit.
		return isEmitting;
	}	// end

	public virtual void setPointMaterial(float scorePts)
	{	// scoring and special mode markers
		// Exact float matches only. A value such as 20 or 5 leaves the previous cell showing.
		if (scorePts == 0)
		{	pointsMarker.renderer.material.mainTextureOffset = Blank;
		}
		else if (scorePts == 1)
		{	pointsMarker.renderer.material.mainTextureOffset = OnePt;
		}
		else if (scorePts == 2)
		{	pointsMarker.renderer.material.mainTextureOffset = TwoPts;
		}
		else if (scorePts == 3)
		{	pointsMarker.renderer.material.mainTextureOffset = ThreePts;
		}
		else if (scorePts == 4)
		{	pointsMarker.renderer.material.mainTextureOffset = FourPts;
		}
		else if (scorePts == 6)
		{	pointsMarker.renderer.material.mainTextureOffset = SixPts;
		}
		else if (scorePts == 10)
		{	pointsMarker.renderer.material.mainTextureOffset = TenPts;
		}
	}

	public virtual void setPointValue(float newValue)
	{	// income ball class function - points to score, returns now in addseoecial for currenthoop
		// Sets both the scoring amount and the marker together, leaving the saved value in
		// holdScoreAmt alone.
		scoreAmt = newValue;
		setPointMaterial(scoreAmt);
	}

	public virtual void setRainbowBeam(object isEnabled)
	{	// rainbow beam for other games - off by default
		// Colours are reset to the default on every call, which undoes the white set in
		// showDoubleBonusOverEffect.
		rainbowBeam.SetColors(rainbowDefaultColor, rainbowDefaultColor);
		// The unboxing cast needs an actual bool; any other boxed type throws
		// InvalidCastException.
		rainbowBeam.enabled = (bool)isEnabled;
	}

	public virtual void setRainbowColor()
	{	// material the rainbow car rims
		// Only enables the beam in its default colour.
		setRainbowBeam(true);
	}

	public virtual IEnumerator setSirenImage(object imageType)
	{	// set the image to normal lit or unlit with flags/special effects
		// This is an iterator, so its body runs only when passed to StartCoroutine. Calling it
		// directly does nothing. The "normal" and "unlit" branches finish on the first step.
		if (object.Equals(imageType, "normal"))
		{	sirenNormal.renderer.enabled = true;
			sirenLit.renderer.enabled = false;
			sirenLitScore.renderer.enabled = false;
			sirenUnlit.renderer.enabled = false;
			
			hoopIsLitUp = false;
		}
		else if (object.Equals(imageType, "lit"))
		{	// called from bonkBasket function
			// First "lit" request: shows the lit sprite, records the lit state and ends without
			// any delay.
			if (!hoopIsLitUp)
			{	sirenNormal.renderer.enabled = false;
				sirenLit.renderer.enabled = true;
				sirenLitScore.renderer.enabled = false;
				sirenUnlit.renderer.enabled = false;
				
				hoopIsLitUp = true;
				yield break;
			}
			// siren should never flash in some games, make and est light red
			sirenNormal.renderer.enabled = false;
			sirenLit.renderer.enabled = false;
			sirenLitScore.renderer.enabled = true;
			sirenUnlit.renderer.enabled = false;

			yield return new WaitForSeconds(0.3f);
		
			// Returns to the lit sprite only if no "normal" or "unlit" call cleared hoopIsLitUp
			// during the wait, so a newer state is not overwritten.
			if (hoopIsLitUp)
			{	sirenNormal.renderer.enabled = false;
				sirenLit.renderer.enabled = true;
				sirenLitScore.renderer.enabled = false;
				sirenUnlit.renderer.enabled = false;
			}
		}
		else if (object.Equals(imageType, "unlit"))
		{	sirenNormal.renderer.enabled = false;
			sirenLit.renderer.enabled = false;
			sirenLitScore.renderer.enabled = false;
			sirenUnlit.renderer.enabled = true;
			
			hoopIsLitUp = false;
		}
	}

	public virtual void setSirenMaterial(string theType)
	{	// different types normal, tutorial, spellshot, bonus, etc.
		if (theType == "red")
		{	sirenLit.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0.5f, 0.75f);
			sirenLitScore.renderer.sharedMaterial.mainTextureOffset = new Vector2(0.75f, 0.75f);
		}
		else if (theType == "yellow") // sprint
		{	sirenLit.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0.5f, 0.5f);
			sirenLitScore.renderer.sharedMaterial.mainTextureOffset = new Vector2(0.75f, 0.5f);
		}
		else if (theType == "purple") // plinko
		{	sirenLit.renderer.sharedMaterial.mainTextureOffset 		= new Vector2(0f, 0.5f);
			sirenLitScore.renderer.sharedMaterial.mainTextureOffset = new Vector2(0.25f, 0.5f);
		}
	}

	public virtual void setupForSpellShot(string letter)
	{	// spell shot only - set current basket (called from control function)
		// Same effect as setCurrentSpellShotBasket: the letter marker plus collider and
		// canScoreBasket state.
		setCurrentSpellShotBasket(letter);
	}

	// called by gamemode script for other basketball games
	public virtual void setupForInTheBonus()
	{	// 2x bonus score, all baskets on hidden target and normal color
		// Restores visuals and the saved point value before the position and colliders, so the
		// basket starts the bonus lit, scoring and at home.
		lightenHoop();
		resetPointValue();
		pointsMarker.renderer.material.color = normalNoColor;
		setRainbowBeam(false);
		
		// Snaps home but leaves the movement flags alone, so a move already running carries on
		// from here on the next Update.
		myTransform.position = startPosition;
		hoop.collider.isTrigger = false;
		hoopDark.collider.isTrigger = false;
			
		// cns we are using...
		canScoreBasket = true;
		
		// 3 point shootout appears
		pointsMarker.renderer.enabled = true;
	}

	// called in the other games, possibly not bball; goes back to horizontal move from 1pt shot
	public virtual void setupForOldSchool()
	{	// set up for the the default plinko or sprint game mode
		// Order trace: the coroutine shows the normal siren and clears hoopIsLitUp at once,
		// lightenHoop turns the normal siren back on, and hideSiren at the end turns all four
		// siren sprites off. The lit parts stay on.
		StartCoroutine(setSirenImage ("normal"));
		
		// This hide is undone by lightenHoop on the next line. The final siren state comes from
		// hideSiren.
		sirenNormal.renderer.enabled = false;
		resetPointValue();
		lightenHoop();
		
		setRainbowBeam(false);
		
		myTransform.position = startPosition;
		hoop.collider.isTrigger = false;
		hoopDark.collider.isTrigger = false;
			
		// cns we are using...
		canScoreBasket = true;
		
		// 3 point shootout appears
		pointsMarker.renderer.enabled = true;
		pointsMarker.renderer.material.color = normalNoColor;
		
		// Leaves the old-school basket with no siren showing.
		hideSiren();
	}
	
	public virtual void setupForRainbowBonus()
	{	// called from gamemode script on rainbow bonus only
		// The marker is hidden on every basket, whether or not it can score.
		pointsMarker.renderer.enabled = false;
		
		basketWasMade = false;
		
		// Basket 1 is the only one able to score when the bonus starts, and it gets the first
		// colour.
		if (hoopNumber == 1)
		{	hoop.collider.isTrigger = false;
			hoopDark.collider.isTrigger = false;
		
			// cns we are using...
			canScoreBasket = true;
			currentRainbowColor = "red";
		}
		else
		{	hoop.collider.isTrigger = true;
			hoopDark.collider.isTrigger = true;
		
			// cns we are using...
			canScoreBasket = false;
			
			// Numbers outside 2 to 5 keep whatever colour name was set before.
			if (hoopNumber == 2) currentRainbowColor = "orange";
			if (hoopNumber == 3) currentRainbowColor = "yellow";
			if (hoopNumber == 4) currentRainbowColor = "green";
			if (hoopNumber == 5) currentRainbowColor = "blue";
		}
	}

	public virtual void setupForThreePointShootout(float startingBasketNo)
	{	// moves out of sight only
		// Teleports every basket except the starting one to the hidden height. Since justMove is
		// true, the 0.08 speed is not used. The chosen basket then gets the lit and scoring state.
		pointsMarker.renderer.enabled = false;
		// Compares against the basket's own number with exact float equality.
		if (threePointBasketNumber != startingBasketNo)
		{	moveBasketOutOfSight(true, true, .08f);
		}
		setCurrentThreePointBasket(startingBasketNo);
	}	// end

	public virtual IEnumerator showBallEffect(float ballType)
	{	// called from addspecial on scorepoints, some balls dont have an effect
		// The preset call runs before the busy check, so a request during a burst can still
		// reconfigure the emitter even though no new burst starts.
		if (setParticleEmitterForHoop((int)ballType) && showingBallEffect == false)
		{	showingBallEffect = true;
			hoopParticleEmitter.emit = true;
			yield return new WaitForSeconds(0.3f);
			hoopParticleEmitter.emit = false;
			showingBallEffect = false;
		}
	}

	public virtual IEnumerator showBackboardEffect(float machineType)
	{	// called from addspecial on scorepoints
		// Same pattern for machine effects: configure, then emit for 0.3 seconds unless a
		// backboard burst is already running.
		if (setParticleEmitterForBackboard((int)machineType) && showingBackboardEffect == false)
		{	showingBackboardEffect = true;
			hoopParticleEmitter.emit = true;
			yield return new WaitForSeconds(0.3f);
			hoopParticleEmitter.emit = false;
			showingBackboardEffect = false;
		}
	}
	
	// in double bonus, some games shoot first (igm - melt down) 
	public virtual IEnumerator showDoubleBonusBallEffect(float ballType)
	{	// called from addspecial on scorepoints, some balls dont have an effect
		
		// bomb balls have a machine effect and a ball effect
		if (ballType == prizeBombBall)
		{	hoopParticleEmitter.renderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
		}
		else
		{	hoopParticleEmitter.renderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
		}
		// Emits for 0.3 seconds with whatever settings the emitter already has. It does not check
		// or set showingBallEffect.
		hoopParticleEmitter.emit = true;
		yield return new WaitForSeconds(0.3f);
		hoopParticleEmitter.emit = false;
	}

	// some games shoot first for the double bonus using the particle effect of the machine (igm - melt down) otherwise was used
	public virtual IEnumerator showDoubleBonusOverEffect(int machineType)
	{	// called from addspecial on scorepoints, some machines dont have an effect
		// Starts as a default Color and is replaced only in the graveyard branch.
		Color newColor = new Color();
		
		// A machine type of 0 ends the coroutine without any effect. Machine types with no branch
		// below also do nothing.
		if (machineType == prizeMachineNormal)
		{	yield break; // nothing happens for normal machine - they are all different for igm
		}
		else if (machineType == prizeMachineOnTheFarm)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				// Configure the farm preset and burst for 0.3 seconds, guarded by the backboard
				// busy flag.
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
		else if (machineType == prizeMachineMummysTomb)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
		else if (machineType == prizeMachineGraveyard)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	// store current rgb value (rainbows)
				// Graveyard uses the beam instead of particles: configuring the preset only passes
				// the check, and the beam shows in white for half a second.
				newColor = getRGBColor(255, 255, 255);
			
				rainbowBeam.SetColors(newColor, newColor);		
				rainbowBeam.enabled = true;
				
				yield return new WaitForSeconds(0.5f);
			
				rainbowBeam.enabled = false;
				// The basket is then snapped to the hidden height without animation.
				moveBasketOutOfSight(true, true, .08f);
			}
		}
		else if (machineType == prizeMachineDarkForest)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
	}
	
	// in spell shot all over effects are machine effects, bball - winspell shot
	public virtual IEnumerator showSpellShotOverEffect(int machineType)
	{	// called from addspecial on scorepoints, some balls dont have an effect
		// Each branch plays its machine's burst and hides the whole basket at the end, while the
		// emitter is still on. Emission stops right after the hide.
		if (machineType == prizeMachineNormal)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				// The hide happens while emission is still on. Colliders and canScoreBasket are
				// not changed here.
				hideBasket();
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
		else if (machineType == prizeMachineOnTheFarm)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				hideBasket();
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
		else if (machineType == prizeMachineMummysTomb)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				hideBasket();
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
		else if (machineType == prizeMachineGraveyard)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				hideBasket();
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
		else if (machineType == prizeMachineDarkForest)
		{	if (setParticleEmitterForBackboard(machineType) && showingBackboardEffect == false)
			{	showingBackboardEffect = true;
				hoopParticleEmitter.emit = true;
				yield return new WaitForSeconds(0.3f);
				hideBasket();
				hoopParticleEmitter.emit = false;
				showingBackboardEffect = false;
			}
		}
	}
	
	public virtual void showSpellShotEffect(float ballType)
	{	// called from addspecial on scorepoints, some balls dont have an effect
	}
}
