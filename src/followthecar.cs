using UnityEngine;

/// <summary>
/// The car to follow; isCarCrossd is set when the player reaches its checkpoint.
/// </summary>
public class followthecar : MonoBehaviour
{
	public bool isCarCrossd;
}
