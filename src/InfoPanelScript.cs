/*
 * Flips a given detail object between shown and hidden on each click, and can hide its own panel.
 */
using UnityEngine;

public class InfoPanelScript : MonoBehaviour 
{
    public void InfoClicked(GameObject detail)
    {
        if (detail.activeSelf)
        {
            detail.SetActive(false);
        }
        else
        {
            detail.SetActive(true);
        }
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

}
