/*
 * Runs an endless fly-by of the selected character prefab across the camera view. InitCharacter
 * loads the prefab under m_CharacterPivot and starts IEAnimation. IEAnimation silences trails and
 * particles, jumps the pivot off-screen left, re-enables the effects, then slides the pivot right
 * along a sine wave until it passes the right edge, and restarts itself through StartAnimation.
 * ShowUI and HideUI only toggle the pivot's active state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimationManager : MonoBehaviour
{
    /// <summary>
    /// Baseline local y of the pivot; the vertical wave is centered on it.
    /// </summary>
    public float m_TargetYPos;
    public Camera m_TargetCamera;
    public Transform m_CharacterPivot;
    protected GameObject m_Character;
    protected int m_CurCharacterIndex;
    protected bool IsPlaying;
    /// <summary>
    /// Wave amplitude in local units; the move speed below is in local units per second of
    /// deltaTime.
    /// </summary>
    public float m_WaveHeight = 1.0f;
    public float m_XMoveSpeed = 2.0f;

    void Start()
    {
    }

    void Update()
    {

    }

    public void ShowUI()
    {
        m_CharacterPivot.gameObject.SetActive(true);
        if (IsPlaying)
        {
        }
    }

    public void HideUI()
    {
        m_CharacterPivot.gameObject.SetActive(false);
    }


    public void InitCharacter(int _index)
    {
        // A repeated index returns without work; since the field starts at 0, a first call with
        // index 0 also takes this path and loads nothing.
        if (m_CurCharacterIndex == _index)
            return;
        
        if (m_Character != null)
            Destroy(m_Character);

        m_CurCharacterIndex = _index;
        m_Character = Instantiate(Resources.Load(ImageResourceManager.Instance.GetCharacterPrefabPath(_index))) as GameObject;
        m_Character.transform.parent = m_CharacterPivot;
        m_Character.transform.localPosition = Vector3.zero;
        StartAnimation();
    }

    protected void StartAnimation()
    {
        // Stopping first leaves only one IEAnimation moving the pivot, including when IEAnimation
        // calls this to restart itself.
        StopAllCoroutines();
        StartCoroutine(IEAnimation());
    }
    protected IEnumerator IEAnimation()
    {
        // Half the view width in world units, e.g. orthographicSize 5 and aspect 1.6 give 8, so
        // each run starts at -16 and ends past 24.
        float ScreenWidth = (m_TargetCamera.orthographicSize * m_TargetCamera.aspect );
        SplineTrailRenderer splinetrail = m_Character.GetComponentInChildren<SplineTrailRenderer>();
        float splinemaxlength = 0f;
        if (splinetrail != null)
        {
            splinetrail.emit = false;
            splinetrail.Clear();
            Debug.Log("EMIT FALSE");
        }


        TrailRenderer trailrenderer = m_Character.GetComponentInChildren<TrailRenderer>();
        float trailrendertime = 0f;
        if ( trailrenderer != null)
        {
            trailrendertime = trailrenderer.time;
            // Zero trail time drops the existing trail so the jump to the start position draws no
            // streak; the saved time is put back after the jump.
            trailrenderer.time = 0;
            Debug.Log("trail render time: " + trailrendertime);
        }


        ParticleSystem particlesystem = m_Character.GetComponentInChildren<ParticleSystem>();
        if (particlesystem != null)
        {
            particlesystem.Stop();
            particlesystem.Clear();
        }
        
        // One fixed step passes with effects cleared before the pivot is moved.
        yield return new WaitForFixedUpdate();

        m_CharacterPivot.transform.localPosition = new Vector3(-ScreenWidth*2, m_TargetYPos, 0);

        if (splinetrail != null)
        {
            splinetrail.emit = true;
            splinetrail.Clear();
            Debug.Log("EMIT True");
        }

        if (trailrenderer != null)
        {
            trailrenderer.time = trailrendertime;
            Debug.Log("apply trail render time: " + trailrendertime + " TO : " + trailrenderer.time);
        }

        if (particlesystem != null)
        {
            particlesystem.Clear();
            particlesystem.Play();
        }

        yield return new WaitForFixedUpdate();


        float _sintimer = 0f;
        // Both loops share one timer, so the wave stays continuous across x = 0; sin(180° × t)
        // repeats every two seconds.
        while (m_CharacterPivot.transform.localPosition.x < 0)
        {
            _sintimer += Time.deltaTime;
            Vector3 _newpos = m_CharacterPivot.transform.localPosition;
            _newpos.x += m_XMoveSpeed * Time.deltaTime;
            _newpos.y = m_TargetYPos + m_WaveHeight * Mathf.Sin(180f * _sintimer * Mathf.Deg2Rad);
            m_CharacterPivot.transform.localPosition = _newpos;
            yield return new WaitForFixedUpdate();
        }
        // Same motion continues until x passes three half-widths, well off the right side.
        while (m_CharacterPivot.transform.localPosition.x < ScreenWidth*3)
        {
            _sintimer += Time.deltaTime;
            Vector3 _newpos = m_CharacterPivot.transform.localPosition;
            _newpos.x += m_XMoveSpeed * Time.deltaTime;
            _newpos.y = m_TargetYPos + m_WaveHeight * Mathf.Sin(180f * _sintimer * Mathf.Deg2Rad);
            m_CharacterPivot.transform.localPosition = _newpos;
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForFixedUpdate();

        // StartAnimation stops this coroutine and launches a fresh run from the left.
        StartAnimation();

    }
}
