/*
 * Pulses an indicator's scale while it is shown and not clicked. Each 0.5-second cycle grows it by
 * up to 5%, shrinks it back, then holds it at the base scale. The base scale is taken from the
 * transform on each enable. OnShowing and OnDisable restore that base scale, so a leftover pulse
 * is not kept.
 */
using UnityEngine;

public class GUI_Game_Indicator : GUIBase
{
	private static GUI_Game_Indicator ms_Instance = null;
	public static GUI_Game_Indicator Instance {get {return ms_Instance;}}

	Vector3 init_pos = new Vector3();
    Vector3 init_scale = new Vector3();

    /// <summary>
    /// Not reset in OnShowing, so a new showing continues the cycle from where the last one
    /// stopped.
    /// </summary>
    float m_ElapsedTime = 0.0f;


	protected override void OnInit(){}
	public override void OnDragStart(){}
	public override void OnDragEnd(){}
	public override void OnDragEnter(GUI_DragBox box){}
	public override void OnDragLeave(GUI_DragBox box){}
	public override void OnDragReceive(GUI_DragBox box){}

	protected override void OnShowing()
	{
        // Drops any partial pulse left from an earlier showing.
        transform.localScale = init_scale;
	}
	protected override void OnShow()
	{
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
	}

	protected override void OnClickMove(float x, float y)
	{
	}

	protected override void OnClick(bool success)
	{
	}

	void OnEnable()
	{
		ms_Instance = this;

		Install(0.1f, 0.1f, 16.0f, false);

        // Taken on every enable; OnDisable puts the base scale back, so a pulse cut short does not
        // become the next base.
        init_pos = transform.localPosition;
        init_scale = transform.localScale;
    }

	void OnDisable()
	{
		UnInstall();
		transform.localScale = init_scale;
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
        if (!IsShow())
            return;

        // A click pauses the pulse at whatever scale it has reached.
        if (!IsClicked)
        {
            m_ElapsedTime += Time.deltaTime;
            if (m_ElapsedTime < 0.2f)
            {
                // Grows from 1.0 × base at 0 seconds to 1.05 × base at 0.2 seconds.
                transform.localScale = init_scale * ( 1.0f + 0.25f* m_ElapsedTime);
            }
            else
                if (m_ElapsedTime < 0.4f)
            {
                // Follows on from 1.05 at 0.2 seconds and returns to 1.0 × base at 0.4 seconds.
                transform.localScale = init_scale * ( 1.1f - 0.25f* m_ElapsedTime);
            }
            else
                if (m_ElapsedTime < 0.5f)
            {
                // Holds the base scale from 0.4 to 0.5 seconds; after that the counter resets and
                // the cycle starts again.
                transform.localScale = init_scale;
            }
            else
                m_ElapsedTime = 0.0f;
        }
        
    }
}
