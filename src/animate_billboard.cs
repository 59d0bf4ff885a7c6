using System;
using UnityEngine;

[System.Serializable]
public class animate_billboard : MonoBehaviour
{
    public Boolean loops;
    public Texture[] animationFrames;
    public int FPS;

    public virtual void Start()
    {
        StartCoroutine("Animate");
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// Shows each frame for 1/FPS seconds; an FPS of 0 makes the wait infinite and the animation
    /// stalls on the first frame.
    /// </summary>
    public virtual System.Collections.IEnumerator Animate()
    {
        int counter = 0;
        if (loops)
        {
            // Re-checks loops each cycle, so clearing it stops after the current pass; with no
            // frames there is nothing to loop over, and the animation ends.
            while (loops && animationFrames.Length > 0)
            {
                counter = 0;
                while (counter < animationFrames.Length)
                {
                    this.renderer.material.SetTexture("_MainTex", animationFrames[counter]);
                    yield return new WaitForSeconds(1f / FPS);
                    counter++;
                }
            }
        }
        else
        {
            counter = 0;
            while (counter < animationFrames.Length)
            {
                this.renderer.material.SetTexture("_MainTex", animationFrames[counter]);
                yield return new WaitForSeconds(1f / FPS);
                counter++;
            }
        }
    }
}
