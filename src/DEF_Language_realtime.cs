/*
 * On awake, writes the language string for the inspector-set tag into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class DEF_Language_realtime : MonoBehaviour
{
    public DEF_Language.REALTIME m_Tag;

    Text m_Text;

    private void Awake()
    {
        m_Text = transform.GetComponent<Text>();
        m_Text.text = DEF_Language.GetRealtime(m_Tag);
    }
}
