// Stand-in for the game engine's math types (not the engine): Vector3, Quaternion, Mathf, Random,
// with only the members that the scripts, the example and the tests call.
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		Num.Quaternion q;

		Quaternion(Num.Quaternion q) { this.q = q; }

		public static Quaternion identity => new Quaternion(Num.Quaternion.Identity);

		// Turns about z, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z) =>
			new Quaternion(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(Num.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));
		public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Num.Quaternion.Inverse(rotation.q));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			var v = Num.Vector3.Transform(new Num.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}

		public Vector3 eulerAngles => new Vector3(
			Degrees(System.MathF.Asin(Mathf.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
			Degrees(System.MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
			Degrees(System.MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

		static float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
	}

	public static class Mathf
	{
		public const float Deg2Rad = System.MathF.PI / 180, Rad2Deg = 180 / System.MathF.PI;
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		public static float Clamp01(float value) => Clamp(value, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		// Goes the short way round the circle.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return a + (delta > 180 ? delta - 360 : delta) * Clamp01(t);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Seed 1 is fixed here, so runs without InitState repeat; Unity seeds its generator with a
		/// different value at each start.
		/// </summary>
		static System.Random generator = new System.Random(1);
		public static void InitState(int seed) => generator = new System.Random(seed);
		public static int Range(int min, int max) => generator.Next(min, max);
	}
}
