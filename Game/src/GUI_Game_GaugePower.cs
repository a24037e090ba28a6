/*
 * Runs a power needle that swings between -70 and +70 degrees until a click stops it. Start
 * derives the period from DataHero.Con. OnShowing centres the needle and hides the indicator,
 * FADE_IN raises its alpha, and OnShow starts the swing. A click stops the needle, plays a sound
 * and moves SceneGame to HIT. Power turns the stopped position into a 0 to 1 value.
 */
using UnityEngine;

public class GUI_Game_GaugePower : GUIBase
{
	private static GUI_Game_GaugePower ms_Instance = null;
	public static GUI_Game_GaugePower Instance {get {return ms_Instance;}}

	float m_ElapsedTime;
	float m_Timeout;
	float m_Speed;
    bool m_Run;

    float m_Alpha;
    float m_Degree;

    public Transform angle;
    public Transform indicator;
    /// <summary>
    /// Maps the raw 0–140 range linearly onto 1–0: raw 0 gives 1, raw 70 (centre) gives 0.5, and
    /// raw 140 gives 0.
    /// </summary>
    public float Power {
        get {
            return 1.0f - m_Degree / 140.0f;
        }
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

        m_Run = false;
        m_Alpha = 0.0f;
        // A raw value of 70 gives a rotation of 0, the centre. This is the same value the start
        // time set in OnShow produces.
        m_Degree = 70.0f;

        angle.localRotation = Quaternion.AngleAxis(m_Degree - 70, -Vector3.forward);

        Material m = indicator.renderer.material;
        Color c = m.GetColor("_Color");
        c.a = m_Alpha;
        m.SetColor("_Color", c);
    }

	protected override void OnShow()
	{
        // Starts three quarters into a period. 280 × 0.75 = 210, which folds to 70, so the needle
        // starts at the centre and first moves toward raw 0, where Power is 1.
        m_ElapsedTime = 0.75f*m_Timeout;
        m_Run = true;

        Material m = indicator.renderer.material;
        Color c = m.GetColor("_Color");
        c.a = 1.0f;
        m.SetColor("_Color", c);
    }

	protected override void OnHiding()
    {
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
		if (IsStop)
			return;

		Stop();
        Root.PlaySound("snd_angle_click");
        SceneGame.Instance.SetState(SceneGame.STATE.HIT);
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

	void Start()
	{
        m_Timeout = 0.5f + 0.01f * DataHero.Con;
        m_Speed = 1.0f / m_Timeout;
    }

	void OnDisable()
	{
		UnInstall();
	}

	void Update()
	{
        // Advances only while running, so after Stop the SHOW branch keeps computing the same
        // angle and the needle stays put.
        if (m_Run)
            m_ElapsedTime += Time.deltaTime;
        
        switch (State)
        {
            case GUI_STATE.FADE_IN:
                // Uses its own alpha counter, which OnShowing resets to 0 and which is capped at
                // 1.
                m_Alpha += Time.deltaTime;
                m_Alpha = Mathf.Min(1.0f, m_Alpha);
                
                Material m = indicator.renderer.material;
                Color c = m.GetColor("_Color");
                c.a = m_Alpha;
                m.SetColor("_Color", c);
                break;
            case GUI_STATE.SHOW:
                while (m_ElapsedTime > m_Timeout)
                    m_ElapsedTime -= m_Timeout;

                // Goes from 0 to 280 over one period, and values above 140 fold back: 200 becomes
                // 80.
                m_Degree = (280.0f * m_ElapsedTime) * m_Speed;
                if (m_Degree > 140.0f)
                    m_Degree = 280.0f - m_Degree;
                
                // Subtracting 70 centres the range, so raw 0–140 becomes a rotation of -70 to +70.
                angle.localRotation = Quaternion.AngleAxis(m_Degree - 70, -Vector3.forward);
                break;
        }
    }

	public void Stop(){m_Run = false;}
	public bool IsStop {get{return !m_Run;}}
}
