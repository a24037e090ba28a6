using UnityEngine;
using System.Runtime.InteropServices;

public class GameCenter : MonoBehaviour
{
#if UNITY_EDITOR || UNITY_IOS
	[DllImport("__Internal")]
	public static extern void _InitGameCenter();

	[DllImport("__Internal")]
	public static extern void _ShowLeaderBoard();

	[DllImport ("__Internal")]
	public static extern void _SubmitDistance(long distance);
#endif
	static GameCenter msInstance = null;
	public static GameCenter Instance
	{
		get{ return msInstance; }
	}

	public static bool isValid
	{
		get{ return (Application.platform == RuntimePlatform.IPhonePlayer) && (msInstance != null); }
	}

	// Use this for initialization
	void Start ()
	{
		DontDestroyOnLoad(gameObject);
		msInstance = this;
	}
	
	// Update is called once per frame
	void Update () {}
}
