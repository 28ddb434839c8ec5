/*
 * Fixed-point 2D and 3D vectors for the simulation, built on fint so every operation is integer
 * arithmetic on raw values. FVector2 has component-wise arithmetic, length, normalizing and exact
 * value equality. FVector3 is only a holder for three fint components.
 */
namespace DeterministicSimulation
{
    public struct FVector2
    {
        public fint x;
        public fint y;

        public FVector2(fint x, fint y)
        {
            this.x = x;
            this.y = y;
        }

        public static FVector2 zero { get { return new FVector2(0, 0); } }

        /// <summary>
        /// The squared length avoids a square root, so it is the cheaper choice for comparing
        /// distances.
        /// </summary>
        public fint sqrMagnitude { get { return x * x + y * y; } }

        public fint magnitude { get { return fint.Sqrt(sqrMagnitude); } }

        public FVector2 normalized
        {
            get
            {
                fint m = magnitude;
                // A zero vector returns zero, because dividing by a zero fint would throw.
                return m > 0 ? this / m : zero;
            }
        }

        public static FVector2 operator +(FVector2 a, FVector2 b) { return new FVector2(a.x + b.x, a.y + b.y); }
        public static FVector2 operator -(FVector2 a, FVector2 b) { return new FVector2(a.x - b.x, a.y - b.y); }
        public static FVector2 operator -(FVector2 a) { return new FVector2(-a.x, -a.y); }
        public static FVector2 operator *(FVector2 a, fint d) { return new FVector2(a.x * d, a.y * d); }
        /// <summary>
        /// The float scalar is first rounded to the nearest 1/65536, so the product stays in fixed
        /// point.
        /// </summary>
        public static FVector2 operator *(FVector2 a, float d) { return a * (fint)d; }
        public static FVector2 operator /(FVector2 a, fint d) { return new FVector2(a.x / d, a.y / d); }
        public static FVector2 operator /(FVector2 a, float d) { return a / (fint)d; }
        public static bool operator ==(FVector2 a, FVector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(FVector2 a, FVector2 b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is FVector2 v && v == this; }
        /// <summary>
        /// Equal vectors have equal raw components, so they always hash alike.
        /// </summary>
        public override int GetHashCode() { return x.GetHashCode() * 31 + y.GetHashCode(); }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct FVector3
    {
        public fint x;
        public fint y;
        public fint z;

        public FVector3(fint x, fint y, fint z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
