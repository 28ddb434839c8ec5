/*
 * A deterministic fixed-point number: a long raw value holding 16 fractional bits, so 1.0 is raw
 * 65536. Every operation works on raw integers. Multiplication and division use 128-bit
 * intermediates so the full product or shifted dividend fits before it is narrowed back to a long.
 * Conversions from int are exact, while float and double are rounded to the nearest raw step. FInt
 * gives static shortcuts that produce fint values.
 */
using System;

namespace DeterministicSimulation
{
    /// Fixed-point number: a 64-bit raw value with SHIFT fractional bits.
    public struct fint : IComparable<fint>
    {
        public const int SHIFT = 16;
        public const long ONE_RAW = 1L << SHIFT;

        public long raw;

        public static readonly fint One = FromRaw(ONE_RAW);
        public static readonly fint half = FromRaw(ONE_RAW / 2);
        public static readonly fint Zero = FromRaw(0);

        public static fint FromRaw(long raw)
        {
            fint f;
            f.raw = raw;
            return f;
        }

        public static fint FromMilliseconds(int milliseconds)
        {
            // The shift happens before the division, to keep precision: 500 ms gives (500 << 16) /
            // 1000 = 32768, which is 0.5. Integer division truncates toward zero.
            return FromRaw(((long)milliseconds << SHIFT) / 1000);
        }

        public static fint Max(fint a, fint b)
        {
            return a.raw >= b.raw ? a : b;
        }

        public static fint Min(fint a, fint b)
        {
            return a.raw <= b.raw ? a : b;
        }

        public static fint Abs(fint a)
        {
            return a.raw < 0 ? FromRaw(-a.raw) : a;
        }

        public static fint Sqrt(fint a)
        {
            if (a.raw <= 0)
            {
                return Zero;
            }
            // Integer square root of raw << SHIFT, by Newton's method.
            UInt128 n = (UInt128)(ulong)a.raw << SHIFT;
            UInt128 x = n;
            UInt128 y = (x + 1) >> 1;
            while (y < x)
            {
                x = y;
                y = (x + n / x) >> 1;
            }
            return FromRaw((long)(ulong)x);
        }

        public static fint Parse(string text)
        {
            // The text is parsed as a double with the invariant culture and then rounded through
            // the implicit double conversion.
            return double.Parse(text, System.Globalization.CultureInfo.InvariantCulture);
        }

        public float ToFloat()
        {
            return (float)raw / ONE_RAW;
        }

        public int ToInt()
        {
            // The arithmetic shift floors rather than truncates: -1.5 gives -2.
            return (int)(raw >> SHIFT);
        }

        public static implicit operator fint(int value)
        {
            return FromRaw((long)value << SHIFT);
        }

        public static implicit operator fint(float value)
        {
            // Math.Round defaults to rounding halves to even.
            return FromRaw((long)Math.Round((double)value * ONE_RAW));
        }

        public static implicit operator fint(double value)
        {
            return FromRaw((long)Math.Round(value * ONE_RAW));
        }

        public static explicit operator int(fint value)
        {
            return value.ToInt();
        }

        public static fint operator +(fint a, fint b) { return FromRaw(a.raw + b.raw); }
        public static fint operator -(fint a, fint b) { return FromRaw(a.raw - b.raw); }
        public static fint operator -(fint a) { return FromRaw(-a.raw); }
        /// <summary>
        /// The product of two raw values carries 32 fractional bits, so shifting right by 16
        /// restores the format. For example, 1.5 * 2 gives 98304 * 131072 &gt;&gt; 16 = 196608,
        /// which is 3.0.
        /// </summary>
        public static fint operator *(fint a, fint b) { return FromRaw((long)(((Int128)a.raw * b.raw) >> SHIFT)); }
        /// <summary>
        /// The dividend is shifted up first, so the quotient keeps 16 fractional bits. A zero
        /// divisor throws.
        /// </summary>
        public static fint operator /(fint a, fint b) { return FromRaw((long)(((Int128)a.raw << SHIFT) / b.raw)); }
        /// <summary>
        /// The remainder works on raw values directly, because both operands share the same scale.
        /// </summary>
        public static fint operator %(fint a, fint b) { return FromRaw(a.raw % b.raw); }
        public static bool operator ==(fint a, fint b) { return a.raw == b.raw; }
        public static bool operator !=(fint a, fint b) { return a.raw != b.raw; }
        public static bool operator <(fint a, fint b) { return a.raw < b.raw; }
        public static bool operator >(fint a, fint b) { return a.raw > b.raw; }
        public static bool operator <=(fint a, fint b) { return a.raw <= b.raw; }
        public static bool operator >=(fint a, fint b) { return a.raw >= b.raw; }

        public int CompareTo(fint other) { return raw.CompareTo(other.raw); }
        public override bool Equals(object obj) { return obj is fint f && f.raw == raw; }
        public override int GetHashCode() { return raw.GetHashCode(); }
        /// <summary>
        /// The output goes through float with up to three decimals, so it can show less precision
        /// than the raw value holds.
        /// </summary>
        public override string ToString() { return ToFloat().ToString("0.###", System.Globalization.CultureInfo.InvariantCulture); }
    }

    /// The facade the behaviour-tree actions use; every value it gives is a fint.
    public static class FInt
    {
        public static readonly fint one = fint.One;

        public static fint CreateFromRaw(int raw)
        {
            // The argument is taken as a raw value, not a whole number: 65536 gives 1.0.
            return fint.FromRaw(raw);
        }

        public static fint fromIntSlow(int value)
        {
            // Uses the implicit int conversion, which shifts the value left by 16 bits.
            return value;
        }
    }
}
