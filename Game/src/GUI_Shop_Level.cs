using UnityEngine;

/// <summary>
/// 숫자
/// </summary>
public class GUI_Shop_Level : GUIBase
{
	/// <summary>
	/// Both components are read from this same GameObject, so it must carry an ObjectNumber and an
	/// ObjectProgress.
	/// </summary>
	private ObjectNumber m_Number;
	private ObjectProgress m_Progress;

	private static GUI_Shop_Level ms_Instance = null;
	/// <summary>
	/// Holds the most recently enabled instance. If two of these are enabled, the last one to
	/// enable wins.
	/// </summary>
	public static GUI_Shop_Level Instance
	{
		get { return ms_Instance; }
	}
	/// <summary>
	/// Dereferences ms_Instance, so it needs an instance to have been enabled first.
	/// </summary>
	public static ObjectNumber Number
	{
		get { return ms_Instance.m_Number; }
	}
	public static ObjectProgress Progress
	{
		get { return ms_Instance.m_Progress; }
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
		// Redraws the level and experience every time the screen is about to show, so values
		// changed while it was hidden are picked up.
		Refresh();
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
		// Registers with the GUI base, and UnInstall in OnDisable undoes it. Keep the two calls
		// paired.
		Install(0.1f, 0.1f, 16, false);

		m_Number = GetComponent<ObjectNumber>();
		m_Progress = GetComponent<ObjectProgress>();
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

	/// <summary>
	/// Shows the current level and the fraction of the experience needed for the next level, e.g.
	/// Exp 30 of NextExp 120 gives 0.25.
	/// </summary>
	public void Refresh()
	{
		Number.SetNumber(DataHero.Data.Level, ObjectNumber.ALIGN.CENTER, ObjectNumber.GROUP.SMALL);

		// The level table is indexed directly by the hero's level. The progress bar is left
		// unchanged when that entry is null.
		Arch.DocLevel doc = Arch.T_DocLevel.LIST[DataHero.Data.Level];
		if (doc != null)
		{
			Progress.SetProgress((float)DataHero.Data.Exp / (float)doc.NextExp);
		}
	}
}
