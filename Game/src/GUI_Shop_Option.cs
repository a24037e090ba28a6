using UnityEngine;

/// <summary>
/// Retry-style pulsing button that switches the shop to the OPTION state on a successful click.
/// </summary>
public class GUI_Shop_Option : GUIBase
{
	private float m_ElapsedTime;
	private Vector3 init_pos;
	private Vector3 init_scale;

	private static GUI_Shop_Option ms_Instance = null;
	public static GUI_Shop_Option Instance
	{
		get { return ms_Instance; }
	}

	/// <summary>
	/// GameObject가 생성되었을 때 호출
	/// </summary>
	protected override void OnInit()
	{
	}
	/// <summary>
	/// Drag요청
	/// </summary>
	public override void OnDragStart()
	{
	}
	/// <summary>
	/// Drag종료
	/// </summary>
	public override void OnDragEnd()
	{
	}
	/// <summary>
	/// DrapBox에 자신이 들어왔을때
	/// </summary>
	/// <param name="box"></param>
	public override void OnDragEnter(GUI_DragBox box)
	{
	}
	/// <summary>
	/// DragBox에 자신이 나갔을때
	/// </summary>
	/// <param name="box"></param>
	public override void OnDragLeave(GUI_DragBox box)
	{
	}
	/// <summary>
	/// DragBox에 자신이 놓였을때
	/// </summary>
	/// <param name="box"></param>
	public override void OnDragReceive(GUI_DragBox box)
	{
	}


	/// <summary>
	/// 보이기 직전에 호출
	/// </summary>
	protected override void OnShowing()
	{
	}
	/// <summary>
	/// 보인 후에 호출
	/// </summary>
	protected override void OnShow()
	{
	}
	/// <summary>
	/// 숨기기 직전에 호출
	/// </summary>
	protected override void OnHiding()
	{
	}
	/// <summary>
	/// 숨긴 후에 호출
	/// </summary>
	protected override void OnHide()
	{
	}
	/// <summary>
	/// MouseEnter
	/// </summary>
	protected override void OnMouseEnter()
	{
	}
	/// <summary>
	/// MouseLeave
	/// </summary>
	protected override void OnMouseLeave()
	{
	}
	/// <summary>
	/// MouseDown
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	protected override void OnClicking(float x, float y)
	{
		Root.PlaySound("snd_ui_click_down");

		// Restarts the pulse so that after release the animation begins from its unscaled start.
		m_ElapsedTime = 0.0f;
		Vector3 pos = transform.localPosition;
		// Pressed look: drops the button by 0.3 local units. OnClick restores init_pos.
		pos.y -= 0.3f;
		transform.localPosition = pos;
	}
	/// <summary>
	/// MouseDown하고 MouseMove 중일 때
	/// </summary>
	/// <param name="x"></param>
	/// <param name="y"></param>
	protected override void OnClickMove(float x, float y)
	{
	}
	/// <summary>
	/// MouseClick
	/// </summary>
	protected override void OnClick(bool success)
	{
		Root.PlaySound("snd_ui_click_up");

		// Always restores the resting position, even on a failed click, so the press offset never
		// accumulates.
		transform.localPosition = init_pos;
		if (success)
		{
			SceneShop.Instance.SetState(SceneShop.STATE.OPTION);
		}
	}

	void OnEnable()
	{
		ms_Instance = this;
		Install(0.1f, 0.1f, 16, false);

		// Rest position and scale are captured on every enable. They are the base for the press
		// offset and the pulse.
		init_pos = transform.localPosition;
		init_scale = transform.localScale;
	}
	void OnDisable()
	{
		UnInstall();
	}
	void Update()
	{
		if (!IsShow())
		{
			return;
		}

		// The pulse freezes while the button is held.
		if (!IsClicked)
		{
			m_ElapsedTime += Time.deltaTime;
			// A 0.5 s cycle. Scale grows to about 1.02× by 0.2 s and shrinks back to 1.0× by 0.4 s
			// (1.04 - 0.1 × 0.4), then holds until 0.5 s.
			if (m_ElapsedTime < 0.2f)
			{
				transform.localScale = init_scale * (1.0f + 0.1f * m_ElapsedTime);
			}
			else if (m_ElapsedTime < 0.4f)
			{
				transform.localScale = init_scale * (1.04f - 0.1f * m_ElapsedTime);
			}
			else if (m_ElapsedTime < 0.5f)
			{
				transform.localScale = init_scale;
			}
			else
			{
				// Wraps the cycle. The frame that wraps leaves the scale as it was.
				m_ElapsedTime = 0.0f;
			}
		}
	}
}
