/*
 * Flashes a "new record" notice on the result screen. GUI_Result_Frame fades it in when the run
 * beats the best. Once fully shown it stays for half a second, then fades itself out.
 */
using UnityEngine;

using Arch;

public class GUI_Result_NewRecord : GUIBase
{
	private static GUI_Result_NewRecord ms_Instance = null;
	public static GUI_Result_NewRecord Instance
	{
		get { return ms_Instance; }
	}
	
	private float m_ElapsedTime;
	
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

	protected override void OnShowing()			{}
	/// <summary>
	/// The timer starts when the fade-in has finished, not when it begins.
	/// </summary>
	protected override void OnShow()			{ m_ElapsedTime = 0; }
	protected override void OnHiding()			{}
	protected override void OnHide()			{}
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
	void Update()
	{
		// Counts only in the SHOW state, so time spent fading in or out is left out.
		if(State == GUI_STATE.SHOW)
		{
			m_ElapsedTime += Time.deltaTime;
			if(m_ElapsedTime > 0.5f)
			{
				// Called on every frame after 0.5 s until the state leaves SHOW.
				FadeOut();
			}
		}
	}
}
