using System.Collections;
using UnityEngine;

/// <summary>
/// 같은 폭의 페이지를 넘기는 스크롤 뷰. 페이지 i 는 m_Content 의 x 가 -i * m_PageWidth 인 위치.
/// </summary>
public class CustomScrollView : MonoBehaviour
{
    public Transform m_Content;
    public float m_PageWidth = 854f;
    public int m_PageCount = 3;

    /// <summary>
    /// 현재 위치에서 가장 가까운 페이지
    /// </summary>
    public int CurItemIndex
    {
        get
        {
            // 음수는 0 으로 clamp 되므로 (int) 버림으로 반올림해도 된다
            return Mathf.Clamp((int)(-m_Content.localPosition.x / m_PageWidth + 0.5f), 0, m_PageCount - 1);
        }
    }

    public void ScrollTo(int _index)
    {
        StopAllCoroutines();
        StartCoroutine(IEScrollTo(_index));
    }

    // 5 프레임에 걸쳐 이동
    protected IEnumerator IEScrollTo(int _index)
    {
        Vector3 t_start = m_Content.localPosition;
        Vector3 t_end = new Vector3(-_index * m_PageWidth, t_start.y, t_start.z);
        for (int i = 1; i <= 5; i++)
        {
            yield return null;
            m_Content.localPosition = Vector3.Lerp(t_start, t_end, i / 5f);
        }
    }
}
