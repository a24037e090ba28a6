/*
 * Runs the shop scene as a tab state machine. Start initialises GameCenter when it is valid, shows
 * the shop GUI, starts bgm_shop only if no BGM is already playing, and opens the STAT tab. Each
 * tab's enter hook sets the IsSelected flags of the item, stat and weapon tabs and shows that
 * tab's widgets. Its leave hook hides them again, and SetState always runs the leave hook before
 * the enter hook. GOTO_TITLE and GOTO_GAME fall back to INIT on the next Update, and that leave is
 * what loads the Title or Game scene.
 */
using System.Linq;
using UnityEngine;

public class SceneShop : MonoBehaviour
{
    public enum STATE
    {
    	INIT,
        STAT,
        WEAPON,
        ITEM,
		OPTION,

		GOTO_TITLE,
		GOTO_GAME,
     }



    #region Instance


     static SceneShop msInstance = null;
     public static SceneShop Instance { get { return SceneShop.msInstance; } }

    #endregion
	

    /// <summary>
    /// Defaults to INIT, so the first SetState(STAT) in Start runs no leave case.
    /// </summary>
    private STATE m_State;
    /// <summary>
    /// Cleared on entering STAT, so Update calls RefreshData once more on the first STAT frame,
    /// after the call already made in the enter hook.
    /// </summary>
    private bool m_Refreshed;
    /// <summary>
    /// Set only when entering OPTION, to the state it was entered from; GetOldState returns it.
    /// </summary>
    private STATE old_state;

	public SceneShop.STATE GetOldState() {return this.old_state;}
	
	
	private void OnEnable()
	{		
		msInstance = this;


        if (Root.Instance == null)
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
		// Both the GameCenter setup and its shop button depend on GameCenter.isValid; the OPTION
		// leave case checks it again before showing the button.
		if (GameCenter.isValid)
		{
			GameCenter._InitGameCenter();
		}

		GUI_Shop_Option.Instance.Show();
        
		if (GameCenter.isValid)
		{
			GUI_Shop_GameCenter.Instance.Show();
		}


        GUI_Shop_Coin.Instance.Show();
        GUI_Shop_Back.Instance.Show();
		GUI_Shop_GetMore.Instance.Show();

        GUI_Shop_Item.Instance.Show();
        GUI_Shop_Jewel.Instance.Show();
        GUI_Shop_Level.Instance.Show();

        GUI_Shop_Stat.Instance.Show();
        GUI_Shop_Weapon.Instance.Show();

        // A BGM that is already playing is kept, so bgm_shop starts only when nothing is playing.
        if (!Root.IsPlayingBGM)
        {
            Root.PlayBGM("bgm_shop");
        }


        SetState(STATE.STAT);
    }

    void Update()
    {
        switch (m_State)
        {
            case STATE.STAT:

                // Runs once per entry to STAT, on the frame after the enter hook's own
                // RefreshData.
                if (!m_Refreshed)
                {
                    m_Refreshed = true;

                    RefreshData();

                }

                break;
            case STATE.WEAPON:

                break;

            case STATE.ITEM:


                break;
            case STATE.GOTO_TITLE:
            case STATE.GOTO_GAME:
                // The one frame spent in a GOTO state lets its enter hook's GUI changes show
                // before the leave hook of this INIT transition loads the next scene.
                SetState(STATE.INIT);
                break;
        }
    }
    public void RefreshData()
    {

        GUI_Shop_Coin.Instance.Refresh();

        GUI_Shop_Jewel.Instance.Refresh();
        GUI_Shop_Level.Instance.Refresh();



        GUI_Stat_POW.Instance.Refresh();
       

        GUI_Stat_CON.Instance.Refresh();
    

        GUI_Stat_RAG.Instance.Refresh();


        // With a weapon equipped (Equiped not 0), the retry button shows and the start guide shows
        // only while Exp is 0; with nothing equipped, neither is touched here.
        if (DataHero.Data.Equiped != 0)
        {
			GUI_Shop_Retry.Instance.Show();
			
			if ( DataHero.Data.Exp == 0 )
			{
				GUI_Guide_Start.Instance.Show();
			}
			else
			{
				GUI_Guide_Start.Instance.Hide();
				
			}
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
            case STATE.STAT:

				m_Refreshed = false;


				GUI_Shop_Item.Instance.IsSelected = false;
				GUI_Shop_Stat.Instance.IsSelected = true;
				GUI_Shop_Weapon.Instance.IsSelected = false;

				GUI_Stat_CON.Instance.Show();
				GUI_Stat_POW.Instance.Show();
				GUI_Stat_RAG.Instance.Show();

				GUI_Stat_POW_Minus.Instance.Show();
				GUI_Stat_POW_Plus.Instance.Show();
				GUI_Stat_CON_Minus.Instance.Show();
				GUI_Stat_CON_Plus.Instance.Show();
				GUI_Stat_RAG_Minus.Instance.Show();
				GUI_Stat_RAG_Plus.Instance.Show();


				// To guide
				if ( DataHero.Data.Equiped == 0 )
				{
					GUI_Guide_Weapon.Instance.Show();
				}

	

				// With Stat 0 or below, neither the stat button nor the plus guide appears; both
				// are hidden again when STAT is left.
				if ( DataHero.Data.Stat > 0 )
				{
					GUI_Stat_Button.Instance.Show();
				}


				if ( DataHero.Data.Stat > 0 )
				{
					GUI_Guide_Stat_Plus.Instance.Show();
				}

				WinRemainStat.Instance.FadeIn();


                RefreshData();

                break;
            case STATE.WEAPON:
				
				
				GUI_Shop_Item.Instance.IsSelected = false;
				GUI_Shop_Stat.Instance.IsSelected = false;
				GUI_Shop_Weapon.Instance.IsSelected = true;

				GUI_Shop_Cursor.Instance.Show();


				GUI_Shop_Button.Instance.Show();
								
				if ( DataHero.Data.Equiped == 0 )
				{
					GUI_Guide_Buy.Instance.Show();
				}

				WinItemInfo.Instance.FadeIn();


                break;
            case STATE.ITEM:


				
				GUI_Shop_Item.Instance.IsSelected = true;
				GUI_Shop_Stat.Instance.IsSelected = false;
				GUI_Shop_Weapon.Instance.IsSelected = false;
				
                break;

			case STATE.OPTION:

				// Saves the tab being left, for example WEAPON when OPTION is opened from the
				// weapon tab; that tab's leave hook has already hidden its widgets.
				old_state = from;
				
				
				GUI_Shop_Item.Instance.IsSelected = false;
				GUI_Shop_Stat.Instance.IsSelected = false;
				GUI_Shop_Weapon.Instance.IsSelected = false;
				
				
				// The OPTION leave case undoes these hides, showing the option, GameCenter and
				// retry buttons and the start guide again under the same conditions as Start and
				// RefreshData.
				GUI_Shop_Option.Instance.Hide();
				GUI_Shop_GameCenter.Instance.Hide();
				
				GUI_Option_Frame.Instance.Show();
				
				GUI_Shop_Retry.Instance.Hide();
				GUI_Guide_Start.Instance.Hide();
				
				break;

			case STATE.GOTO_TITLE:

				break;

            case STATE.GOTO_GAME:

    			GUI_Shop_Option.Instance.Hide();
				GUI_Shop_GameCenter.Instance.Hide();
				
				GUI_Shop_Coin.Instance.Hide();
				GUI_Shop_Back.Instance.Hide();
				GUI_Shop_GetMore.Instance.Hide();

				GUI_Shop_Item.Instance.Hide();
				GUI_Shop_Jewel.Instance.Hide();
				GUI_Shop_Level.Instance.Hide();

				GUI_Shop_Retry.Instance.Hide();

				GUI_Shop_Stat.Instance.Hide();
				GUI_Shop_Weapon.Instance.Hide();

				GUI_Guide_Start.Instance.Hide();

				GUI_Loading.Instance.Show();


				break;
        }
    }
    void _OnLeaveState(STATE from, STATE to)
    {
        switch (from)
        {
            case STATE.STAT:

				GUI_Stat_CON.Instance.Hide();
				GUI_Stat_CON_Minus.Instance.Hide();
				GUI_Stat_CON_Plus.Instance.Hide();
				GUI_Stat_POW.Instance.Hide();
				GUI_Stat_POW_Minus.Instance.Hide();
				GUI_Stat_POW_Plus.Instance.Hide();
				GUI_Stat_RAG.Instance.Hide();
				GUI_Stat_RAG_Minus.Instance.Hide();
				GUI_Stat_RAG_Plus.Instance.Hide();


				GUI_Guide_Weapon.Instance.Hide();


				GUI_Stat_Button.Instance.Hide();

				// When heading into the game, the panel is hidden at once instead of faded,
				// because the Game scene load follows on the next Update.
				if ( to == STATE.GOTO_GAME )
				{
					WinRemainStat.Instance.Hide();
				}
				else
				{
					WinRemainStat.Instance.FadeOut();
				}

				GUI_Guide_Stat_Plus.Instance.Hide();
				GUI_Guide_Stat_Confirm.Instance.Hide();


                break;
            case STATE.WEAPON:


				GUI_Shop_Cursor.Instance.Hide();

				GUI_Shop_Button.Instance.Hide();

				
				GUI_Guide_Buy.Instance.Hide();

				// Uses the same instant hide as the stat panel when leaving for the game.
				if ( to == STATE.GOTO_GAME )
				{
					WinItemInfo.Instance.Hide();
				}
				else
				{
					WinItemInfo.Instance.FadeOut();
				}

                break;
            case STATE.ITEM:
				
                break;
			
			case STATE.OPTION:

				
				GUI_Shop_Option.Instance.Show();
				if (GameCenter.isValid)
				{
					GUI_Shop_GameCenter.Instance.Show();
				}
				

				GUI_Option_Frame.Instance.Hide();

				if ( DataHero.Data.Equiped != 0 )
				{
					GUI_Shop_Retry.Instance.Show();
				
					if ( DataHero.Data.Exp == 0 )
					{
						GUI_Guide_Start.Instance.Show();
					}
				}
				
				break;

			case STATE.GOTO_TITLE:

				// The BGM is not stopped here, unlike GOTO_GAME, and SceneTitle.Start only starts
				// bgm_shop when Root.IsPlayingBGM is false.
				Application.LoadLevel("Title");
				break;

            case STATE.GOTO_GAME:

                Root.StopBGM();

                Application.LoadLevel("Game");

                break;
        }
    }
	
	#endregion
}
