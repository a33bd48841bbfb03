using System;
using UnityEngine;

[Serializable]
public class firetexturex_gyors : MonoBehaviour
{
    /// <summary>
    /// Frame-rate independent variant: the timer counts seconds, not frames.
    /// </summary>
    public float number = 0.25f;
    public float later;
    public float lassit = 20;
    private Texture2D texture;
    public virtual void Start()
    {
        // Waits a random 0.05 to 0.1 seconds per step; the default of 20 is always overwritten.
        lassit = ((float) UnityEngine.Random.Range(0.05f, 0.1f));
        texture = ((Texture2D) ((UnityEngine.Material) ((Renderer) renderer).material).mainTexture);
    }
    
    public virtual void Update()
    {
        later += Time.deltaTime;
        if (!(later <= lassit))
        {
            float newOffsetX = ((Vector2) ((UnityEngine.Material) ((Renderer) renderer).material).mainTextureOffset).x + number;
            Vector2 offset = (Vector2) ((UnityEngine.Material) ((Renderer) renderer).material).mainTextureOffset;
            float offsetX = newOffsetX;
            offset.x = offsetX;
            ((UnityEngine.Material) ((Renderer) renderer).material).mainTextureOffset = offset;
            // Resetting to zero drops any overshoot past lassit, so the real interval is a little
            // longer than lassit.
            later = 0;
        }
    }
}
