using UnityEngine;



/// <summary>
/// Intro scene: makes sure Root is loaded, then fades in the logo.
/// </summary>
public class SceneIntro : MonoBehaviour
{

	#region Method
	
	// Use this for initialization
	void OnEnable () 
    {
		if ( Root.Instance == null )
		{
			Application.LoadLevelAdditive("Root");
		}
	}
    void Start()
    {
		GUI_Intro_Logo.Instance.FadeIn();

		// The leaderboard is opened only when GameCenter reports it is valid.
		if (GameCenter.isValid)
		{
			GameCenter._ShowLeaderBoard();
		}
    }

    // Update is called once per frame
    void Update()
    {
    }
	#endregion
}
