using UnityEngine;

/// <summary>
/// 숫자
/// </summary>
public class GUI_Stat_POW : GUIBase
{
	/// <summary>
	/// Power display, built the same way as the constitution display.
	/// </summary>
	private static GUI_Stat_POW ms_Instance = null;
	public static GUI_Stat_POW Instance
	{
		get { return ms_Instance; }
	}

	public ObjectNumber m_Stat;
	public ObjectNumber m_Stat2;
	public int m_Value = 0;
	public ObjectProgress progress1;
	public ObjectProgress progress2;
	public MeshRenderer plus;
	public MeshRenderer minus;
	public static ObjectProgress Progress
	{
		get { return ms_Instance.progress1; }
	}
	public static ObjectProgress Plus
	{
		get { return ms_Instance.progress2; }
	}
	public static ObjectNumber Stat
	{
		get { return ms_Instance.m_Stat; }
	}
	public static ObjectNumber Stat2
	{
		get { return ms_Instance.m_Stat2; }
	}
	/// <summary>
	/// Pending power value. The minus button stops at the saved value and the plus button is
	/// limited by Stat.
	/// </summary>
	public static int Value
	{
		get { return ms_Instance.m_Value; }
		set { ms_Instance.m_Value = value; }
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
	}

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
		if (!IsShow())
		{
			return;
		}
	}

	public void Refresh()
	{
		// before is the saved power. diff is measured against DataHero.Pow, and its sign drives
		// the plus or minus indicator.
		int before = DataHero.Data.Pow;
		int diff = DataHero.Pow - before;
		// The shown number is at least the saved value.
		int value = Mathf.Max(DataHero.Data.Pow, m_Value);

		// 100 means a full bar. Example: 120 clamps to 1.0 and 45 gives 0.45.
		Progress.SetProgress(Mathf.Min(1.0f, (before + diff) * 0.01f));
		Plus.SetProgress(Mathf.Min(1.0f, (value + diff) * 0.01f));
		// With no change, the indicators and the diff number are hidden.
		if (diff == 0)
		{
			plus.enabled = false;
			minus.enabled = false;
			Stat.SetNumber(value, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.B2);
			Stat2.gameObject.SetActiveRecursively(false);
		}
		else
		{
			if (diff > 0)
			{
				plus.enabled = true;
				minus.enabled = false;
			}
			else
			{
				plus.enabled = false;
				minus.enabled = true;
			}
			Stat.SetNumber(value, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.B2);
			Stat2.gameObject.SetActiveRecursively(true);
			// The diff is shown signed, and only when it is non-zero.
			Stat2.SetNumber(diff, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.B2);
		}
	}
}
