using UnityEngine;
using System;

public class SortTest : MonoBehaviour
{

    public int[] source;
    public int[] Result;
    // Use this for initialization
    void Start()
    {
        // Sorts the inspector array in place, ascending; a null source throws here.
        Array.Sort<int>(source);
        for(int i=0; i < source.Length; i++)
        {
            Debug.Log(source[i]);
        }


        Debug.Log(Screen.width);
    }
	
    // Update is called once per frame
    void Update()
    {

    }
}
