/*
 * Drives a single ball in the scene. Start caches its transform, renderer, trail and the
 * GameController. Update spins the ball while spinTheBall is set, and reports the ball finished to
 * the controller when it drops below a set height or when a rolling shot outlasts its time limit.
 * setBallType picks the ball's look by shifting its material texture offset according to a numeric
 * prize id taken from the id table at the end of the class.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class BallScript : MonoBehaviour
{

	private Vector3 holdLocation;

	private Vector3 ballStartPos;

	public bool scoreAdded;

	public float ballNumber;

	public float shotStatus;

	public float shotStartTime;

	/// <summary>
	/// Seconds of real time a rolling shot may last. Update compares it with shotStartTime on the
	/// Time.realtimeSinceStartup clock, so a shot started at 10.0 ends after 15.0.
	/// </summary>
	private float shotMaxTime = 5;

	public bool ballIsBeingDragged;

	public bool ballIsRolling;

	public bool ballIsClone;

	public bool ballScoredPoints;

	public bool ballHasBeenCounted;

	public bool ballIsAvailable;

	public bool ballInBonus;

	public bool ballIsMoney;

	public float ballType;

	private float debugCtr;

	public Transform ballSpawnPos;

	public Transform gameControl;

	private GameController GameControllerObj;

	/// <summary>
	/// Set through spinBall, and cleared whenever the ball finishes or hits the hoop. While it is
	/// true, Update rotates the ball each frame.
	/// </summary>
	private bool spinTheBall;

	public Renderer ballRenderer;

	public TrailRenderer trailObject;

	public Material BombBallTrail;

	public Transform ballTransform;

	private float currentDefaultBallType;

	public virtual void  Start()
	{
		// gameControl must be assigned and a child named Sphere01 must exist, because both lookups
		// are dereferenced here or in later calls. The GameObject is also renamed to Ball.
		ballTransform = transform;
		ballTransform.name = "Ball";
		ballRenderer = transform.Find("Sphere01").renderer;
		GameControllerObj = (GameController) gameControl.GetComponent(typeof(GameController));
		trailObject = (TrailRenderer) transform.GetComponent(typeof(TrailRenderer));
	}

	public virtual void  Update()
	{
		// Spins about the x axis at 1000 degrees per second, scaled by frame time so the spin
		// speed does not depend on frame rate.
		if (spinTheBall) ballTransform.Rotate(Vector3.right * Time.deltaTime * 1000);
		// A ball whose height falls below 0.4 counts as finished, and the return skips the timeout
		// check. Because this runs every frame, ballIsFinished is called again on each frame the
		// ball stays below that height.
		if (!(ballTransform.position.y >= 0.4f))
		{
			spinTheBall = false;
			GameControllerObj.ballIsFinished(this);
			return;
		}
		
		// Timeout with shotStartTime 10 and shotMaxTime 5: the ball is finished on the first frame
		// after real time passes 15, and again on each later frame while ballIsRolling stays true.
		if (ballIsRolling && !(shotStartTime + shotMaxTime >= Time.realtimeSinceStartup))
		{
			spinTheBall = false;
			GameControllerObj.ballIsFinished(this);
		}
	}

	public virtual void  OnCollisionEnter( Collision collision )
	{
		// Only a collider named Hoop1 plays the clank sound and stops the spin; all other contacts
		// are ignored.
		if (collision.collider.name == "Hoop1")
		{
			GameControllerObj.playAudioForScript("ballClank");
			spinTheBall = false;
		}
	}

	public virtual void  spinBall( bool spinIt )
	{
		spinTheBall = spinIt;
	}

	public virtual void  setBallType( float theBallType , bool showTrail  )
	{
		ballType = theBallType;
		// The trail is switched off first, so only a bomb ball with showTrail keeps one. Every
		// other type, and a bomb without showTrail, ends up with no trail.
		trailObject.enabled = false;
		// The float ball type is compared with int prize ids, which are widened to float, so only
		// whole values such as 14 match. A value that matches none of the twelve ball ids leaves
		// the texture offset unchanged.
		float theBallValue = ballType;
		if (theBallValue == prizeCowBall)
		{
			// Each ball id moves the texture to its own offset, stepping by 0.25 in both u and v.
			ballRenderer.material.mainTextureOffset = new Vector2(0f, 0.75f);
			return;
		}

		if (theBallValue == prizeMoneyBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0.25f, 0.75f);
			return;
		}

		if (theBallValue == prizeRainbowBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0.5f, 0.75f);
			return;
		}

		if (theBallValue == prizeSmileyBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0.75f, 0.75f);
			return;
		}

		if (theBallValue == prizeSandBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
			return;
		}

		if (theBallValue == prizeSpiritBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0.25f, 0.5f);
			return;
		}

		if (theBallValue == prizeBarkBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
			return;
		}

		if (theBallValue == prizeBallNormal)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0f, 0.25f);
			return;
		}

		if (theBallValue == prizeBombBall)
		{
			if (showTrail)
			{
				trailObject.material = BombBallTrail;
				trailObject.enabled = true;
			}

			ballRenderer.material.mainTextureOffset = new Vector2(0.25f, 0.25f);
			return;
		}

		if (theBallValue == prizeTieDyeBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0.5f, 0.25f);
			return;
		}

		if (theBallValue == prizeConfettiBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0.75f, 0.25f);
			return;
		}

		if (theBallValue == prizeSnowBall)
		{
			ballRenderer.material.mainTextureOffset = new Vector2(0f, 0f);
		}
	}

	public virtual void  Main()
	{
	}


	/// <summary>
	/// Prize ids run from 0 to 44, so totalPrizes counts 45. setBallType acts only on the ids of
	/// ball prizes.
	/// </summary>
	private int totalPrizes = 45;

	private int prizeMachineNormal = 0;

	private int prizeBallNormal = 1;

	private int prizeChineseYoYo = 2;

	private int prizeRainbowBall = 3;

	private int prizeLCDNecklace = 4;

	private int prizeLCDRing = 5;

	private int prizeWhoopeeCushion = 6;

	private int prizeHandBuzzer = 7;

	private int prizeWoodYoYo = 8;

	private int prizeCowBall = 9;

	private int prizeMachineOnTheFarm = 10;

	private int prizeExtra10 = 11;

	private int prizeDisguise = 12;

	private int prizeVampireTeeth = 13;

	private int prizeBombBall = 14;

	private int prizeCutFinger = 15;

	private int prizeSpringEyes = 16;

	private int prizeMP3Player = 17;

	private int prizeJugglingBalls = 18;

	private int prizeSmileyBall = 19;

	private int prizeBlowout = 20;

	private int prizeSpiritBall = 21;

	private int prizeMachineGraveyard = 22;

	private int prizeMagicCards = 23;

	private int prizeClownNose = 24;

	private int prizeTieDyeBall = 25;

	private int prizePsychoSucker = 26;

	private int prizeSquirtGun = 27;

	private int prizeWaxLips = 28;

	private int prizeMachineMummysTomb = 29;

	private int prizeSandBall = 30;

	private int prizeCandyBracelet = 31;

	private int prizeHandClapper = 32;

	private int prizeMoneyBall = 33;

	private int prizeNoisemaker = 34;

	private int prizeToyTrumpet = 35;

	private int prizeBasketball = 36;

	private int prizePeaceYoYo = 37;

	private int prizeBlobLamp = 38;

	private int prizeConfettiBall = 39;

	private int prizeLEDTV = 40;

	private int prizeMachineDarkForest = 41;

	private int prizeBarkBall = 42;

	private int prizeMachineMerryChristmas = 43;

	private int prizeSnowBall = 44;


	public int totalPoints = 0;
}
