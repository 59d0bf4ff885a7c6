/*
 * Shows the title card for three seconds in the Start coroutine, then loads the startMenu scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class script_titlecard : MonoBehaviour
{
    public virtual System.Collections.IEnumerator Start()
    {
        yield return new WaitForSeconds(3);
        Application.LoadLevel("startMenu");
    }

    public virtual void Update()
    {
    }
}
