/*
 * Each frame, sets the renderer's main texture offset from total elapsed time, so the scroll
 * speeds are in texture units per second.
 */
using System;
using UnityEngine;
[Serializable]
public class ScrollUV : MonoBehaviour
{
    public float scrollSpeed_X = 0.5f;
    public float scrollSpeed_Y = 0.5f;
    public virtual void Update()
    {
        float offset_X = Time.time * scrollSpeed_X;
        float offset_Y = Time.time * scrollSpeed_Y;
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(offset_X, offset_Y);
    }
    public virtual void Main()
    {
    }
}
