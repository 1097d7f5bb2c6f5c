// Stand-in of the engine's Matrix4x4: an affine transform (GUI.matrix) made by identity, TRS and their
// products; mRC is row R, column C. The bottom row of such a matrix is always 0 0 0 1, so it is not kept.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		internal float m00, m01, m02, m03;
		internal float m10, m11, m12, m13;
		internal float m20, m21, m22, m23;

		public static Matrix4x4 identity
		{
			get
			{
				Matrix4x4 m = new Matrix4x4();
				m.m00 = m.m11 = m.m22 = 1f;
				return m;
			}
		}

		// Scale first, then rotate, then move.
		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 ax = q * new Vector3(s.x, 0f, 0f);
			Vector3 ay = q * new Vector3(0f, s.y, 0f);
			Vector3 az = q * new Vector3(0f, 0f, s.z);
			Matrix4x4 m = new Matrix4x4();
			m.m00 = ax.x; m.m01 = ay.x; m.m02 = az.x; m.m03 = pos.x;
			m.m10 = ax.y; m.m11 = ay.y; m.m12 = az.y; m.m13 = pos.y;
			m.m20 = ax.z; m.m21 = ay.z; m.m22 = az.z; m.m23 = pos.z;
			return m;
		}

		// Affine transform of a point.
		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(
				m00 * p.x + m01 * p.y + m02 * p.z + m03,
				m10 * p.x + m11 * p.y + m12 * p.z + m13,
				m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}

		// a * b applies b first, then a (GUIUtility.RotateAroundPivot composes with it).
		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			Matrix4x4 m = new Matrix4x4();
			m.m00 = a.m00 * b.m00 + a.m01 * b.m10 + a.m02 * b.m20;
			m.m01 = a.m00 * b.m01 + a.m01 * b.m11 + a.m02 * b.m21;
			m.m02 = a.m00 * b.m02 + a.m01 * b.m12 + a.m02 * b.m22;
			m.m03 = a.m00 * b.m03 + a.m01 * b.m13 + a.m02 * b.m23 + a.m03;
			m.m10 = a.m10 * b.m00 + a.m11 * b.m10 + a.m12 * b.m20;
			m.m11 = a.m10 * b.m01 + a.m11 * b.m11 + a.m12 * b.m21;
			m.m12 = a.m10 * b.m02 + a.m11 * b.m12 + a.m12 * b.m22;
			m.m13 = a.m10 * b.m03 + a.m11 * b.m13 + a.m12 * b.m23 + a.m13;
			m.m20 = a.m20 * b.m00 + a.m21 * b.m10 + a.m22 * b.m20;
			m.m21 = a.m20 * b.m01 + a.m21 * b.m11 + a.m22 * b.m21;
			m.m22 = a.m20 * b.m02 + a.m21 * b.m12 + a.m22 * b.m22;
			m.m23 = a.m20 * b.m03 + a.m21 * b.m13 + a.m22 * b.m23 + a.m23;
			return m;
		}
	}
}
