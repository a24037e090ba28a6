/*
 * Produces smooth, time-driven noise values from one shared FractalNoise. Results depend only on
 * Time.time and the speed argument, so calls with the same speed in the same frame return the same
 * values.
 */
using UnityEngine;

	/// <summary>
	///  SmoothRandomクラス
	/// </summary>
	public class SmoothRandom
	{
		private static FractalNoise s_Noise;

		// コンストラクタ
		public SmoothRandom()
		{
		}

		/// <summary>
		///  3次元乱数を取得
		/// </summary>
		public static Vector3 GetVector3(float speed)
		{
			// The noise coordinate grows with game time, scaled by 0.01 × speed. Each axis uses a
			// different second argument, so the three components differ.
			float t = Time.time * 0.01f * speed;
			return new Vector3(
				Get().HybridMultifractal(t, 15.73f, 0.58f),
				Get().HybridMultifractal(t, 63.94f, 0.58f),
				Get().HybridMultifractal(t, 0.2f, 0.58f));
		}

		/// <summary>
		///  1次元乱数を取得
		/// </summary>
		public static float Get(float speed)
		{
			float t = Time.time * 0.01f * speed;
			// Scales t by a further 0.01, so at the same speed this value moves along the noise
			// 100 times more slowly than a GetVector3 component.
			return Get().HybridMultifractal(t * 0.01f, 15.7f, 0.65f);
		}

		/// <summary>
		///  乱数インスタンスを取得(ない場合は作る)
		/// </summary>
		static FractalNoise Get()
		{
			// Created on first use and then shared by every caller.
			if (s_Noise == null)
				s_Noise = new FractalNoise(1.27f,2.04f,8.36f);

			return s_Noise;
		}
	}
