/*
 * Lets the player set music volume by dragging sideways across the widget. A press records the
 * saved volume and pointer x, each move turns the sideways offset into a new volume, and OnShowing
 * syncs the volumn bar with the saved option each time the widget appears.
 */
using UnityEngine;

using Arch;

public class GUI_Option_Music : GUIBase
{
	private static GUI_Option_Music ms_Instance = null;
	public static GUI_Option_Music Instance	{ get { return ms_Instance; } }
	
	public ObjectProgress volumn;
	
	private float	m_OldVolumn;
	private float	m_ClickX;
	/// <summary>
	/// How far the pointer must travel to move the volume across its whole 0-to-1 range.
	/// </summary>
	public float width = 100.0f;
	
	protected override void OnInit()
	{
	}
	public override void OnDragStart()
	{
    }
	public override void OnDragEnd()
	{
    }
	public override void OnDragEnter(GUI_DragBox box)
	{
    }
	public override void OnDragLeave(GUI_DragBox box)
	{
    }
	public override void OnDragReceive(GUI_DragBox box)
	{
    }

	protected override void OnShowing()			{ volumn.SetProgress(DataHero.Option.Music);}
	protected override void OnShow()			{}
	protected override void OnHiding()			{}
	protected override void OnHide()			{}
	protected override void OnMouseEnter()		{}
	protected override void OnMouseLeave()		{}
	protected override void OnClicking(float x, float y)
	{
		// Drags are measured from this press, so the result never drifts as moves pile up.
		m_OldVolumn = DataHero.Option.Music;
		m_ClickX = x;
	}
	protected override void OnClickMove(float x, float y)
	{
		// For example, with width 100 and 0.5 at the press, moving 30 right gives 0.8 and moving
		// 80 right clamps to 1.
		float f = Mathf.Max(0.0f, Mathf.Min(1.0f, m_OldVolumn + (x - m_ClickX)/width));
		volumn.SetProgress(f);
		DataHero.Option.Music = f;
		// Applies the new level while the drag is still going on.
		Root.UpdateVolumn();
	}
	protected override void OnClick(bool success)
	{
	}
	void OnEnable()
	{
		ms_Instance = this;
		Install(140, 40, 0.1f, 0.1f, 16);
	}
	void OnDisable()
	{
		ms_Instance = null;
		UnInstall();
	}
}
