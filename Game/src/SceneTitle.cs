/*
 * Sets up the title scene by loading Root additively when it is missing, starting bgm_shop only if
 * no BGM is playing, and entering MENU through SetState. SetState runs the leave hook before
 * storing the new state and calling the enter hook.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Title scene controller. Menu shows the start, rank and option buttons; the rank and option
/// states show the rank list and the option panel.
/// </summary>
public class SceneTitle : MonoBehaviour 
{
	#region Instance
	
	 static SceneTitle msInstance = null;
	 public static SceneTitle Instance { get { return SceneTitle.msInstance; } }
	
	#endregion
	
	public enum STATE
	{
		INIT,
		MENU,
		RANK,
		OPTION,
	}

	/// <summary>
	/// Defaults to INIT, so the first SetState(MENU) leaves INIT with no effect.
	/// </summary>
	private STATE m_State;
	
	private void OnEnable()
	{		
		msInstance = this;
		if ( Root.Instance == null )
		{
			Application.LoadLevelAdditive("Root");
		}
	}
	
	private void OnDisable()
	{
		msInstance = null;
	}
	
	void Start()
	{
		if ( !Root.IsPlayingBGM )
		{
			Root.PlayBGM("bgm_shop");
		}
		

		SetState(STATE.MENU);
	}
	
	void Update ()
	{
		if ( Kongregate.isValid
		    && Kongregate.isInit )
		{
		}
	}
	

	#region Method

	public void SetState(STATE state)
	{
		if (state == this.m_State)
		{
			return;
		}
		
		this._OnLeaveState(this.m_State, state);
		
		STATE from = this.m_State;
		this.m_State = state;
		
		this._OnEnterState(from, this.m_State);
	}
	
	void _OnEnterState(STATE from, STATE to)
    {
        switch (to)
        {
            case STATE.MENU:
            				
			
                GUI_Intro_Start.Instance.Show_FromLeft();
                GUI_Intro_Rank.Instance.Show_FromLeft();
                GUI_Intro_Option.Instance.Show_FromLeft();
				
                break;
				
				
				
			case STATE.RANK:
				GUI_Rank_List_Frame.Instance.Show();
				break;		
				
			case STATE.OPTION:
				GUI_Option_Frame.Instance.Show();
				break;
				
        }
    }
	void _OnLeaveState(STATE from, STATE to)
	{
		switch (from)
		{
		// Leaving MENU hides nothing, so the start, rank and option buttons stay shown under the
		// rank list or option panel, and re-entering MENU calls Show_FromLeft on them again.
		case STATE.MENU:
			break;
			
		case STATE.RANK:
			GUI_Rank_List_Frame.Instance.Hide();
			break;
			
		case STATE.OPTION:
			GUI_Option_Frame.Instance.Hide();
			break;
		}
	}
	#endregion
}
