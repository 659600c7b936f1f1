using UnityEngine;

public class CBMessages : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}

	 
	
	/// <summary>
	/// Has no body, so calling it does nothing.
	/// </summary>
	public void showInterstitial()
	{
	}
}
