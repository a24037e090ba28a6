using UnityEngine;

/// <summary>
/// Stat tab button. It shows the normal or selected child object and does nothing when clicked
/// while already selected.
/// </summary>
public class GUI_Shop_Stat : GUIBase
{
	private float m_ElapsedTime;
	private Vector3 init_pos;
	private Vector3 init_scale;

	private static GUI_Shop_Stat ms_Instance = null;
	public static GUI_Shop_Stat Instance
	{
		get { return ms_Instance; }
	}

	private bool m_IsSelected = false;
	public bool IsSelected
	{
		// Writing the property also toggles the two child objects. normal and selected must both
		// be assigned, or this throws.
		set
		{
			m_IsSelected = value;
			if (value)
			{
				normal.active = false;
				selected.active = true;
				transform.localScale = init_scale;
			}
			else
			{
				normal.active = true;
				selected.active = false;
			}
		}
		get { return m_IsSelected; }
	}

	public GameObject normal;
	public GameObject selected;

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
		// Reapplies the stored flag so the child objects match it whenever the tab shows.
		IsSelected = m_IsSelected;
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

		m_ElapsedTime = 0.0f;
		Vector3 pos = transform.localPosition;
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

		transform.localPosition = init_pos;
		// Clicking the tab that is already selected does not re-enter the STAT state.
		if (success && !IsSelected)
		{
			SceneShop.Instance.SetState(SceneShop.STATE.STAT);
		}
	}

	void OnEnable()
	{
		ms_Instance = this;
		// This overload takes two leading sizes, unlike the option and retry buttons.
		Install(74, 36, 0.1f, 0.1f, 16);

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

		// A selected tab stays still. Only the unselected tab pulses.
		if (!IsSelected && !IsClicked)
		{
			m_ElapsedTime += Time.deltaTime;
			// 0.5 s cycle: peaks at about 1.02× at 0.2 s and is back to 1.0× by 0.4 s.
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
				m_ElapsedTime = 0.0f;
			}
		}
	}
}
