// Stand-in for ScottGarland's BigInteger library: a thin immutable wrapper over System.Numerics.BigInteger.
using N = System.Numerics.BigInteger;

namespace ScottGarland
{
    /// <summary>A class as the game uses it (an unassigned field is null); values never change in place.</summary>
    public sealed class BigInteger
    {
        readonly N v;
        BigInteger(N value) { v = value; }
        public BigInteger() { }
        public BigInteger(long value) { v = value; }
        /// <summary>Parses decimal digits with an optional leading '-'; bad text throws FormatException.</summary>
        public BigInteger(string value) { v = N.Parse(value, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture); }

        // int, long and ulong all convert implicitly; the int one keeps a constant like 100 from being ambiguous.
        public static implicit operator BigInteger(int value) => new BigInteger(value);
        public static implicit operator BigInteger(long value) => new BigInteger(value);
        public static implicit operator BigInteger(ulong value) => new BigInteger((N)value);

        /// <summary>Throws OverflowException when the value does not fit in a long.</summary>
        public static long ToInt64(BigInteger value) => (long)value.v;

        public static BigInteger operator -(BigInteger a) => new BigInteger(-a.v);
        public static BigInteger operator +(BigInteger a, BigInteger b) => new BigInteger(a.v + b.v);
        public static BigInteger operator -(BigInteger a, BigInteger b) => new BigInteger(a.v - b.v);
        public static BigInteger operator *(BigInteger a, BigInteger b) => new BigInteger(a.v * b.v);
        /// <summary>Truncates toward zero; dividing by zero throws DivideByZeroException.</summary>
        public static BigInteger operator /(BigInteger a, BigInteger b) => new BigInteger(a.v / b.v);
        public static BigInteger operator %(BigInteger a, BigInteger b) => new BigInteger(a.v % b.v);

        public static bool operator <(BigInteger a, BigInteger b) => a.v < b.v;
        public static bool operator >(BigInteger a, BigInteger b) => a.v > b.v;
        public static bool operator <=(BigInteger a, BigInteger b) => a.v <= b.v;
        public static bool operator >=(BigInteger a, BigInteger b) => a.v >= b.v;
        public static bool operator ==(BigInteger a, BigInteger b) => a is null ? b is null : b is not null && a.v == b.v;
        public static bool operator !=(BigInteger a, BigInteger b) => !(a == b);
        public override bool Equals(object obj) => obj is BigInteger b && b.v == v;
        public override int GetHashCode() => v.GetHashCode();

        /// <summary>Plain decimal digits, '-' for a negative value, no grouping.</summary>
        public override string ToString() => v.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
