/*
 * Panel shown when a run sets a new best, giving the run distance centred in big digits. Showing
 * and hiding the panel also shows and hides its confirm button.
 */
using UnityEngine;

public class GUI_Rank_New_Frame : GUIBase
{
	private static GUI_Rank_New_Frame ms_Instance = null;
	public static GUI_Rank_New_Frame Instance	{ get { return ms_Instance; } }
	
	public ObjectNumber Number;
	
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

	protected override void OnShowing()
	{
		// The confirm button appears together with the panel and is not installed as a child of
		// it.
		GUI_Rank_New_Confirm.Instance.Show();
	}
	protected override void OnShow()
	{
		// The distance is set in OnShow, after the show step, rather than in OnShowing.
		Number.SetNumber(ObjectZombie.Score.Distance, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.BIG, true);
	}
	protected override void OnHiding()			{}
	protected override void OnHide()
	{
		// Hides the confirm button, so the pair always closes together.
		GUI_Rank_New_Confirm.Instance.Hide();
	}
	protected override void OnMouseEnter()		{}
	protected override void OnMouseLeave()		{}
	protected override void OnClicking(float x, float y)
	{}
	protected override void OnClickMove(float x, float y)
	{}
	protected override void OnClick(bool success)
	{}
	void OnEnable()
	{
		ms_Instance = this;
		Install(0.1f, 0.1f, 16, false);
	}
	void OnDisable()
	{
		UnInstall();
	}
}
