/*
 * Drives two TweenAlpha fade objects. SetFadeOut plays the fade out as the scene starts, and
 * SetFadeIn plays the fade in ahead of a scene change. Each one restarts its own tween and hides
 * the other object. FadeOutFinished records the start of play time in fSpendTime. FadeInFinished
 * loads scene i_NextLevel.
 */
using UnityEngine;

public class NGUI_ScreenFader : MonoBehaviour
{
    public GameObject m_FadeOut;
    public GameObject m_FadeIn;
    // Use this for initialization
    void Start ()
    {
        SetFadeOut();
    }
	
    void Update()
    {

    }

    public void SetFadeOut()
    {
        NGUITools.SetActive(m_FadeOut, true);
        // Calling ResetToBeginning before enabling makes the tween replay from the start, even if
        // it has already run.
        m_FadeOut.GetComponent<TweenAlpha>().ResetToBeginning();
        m_FadeOut.GetComponent<TweenAlpha>().enabled = true;
        NGUITools.SetActive(m_FadeIn, false);

    }

    public void SetFadeIn()
    {
        NGUITools.SetActive(m_FadeIn, true);
        m_FadeIn.GetComponent<TweenAlpha>().ResetToBeginning();
        m_FadeIn.GetComponent<TweenAlpha>().enabled = true;
        NGUITools.SetActive(m_FadeOut, false);
    }

    public void FadeOutFinished()
    {
        NGUITools.SetActive(m_FadeOut, false);
        GameParameter.instace.fSpendTime = Time.time;
       
    }

    public void FadeInFinished()
    {
        // Level data is refreshed only for targets other than scene 1, the main menu, so a menu
        // load keeps i_NextLevel at 1.
        if (GameParameter.instace.i_NextLevel != 1)
        {
            GameParameter.instace.SetLevelParametr();
        }
        UnityEngine.SceneManagement.SceneManager.LoadScene(GameParameter.instace.i_NextLevel);
    }
}
