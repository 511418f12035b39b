/*
 * Plays a sprite flipbook on the sibling Image. Start shows the first sprite, and after that the
 * animation steps one frame each time the accumulated time passes frameInterval, wrapping back to
 * the start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class ImageAni : MonoBehaviour
{
    public List<Sprite> spriteList = new List<Sprite>();
    public float frameInterval = 0.2f;
    public Image image;

    private int m_CurFrameIndex;
    private float m_TimeTick;

    void Awake()
    {
        image = this.gameObject.GetComponent<Image>();
    }

    void Start()
    {
        m_TimeTick = 0.0f;
        m_CurFrameIndex = 0;
        if (m_CurFrameIndex < spriteList.Count)
        {
            image.sprite = spriteList[m_CurFrameIndex];
        }
    }

    void OnEnable()
    {
        // Only the timer restarts, so the animation resumes from the frame it was on.
        m_TimeTick = 0.0f;
    }

    void Update()
    {
        if (spriteList.Count < 1)
        {
            return;
        }

        m_TimeTick += Time.deltaTime;

        // At most one frame advances per Update, and any time beyond the interval is dropped, so
        // low frame rates play the animation slower.
        if (m_TimeTick > frameInterval)
        {
            m_CurFrameIndex++;

            if (m_CurFrameIndex >= spriteList.Count)
            {
                m_CurFrameIndex = 0;
            }
            image.sprite = spriteList[m_CurFrameIndex];
            m_TimeTick = 0.0f;
        }
    }
}
