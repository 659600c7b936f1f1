/*
 * On Awake, hides all six character objects, then shows exactly one object from each of three
 * pairs, each picked at even odds.
 */
using UnityEngine;

public class characterEnableScript : MonoBehaviour
{

    public GameObject char1One, char1two, char2One, char2two, char3One, char3Two;
    void Awake()
    {
      
        char1One.SetActive(false);
        char1two.SetActive(false);
        char2One.SetActive(false);
        char2two.SetActive(false);
        char3One.SetActive(false);
        char3Two.SetActive(false);
        // Integer Random.Range excludes its upper bound and yields 1 to 4, so values 1 and 2 pick
        // the first object of the pair.
        if (Random.Range(1, 5) < 3)
        {
            char1One.SetActive(true);
        }
        else
        {
            char1two.SetActive(true);
        }

        if (Random.Range(1, 5) < 3)
        {
            char2One.SetActive(true);
        }
        else
        {
            char2two.SetActive(true);
        }

        if (Random.Range(1, 5) < 3)
        {
            char3One.SetActive(true);
        }
        else
        {
            char3Two.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
