using UnityEngine;

/// <summary>
/// Pulsing button that sends the shop to GOTO_GAME on a successful click.
/// </summary>
public class GUI_Shop_Retry : GUIBase
{
	private float m_ElapsedTime;
	private Vector3 init_pos;
	private Vector3 init_scale;

	private static GUI_Shop_Retry ms_Instance = null;
	public static GUI_Shop_Retry Instance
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

		// Restarts the pulse cycle from zero when pressed.
		m_ElapsedTime = 0.0f;
		Vector3 pos = transform.localPosition;
		// Pressed look: lowers by 0.3 local units until OnClick puts the button back at init_pos.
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

		// Resets the position whether or not the click succeeded.
		transform.localPosition = init_pos;
		if (success)
		{
			SceneShop.Instance.SetState(SceneShop.STATE.GOTO_GAME);
		}
	}

	void OnEnable()
	{
		ms_Instance = this;
		Install(0.1f, 0.1f, 16, false);

		// Base values for the press offset and the pulse, re-read on each enable.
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

		// No pulsing while the button is held down.
		if (!IsClicked)
		{
			m_ElapsedTime += Time.deltaTime;
			// Same 0.5 s cycle as the other shop buttons: up to about 1.02× at 0.2 s, back to 1.0×
			// at 0.4 s, then a pause.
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
				// Wrap frame: the scale is not touched on this frame.
				m_ElapsedTime = 0.0f;
			}
		}
	}
}
