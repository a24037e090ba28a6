using UnityEngine;

/// <summary>
/// Builder helpers only the Game scene uses: sprite effects, prefab templates and the pieces of
/// the gameplay objects that repeat (monsters, pickups).
/// </summary>
static partial class Kit
{
	// An ObjectSprite with its sprite quad as a child.
	public static ObjectSprite Sprite(string name, Transform parent, float x = 0, float y = 0, float size = 4)
	{
		var go = Obj(name, parent, x, y, 0);
		var sprite = go.AddComponent<ObjectSprite>();
		sprite.sprite = Quad("sprite", go.transform, 0, 0, size, size).transform;
		sprite.dimension = 2;
		sprite.show_time = 0.5f;
		return sprite;
	}

	// A prefab: an inactive object outside the scene's hierarchy that the scripts clone.
	public static GameObject Template(string name)
	{
		var go = Obj(name);
		go.active = false;
		return go;
	}

	// A particle prefab: ObjectParticle on the root, its ParticleEmitter on a child.
	public static Transform ParticleTemplate(string name)
	{
		var go = Template(name);
		var emitter = Obj("emitter", go.transform).AddComponent<ParticleEmitter>();
		emitter.minEmission = 5;
		emitter.maxEmission = 10;
		var particle = go.AddComponent<ObjectParticle>();
		particle.smoke = emitter.transform;
		return go.transform;
	}

	// An effect prefab whose root holds the ParticleEmitter (read through .particleEmitter).
	public static Transform EmitterTemplate(string name)
	{
		var go = Template(name);
		go.AddComponent<ParticleEmitter>();
		return go.transform;
	}

	// A model: a child object with the named clips and a skinned mesh.
	public static Animation Model(string name, Transform parent, float w, float h, params object[] clips)
	{
		var go = Obj(name, parent);
		go.transform.localScale = new Vector3(w, h, 1);
		go.AddComponent<SkinnedMeshRenderer>();
		return Anim(go, clips);
	}
}
