/*
 * Drives the retry button on the result screen. Pressing it plays a click and dips it down, and
 * releasing restores its position; a successful release saves and asks SceneGame to restart. While
 * the button is shown and not pressed, Update runs a repeating half-second pulse on its scale. The
 * rest position and scale are captured only on the first OnEnable, guarded by isInit, so later
 * enables keep that first pose. Each enable also registers the object as the static Instance.
 */
using UnityEngine;
using Arch;

public class GUI_Result_Retry : GUIBase
{
	// Singleton
	private static GUI_Result_Retry ms_Instance = null;
	
	public static GUI_Result_Retry Instance { get { return ms_Instance; } }
	protected override void OnInit() {}
	
	public override void OnDragStart() {}
	public override void OnDragEnd() {}
	public override void OnDragEnter( GUI_DragBox box ) {}
	public override void OnDragLeave( GUI_DragBox box ) {}
	public override void OnDragReceive( GUI_DragBox box ) {}
	
	protected override void OnShowing() {}
	protected override void OnShow() {}
	protected override void OnHiding() {}
	protected override void OnHide() {}
	
	protected override void OnMouseEnter() {}
	protected override void OnMouseLeave() {}
	
	protected override void OnClicking( float x, float y )
	{
		Root.PlaySound( "snd_ui_click_down" );
		// Resetting the timer makes the pulse start again from its first phase once the press
		// ends.
		m_ElapsedTime = 0.0f;
		
		Vector3 temp = transform.localPosition;
		// The dip is undone in OnClick by assigning init_pos back rather than adding 0.5, so
		// repeated presses cannot drift the button.
		temp.y -= 0.5f;
		transform.localPosition = temp;
	}
	protected override void OnClickMove( float x, float y ) {}
	
	/// <summary>
	/// As with the shop button, only a release on the button retries; releasing off it cancels.
	/// </summary>
	protected override void OnClick( bool success )
	{
		Root.PlaySound( "snd_ui_click_up" );
		transform.localPosition = init_pos;
		
		if( success )
		{
			// The save runs before the state change, so progress is written before the restart
			// begins.
			Root.SaveData();
			SceneGame.Instance.SetState(SceneGame.STATE.RESTART);
		}
	}
	
	// For animation effect
	#region +++ ANIMATION EFFECT +++
	
	private bool isInit = false;
	private float m_ElapsedTime = 0.0f;
	private Vector3 init_pos = new Vector3();
	private Vector3 init_scale = new Vector3();
	
	#endregion // --- ANIMATION EFFECT ---
	
	//!------------------------------------------
	//! Script Events
	//!------------------------------------------
	
	private void OnEnable()
	{
		ms_Instance = this;
		Install( 0.1f, 0.1f, 16.0f );
		
		// isInit is never cleared, so the rest pose stays the one taken on the first enable, even
		// across disable and enable cycles.
		if( !isInit )
		{
			isInit = true;
			init_pos = transform.localPosition;
			init_scale = transform.localScale;
		}
	}
	
	private void OnDisable()
	{
		UnInstall();
	}
	
	private void Update()
	{
		if( !IsShow() )
			return;

		if( !IsClicked )
		{
			m_ElapsedTime += Time.deltaTime;
			// The scale grows as 1 + 0.25t, reaching 1.05 at 0.2 s. It then shrinks as 1.1 −
			// 0.25t, from 1.05 back to 1.0 at 0.4 s, and holds rest scale until 0.5 s. The timer
			// then resets, so the pulse repeats every half second.
			if( m_ElapsedTime < 0.2f ) transform.localScale = init_scale * (1.0f + 0.25f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.4f ) transform.localScale = init_scale * (1.1f - 0.25f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.5f ) transform.localScale = init_scale;
			else m_ElapsedTime = 0.0f;
		}
	}
}
