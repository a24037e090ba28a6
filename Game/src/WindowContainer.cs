using UnityEngine;

public class WindowContainer : MonoBehaviour
{
	void OnEnable()
	{
		// Keeps this window container across scene loads.
		DontDestroyOnLoad(this);
	}
	void OnDisable()
	{
		
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
