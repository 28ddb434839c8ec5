/*
 * Whole-number grid coordinates. IntVector2 has value equality and hashing. IntVector3 only holds
 * three ints. Vector2i is built from fint coordinates and can be compared with an IntVector2.
 */
namespace DeterministicSimulation
{
    public struct IntVector2
    {
        public int x;
        public int y;

        public IntVector2(int x, int y)
        {
            this.x = x;
            this.y = y;
        }

        public static bool operator ==(IntVector2 a, IntVector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(IntVector2 a, IntVector2 b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is IntVector2 v && v == this; }
        /// <summary>
        /// For example, (1, 2) hashes to 7921. Overflow wraps silently in the default unchecked
        /// context.
        /// </summary>
        public override int GetHashCode() { return x * 7919 + y; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct IntVector3
    {
        public int x;
        public int y;
        public int z;

        public IntVector3(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// A grid position built from fixed-point coordinates (truncated to whole cells).
    public struct Vector2i
    {
        public int x;
        public int y;

        public Vector2i(fint x, fint y)
        {
            // ToInt shifts right arithmetically, so it floors: -0.5 becomes -1, not 0.
            this.x = x.ToInt();
            this.y = y.ToInt();
        }

        /// <summary>
        /// The only == defined compares against an IntVector2. Vector2i values compare with each
        /// other through Equals.
        /// </summary>
        public static bool operator ==(Vector2i a, IntVector2 b) { return a.x == b.x && a.y == b.y; }
        public static bool operator !=(Vector2i a, IntVector2 b) { return !(a == b); }

        public override bool Equals(object obj) { return obj is Vector2i v && v.x == x && v.y == y; }
        /// <summary>
        /// This uses the same formula as IntVector2, so matching coordinates hash alike in both
        /// types.
        /// </summary>
        public override int GetHashCode() { return x * 7919 + y; }
    }
}
