/*
 * Animates a GUITexture by stepping its pixelInset width or height toward a target every 0.01
 * seconds, optionally playing a sound on arrival. Start scales the destination sizes and speed to
 * the screen. growForward or growBack then picks the target, setGrowStep picks the axis and signed
 * step, and growObject runs the loop. growCompleted is the shared stop flag: it starts true so
 * nothing moves until a grow call clears it, and the loop sets it again on arrival.
 */
using System;
using UnityEngine;

using System.Collections;


[Serializable()]
public class GrowIt : MonoBehaviour
{
    public GrowIt()
    {
        growCompleted = true;
    }

    public virtual void Start()
    {
        growCompleted = true;
        myTransform = transform;
        // Screen.width and 320 are both ints, so the ratio is truncated before it is stored. A 640
        // by 960 screen gives 2 and 2, a width of 480 gives 1 rather than 1.5, and a screen
        // narrower than 320 gives 0.
        screenWidthMod = Screen.width / 320;
        screenHeightMod = Screen.height / 480;
        destPixelInsetWidth *= screenWidthMod;
        destPixelInsetHeight *= screenHeightMod;
        
        // The speed is scaled along the axis it moves on. With both horzOnly and vertOnly set, it
        // is multiplied by both ratios.
        if (vertOnly)
        {
            growSpeed *= screenHeightMod;
        }
        if (horzOnly)
        {
            growSpeed *= screenWidthMod;
        }

    }

    public virtual void growBack(AudioClip audioToPlay, float vol, bool playSoundWhenCompleted)
    {
        playSoundUponCompletion = playSoundWhenCompleted;
        soundFile = audioToPlay;
        SoundFXVolume = vol;
        finishPixelInsetHeight = startPixelInsetHeight;
        finishPixelInsetWidth = startPixelInsetWidth;
        setGrowStep();
        growing = false;
        growCompleted = false;
        StartCoroutine_Auto(growObject());
    }

    public virtual void growForward(AudioClip audioToPlay, float vol, bool playSoundWhenCompleted)
    {
        playSoundUponCompletion = playSoundWhenCompleted;
        soundFile = audioToPlay;
        SoundFXVolume = vol;
        finishPixelInsetHeight = destPixelInsetHeight;
        finishPixelInsetWidth = destPixelInsetWidth;
        setGrowStep();
        growing = true;
        growCompleted = false;
        StartCoroutine_Auto(growObject());
    }

    /// <summary>
    /// Each pass adds one step and then waits 0.01 seconds, so growSpeed is measured in pixels per
    /// tick and the real rate depends on frame timing.
    /// </summary>
    public virtual IEnumerator growObject()
    {
        while (!growCompleted)
        {
            if (!growHeight)
            {
                Rect inset = myTexture.pixelInset;
                inset.width = inset.width + moveStep;
                myTexture.pixelInset = inset;
                // The check follows the step's sign, so an inset that starts at the target is
                // snapped on the first pass, and one that starts past it is stepped back to it.
                if ((moveDir < 0 && myTexture.pixelInset.width <= finishPixelInsetWidth) || (moveDir > 0 && myTexture.pixelInset.width >= finishPixelInsetWidth))
                {
                    inset = myTexture.pixelInset;
                    inset.width = finishPixelInsetWidth;
                    myTexture.pixelInset = inset;
                    growCompleted = true;
                    if (playSoundUponCompletion)
                    {
                        playAudioClip(soundFile, new Vector3(0f,0f,0f), SoundFXVolume, false);
                    }
                }
            }
            else
            {
                Rect inset = myTexture.pixelInset;
                inset.height = inset.height + moveStep;
                myTexture.pixelInset = inset;
                // Lowering y by the same step that height grows by leaves y plus height unchanged,
                // so that edge stays in place and the texture extends from the other side.
                if (invertGrow)
                {
                    inset = myTexture.pixelInset;
                    inset.y = inset.y - moveStep;
                    myTexture.pixelInset = inset;
                }
                if ((moveDir < 0 && myTexture.pixelInset.height <= finishPixelInsetHeight) || (moveDir > 0 && myTexture.pixelInset.height >= finishPixelInsetHeight))
                {
                    inset = myTexture.pixelInset;
                    inset.height = finishPixelInsetHeight;
                    myTexture.pixelInset = inset;
                    growCompleted = true;
                    if (playSoundUponCompletion)
                    {
                        playAudioClip(soundFile, new Vector3(0f,0f,0f), SoundFXVolume, false);
                    }
                }
            }
            yield return new WaitForSeconds(0.01f);
        }
    }

    /// <summary>
    /// The axis is height unless horzOnly is set; vertOnly is not consulted here. The direction is
    /// +1 when the current size is below the target and -1 otherwise. For example, width 50 with
    /// target 100 at speed 4 gives a step of +4: the width is 98 after 12 ticks and 102 on the
    /// 13th, which is then snapped back to 100.
    /// </summary>
    public virtual void setGrowStep()
    {
        growHeight = true;
        if (horzOnly)
        {
            growHeight = false;
        }
        moveDir = -1;
        if (!growHeight)
        {
            if (myTexture.pixelInset.width < finishPixelInsetWidth)
            {
                moveDir = 1;
            }
        }
        else if (myTexture.pixelInset.height < finishPixelInsetHeight)
        {
            moveDir = 1;
        }
        moveStep = growSpeed * moveDir;
    }

    public virtual IEnumerator waitForSeconds(float countDown)
    {
        yield return new WaitForSeconds(countDown);
    }

    public virtual void startgrow()
    {
        growCompleted = false;
    }

    /// <summary>
    /// Creates a temporary GameObject with its own AudioSource. A clip that does not loop is
    /// destroyed after clip.length seconds, while a looping one remains until the caller destroys
    /// it through the returned source.
    /// </summary>
    public virtual AudioSource playAudioClip(AudioClip clip, Vector3 playPos, float volume, bool loop)
    {
        var gameObject = new GameObject("One Shot Audio");
        gameObject.transform.position = playPos;
        var audioSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        audioSource.clip = clip;
        audioSource.loop = loop;
        audioSource.volume = volume;
        audioSource.Play();
        if (!loop)
        {
            Destroy(gameObject, clip.length);
        }
        return audioSource;
    }

    public virtual void Main()
    {
    }

    public float startPixelInsetWidth;
    public float destPixelInsetWidth;
    public float startPixelInsetHeight;
    public float destPixelInsetHeight;
    public float growSpeed;
    public bool growCompleted;
    public bool horzOnly;
    public bool vertOnly;
    public bool invertGrow;
    /// <summary>
    /// The target size for the current run, set by growForward or growBack and read by both
    /// setGrowStep and the loop.
    /// </summary>
    private float finishPixelInsetWidth;
    private float finishPixelInsetHeight;
    private Transform myTransform;
    public GUITexture myTexture;
    private float moveStep;
    private float moveDir;
    private bool growHeight;
    private bool growing;
    
    private bool playSoundUponCompletion;
    public GameController GC;
    public AudioClip soundFile;
    public float SoundFXVolume;
    /// <summary>
    /// The integer screen ratios against 320 by 480, computed in Start.
    /// </summary>
    public float screenWidthMod;
    public float screenHeightMod;
}
