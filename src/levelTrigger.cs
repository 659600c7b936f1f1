using UnityEngine;

/// <summary>
/// A level marker on the theme map: the player driving into it selects its Level and sees that
/// level's target.
/// </summary>
public class levelTrigger : MonoBehaviour
{
    public int Level;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("SelectedLevel", Level);
            Levelselection.instance.ShowTargetPopUp();
        }
    }
}
