/*
 * GUI_DragBox follows the mouse, or the finger it was given, on the GUI camera, and draws a noisy
 * particle line from itself back to the drag origin. Each frame it tracks which drag-enabled
 * window lies under the pointer, sending OnDragEnter and OnDragLeave as that changes. When GUIBase
 * ends the drag, Release hands the box to the current target's OnDragReceive and destroys its
 * object.
 */
using UnityEngine;

public class GUI_DragBox : MonoBehaviour
{
    /// <summary>
    /// Current drop target; it is null when no eligible window is under the pointer.
    /// </summary>
    private GUIBase m_TouchedWindow = null;
    private Vector3 m_Target;
    /// <summary>
    /// Instance ID of the window that started the drag, so that window never becomes its own
    /// target.
    /// </summary>
    private int m_ParentID;
    private int m_FingureID;

    public int zigs = 100;
	public float speed = 1f;
	public float scale = 1f;

	private float oneOverZigs;

	private Particle[] particles;

	private Perlin noise = new Perlin();

	public void Init(int parent_id, int fingure_id, Vector3 parent_pos)
    {
        m_ParentID = parent_id;
        m_FingureID = fingure_id;
        m_Target = parent_pos;
    }

    public void Release()
    {
        if (m_TouchedWindow != null)
        {
            m_TouchedWindow.OnDragReceive(this);
        }
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Emits zigs particles once with automatic emission off; Update then repositions the same
    /// array every frame.
    /// </summary>
    void OnEnable()
	{
		oneOverZigs = 1f / (float)zigs;
        particleEmitter.emit = false;
        particleEmitter.Emit(zigs);
		particles = particleEmitter.particles;

		Update();
	}

	void Start ()
	{
        Update();
	}
	
	void Update ()
	{
		float timex = Time.time * speed * 0.1365143f;
		float timey = Time.time * speed * 1.21688f;
		float timez = Time.time * speed * 2.5564f;
		
		for (int i = 0; i < particles.Length; i++)
		{
			// Particle i sits at i/zigs of the way from the box to the origin, and its noise grows
			// with that fraction. With 100 zigs, particle 50 lies halfway and gets half the scale.
			Vector3 position = Vector3.Lerp(transform.position, m_Target, oneOverZigs * i);
            Vector3 offset = new Vector3(noise.Noise(timex + position.x, timex + position.y, timex + position.z),
				noise.Noise(timey + position.x, timey + position.y, timey + position.z),
				noise.Noise(timez + position.x, timez + position.y, timez + position.z));
			position += (offset * scale*(i*oneOverZigs));

			particles[i].position = position;
			particles[i].color = Color.white;
			particles[i].energy = 1.0f;
		}
		particleEmitter.particles = particles;

        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            Vector3 vp = Camera_GUI.Instance.camera.ScreenToWorldPoint(Input.mousePosition);
            vp.z = 0.0f;
            transform.position = vp;
        }
        else
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.fingerId == m_FingureID)
                {
                    Vector3 vp = Camera_GUI.Instance.camera.ScreenToWorldPoint(touch.position);
                    vp.z = 0.0f;
                    transform.position = vp;
                    break;
                }
            }
        }

        // Keeps the target while it is still touched; otherwise it sends OnDragLeave and looks up
        // a new target.
        if (m_TouchedWindow != null)
        {
            if (m_TouchedWindow.IsTouched())
                return;

            m_TouchedWindow.OnDragLeave(this);
        }

        m_TouchedWindow = GUIBase.TouchedDragWindow;
        if (m_TouchedWindow != null)
        {
            if (m_TouchedWindow.GetInstanceID() == m_ParentID)
            {
                m_TouchedWindow = null;
            }
            else
            {
                m_TouchedWindow.OnDragEnter(this);
            }
        }
	}
}
