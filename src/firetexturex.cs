/*
 * Scrolls the material's main texture sideways by number each time the frame counter passes
 * lassit. Start picks lassit as a whole number from 10 to 14, so a step comes every 11 to 15
 * frames and its speed depends on frame rate.
 */
using System;
using UnityEngine;

[Serializable]
public class firetexturex : MonoBehaviour
{
    public float number = 0.1f;
    public int later;
    public int lassit = 20;
    private Texture2D texture;
    public virtual void Start()
    {
        lassit = UnityEngine.Random.Range(10, 15);
        texture = (Texture2D) renderer.material.mainTexture;
    }
    
    public virtual void Update()
    {
        later++;
        if (later > lassit)
        {
            Vector2 offset = renderer.material.mainTextureOffset;
            offset.x += number;
            renderer.material.mainTextureOffset = offset;
            later = 0;
        }
    }
}
