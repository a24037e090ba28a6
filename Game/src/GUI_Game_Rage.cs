/*
 * Shows a rage gauge that other code fills through SetProgress or GrowProgress. Both methods pass
 * the value to an ObjectCoolTime gauge. Below 1 they show the rage text; at 1 or more they show
 * the light and the touch text. While full and shown, Update blinks the light's alpha and pulses
 * the touch label's scale. A click while the gauge is full calls ObjectZombie.Instance.Explode.
 */
using UnityEngine;

public class GUI_Game_Rage : GUIBase
{
    /// <summary>
    /// The first counter drives the light blink and restarts when the light turns on; the second
    /// drives the label pulse and is only reset by its own cycle.
    /// </summary>
    float m_ElapsedTime1 = 0.0f;
    float m_ElapsedTime2 = 0.0f;
    private static GUI_Game_Rage ms_Instance = null;
	public static GUI_Game_Rage Instance {get {return ms_Instance;}}

	public ObjectCoolTime gauge;
	public MeshRenderer light;

    public MeshRenderer text_rage;
    public MeshRenderer text_touch;

    Vector3 m_InitScale = new Vector3();

    protected override void OnInit(){}
	public override void OnDragStart(){}
	public override void OnDragEnd(){}
	public override void OnDragEnter(GUI_DragBox box){}
	public override void OnDragLeave(GUI_DragBox box){}
	public override void OnDragReceive(GUI_DragBox box){}

	protected override void OnShowing(){}
	protected override void OnShow(){}
	protected override void OnHiding(){}
	protected override void OnHide(){}
	protected override void OnMouseEnter(){}
	protected override void OnMouseLeave(){}
	protected override void OnClicking(float x, float y)
	{
        // Compares for exact equality, so only a gauge reporting exactly 1.0 triggers the
        // explosion. This check reads the gauge and not the light state.
        if(gauge.Value==1.0f)
            ObjectZombie.Instance.Explode();
    }
	
	protected override void OnClickMove(float x, float y){}
	protected override void OnClick(bool success){}

	void OnEnable()
	{
		Install(120, 120, 0.1f, 0.1f, 16.0f);
        ms_Instance = this;
        // The touch label's base scale is taken on every enable and used as the reference for its
        // pulse; OnDisable puts it back, so a pulse cut short does not become the next base.
        m_InitScale = text_touch.transform.localScale;
    }

	void OnDisable()
	{
		UnInstall();
		text_touch.transform.localScale = m_InitScale;
	}

	void Start()
	{	
	}

	void Update()
    {
        if (!IsShow())
            return;

        // light.enabled acts as the full flag set by SetProgress and GrowProgress; below full both
        // animations stop.
        if (!light.enabled)
            return;

        Color c = light.material.color;
        m_ElapsedTime1+=Time.deltaTime;

        // Alpha rises from 0 to 1 over 0.2 seconds and falls back to 0 by 0.4 seconds; for
        // example, 0.1 and 0.3 both give 0.5. It then holds 1 until 0.6 seconds, when the cycle
        // restarts.
        if (m_ElapsedTime1 < 0.2f)
        {
            c.a = 5.0f * m_ElapsedTime1;
        }
        else
        if (m_ElapsedTime1 < 0.4f)
        {
            c.a =  5.0f*( 0.4f - m_ElapsedTime1);
        }
        else
        if (m_ElapsedTime1 < 0.6f)
        {
            c.a =  1.0f;
        }
        else
        {
            c.a = 1.0f;
            m_ElapsedTime1 = 0.0f;
        }

        light.material.color = c;

        m_ElapsedTime2 += Time.deltaTime;

        Vector3 s;
        // Shrinks from 1.0 to 0.95 × base by 0.2 seconds. The next branch runs from 1.0 at 0.2
        // seconds to 1.05 at 0.4 seconds, and then the scale snaps back to base.
        if (m_ElapsedTime2 < 0.2f)
        {
            s = m_InitScale * (1.0f - 0.25f * m_ElapsedTime2);
        }
        else
        if (m_ElapsedTime2 < 0.4f)
        {
            s = m_InitScale * (0.95f + 0.25f * m_ElapsedTime2);
        }
        else
        {
            m_ElapsedTime2 = 0.0f;
            s = m_InitScale;
        }

        text_touch.transform.localScale = s;
	}

	public void SetProgress(float value)
	{
        if (value < 1.0f)
        {
            light.enabled = false;
            text_rage.enabled = true;
            text_touch.enabled = false;
		}
		else
		{
			// Restarts the blink only when the light switches from off to on, so repeated calls at
			// full do not restart it.
			if(!light.enabled)
				m_ElapsedTime1 = 0.0f;

   			light.enabled = true;
            text_rage.enabled = false;
            text_touch.enabled = true;
        }
        gauge.SetProgress(value);
	}

	public void GrowProgress(float value)
	{
        // Uses the same display switch as SetProgress; only the gauge call differs.
        if (value < 1.0f)
        {
            light.enabled = false;
            text_rage.enabled = true;
            text_touch.enabled = false;
        }
        else
        {
            if (!light.enabled)
                m_ElapsedTime1 = 0.0f;

            light.enabled = true;
            text_rage.enabled = false;
            text_touch.enabled = true;
        }
        gauge.GrowProgress(value);
    }
}
