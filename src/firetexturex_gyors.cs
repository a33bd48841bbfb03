/*
 * Scrolls the material's main texture sideways by number in time-based steps. Each time more than
 * lassit seconds have passed (Start picks lassit between 0.05 and 0.1), the offset moves and the
 * timer restarts from 0, dropping any overshoot.
 */
using System;
using UnityEngine;

[Serializable]
public class firetexturex_gyors : MonoBehaviour
{
    public float number = 0.25f;
    public float later;
    public float lassit = 20;
    private Texture2D texture;
    public virtual void Start()
    {
        lassit = UnityEngine.Random.Range(0.05f, 0.1f);
        texture = (Texture2D) renderer.material.mainTexture;
    }
    
    public virtual void Update()
    {
        later += Time.deltaTime;
        if (later > lassit)
        {
            Vector2 offset = renderer.material.mainTextureOffset;
            offset.x += number;
            renderer.material.mainTextureOffset = offset;
            later = 0;
        }
    }
}
