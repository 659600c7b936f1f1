/*
 * Plays one of two sounds on each pointer click, taking turns between them.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class dooropencloseSound : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// Starts false, so the first click plays sound 4 and the next plays sound 5.
    /// </summary>
    bool isopen;
    // Use this for initialization
    void Start()
    {

    }

 
    public void OnPointerClick(PointerEventData pdata)
    {
        if (!isopen)
        {
            BGSoundManager.instance.PlaySound(4);
            isopen = true;
        }
        else
        {
            BGSoundManager.instance.PlaySound(5);
            isopen = false;
        }
    }
}
