// Stand-in for the FractalNoise helper (used by SmoothRandom for ShakeCamera): a smooth 2D value
// noise of its own, summed over octaves as a hybrid multifractal. The same input always gives the
// same value.
using System;
using UnityEngine;

public class FractalNoise
{
	readonly float lacunarity;
	readonly float octaves;
	readonly float[] weights;

	/// <param name="h">How fast finer octaves fade (higher is smoother).</param>
	/// <param name="lacunarity">Frequency step between octaves.</param>
	/// <param name="octaves">Number of octaves; a fraction adds part of one more.</param>
	public FractalNoise(float h, float lacunarity, float octaves)
	{
		this.lacunarity = lacunarity;
		this.octaves = octaves;
		weights = new float[(int)octaves + 1];
		float frequency = 1f;
		for (int i = 0; i < weights.Length; i++)
		{
			weights[i] = Mathf.Pow(frequency, -h);
			frequency *= lacunarity;
		}
	}

	/// <summary>
	/// Each octave's signal, (noise + offset) times its weight, is added in proportion to what the
	/// octaves before it gave, so rough places get rougher and smooth places stay smooth.
	/// </summary>
	public float HybridMultifractal(float x, float y, float offset)
	{
		float result = (Noise(x, y) + offset) * weights[0];
		float weight = result;
		x *= lacunarity;
		y *= lacunarity;
		int whole = (int)octaves;
		for (int i = 1; i < whole; i++)
		{
			if (weight > 1f)
				weight = 1f;
			float signal = (Noise(x, y) + offset) * weights[i];
			result += weight * signal;
			weight *= signal;
			x *= lacunarity;
			y *= lacunarity;
		}
		float part = octaves - whole;
		if (part > 0f)
			result += part * Noise(x, y) * weights[whole];
		return result;
	}

	/// <summary>Smooth value noise in -1..1: hashed lattice values blended with a smoothstep.</summary>
	static float Noise(float x, float y)
	{
		int ix = (int)Math.Floor(x);
		int iy = (int)Math.Floor(y);
		float fx = x - ix;
		float fy = y - iy;
		float sx = fx * fx * (3f - 2f * fx);
		float sy = fy * fy * (3f - 2f * fy);
		float a = Lattice(ix, iy);
		float b = Lattice(ix + 1, iy);
		float c = Lattice(ix, iy + 1);
		float d = Lattice(ix + 1, iy + 1);
		float top = a + (b - a) * sx;
		float bottom = c + (d - c) * sx;
		return top + (bottom - top) * sy;
	}

	static float Lattice(int x, int y)
	{
		unchecked
		{
			uint n = (uint)x * 73856093u ^ (uint)y * 19349663u;
			n ^= n >> 13;
			n *= 0x5bd1e995u;
			n ^= n >> 15;
			return (n & 0xffffff) / (float)0xffffff * 2f - 1f;
		}
	}
}
