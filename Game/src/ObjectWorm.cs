using UnityEngine;

public class ObjectWorm : MonoBehaviour {
	public enum STATE {
		INIT,
		SHOW,
		ATTACK,
		HIDE
	}

	public int MinSector;
	public int MaxSector;
	public bool isBonus;

	private Animation m_Animation;
	private Renderer[] m_Renders;

	private STATE m_State;
	private float m_Timeout;
	private float m_ElapsedTime;
	private bool m_isAttacked;
	private bool m_isGiven;

	public STATE State { get { return m_State; } }
	public bool isGiven { get { return m_isGiven; } }
	
	void OnEnable ()
	{
		m_Animation = GetComponentInChildren<Animation>();
		m_Renders = GetComponentsInChildren<Renderer>();
		m_State = STATE.INIT;
	}

	void Update () {
		m_ElapsedTime += Time.deltaTime;
		switch(m_State) {
		case STATE.SHOW:
			break;
		case STATE.ATTACK:
			// Damage lands once, halfway through the hit clip, and the worm hides once the whole
			// clip has elapsed; for a 1.2 s clip, damage comes at 0.6 s and hiding after 1.2 s.
			if (m_ElapsedTime > .5f * m_Timeout && !m_isAttacked) {
				m_isAttacked = true;
				m_isGiven = true;
				Root.PlaySound("snd_zombie_damage");
				ObjectZombie.Instance.ToBeAttacked(false);
			} else if (m_ElapsedTime > m_Timeout) {
				SetState(STATE.HIDE);
			}
			break;
		case STATE.HIDE:
			break;
		}
		
		// Check zombie attacks
		if (m_State == STATE.SHOW && ObjectZombie.Instance.State != ObjectZombie.STATE.SHIP
			&& SceneGame.Instance.State == SceneGame.STATE.FLY
			&& transform.parent.localPosition.y > -2f
			&& transform.parent.localPosition.x < 240f
			) {
			foreach(Vector3 v in ObjectZombie.Instance.CheckPoints) {
				// The offset is taken against a point 3 units above the worm, ignoring z, and
				// tested against a radius of 5; a checkpoint 4 right and 3 above gives 16 < 25 and
				// triggers an attack.
				Vector3 d = v - this.transform.position;
				d.y -= 3;
				if (d.x * d.x + d.y * d.y < 25f) {
					SetState(STATE.ATTACK);
					break;
				}
			}
		}
	}

	public void SetState(STATE state) {
		// Re-entering the current state is ignored, so the enter hooks and the elapsed-time reset
		// never run twice for one state.
		if (state == m_State) return;
		_OnLeaveState(m_State, state);
		STATE savState = m_State;
		m_State = state;
		// The timer restarts before the enter hook so that the ATTACK timing counts from the
		// moment the clip starts.
		m_ElapsedTime = 0f;
		_OnEnterState(savState, state);
	}

	void _OnEnterState(STATE from, STATE to) {
		switch(m_State) {
		case STATE.SHOW:
			m_Animation["hit"].normalizedTime = 0f;
			// Sampling at time zero shows the clip's first frame without playing it.
			m_Animation.Sample();
			break;
		case STATE.ATTACK:
			m_isAttacked = false;
			ObjectZombie.Instance.ToBeAttacked(true);
			m_Animation["hit"].normalizedTime = 0f;
			m_Timeout = m_Animation["hit"].length;
			m_Animation.Play("hit");
			break;
		case STATE.HIDE:
			foreach(Renderer r in m_Renders) r.enabled = false;
			break;
		}
	}


	void _OnLeaveState(STATE from, STATE to) {
		switch(from) {
		case STATE.SHOW:
			break;
		case STATE.ATTACK:
			break;
		case STATE.HIDE:
			// Leaving HIDE turns the renderers back on.
			foreach(Renderer r in m_Renders) r.enabled = true;
			break;
		}

	}
}
