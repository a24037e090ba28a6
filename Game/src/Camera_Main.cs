/*
 * Eases the orthographic size of the cameras under this object toward a size chosen by its state,
 * slides the rig sideways as it zooms, and tints the background by zombie height. Update steps the
 * size with GetNextCamSize, then picks the next state from ObjectZombie and ObjectTile. It applies
 * that state through SetState, which runs the leave and enter hooks around the change.
 */
using UnityEngine;

public class Camera_Main : MonoBehaviour
{
	private static Camera_Main msInstance = null;
	public static Camera_Main Instance { get { return msInstance; } }

	void OnEnable()
	{
		msInstance = this;

		// GetComponentsInChildren includes this object's own camera, so every listed camera gets
		// the same size.
		m_Cameras = GetComponentsInChildren<Camera>();

		m_State = STATE.LV_0;
	}

	void OnDisable()
	{
		msInstance = null;
	}

	public enum STATE
	{
		INIT,
		LV_0,
		LV_1,
		LV_2,
		// 메인 카메라가 이동할때, 카메라크기를 + 10 하는 역할을 함.
		ZOOM_OUT,
	};

	private Camera[] m_Cameras;
	private STATE m_State;
	private float m_ZoomOut;
	private float m_ZoomIn;
	private STATE m_BackupState;
	public STATE State
	{
		get { return m_State; }
	}

	void Update()
	{
		float cam_size = this.camera.orthographicSize;

		Vector3 v = transform.localPosition;

		switch ( m_State )
		{
		case STATE.LV_0:
			if ( cam_size != 16f ) {
				float size = GetNextCamSize( cam_size, 16f );
				foreach ( Camera c in m_Cameras ) c.orthographicSize = size;

				// The offset grows with the size above 16: at size 24 with InitPos.x 4, x becomes
				// -(8/16)*4 = -2; at 16 it is 0.
				if ( ObjectZombie.Instance != null ) v.x = -(cam_size - 16f) / (16f) * ObjectZombie.Instance.InitPos.x;
				transform.localPosition = v;
			}
			break;
		case STATE.LV_1:
			if ( cam_size != 24f ) {
				float size = GetNextCamSize( cam_size, 24f );
				foreach ( Camera c in m_Cameras ) c.orthographicSize = size;

				if ( ObjectZombie.Instance != null ) v.x = -(cam_size - 16f) / (16f) * ObjectZombie.Instance.InitPos.x;
				transform.localPosition = v;
			}
			break;
		case STATE.LV_2:
			if ( cam_size != 32f ) {
				float size = GetNextCamSize( cam_size, 32f );
				foreach ( Camera c in m_Cameras ) c.orthographicSize = size;

				if ( ObjectZombie.Instance != null ) v.x = -(cam_size - 16f) / (16f) * ObjectZombie.Instance.InitPos.x;
				transform.localPosition = v;
			}
			break;
		case STATE.ZOOM_OUT:
			{
				float size = GetNextCamSize( cam_size, m_ZoomOut );
				foreach ( Camera c in m_Cameras ) c.orthographicSize = size;

				if ( ObjectZombie.Instance != null ) v.x = -(cam_size - 16f) / (16f) * ObjectZombie.Instance.InitPos.x;
				transform.localPosition = v;

				// Once the size is within 0.1 of the target, the state held before the zoom-out is
				// restored.
				if ( Mathf.Abs( size - m_ZoomOut ) < 0.1f ) {
					SetState( m_BackupState );
				}
			}
			break;
		default:
			break;
		}
		if ( ObjectZombie.Instance != null ) {
			if ( ObjectTile.View == VIEW.GROUND ) {
				SetState( STATE.LV_0 );
			}
			else if ( ObjectZombie.Instance.PosY > 150 ) {
				SetState( STATE.LV_1 );
			}
			else {
				// Below height 150 in the zombie view, an active zoom-out is kept, and the
				// background tint below is skipped for this frame.
				if ( m_State == STATE.ZOOM_OUT )
					return;

				SetState( STATE.LV_0 );
			}
		}

		// 좀비 게임중에는 카메라 Main 의 하늘색 배경을 체인지 한다.
		if ( ObjectZombie.Instance != null && ObjectTile.View == VIEW.ZOMBIE ) {
			// A height of 200 gives high 0.5; from 400 up the colour is fully color_high.
			float high = Mathf.Min( 1, ObjectZombie.Instance.PosY * 0.0025f );
			float low = 1 - high;

			this.camera.backgroundColor = ((high * color_high) + (low * color_low));
		}
	}

	public void SetTarget( Transform obj )
	{
		transform.parent = obj;
		transform.localPosition = Vector3.zero;
	}

	public Transform GetTarget()
	{
		return transform.parent;
	}


	public void SetState( STATE state )
	{
		// Same-state calls return early, so the per-frame calls in Update skip the hooks.
		if ( state == m_State )
			return;

		_OnLeaveState( m_State, state );

		STATE old_state = m_State;
		m_State = state;

		_OnEnterState( old_state, state );
	}

	private float GetNextCamSize( float cur_size, float dest_size )
	{
		// Speed is twice the remaining gap, at least 2 per second, clamped so dest_size is never
		// passed. From 16 to 24 with deltaTime 0.02, the step is 16*0.02 = 0.32. The clamp lets
		// the size land exactly on the target, which stops the != checks in Update.
		float acc = ( dest_size - cur_size ) * 2;

		if ( dest_size > cur_size ) {
			float dist_up = Time.deltaTime * Mathf.Max( 2, acc );
			return Mathf.Min( dest_size, cur_size + dist_up );
		}

		float dist_down = Time.deltaTime * Mathf.Min( -2, acc );
		return Mathf.Max( dest_size, cur_size + dist_down );
	}

	public Color color_low;
	public Color color_high;

	private void _OnEnterState( STATE from, STATE to )
	{
		switch ( m_State )
		{
		case STATE.LV_0:
			break;
		case STATE.LV_1:
			break;
		case STATE.LV_2:
			break;
		case STATE.ZOOM_OUT:
			// The target is 10 above the size at entry; from is the previous state because m_State
			// already holds the new one.
			m_ZoomOut = this.camera.orthographicSize + 10f;
			m_ZoomIn = this.camera.orthographicSize;
			m_BackupState = from;
			break;
		default:
			break;
		}
	}

	private void _OnLeaveState( STATE from, STATE to )
	{
		switch ( m_State )
		{
		case STATE.LV_0:
			break;
		case STATE.LV_1:
			break;
		case STATE.LV_2:
			break;
		case STATE.ZOOM_OUT:
			break;
		default:
			break;
		}
	}
}
