/*
 * Shows one shared alert popup with a message. GetInstance finds it under Canvas on first use, and
 * Awake caches its motion and text children.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class pop_alert : MonoBehaviour {

    public static pop_alert m_Instance = null;		

    private Move m_Motion = null;
    private Text m_Text = null;

    public static pop_alert GetInstance() {
        // transform.Find also finds inactive children, so the hidden popup can be located; the
        // result is cached after the first lookup.
        if(m_Instance == null) {
            m_Instance = GameObject.Find("Canvas").transform.Find("pop_alert").GetComponent<pop_alert>();
        }
        return m_Instance;
    }
    public void Open(string nMessage) {
        // Activating first lets Awake run on the first opening, which sets m_Motion and m_Text
        // before they are used.
        this.gameObject.SetActive(true);

        this.m_Motion.StartMotion();
        this.m_Text.text = nMessage;
    }
    public void OnClick_Close() {
        this.gameObject.SetActive(false);
    }

	void Awake () {
        this.m_Motion = this.transform.Find("pop").GetComponent<Move>();
        this.m_Text = this.m_Motion.transform.Find("text").GetComponent<Text>();
    }
}
