/*
 * Stores a UI button's motion settings: start and end weight curves, start and end times (1 and
 * 2), a move distance, a speed multiplier, the original position and a reverse flag. Start and
 * Update are empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class script_AnimateUIButton : MonoBehaviour
{
    public AnimationCurve weightStart;
    public AnimationCurve weightEnd;
    public Boolean reverse = false;
    public float timeStart = 1;
    public float timeEnd = 2;
    public Vector3 moveDistance;
    public float speedModifier = 1;
    public Vector3 originalPosition;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
