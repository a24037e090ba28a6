/*
 * Runs a swinging angle needle that the player stops with a click. While shown, Update drives a
 * raw value from 0 to 180 once per period, and _UpdateDegree folds it so the needle rises to 90
 * and falls back. A click freezes the needle, plays a sound and moves SceneGame to POWER. Start
 * derives the period from DataHero.Con. One elapsed counter drives both the swing and the
 * indicator's fade-in and fade-out, so OnShowing and OnHiding reset it.
 */
using UnityEngine;


public class GUI_Game_GaugeAngle : GUIBase
{
	private static GUI_Game_GaugeAngle ms_Instance = null;
	public static GUI_Game_GaugeAngle Instance {get {return ms_Instance;}}

	float m_ElapsedTime;
	float m_Timeout;
	float m_Speed;
	bool m_Run;

	float m_Degree;

	public Transform angle;
	public Transform indicator;

	/// <summary>
	/// Gives 90 minus the shown rotation: a raw value of 120 shows as 60 and reports 30, and a raw
	/// 90 reports 0.
	/// </summary>
	public float Degree {
        get { return Mathf.Abs(90.0f - m_Degree); }
    }

	protected override void OnInit(){}
	public override void OnDragStart(){}
	public override void OnDragEnd(){}
	public override void OnDragEnter(GUI_DragBox box){}
	public override void OnDragLeave(GUI_DragBox box){}
	public override void OnDragReceive(GUI_DragBox box){}

	protected override void OnShowing()
	{
        m_ElapsedTime = 0.0f;

		// Keeps the needle still during SHOW frames until OnShow sets m_Run, and draws it at 0.
		m_Run = false;
		m_Degree = 0.0f;
		_UpdateDegree(m_Degree);
	}

	protected override void OnShow()
	{
		m_Run = true;

		// Sets alpha straight to 1, because the fade-in branch only reaches 1 after a full second
		// of elapsed time.
		Material m = indicator.renderer.material;
		Color c = m.GetColor("_Color");
		c.a = 1.0f;
        m.SetColor("_Color", c);
    }

	protected override void OnHiding()
	{
        // Restarts the clock so the fade-out alpha, 1 minus elapsed, starts at 1.
        m_ElapsedTime = 0.0f;
	}

	protected override void OnHide()
	{
	}

	protected override void OnMouseEnter()
	{
	}

	protected override void OnMouseLeave()
	{
	}

	protected override void OnClicking(float x, float y)
	{
		// Ignores any later click once stopped, so the state change to POWER happens once per
		// showing.
		if (IsStop)
			return;

		Stop();
        Root.PlaySound("snd_angle_click");
        SceneGame.Instance.SetState(SceneGame.STATE.POWER);
	}

	protected override void OnClickMove(float x, float y)
	{
	}

	protected override void OnClick(bool success)
	{
	}

	void OnEnable()
	{
		Install(1000, 1000, 0.1f, 0.1f, 16.0f);
		ms_Instance = this;
	}

	void OnDisable()
	{
		UnInstall();
	}

	// Use this for initialization
	void Start()
	{
        // Higher Con gives a slower swing: Con 20 gives a 0.7-second period and a speed of about
        // 1.43 per second.
        m_Timeout =  0.5f + 0.01f * DataHero.Con;
        m_Speed = 1.0f / m_Timeout;
    }

	// Update is called once per frame
	void Update()
	{
        // Advances in every state, not only while running; stopping only freezes the needle
        // because the SHOW branch checks m_Run.
        m_ElapsedTime += Time.deltaTime;
        switch (State)
        {
            case GUI_STATE.SHOW:
                if (m_Run)
                {
                    // Wraps the elapsed time back into one period; the loop also covers a frame
                    // longer than a whole period.
                    while (m_ElapsedTime > m_Timeout)
                        m_ElapsedTime -= m_Timeout;

                    // Goes from 0 to 180 over one period: with a 0.7-second period, 0.35 seconds
                    // gives 90.
                    m_Degree = (180.0f*m_ElapsedTime) * m_Speed;
                    _UpdateDegree(m_Degree);
                }
                break;
            case GUI_STATE.FADE_IN:
                Material mIn = indicator.renderer.material;
                Color cIn = mIn.GetColor("_Color");
                cIn.a = Mathf.Min(1.0f, m_ElapsedTime);
                mIn.SetColor("_Color", cIn);
                break;
            case GUI_STATE.FADE_OUT:
                Material mOut = indicator.renderer.material;
                Color cOut = mOut.GetColor("_Color");
                cOut.a = Mathf.Max(0,1.0f-m_ElapsedTime);
                mOut.SetColor("_Color", cOut);
                break;
        }
    }

	void _UpdateDegree(float val)
	{
        // Folds the second half of the sweep back down, so 150 is shown as 30.
        if (val > 90.0f)
            val = 180.0f - val;

        angle.localRotation = Quaternion.AngleAxis(val, -Vector3.forward);
    }

	public void Stop(){m_Run = false;}
	public bool IsStop {get{return !m_Run;}}
}
