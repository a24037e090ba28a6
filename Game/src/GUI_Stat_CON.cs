using UnityEngine;

/// <summary>
/// Constitution display: saved value, pending change, two progress bars and plus/minus indicators.
/// </summary>
public class GUI_Stat_CON : GUIBase
{
	private static GUI_Stat_CON ms_Instance = null;
	public static GUI_Stat_CON Instance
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
	/// <summary>
	/// These static accessors all dereference ms_Instance and need an enabled instance.
	/// </summary>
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
	/// Pending constitution value, edited by the plus and minus buttons. The confirm button commits
	/// it as the larger of this and the saved value.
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
		// Redraws both after showing and in Start, so the first display does not wait for a show.
		Refresh();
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
	// Use this for initialization
	void Start()
	{
		Refresh();
	}

	// Update is called once per frame
	void Update()
	{
		if (!IsShow())
		{
			return;
		}
	}

	public void Refresh()
	{
		// before is the saved value. diff compares DataHero.Con against it, and the sign of diff
		// picks which indicator shows.
		int before = DataHero.Data.Con;
		int diff = DataHero.Con - before;
		// The displayed number never drops below the saved value, even if m_Value is lower.
		int value = Mathf.Max(DataHero.Data.Con, m_Value);

		// Bars treat 100 as full and clamp at 1. Example: before 30, diff 5 gives 0.35.
		Progress.SetProgress(Mathf.Min(1.0f, (before + diff) * 0.01f));
		Plus.SetProgress(Mathf.Min(1.0f, (value + diff) * 0.01f));
		// No change means no indicators and no diff number, and the second number object is
		// deactivated.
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
			// The diff number is shown only when it is non-zero, and can be negative.
			Stat2.SetNumber(diff, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.B2);
		}
	}
}
