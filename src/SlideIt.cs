/*
 * Moves an object in a straight line between the position it had at Start and destPosition, one
 * fixed step per frame, and can play a sound when it arrives. slideForward or slideBack picks the
 * target, optionally after delayStart seconds, and setupSlideStep picks the axis, direction and
 * step size. Update then moves the object until it reaches or passes the target, where it is
 * snapped into place. slideCompleted gates Update: while it is true, nothing moves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SlideIt : MonoBehaviour
{   //slides a UI object into place

    public Vector3 startPosition;
    public Vector3 destPosition;
    public float slideSpeed;
    public float delayStart;
    /// <summary>
    /// True means idle; Update only moves the object while this is false.
    /// </summary>
    public bool slideCompleted = true;
    public bool horzOnly;
    public bool vertOnly;

    Vector3 finishPosition;
    Transform myTransform;
    float moveStep;
    float moveDir;
    bool moveAxisX;
    bool playSoundUponCompletion;
    public AudioClip soundFile;
    public float SoundFXVolume;

    public virtual void Start()
    {
        slideCompleted = true;
        // The position at Start is where slideBack returns to, unless setStartPosition replaces
        // it.
        startPosition = transform.position;
        myTransform = transform;
    }

    public virtual void setStartPosition(Vector3 thePos)
    {
        startPosition = thePos;
    }

    //------------------------------------------------------
    public virtual IEnumerator slideBack(AudioClip audioToPlay, float vol, bool playSoundWhenCompleted)
    {
        
        playSoundUponCompletion = playSoundWhenCompleted;
        soundFile = audioToPlay;
        SoundFXVolume = vol;

        // slideCompleted stays true during the delay, so Update does not move the object toward an
        // old target.
        if (delayStart > 0) {
            slideCompleted = true;
            yield return StartCoroutine(waitForSeconds(delayStart));
        }
        finishPosition = startPosition;

        slideCompleted = false;//slide only on demand

        // horzOnly keeps the current y so that only x differs, and vertOnly keeps the current x.
        if (horzOnly) {
            finishPosition.y = myTransform.position.y;
        }
        if (vertOnly) {
            finishPosition.x = myTransform.position.x;
        }

        setupSlideStep();
    }//------------------------------------------------------
    //------------------------------------------------------
    public virtual IEnumerator slideForward(AudioClip audioToPlay, float vol, bool playSoundWhenCompleted)
    {

        playSoundUponCompletion = playSoundWhenCompleted;
        soundFile = audioToPlay;
        SoundFXVolume = vol;

        if (delayStart > 0) {
            slideCompleted = true;
            yield return StartCoroutine(waitForSeconds(delayStart));
        }
        // Same steps as slideBack, with destPosition as the target.
        finishPosition = destPosition;

        slideCompleted = false;//slide only on demand

        if (horzOnly) {
            finishPosition.y = myTransform.position.y;
        }
        if (vertOnly) {
            finishPosition.x = myTransform.position.x;
        }

        setupSlideStep();
    }//------------------------------------------------------
    //------------------------------------------------------
    public virtual void Update()
    {
        if (slideCompleted) {
            return;
        }

        // If the object already sits at finishPosition, the slide is marked complete without
        // playing the sound.
        if (!slideCompleted && myTransform.position != finishPosition) {
            if (moveAxisX) {
                myTransform.position = new Vector3(myTransform.position.x + moveStep, myTransform.position.y, myTransform.position.z);
                // At or past the target in the direction of travel, the position is snapped onto
                // it, which removes any overshoot from a partial step.
                if ((moveDir == -1 && myTransform.position.x <= finishPosition.x) ||
                    (moveDir == 1 && myTransform.position.x >= finishPosition.x)) {
                    myTransform.position = new Vector3(finishPosition.x, myTransform.position.y, myTransform.position.z);
                    slideCompleted = true;
                    if (playSoundUponCompletion) { playAudioClip(soundFile, Vector3.zero, SoundFXVolume, false); }
                }
            } else {
                myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y + moveStep, myTransform.position.z);
                if ((moveDir == -1 && myTransform.position.y <= finishPosition.y) ||
                    (moveDir == 1 && myTransform.position.y >= finishPosition.y)) {
                    myTransform.position = new Vector3(myTransform.position.x, finishPosition.y, myTransform.position.z);
                    slideCompleted = true;
                    if (playSoundUponCompletion) { playAudioClip(soundFile, Vector3.zero, SoundFXVolume, false); }
                }
            }
        } else {
            slideCompleted = true;
        }
    }//------------------------------------------------------

    /// <summary>
    /// Moves along x only if y already matches the target; otherwise only y moves, and the slide
    /// ends when y is reached, leaving any x difference. The step is 0.04 × slideSpeed per frame,
    /// so slideSpeed 5 moves 0.2 units each frame; a slideSpeed of 0 never arrives.
    /// </summary>
    public virtual void setupSlideStep()
    {
        moveAxisX = true;
        if (myTransform.position.y != finishPosition.y) { moveAxisX = false; }
        
        moveDir = -1; //default is to slide left
        if (moveAxisX) {
            if (myTransform.position.x - finishPosition.x < 0) { //determine if slide should right
                moveDir = 1; //go right
            }
        } else {
            if (myTransform.position.y - finishPosition.y < 0) { //determine if slide should be up
                moveDir = 1; //go up
            }
        }

        moveStep = 0.04f * slideSpeed * moveDir;
        // z is set to the target at once, because Update never steps z.
        myTransform.position = new Vector3(myTransform.position.x, myTransform.position.y, finishPosition.z);
    }//------------------------------------------------------

    /// <summary>
    /// Lets the slide methods wait by yielding on StartCoroutine of this method.
    /// </summary>
    public virtual IEnumerator waitForSeconds(float countDown)
    {
        yield return new WaitForSeconds(countDown);
    }//------------------------------------------------------

    /// <summary>
    /// Restarts movement toward the last finishPosition with the last step size; it does not pick a
    /// new target.
    /// </summary>
    public virtual void startSlide()
    {
        slideCompleted = false;
    }
    //------------------------------------------------------
    ///<summary>- play audio clip</summary>/
    ///<returns>AudioSource</returns>
    public virtual AudioSource playAudioClip(AudioClip clip, Vector3 position, float volume, bool loop)
    {   
        GameObject go = new GameObject("One Shot Audio"); //Create the GameObject
        go.transform.position = position; //Set the position
        AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource)); //Add the AudioSource component

        source.clip = clip; //set the clip
        source.loop = loop;
        source.volume = volume;
        source.Play(); //Play the sound

        // Destroy the gameobject after clip duration, unless it should loop
        if (!loop)
            Destroy(go, clip.length);
        return source;
    }
    //------------------------------------------------------
}//end of class slideIt
