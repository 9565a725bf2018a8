/*
 * Runs the title screen. Init shows the Korean or English title image according to the system
 * language and starts the intro music. FixedUpdate pulses the touch prompt, and a touch opens the
 * information page.
 */
using UnityEngine;
using UnityEngine.UI;

public class page_intro : MonoBehaviour {
    RootInit m_Root;
    Image m_UIIcon;
    Image m_UITitle_En;
    Image m_UITitle_Kr;
    Text m_TextTouch;
    int m_Timer;

    public void OnClick() {
        m_Root.MovePageInfo(false);
    }

    public void Init(RootInit nRoot) {
        m_Root = nRoot;
        m_UIIcon = transform.Find("icon_sword").GetComponent<Image>();
        m_TextTouch = transform.Find("text_touch").GetComponent<Text>();
        m_UITitle_En = transform.Find("title_en").GetComponent<Image>();
        m_UITitle_Kr = transform.Find("title_kr").GetComponent<Image>();

        MySound.GetInstance().PlayBGM(MySound.BGM.INTRO);
        
        m_UITitle_Kr.gameObject.SetActive(false);
        m_UITitle_En.gameObject.SetActive(false);

        if (Application.systemLanguage == SystemLanguage.Korean) {
            m_UITitle_Kr.gameObject.SetActive(true);
        }
        else {
            m_UITitle_En.gameObject.SetActive(true);
        }
    }

    void FixedUpdate() {
        // 1초에 약 50번 실행 됨.
        // 뭔가 갱신이 필요한 경우 여기서 작업
        m_Timer++;
        // The alpha cycles every 100 ticks: at nLoop 0 to 49 it fades from 255 down to 10, and at
        // 50 to 99 it rises from 0 up to 245.
        int nLoop = m_Timer % 100;

        if (nLoop < 50) {
            DEF_UTILITY.SetTextColor(m_TextTouch, 0, 210, 255, 255 - (nLoop * 5));
        }
        else {
            DEF_UTILITY.SetTextColor(m_TextTouch, 0, 210, 255, (nLoop - 50) * 5);
        }
    }
}
