// Stand-ins for UnityEngine's value types and maths (Unity cannot run here): vectors, quaternions,
// matrices, colours, bounds, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		/// <summary>
		/// Compares components exactly, unlike Unity, whose == counts vectors within a small
		/// tolerance of each other as equal.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public override bool Equals(object o) { return o is Vector2 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact here as well, where Unity's Vector3 == allows a small tolerance.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion Euler(float x, float y, float z)
		{
			double cx = Math.Cos(x * Math.PI / 360), sx = Math.Sin(x * Math.PI / 360);
			double cy = Math.Cos(y * Math.PI / 360), sy = Math.Sin(y * Math.PI / 360);
			double cz = Math.Cos(z * Math.PI / 360), sz = Math.Sin(z * Math.PI / 360);
			return new Quaternion((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
				(float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
		}
	}

	public struct Matrix4x4
	{
		readonly float[] m;
		float[] M { get { return m ?? new float[16]; } }
		Matrix4x4(float[] values) { m = values; }
		public float this[int index]
		{
			get { return M[index]; }
			// Writing to a default Matrix4x4 throws here, and copies share one array; Unity's
			// Matrix4x4 holds sixteen float fields, so a default one can be written and each copy
			// stands alone.
			set { float[] a = m; if (a == null) throw new InvalidOperationException("default Matrix4x4"); a[index] = value; }
		}
		public float this[int row, int column] { get { return M[row + column * 4]; } set { this[row + column * 4] = value; } }
		public static Matrix4x4 identity { get { var a = new float[16]; a[0] = a[5] = a[10] = a[15] = 1; return new Matrix4x4(a); } }
		public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s)
		{
			Matrix4x4 r = identity;
			r.SetTRS(t, q, s);
			return r;
		}
		public void SetTRS(Vector3 t, Quaternion q, Vector3 s)
		{
			float[] a = m;
			float xx = q.x * q.x, yy = q.y * q.y, zz = q.z * q.z, xy = q.x * q.y, xz = q.x * q.z, yz = q.y * q.z, wx = q.w * q.x, wy = q.w * q.y, wz = q.w * q.z;
			a[0] = (1 - 2 * (yy + zz)) * s.x; a[1] = 2 * (xy + wz) * s.x; a[2] = 2 * (xz - wy) * s.x; a[3] = 0;
			a[4] = 2 * (xy - wz) * s.y; a[5] = (1 - 2 * (xx + zz)) * s.y; a[6] = 2 * (yz + wx) * s.y; a[7] = 0;
			a[8] = 2 * (xz + wy) * s.z; a[9] = 2 * (yz - wx) * s.z; a[10] = (1 - 2 * (xx + yy)) * s.z; a[11] = 0;
			a[12] = t.x; a[13] = t.y; a[14] = t.z; a[15] = 1;
		}
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			var r = new float[16];
			for (int row = 0; row < 4; row++)
				for (int col = 0; col < 4; col++)
					for (int k = 0; k < 4; k++) r[row + col * 4] += a[row, k] * b[k, col];
			return new Matrix4x4(r);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object o) { return o is Color c && c == this; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class ColorUtility
	{
		public static bool TryParseHtmlString(string html, out Color color)
		{
			color = Color.white;
			string hex = html == null ? "" : html.TrimStart('#');
			// Only six or eight hex digits pass, with or without '#'; Unity also takes #RGB, #RGBA
			// and colour names such as red.
			if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
			if (hex.Length == 6) v = (v << 8) | 0xFF;
			color = new Color((v >> 24) / 255f, ((v >> 16) & 0xFF) / 255f, ((v >> 8) & 0xFF) / 255f, (v & 0xFF) / 255f);
			return true;
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		/// <summary>
		/// An empty list throws here, while Unity's Mathf.Max and Min return 0 for it.
		/// </summary>
		public static int Max(params int[] v) { int r = v[0]; foreach (int i in v) r = Math.Max(r, i); return r; }
		public static float Max(params float[] v) { float r = v[0]; foreach (float i in v) r = Math.Max(r, i); return r; }
		public static int Min(params int[] v) { int r = v[0]; foreach (int i in v) r = Math.Min(r, i); return r; }
		public static float Min(params float[] v) { float r = v[0]; foreach (float i in v) r = Math.Min(r, i); return r; }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0f, 1f); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	}

	public static class Random
	{
		/// <summary>A fixed seed, so that runs are the same every time.</summary>
		static readonly System.Random rng = new System.Random(1);
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// Never returns 1, while Unity's Random.value can.
		/// </summary>
		public static float value { get { return (float)rng.NextDouble(); } }
	}
}
