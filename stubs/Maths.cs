// Stand-in for the Unity engine's maths types: real maths in the engine's conventions (+z forward,
// +x right, +y up; a positive turn about y takes forward towards +x), angles in degrees.
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Exact comparison of the three floats here; Unity's == treats vectors within a tiny
		/// distance of each other as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.ToNumerics() == b.ToNumerics(); }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode () { return ToNumerics().GetHashCode(); }

		// Steps towards the target by at most maxDistanceDelta, never past it
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 to = target - current;
			float distance = (float)System.Math.Sqrt(to.x * to.x + to.y * to.y + to.z * to.z);
			if (distance <= maxDistanceDelta) return target;
			return current + to * (maxDistanceDelta / distance);
		}

		internal N.Vector3 ToNumerics () { return new N.Vector3(x, y, z); }
		internal static Vector3 From (N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x; this.y = y;
		}

		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		Quaternion (N.Quaternion q) {
			x = q.X; y = q.Y; z = q.Z; w = q.W;
		}

		N.Quaternion ToNumerics () { return new N.Quaternion(x, y, z, w); }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		// Turns about z, then x, then y, as the engine does
		internal static Quaternion Euler (float x, float y, float z) {
			float r = (float)System.Math.PI / 180f;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * r, x * r, z * r));
		}

		// The rotation whose forward is the given direction, with up kept up; a zero vector gives identity
		public static Quaternion LookRotation (Vector3 forward) {
			N.Vector3 f = forward.ToNumerics();
			if (f.LengthSquared() == 0f) return identity;
			f = N.Vector3.Normalize(f);
			N.Vector3 right = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
			N.Vector3 up = N.Vector3.Cross(f, right);
			N.Matrix4x4 m = new N.Matrix4x4(right.X, right.Y, right.Z, 0f, up.X, up.Y, up.Z, 0f, f.X, f.Y, f.Z, 0f, 0f, 0f, 0f, 1f);
			return new Quaternion(N.Quaternion.Normalize(N.Quaternion.CreateFromRotationMatrix(m)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			return new Quaternion(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), System.Math.Clamp(t, 0f, 1f)));
		}

		// Turns from towards to by at most maxDegreesDelta
		public static Quaternion RotateTowards (Quaternion from, Quaternion to, float maxDegreesDelta) {
			float dot = System.Math.Min(System.Math.Abs(N.Quaternion.Dot(from.ToNumerics(), to.ToNumerics())), 1f);
			float angle = (float)(2.0 * System.Math.Acos(dot) * 180.0 / System.Math.PI);
			if (angle == 0f) return to;
			return new Quaternion(N.Quaternion.Slerp(from.ToNumerics(), to.ToNumerics(), System.Math.Min(1f, maxDegreesDelta / angle)));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion(a.ToNumerics() * b.ToNumerics()); }
		public static Vector3 operator * (Quaternion q, Vector3 v) { return Vector3.From(N.Vector3.Transform(v.ToNumerics(), q.ToNumerics())); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f, 1f); } }
		public static Color yellow { get { return new Color(1f, 1f, 0f, 1f); } }
	}
}
