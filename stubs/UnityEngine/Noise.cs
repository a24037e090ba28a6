// Stand-in for the outside helper scripts Perlin and FractalNoise (global namespace, as the game
// uses them), written from their callers: GUI_DragBox (Perlin.Noise) and SmoothRandom
// (FractalNoise.HybridMultifractal).
using System;

// Gradient noise in three dimensions, about -1..1, zero at the lattice points.
public class Perlin
{
	readonly int[] m_Perm = new int[512];

	public Perlin()
	{
		var order = new int[256];
		for (int i = 0; i < 256; i++)
			order[i] = i;
		var rnd = new Random(1);
		for (int i = 255; i > 0; i--)
		{
			int j = rnd.Next(i + 1);
			int t = order[i];
			order[i] = order[j];
			order[j] = t;
		}
		for (int i = 0; i < 512; i++)
			m_Perm[i] = order[i & 255];
	}

	static float Fade(float t)
	{
		return t * t * t * (t * (t * 6f - 15f) + 10f);
	}

	static float Lerp(float t, float a, float b)
	{
		return a + t * (b - a);
	}

	// One of twelve edge directions of a cube, picked by the hash, dotted with the offset.
	static float Grad(int hash, float x, float y, float z)
	{
		int h = hash & 15;
		float u = h < 8 ? x : y;
		float v = h < 4 ? y : (h == 12 || h == 14 ? x : z);
		return ((h & 1) == 0 ? u : -u) + ((h & 2) == 0 ? v : -v);
	}

	public float Noise(float x, float y, float z)
	{
		int fx = (int)Math.Floor(x), fy = (int)Math.Floor(y), fz = (int)Math.Floor(z);
		int X = fx & 255, Y = fy & 255, Z = fz & 255;
		x -= fx;
		y -= fy;
		z -= fz;
		float u = Fade(x), v = Fade(y), w = Fade(z);
		int[] p = m_Perm;
		int A = p[X] + Y, AA = p[A] + Z, AB = p[A + 1] + Z;
		int B = p[X + 1] + Y, BA = p[B] + Z, BB = p[B + 1] + Z;
		return Lerp(w,
			Lerp(v, Lerp(u, Grad(p[AA], x, y, z), Grad(p[BA], x - 1, y, z)),
				Lerp(u, Grad(p[AB], x, y - 1, z), Grad(p[BB], x - 1, y - 1, z))),
			Lerp(v, Lerp(u, Grad(p[AA + 1], x, y, z - 1), Grad(p[BA + 1], x - 1, y, z - 1)),
				Lerp(u, Grad(p[AB + 1], x, y - 1, z - 1), Grad(p[BB + 1], x - 1, y - 1, z - 1))));
	}
}

// Octaves of Perlin noise, each lacunarity times finer and weighted lacunarity^(-i * h).
public class FractalNoise
{
	readonly Perlin m_Noise = new Perlin();
	readonly float m_Lacunarity;
	readonly float m_Octaves;
	readonly float[] m_Exponent;

	public FractalNoise(float inH, float inLacunarity, float inOctaves)
	{
		m_Lacunarity = inLacunarity;
		m_Octaves = inOctaves;
		m_Exponent = new float[(int)inOctaves + 1];
		for (int i = 0; i < m_Exponent.Length; i++)
			m_Exponent[i] = (float)Math.Pow(inLacunarity, -i * inH);
	}

	// Hybrid multifractal: each octave is weighted by the running product of the ones before, so
	// smooth stretches stay smooth and rough ones get rougher; the fractional octave is added last.
	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (m_Noise.Noise(x, y, 0f) + offset) * m_Exponent[0];
		float weight = result;
		x *= m_Lacunarity;
		y *= m_Lacunarity;
		int i = 1;
		for (; weight > 0.001f && i < (int)m_Octaves; i++)
		{
			if (weight > 1f)
				weight = 1f;
			float signal = (m_Noise.Noise(x, y, 0f) + offset) * m_Exponent[i];
			result += weight * signal;
			weight *= signal;
			x *= m_Lacunarity;
			y *= m_Lacunarity;
		}
		float remainder = m_Octaves - (int)m_Octaves;
		if (remainder != 0f)
			result += remainder * m_Noise.Noise(x, y, 0f) * m_Exponent[i];
		return result;
	}
}
