/*
 * Buy or equip button for the item chosen in GUI_Shop_Cursor. Every frame, Update derives a MODE
 * from the selected RID: NONE if it is equipped, EQUIP if owned, otherwise BUY. SetState then
 * switches the frame, buy and equip renderers to match. A successful release in BUY mode spends
 * Money and adds the item to DataHero.Inven if it is affordable and not owned. In EQUIP mode it
 * sets the item as Equiped. Any successful release then saves.
 */
using UnityEngine;
using Arch;

public class GUI_Shop_Button : GUIBase
{
	// Singleton
	private static GUI_Shop_Button ms_Instance = null;
	
	public static GUI_Shop_Button Instance { get { return ms_Instance; } }
	protected override void OnInit() {}
	
	public override void OnDragStart() {}
	public override void OnDragEnd() {}
	public override void OnDragEnter( GUI_DragBox box ) {}
	public override void OnDragLeave( GUI_DragBox box ) {}
	public override void OnDragReceive( GUI_DragBox box ) {}
	
	protected override void OnShowing()
	{
		// Update never chooses INIT, so setting it here guarantees the next Update's SetState sees
		// a change. That reruns _OnEnterState and refreshes the renderers on each show.
		m_State = MODE.INIT;
	}
	
	protected override void OnShow() {}
	protected override void OnHiding() {}
	protected override void OnHide() {}
	
	protected override void OnMouseEnter() {}
	protected override void OnMouseLeave() {}
	
	protected override void OnClicking( float x, float y )
	{
		// NONE means the selection is already equipped, so a press gives no sound and no dip.
		if( m_State != MODE.NONE )
		{
			Root.PlaySound( "snd_ui_click_down" );
			
			Vector3 temp = transform.localPosition;
			temp.y -= 0.5f;
			transform.localPosition = temp;
		}
	}
	protected override void OnClickMove( float x, float y ) {}
	
	protected override void OnClick( bool success )
	{
		// Only a press that dipped the button gets its position restored here, matching the mode
		// check in OnClicking.
		if( m_State != MODE.NONE )
		{
			Root.PlaySound( "snd_ui_click_up" );
			transform.localPosition = init_pos;
		}
		
		if( success )
		{
			switch( m_State )
			{
			case MODE.BUY:
				{
					// The doc is looked up by RID. The guard below allows for a null doc and
					// refuses an owned item or one costing more than Money. Example: Money 120 and
					// Gold 100 buys the item and leaves 20; Money 80 changes nothing.
					DocItem doc = T_DocItem.LIST[GUI_Shop_Cursor.Instance.SelectedItemRID];
					if( !DataHero.Inven.Contains(GUI_Shop_Cursor.Instance.SelectedItemRID) && doc != null && DataHero.Data.Money >= doc.Gold )
					{
						DataHero.Data.Money -= doc.Gold;
						// The new inventory entry is stamped with the item's RID. The coin display
						// is then redrawn so the lower Money shows at once.
						SavedItem saved = DataHero.Inven.Alloc( doc.ItemRID );
						saved.ItemRID = doc.ItemRID;
						GUI_Shop_Coin.Instance.Refresh();
					}
				}
				break;
			case MODE.EQUIP:
				{
					// Only an item already in the inventory can be equipped.
					if( DataHero.Inven.Contains(GUI_Shop_Cursor.Instance.SelectedItemRID) )
					{
						DataHero.Data.Equiped = GUI_Shop_Cursor.Instance.SelectedItemRID;
					}
				}
				break;
			}
			// This save runs on every successful release, including modes where nothing changed.
			Root.SaveData();
		}
	}
	
	// Animation Data
	#region +++ MATERIAL EFFECT +++
	
	private Vector3 init_pos = new Vector3();
	
	private MODE m_State = MODE.NONE;
	
	public enum MODE
	{
		/// <summary>
		/// INIT is set only in OnShowing, to force the next refresh; m_State itself starts at NONE.
		/// </summary>
		INIT = 0,
		NONE,
		BUY,
		EQUIP,
	};
	
	public MeshRenderer frame;
	public MeshRenderer buy;
	public MeshRenderer equip;
	
	#endregion // --- MATERIAL EFFECT ---
	
	//!------------------------------------------
	//! Script Events
	//!------------------------------------------
	
	private void OnEnable()
	{
		ms_Instance = this;
		init_pos = transform.localPosition;
		Install( 103f, 49f, 0.1f, 0.1f, 16.0f );
	}
	
	private void OnDisable()
	{
		UnInstall();
	}
	
	private void Start()
	{
		SetState( MODE.NONE );
	}
	
	private void Update()
	{
		// This runs every frame even when the button is hidden. SetState returns early on an
		// unchanged mode, so the renderers are touched only on a change.
		int rid = GUI_Shop_Cursor.Instance.SelectedItemRID;
		if( DataHero.Data.Equiped == rid )
			SetState( MODE.NONE );
		else if( DataHero.Inven.Contains(rid) )
			SetState( MODE.EQUIP );
		
		else
			SetState( MODE.BUY );
	}
	
	//!------------------------------------------
	//! State Managements
	//!------------------------------------------
	public void SetState( MODE state )
	{
		// The early return keeps the per-frame calls from rerunning the enter logic.
		if( state == m_State )
			return;

		_OnLeaveState( m_State, state );
		MODE prev_state = m_State;
		m_State = state;
		_OnEnterState( prev_state, m_State );
	}

	/// <summary>
	/// Only the target mode matters here. NONE and INIT both fall to default, which hides all three
	/// renderers.
	/// </summary>
	private void _OnEnterState( MODE from, MODE to )
	{
		switch( to )
		{
		case MODE.BUY:
			frame.enabled = true;
			buy.enabled = true;
			equip.enabled = false;
			break;
		case MODE.EQUIP:
			frame.enabled = true;
			buy.enabled = false;
			equip.enabled = true;
			break;
		default:
			frame.enabled = false;
			buy.enabled = false;
			equip.enabled = false;
			break;
		}
	}
	
	private void _OnLeaveState( MODE from, MODE to )
	{
	}
}
