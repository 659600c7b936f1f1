/*
 * When the Player enters this trigger, sets the scene's followthecar flag; an AI-tagged collider
 * entering first deactivates the zone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class followcarTrigger : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
   
    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "AI")
        {
            // Once inactive, the zone stops receiving trigger events.
            this.gameObject.SetActive(false);
            print("AIIIIII");
        }
        if (other.gameObject.tag == "Player")
        {
            Debug.Log("levelfail");
            FindObjectOfType<followthecar>().isCarCrossd = true;

        }
    }



}
