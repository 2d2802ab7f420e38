/*
 * Each physics step reads four input axes and turns the excavator body about its local Y axis and
 * the boom, arm and hand about their local X axes by a fixed step. A joint moves only while its
 * current angle is inside its min and max limits, checked in a signed form of the Euler angle.
 */
using System.Collections;
using UnityEngine;

public class ExcavatorControl : MonoBehaviour 
{
    [Header("Basic Excvator Controlls")]
    public Transform body;
    public Transform lBow;
    public Transform arm;
    public Transform hand;

    /// <summary>
    /// Limits are in degrees on the signed range -180 to 180, because each angle is remapped into
    /// that range before comparing.
    /// </summary>
    public float minBody, maxBody;
    public float minLBow, maxLBow;
    public float minArm, maxArm;
    public float minHand, maxHand;


    int StateBody;
    int StateLBow;
    int StateArm;
    int StateHand;

    float angle;

    /// <summary>
    /// Waits five seconds, then turns on the hand's BoxCollider.
    /// </summary>
    IEnumerator EnableCollider()
    {
        yield return new WaitForSeconds(5);
        hand.GetComponent<BoxCollider>().enabled = true;
    }

    void FixedUpdate()
    {
        // The int cast truncates, so only a full deflection of exactly 1 or -1 moves a joint; an
        // axis value of 0.9 becomes 0 and does nothing.
        StateBody = (int)ControlFreak2.CF2Input.GetAxis("ExcvatorBody");
        StateLBow = (int)ControlFreak2.CF2Input.GetAxis("ExcvatorArm");
        StateArm = (int)ControlFreak2.CF2Input.GetAxis("ExcvatorForeArm");
        StateHand = (int)ControlFreak2.CF2Input.GetAxis("ExcvatorHand");

        switch (StateBody)
        {
            case 1:
                angle = body.localEulerAngles.y;
                // localEulerAngles returns 0 to 360, so 350 becomes -10 here and can be compared
                // against a negative minBody.
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle < maxBody)
                {
                    // The limit is tested before stepping, so a joint can overshoot by up to one
                    // step: with maxBody 30 and angle 29.9 it ends at 30.2. Speed depends on the
                    // fixed timestep; at Unity's default 0.02 s this is 0.3 × 50 = 15 degrees per
                    // second.
                    body.localEulerAngles += new Vector3(0, 0.3f, 0);
                }
                break;
            case -1:
                angle = body.localEulerAngles.y;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle > minBody)
                {
                    body.localEulerAngles -= new Vector3(0, 0.3f, 0);
                }
                break;
        }

        switch (StateLBow)
        {
            case 1:
                angle = lBow.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle < maxLBow)
                {
                    lBow.localEulerAngles += new Vector3(0.3f, 0, 0);
                }
                break;
            case -1:
                angle = lBow.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle > minLBow)
                {
                    lBow.localEulerAngles -= new Vector3(0.3f, 0, 0);
                }
                break;
        }

        switch (StateArm)
        {
            case 1:
                angle = arm.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle < maxArm)
                {
                    arm.localEulerAngles += new Vector3(0.3f, 0, 0);
                }
                break;
            case -1:
                angle = arm.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle > minArm)
                {
                    arm.localEulerAngles -= new Vector3(0.3f, 0, 0);
                }
                break;
        }

        switch (StateHand)
        {
            case 1:
                angle = hand.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle < maxHand)
                {
                    // The hand steps 1 degree per physics step, more than three times the 0.3 used
                    // by the other joints.
                    hand.localEulerAngles += new Vector3(1, 0, 0);
                }
                break;
            case -1:
                angle = hand.localEulerAngles.x;
                angle = (angle > 180) ? angle - 360 : angle;
                if (angle > minHand)
                {
                    hand.localEulerAngles -= new Vector3(1, 0, 0);
                }
                break;
        }


    }

}
