/*
 * Scrolls a chain of wave sprites leftward each frame and bobs an icon up and down with the wave.
 * The first sprite always moves. Each other sprite stays one m_WaveWidth to the right of its
 * predecessor until its x drops below 0, after which it moves on its own. A sprite passing
 * m_WaveResetXPos wraps around behind the previous sprite in the list, each sprite's fill follows
 * its x position, and the icon's height is a sine of the fill of the sprite currently crossing.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGUIWaveSpriteAnimation : MonoBehaviour
{
    // Logo
    public GameObject m_IconObject;
    protected float m_AnimationTimer = 0f;

    public float m_WaveHeight = 15f;
    public List<UISprite> m_WaveSpriteList = new List<UISprite>();

    public float m_SinSpeed = 180f;
    public float m_WaveResetXPos = -854f;
    public float m_WaveWidth = 230f;

    public float m_DeltaX = 1f;
    public float m_DeltaY = -10f;

    /// <summary>
    /// Holds one flag per sprite, filled in Start; UpdateWave indexes it by sprite position.
    /// </summary>
    protected List<bool> m_WavePassed = new List<bool>();

    // Use this for initialization
    void Start()
    {
        for (int indexI = 0; indexI < m_WaveSpriteList.Count; indexI++)
        {
            m_WavePassed.Add(false);
        }  

    }

    private void Init()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateWave();
    }

    protected void UpdateWave()
    {
        m_AnimationTimer += Time.deltaTime;

        // 아이콘
        float waveFillAmount = 0f;

        for (int indexI = 0; indexI < m_WaveSpriteList.Count; indexI++)
        {
            UISprite curDot = m_WaveSpriteList[indexI];

            if (curDot.transform.localPosition.x < 0f)
            {
                m_WavePassed[indexI] = true;
            }


            if (m_WavePassed[indexI] || indexI == 0)
            {
                // With width 230 and 180 degrees per second, a sprite moves 230 × 0.5 = 115 units
                // per second.
                float deltaX = m_WaveWidth * (m_SinSpeed / 360f) * Time.deltaTime;
                Vector3 cur = curDot.transform.localPosition;

                cur.x -= deltaX;

                curDot.transform.localPosition = cur;
            }
            else
            {
                // indexI is at least 1 here, because index 0 always takes the moving branch.
                float xPos = m_WaveSpriteList[indexI - 1].transform.localPosition.x + m_WaveWidth;

                Vector3 cur = curDot.transform.localPosition;

                cur.x = xPos;
                curDot.transform.localPosition = cur;
            }



            if (curDot.transform.localPosition.x < m_WaveResetXPos)
            {
                Vector3 cur = curDot.transform.localPosition;

                // Index (i + Count − 1) % Count is the previous sprite with wrap-around, so sprite
                // 0 is placed after the last sprite.
                cur.x = m_WaveSpriteList[(indexI + m_WaveSpriteList.Count - 1) % m_WaveSpriteList.Count].transform.localPosition.x + m_WaveWidth;
                curDot.transform.localPosition = cur;
            }

            // Fill is 0 at x = 0 and 1 at x = −m_WaveWidth; for example, x = −115 with width 230
            // gives 0.5.
            float curFillAmout = -curDot.transform.localPosition.x / m_WaveWidth;
            curDot.fillAmount = curFillAmout;

            if (curFillAmout < 1f && curFillAmout > 0f)
            {
                waveFillAmount = curFillAmout;
            }
        }


        // 아이콘
        Vector3 iconPos = m_IconObject.transform.localPosition;
        // At fill 0.5, the sine of 180 degrees is 0, so the icon sits at m_DeltaY. At fill 0.25,
        // it sits half the wave height (7.5 units by default) below m_DeltaY.
        iconPos.y = -Mathf.Sin(waveFillAmount * 360f * Mathf.Deg2Rad) * m_WaveHeight / 2f + m_DeltaY;
        iconPos.x = m_DeltaX;
        m_IconObject.transform.localPosition = iconPos;
    }
}
