// Stand-in for Unity's UnityEngine.Quaternion.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Quaternion : IEquatable<Quaternion>, IFormattable
    {
        public const float kEpsilon = 0.000001f;

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public float this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return x;
                    case 1: return y;
                    case 2: return z;
                    case 3: return w;
                    default: throw new IndexOutOfRangeException("Invalid Quaternion index!");
                }
            }
            set
            {
                switch (index)
                {
                    case 0: x = value; break;
                    case 1: y = value; break;
                    case 2: z = value; break;
                    case 3: w = value; break;
                    default: throw new IndexOutOfRangeException("Invalid Quaternion index!");
                }
            }
        }

        public void Set(float newX, float newY, float newZ, float newW) { x = newX; y = newY; z = newZ; w = newW; }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float x = rotation.x * 2f, y = rotation.y * 2f, z = rotation.z * 2f;
            float xx = rotation.x * x, yy = rotation.y * y, zz = rotation.z * z;
            float xy = rotation.x * y, xz = rotation.x * z, yz = rotation.y * z;
            float wx = rotation.w * x, wy = rotation.w * y, wz = rotation.w * z;
            Vector3 res;
            res.x = (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z;
            res.y = (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z;
            res.z = (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z;
            return res;
        }

        private static bool IsEqualUsingDot(float dot) => dot > 1f - kEpsilon;

        public static bool operator ==(Quaternion lhs, Quaternion rhs) => IsEqualUsingDot(Dot(lhs, rhs));
        public static bool operator !=(Quaternion lhs, Quaternion rhs) => !(lhs == rhs);

        public static float Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;

        public static float Angle(Quaternion a, Quaternion b)
        {
            float dot = Mathf.Min(Mathf.Abs(Dot(a, b)), 1f);
            return IsEqualUsingDot(dot) ? 0f : Mathf.Acos(dot) * 2f * Mathf.Rad2Deg;
        }

        public static Quaternion Inverse(Quaternion rotation) => new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w);

        public static Quaternion Normalize(Quaternion q)
        {
            float mag = Mathf.Sqrt(Dot(q, q));
            if (mag < Mathf.Epsilon) return identity;
            return new Quaternion(q.x / mag, q.y / mag, q.z / mag, q.w / mag);
        }

        public void Normalize() { this = Normalize(this); }
        public Quaternion normalized => Normalize(this);

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float mag = axis.magnitude;
            if (mag < Vector3.kEpsilon) return identity;
            axis /= mag;
            float half = angle * Mathf.Deg2Rad * 0.5f;
            float s = (float)Math.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
        }

        // Euler angles are applied in Z, X, Y order: q = qY * qX * qZ.
        private static Quaternion FromEulerRad(Vector3 euler)
        {
            double hx = euler.x * 0.5, hy = euler.y * 0.5, hz = euler.z * 0.5;
            float cx = (float)Math.Cos(hx), sx = (float)Math.Sin(hx);
            float cy = (float)Math.Cos(hy), sy = (float)Math.Sin(hy);
            float cz = (float)Math.Cos(hz), sz = (float)Math.Sin(hz);
            Quaternion qX = new Quaternion(sx, 0f, 0f, cx);
            Quaternion qY = new Quaternion(0f, sy, 0f, cy);
            Quaternion qZ = new Quaternion(0f, 0f, sz, cz);
            return (qY * qX) * qZ;
        }

        private static Vector3 ToEulerRad(Quaternion q)
        {
            double qx = q.x, qy = q.y, qz = q.z, qw = q.w;
            double test = qw * qx - qy * qz;
            double ex, ey, ez;
            if (test > 0.499999)
            {
                ex = Math.PI * 0.5;
                ey = Math.Atan2(2.0 * (qx * qy - qw * qz), 1.0 - 2.0 * (qy * qy + qz * qz));
                ez = 0.0;
            }
            else if (test < -0.499999)
            {
                ex = -Math.PI * 0.5;
                ey = Math.Atan2(-2.0 * (qx * qy - qw * qz), 1.0 - 2.0 * (qy * qy + qz * qz));
                ez = 0.0;
            }
            else
            {
                ex = Math.Asin(2.0 * test);
                ey = Math.Atan2(2.0 * (qx * qz + qw * qy), 1.0 - 2.0 * (qx * qx + qy * qy));
                ez = Math.Atan2(2.0 * (qx * qy + qw * qz), 1.0 - 2.0 * (qx * qx + qz * qz));
            }
            return new Vector3((float)ex, (float)ey, (float)ez);
        }

        private static float MakePositive(float a)
        {
            const float negativeFlip = -0.0001f * Mathf.Rad2Deg;
            const float positiveFlip = 360f + negativeFlip;
            if (a < negativeFlip) a += 360f;
            else if (a > positiveFlip) a -= 360f;
            return a + 0f;
        }

        public Vector3 eulerAngles
        {
            get
            {
                Vector3 e = ToEulerRad(this) * Mathf.Rad2Deg;
                return new Vector3(MakePositive(e.x), MakePositive(e.y), MakePositive(e.z));
            }
            set { this = FromEulerRad(value * Mathf.Deg2Rad); }
        }

        public static Quaternion Euler(float x, float y, float z) => FromEulerRad(new Vector3(x, y, z) * Mathf.Deg2Rad);
        public static Quaternion Euler(Vector3 euler) => FromEulerRad(euler * Mathf.Deg2Rad);

        [Obsolete("Use Quaternion.Euler instead. This function was deprecated because it uses radians instead of degrees.")]
        public static Quaternion EulerAngles(float x, float y, float z) => FromEulerRad(new Vector3(x, y, z));

        [Obsolete("Use Quaternion.Euler instead. This function was deprecated because it uses radians instead of degrees.")]
        public static Quaternion EulerAngles(Vector3 euler) => FromEulerRad(euler);

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));

        public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            Quaternion r;
            if (Dot(a, b) < 0f)
                r = new Quaternion(a.x + t * (-b.x - a.x), a.y + t * (-b.y - a.y), a.z + t * (-b.z - a.z), a.w + t * (-b.w - a.w));
            else
                r = new Quaternion(a.x + t * (b.x - a.x), a.y + t * (b.y - a.y), a.z + t * (b.z - a.z), a.w + t * (b.w - a.w));
            return Normalize(r);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => SlerpUnclamped(a, b, Mathf.Clamp01(t));

        public static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            float dot = Dot(a, b);
            Quaternion tmp = b;
            if (dot < 0f)
            {
                dot = -dot;
                tmp = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            }
            if (dot < 0.95f)
            {
                float angle = (float)Math.Acos(dot);
                float sinadiv = 1f / (float)Math.Sin(angle);
                float sinat = (float)Math.Sin(angle * t);
                float sinaomt = (float)Math.Sin(angle * (1f - t));
                return new Quaternion(
                    (a.x * sinaomt + tmp.x * sinat) * sinadiv,
                    (a.y * sinaomt + tmp.y * sinat) * sinadiv,
                    (a.z * sinaomt + tmp.z * sinat) * sinadiv,
                    (a.w * sinaomt + tmp.w * sinat) * sinadiv);
            }
            return LerpUnclamped(a, tmp, t);
        }

        // Shoemake's matrix-to-quaternion conversion; m[row, col] of a 3x3 rotation matrix.
        private static Quaternion FromMatrix(float[,] m)
        {
            Quaternion q = default;
            float trace = m[0, 0] + m[1, 1] + m[2, 2];
            if (trace > 0f)
            {
                float root = (float)Math.Sqrt(trace + 1f);
                q.w = 0.5f * root;
                root = 0.5f / root;
                q.x = (m[2, 1] - m[1, 2]) * root;
                q.y = (m[0, 2] - m[2, 0]) * root;
                q.z = (m[1, 0] - m[0, 1]) * root;
            }
            else
            {
                int i = 0;
                if (m[1, 1] > m[0, 0]) i = 1;
                if (m[2, 2] > m[i, i]) i = 2;
                int j = (i + 1) % 3;
                int k = (j + 1) % 3;
                float root = (float)Math.Sqrt(m[i, i] - m[j, j] - m[k, k] + 1f);
                q[i] = 0.5f * root;
                root = 0.5f / root;
                q.w = (m[k, j] - m[j, k]) * root;
                q[j] = (m[j, i] + m[i, j]) * root;
                q[k] = (m[k, i] + m[i, k]) * root;
            }
            return Normalize(q);
        }

        // Moller-Hughes rotation matrix taking unit vector 'from' onto unit vector 'to'.
        private static float[,] FromToMatrix(Vector3 from, Vector3 to)
        {
            const float eps = 0.000001f;
            float[,] m = new float[3, 3];
            Vector3 v = Vector3.Cross(from, to);
            float e = Vector3.Dot(from, to);
            if (e > 1f - eps)
            {
                m[0, 0] = 1f; m[1, 1] = 1f; m[2, 2] = 1f;
            }
            else if (e < -1f + eps)
            {
                Vector3 left = new Vector3(0f, from.z, -from.y);
                if (Vector3.Dot(left, left) < eps) left = new Vector3(-from.z, 0f, from.x);
                left /= (float)Math.Sqrt(Vector3.Dot(left, left));
                Vector3 up = Vector3.Cross(left, from);
                for (int r = 0; r < 3; r++)
                    for (int c = 0; c < 3; c++)
                        m[r, c] = -from[r] * from[c] + up[r] * up[c] - left[r] * left[c];
            }
            else
            {
                float h = (1f - e) / Vector3.Dot(v, v);
                float hvx = h * v.x, hvz = h * v.z;
                float hvxy = hvx * v.y, hvxz = hvx * v.z, hvyz = hvz * v.y;
                m[0, 0] = e + hvx * v.x; m[0, 1] = hvxy - v.z; m[0, 2] = hvxz + v.y;
                m[1, 0] = hvxy + v.z; m[1, 1] = e + h * v.y * v.y; m[1, 2] = hvyz - v.x;
                m[2, 0] = hvxz - v.y; m[2, 1] = hvyz + v.x; m[2, 2] = e + hvz * v.z;
            }
            return m;
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            float fromMag = fromDirection.magnitude, toMag = toDirection.magnitude;
            if (fromMag < Vector3.kEpsilon || toMag < Vector3.kEpsilon) return identity;
            return FromMatrix(FromToMatrix(fromDirection / fromMag, toDirection / toMag));
        }

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            float mag = forward.magnitude;
            if (mag < Vector3.kEpsilon)
            {
                // This stub writes the zero-forward message to the process's standard error
                // stream, while Unity writes it to its own console log.
                Console.Error.WriteLine("Look rotation viewing vector is zero");
                return identity;
            }
            Vector3 zAxis = forward / mag;
            Vector3 xAxis = Vector3.Cross(upwards, zAxis);
            float xMag = xAxis.magnitude;
            if (xMag >= Vector3.kEpsilon)
            {
                xAxis /= xMag;
                Vector3 yAxis = Vector3.Cross(zAxis, xAxis);
                if (Math.Abs(yAxis.sqrMagnitude - 1f) <= 0.000001f)
                {
                    float[,] m = new float[3, 3];
                    for (int r = 0; r < 3; r++)
                    {
                        m[r, 0] = xAxis[r];
                        m[r, 1] = yAxis[r];
                        m[r, 2] = zAxis[r];
                    }
                    return FromMatrix(m);
                }
            }
            return FromMatrix(FromToMatrix(Vector3.forward, zAxis));
        }

        public override bool Equals(object other) => other is Quaternion q && Equals(q);
        public bool Equals(Quaternion other) => x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);

        public override string ToString() => ToString(null, null);
        public string ToString(string format) => ToString(format, null);

        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (string.IsNullOrEmpty(format)) format = "F1";
            if (formatProvider == null) formatProvider = CultureInfo.InvariantCulture.NumberFormat;
            return string.Format("({0}, {1}, {2}, {3})", UnityMathFormatting.Format(x, format, formatProvider), UnityMathFormatting.Format(y, format, formatProvider), UnityMathFormatting.Format(z, format, formatProvider), UnityMathFormatting.Format(w, format, formatProvider));
        }
    }
}
