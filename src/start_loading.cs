/*
 * Fills a loading slider a step per frame, then loads a named scene. If the inspector name is
 * empty, it uses a static name another scene set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class start_loading : MonoBehaviour
{
    /// <summary>
    /// Static, so a previous scene can set the target before this one loads.
    /// </summary>
    public static string loading_levelValue = string.Empty;

    public Slider loading_slider;
    public bool isShowad;
    public string loading_levelName = "StoreController";
    // Use this for initialization
    void Start()
    {
        if (loading_levelName == string.Empty)
        {
            loading_levelName = loading_levelValue;
        }
        StartCoroutine("start_lod");
    }
    IEnumerator start_lod()
    {
        float i = 0f;
        // WaitForSeconds(0) yields about one frame, so 0.008 per step needs roughly 127 frames to
        // pass 1.01.
        while (i < 1.01f)
        {
                i += 0.008f;
            if (isAd && i >= 0.2f)
            {
                isAd = false;

                if (isShowad)
                {
                
                }
            }
            loading_slider.value = i;
            yield return new WaitForSeconds(0.0f);
        }

        Application.LoadLevel(loading_levelName);
    }

    private bool isAd = true;
}
