using System;
using UnityEngine;

[System.Serializable]
public class Score : MonoBehaviour
{   //handles scoring when the ball penetrates the hoop

    Vector3 ballLeavePos; Vector3 ballEnterPos;//used to determine if shot was made
    GameController GameControllerObj;
    Transform hoop;
    HoopScript hoopScript;

    public virtual void Start()
    {
        // Hoop1 is looked up as a sibling under the same parent, so this trigger must be a child
        // of the hoop's parent object.
        hoop = (transform.parent.Find("Hoop1"));
        GameObject go = GameObject.FindWithTag("MainGameController");
        GameControllerObj = (GameController)go.GetComponent(typeof (GameController));
        hoopScript = (HoopScript)(transform.parent.GetComponent("HoopScript"));
    }

    //========================================================
    //check for ball shot in hoop
    //========================================================
    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.collider.name == "Ball") {
            ballEnterPos = other.transform.position;
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {   //determine if scoring is allowed for this hoop
        // This check runs before the name test, so any object leaving the trigger is ignored while
        // this hoop has scoring switched off.
        if (!hoopScript.canScoreBasket) { return; }

        if (other.collider.name == "Ball") {
            ballLeavePos = other.transform.position;
            
            //if the ball doesn't drop through the hoop, dont count it as a basket
            if ((ballEnterPos.y - ballLeavePos.y) <= .08f) { return; }
            //if the ball describes an upward motion, don't count it as a basket
            if (other.transform.rigidbody.velocity.y >= 0) { return; }

            // The coroutine runs on the game controller, so it keeps running even if this trigger
            // object is disabled.
            GameControllerObj.StartCoroutine(GameControllerObj.addScore(transform, hoopScript.scoreAmt, other.transform));
        }
    }
}
