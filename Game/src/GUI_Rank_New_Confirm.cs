/*
 * Confirm button for entering a new best run into the rank table. It has the same press feel and
 * idle pulse as the rank list back button. A successful release stores a rank entry made from the
 * typed name and the run distance, closes the entry screen, and moves the result frame to END.
 */
using UnityEngine;

public class GUI_Rank_New_Confirm : GUIBase
{
	private static GUI_Rank_New_Confirm ms_Instance = null;
	public static GUI_Rank_New_Confirm Instance	{ get { return ms_Instance; } }
	
	private float m_ElapsedTime;
	/// <summary>
	/// Captured when enabled, and used to undo the 0.3 drop on release.
	/// </summary>
	private Vector3 init_pos = new Vector3();
	private Vector3 init_scale = new Vector3();
	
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

	protected override void OnShowing()			{ m_ElapsedTime = 0; }
	protected override void OnShow()			{}
	protected override void OnHiding()			{}
	protected override void OnHide()			{}
	protected override void OnMouseEnter()		{}
	protected override void OnMouseLeave()		{}
	protected override void OnClicking(float x, float y)
	{
		Root.PlaySound("snd_ui_click_down");
		Vector3 pos = transform.localPosition;
		pos.y -= 0.3f;
		transform.localPosition = pos;
	}
	protected override void OnClickMove(float x, float y)
	{
	}
	protected override void OnClick(bool success)
	{
		Root.PlaySound("snd_ui_click_up");
		transform.localPosition = init_pos;
		// Only a successful release saves; a failed one just plays the sound and puts the button
		// back.
		if(success)
		{
			// The run joins the rank table under the next index, named as the rank input shows.
			int index = DataHero.Rank.Count + 1;
			// Alloc takes the index; setting Index again on the result keeps the field in step.
			var rank = DataHero.Rank.Alloc(index);
			rank.Index = index;
			rank.Name = WinRankInput.Instance.InputName;
			rank.Distance = ObjectZombie.Score.Distance;
			// Hiding the frame also hides this button through GUI_Rank_New_Frame.OnHide.
			WinRankInput.Instance.Hide();
			GUI_Rank_New_Frame.Instance.Hide();
			// Ending the result saves the data and, because the best score is not yet updated,
			// still reports the new distance.
			GUI_Result_Frame.Instance.SetState(GUI_Result_Frame.STATE.END);
		}
	}
	void OnEnable()
	{
		ms_Instance = this;
		Install(0.1f, 0.1f, 16, false);
		init_pos = transform.localPosition;
		init_scale = transform.localScale;
	}
	void OnDisable()
	{
		UnInstall();
	}
	void Update()
	{
		if(!IsShow())
		{
			return;
		}
		if(!IsClicked)
		{
			m_ElapsedTime += Time.deltaTime;
			// A 0.4 s pulse with no rest: the scale rises to 1.01 by 0.2 s, then falls to 1.0 by
			// 0.4 s, then starts again.
			if(m_ElapsedTime<0.2f)
			{
				transform.localScale = init_scale * (1f + 0.05f * m_ElapsedTime);
			}else if(m_ElapsedTime<(0.2f + 0.2f))
			{
				transform.localScale = init_scale * (1.02f - 0.05f * m_ElapsedTime);
			}else{
				m_ElapsedTime = 0;
			}
		}
	}
}
