// Stand-in for the Unity engine: renderers, materials, textures, cameras, particles, GUIText and
// animation. Nothing is drawn: each holds its values; animations play named clips of given lengths.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Materials;

		public bool enabled { get; set; } = true;

		// One material per renderer, made on first use; materials[0] is the same one.
		public Material material
		{
			get { return materials[0]; }
		}

		public Material[] materials
		{
			get
			{
				if (m_Materials == null)
					m_Materials = new Material[] { new Material() };
				return m_Materials;
			}
			set { m_Materials = value; }
		}

		internal override void OnCloned()
		{
			if (m_Materials != null)
				for (int i = 0; i < m_Materials.Length; i++)
					m_Materials[i] = m_Materials[i].Copy();
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);

		// "_Color" is the main color.
		public Color GetColor(string propertyName)
		{
			if (propertyName == "_Color")
				return color;
			m_Colors.TryGetValue(propertyName, out Color c);
			return c;
		}

		public void SetColor(string propertyName, Color color)
		{
			if (propertyName == "_Color")
				this.color = color;
			else
				m_Colors[propertyName] = color;
		}

		internal Material Copy()
		{
			var copy = (Material)Instantiate(this);
			copy.m_Colors = new Dictionary<string, Color>(m_Colors);
			return copy;
		}
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	// Orthographic: the view is 2 x orthographicSize world units high, centred on the camera.
	public class Camera : Behaviour
	{
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; }
		public Color backgroundColor { get; set; }

		float UnitsPerPixel
		{
			get { return orthographicSize * 2f / Screen.height; }
		}

		/// <summary>
		/// Always maps with the orthographic formula and ignores the orthographic flag, unlike
		/// Unity, which projects in perspective when that flag is false; the same holds for
		/// WorldToScreenPoint.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			var local = new Vector3((position.x - Screen.width * 0.5f) * UnitsPerPixel, (position.y - Screen.height * 0.5f) * UnitsPerPixel, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width * 0.5f + local.x / UnitsPerPixel, Screen.height * 0.5f + local.y / UnitsPerPixel, local.z);
		}
	}

	public struct Particle
	{
		public Vector3 position { get; set; }
		public Color color { get; set; }
		public float energy { get; set; }
	}

	// Holds its particles; nothing moves them but the scripts.
	public class ParticleEmitter : Component
	{
		List<Particle> m_Particles = new List<Particle>();

		public bool emit { get; set; } = true;
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
		public Vector3 worldVelocity { get; set; }

		public Particle[] particles
		{
			get { return m_Particles.ToArray(); }
			set { m_Particles = new List<Particle>(value); }
		}

		public void Emit()
		{
			Emit((int)Random.Range(minEmission, maxEmission));
		}

		public void Emit(int count)
		{
			for (int i = 0; i < count; i++)
			{
				var p = new Particle();
				p.position = transform.position;
				p.color = Color.white;
				p.energy = 1f;
				m_Particles.Add(p);
			}
		}

		internal override void OnCloned()
		{
			m_Particles = new List<Particle>(m_Particles);
		}
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
	}

	public class AnimationState
	{
		internal bool m_Playing;

		internal AnimationState(float length)
		{
			this.length = length;
		}

		public float length { get; private set; }
		public float time { get; set; }
		public float speed { get; set; } = 1f;

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}
	}

	// Named clips with lengths (the host adds them); a played clip runs its length once.
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();

		public void AddClip(string name, float length)
		{
			m_States[name] = new AnimationState(length);
		}

		public AnimationState this[string name]
		{
			get
			{
				m_States.TryGetValue(name, out AnimationState state);
				return state;
			}
		}

		// Stops the others (rewound); a clip already playing goes on from where it is.
		public bool Play(string animation)
		{
			if (!m_States.TryGetValue(animation, out AnimationState state))
				return false;
			foreach (AnimationState other in m_States.Values)
				if (other != state && other.m_Playing)
				{
					other.m_Playing = false;
					other.time = 0f;
				}
			state.m_Playing = true;
			return true;
		}

		// Applies the current times to the model: nothing to apply here.
		public void Sample()
		{
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in m_States.Values)
				if (state.m_Playing)
				{
					state.time += deltaTime * state.speed;
					if (state.time >= state.length)
					{
						state.m_Playing = false;
						state.time = 0f;
					}
				}
		}

		internal override void OnCloned()
		{
			var states = new Dictionary<string, AnimationState>();
			foreach (var pair in m_States)
				states[pair.Key] = pair.Value.Copy();
			m_States = states;
		}
	}
}
