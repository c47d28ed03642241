/*
 * Fades the attached Image out: Start saves m_Color2, StartFade restores that color and shows the
 * image, and Update lowers the alpha until the image hides itself.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FadeOut2 : MonoBehaviour
{
    public Image m_Image;
    public bool fade;
    public Color m_Color2;

    Color startColor;
    // Use this for initialization
    void Start()
    {
        m_Image = GetComponent<Image>();
        startColor = m_Color2;
        StartFade();
    }

    public void StartFade()
    {
        m_Color2 = startColor;
        m_Image.enabled = true;
        fade = true;
    }
    // Update is called once per frame
    void Update()
    {
        if (fade)
        {
            // Alpha drops 1.5 per second, so a start alpha of 1 reaches zero in about 0.67
            // seconds.
            m_Color2.a -= Time.deltaTime * 1.5f;
            m_Image.color = m_Color2;
            if (m_Color2.a <= 0)
            {
                m_Image.enabled = false;
                fade = false;
            }
        }
    }
}
