// Stand-in for the Unity engine's math and physics: vectors, rotations in the engine's conventions, and sphere colliders hit by rays.
using static System.MathF;

namespace UnityEngine
{
	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => Sqrt(Dot(this, this));
		public Vector3 normalized => magnitude > 0f ? this * (1f / magnitude) : this;

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Vector4 operator *(Vector4 a, float d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
	}

	/// <summary>
	/// Euler angles as in the engine: Z, then X, then Y, in degrees from 0 to 360.
	/// </summary>
	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

		static Quaternion AngleAxis(float angle, float ax, float ay, float az) {
			float half = angle * Mathf.Deg2Rad / 2f;
			return new Quaternion(ax * Sin(half), ay * Sin(half), az * Sin(half), Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, 0f, 1f, 0f) * AngleAxis(x, 1f, 0f, 0f) * AngleAxis(z, 0f, 0f, 1f);

		public Vector3 eulerAngles => new Vector3(
			Mathf.Repeat(Asin(System.Math.Clamp(2f * (w * x - y * z), -1f, 1f)) * Mathf.Rad2Deg, 360f),
			Mathf.Repeat(Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y)) * Mathf.Rad2Deg, 360f),
			Mathf.Repeat(Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z)) * Mathf.Rad2Deg, 360f));

		public static Quaternion LookRotation(Vector3 forward) {
			if (forward.magnitude == 0f)
				return identity;
			return Euler(-Asin(forward.y / forward.magnitude) * Mathf.Rad2Deg, Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0f);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) {
			t = System.Math.Clamp(t, 0f, 1f);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			float sign = dot < 0f ? -1f : 1f;
			float angle = Acos(Min(dot * sign, 1f));
			if (angle < 1e-4f)
				return b;
			float wa = Sin((1f - t) * angle) / Sin(angle), wb = sign * Sin(t * angle) / Sin(angle);
			return new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2f * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	public static class Mathf {
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		/// <summary>
		/// Unity's Repeat also clamps the result to between 0 and length; this stub returns the raw
		/// difference.
		/// </summary>
		public static float Repeat(float t, float length) => t - Floor(t / length) * length;
	}

	public struct Color {
		public float r, g, b, a;

		public static Color red => new Color { r = 1f, a = 1f };
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Vector3 point;
		public Collider collider;
		/// <summary>
		/// Always the collider's own transform here; Unity gives the transform of the attached
		/// Rigidbody when the collider has one.
		/// </summary>
		public Transform transform => collider.transform;
	}

	public struct LayerMask {
		public int value;

		public static implicit operator LayerMask(int value) => new LayerMask { value = value };
	}

	public static class Physics {
		/// <summary>
		/// The nearest active collider that the ray enters; one that it starts inside is passed over.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			hitInfo = default(RaycastHit);
			Ray ray = new Ray(origin, direction);
			float nearest = float.MaxValue;
			foreach (Collider collider in Engine.ActiveColliders()) {
				Vector3 offset = origin - collider.transform.position;
				float along = Vector3.Dot(offset, ray.direction), square = along * along - Vector3.Dot(offset, offset) + collider.radius * collider.radius;
				if (offset.magnitude <= collider.radius || square < 0f)
					continue;
				float distance = -along - Sqrt(square);
				if (distance < 0f || distance >= nearest)
					continue;
				nearest = distance;
				hitInfo = new RaycastHit { point = origin + ray.direction * nearest, collider = collider };
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);
	}
}
