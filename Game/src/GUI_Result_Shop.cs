/*
 * Drives the shop button on the result screen. Showing it also shows the shop guide when
 * DataHero.Data.Stat is above zero, and hiding it hides the guide. Pressing dips the button, and
 * releasing restores it; a successful release saves and switches SceneGame to GOTO_SHOP. While
 * shown, Update pulses the scale on a half-second cycle and holds it at rest scale during a press.
 * The rest pose comes from the first OnEnable only.
 */
using UnityEngine;
using Arch;

public class GUI_Result_Shop : GUIBase
{
	// Singleton
	private static GUI_Result_Shop ms_Instance = null;
	
	public static GUI_Result_Shop Instance { get { return ms_Instance; } }
	protected override void OnInit() {}
	
	public override void OnDragStart() {}
	public override void OnDragEnd() {}
	public override void OnDragEnter( GUI_DragBox box ) {}
	public override void OnDragLeave( GUI_DragBox box ) {}
	public override void OnDragReceive( GUI_DragBox box ) {}
	
	protected override void OnShowing()
	{
	}
	
	protected override void OnShow()
	{
		// The guide appears only for a positive Stat, but OnHiding hides it with no condition, so
		// the hide call reaches it even when it was never shown.
		if( DataHero.Data.Stat > 0 )
			GUI_Guide_Shop.Instance.Show();
	}
	
	protected override void OnHiding()
	{
		GUI_Guide_Shop.Instance.Hide();
	}
	
	protected override void OnHide() {}
	
	protected override void OnMouseEnter() {}
	protected override void OnMouseLeave() {}
	
	protected override void OnClicking( float x, float y )
	{
		Root.PlaySound( "snd_ui_click_down" );
		// Restarting the timer makes the pulse begin from rest after the press.
		m_ElapsedTime = 0.0f;
		
		Vector3 temp = transform.localPosition;
		temp.y -= 0.5f;
		transform.localPosition = temp;
	}
	protected override void OnClickMove( float x, float y ) {}
	
	protected override void OnClick( bool success )
	{
		Root.PlaySound( "snd_ui_click_up" );
		transform.localPosition = init_pos;
		if( success )
		{
			// Saving first means the data is stored before the scene leaves for the shop.
			Root.SaveData();
			SceneGame.Instance.SetState( SceneGame.STATE.GOTO_SHOP );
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
			// The pulse peaks at 1.05 at 0.2 s (1 + 0.25·0.2), falls as 1.1 − 0.25t to 1.0 at 0.4
			// s, rests until 0.5 s, then repeats.
			if( m_ElapsedTime < 0.2f ) transform.localScale = init_scale * (1.0f + 0.25f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.4f ) transform.localScale = init_scale * (1.1f - 0.25f*m_ElapsedTime);
			else if( m_ElapsedTime < 0.5f ) transform.localScale = init_scale;
			else m_ElapsedTime = 0.0f;
		}
		else
		{
			// Holding rest scale while pressed keeps the button from staying at a mid-pulse size
			// during the press.
			transform.localScale = init_scale;
		}
	}
}
