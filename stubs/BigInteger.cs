// Stand-in for ScottGarland's BigInteger library: a struct that hands the arithmetic on to
// System.Numerics.BigInteger.
using System.Globalization;

namespace ScottGarland
{
    public struct BigInteger
    {
        readonly System.Numerics.BigInteger value;

        BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        /// <summary>From decimal digits.</summary>
        public BigInteger(string digits) : this(System.Numerics.BigInteger.Parse(digits, CultureInfo.InvariantCulture))
        {
        }

        public BigInteger(long number) : this(new System.Numerics.BigInteger(number))
        {
        }

        public static implicit operator BigInteger(int number) { return new BigInteger(number); }
        public static implicit operator BigInteger(long number) { return new BigInteger(number); }
        public static implicit operator BigInteger(ulong number) { return new BigInteger(new System.Numerics.BigInteger(number)); }

        public static BigInteger operator +(BigInteger a, BigInteger b) { return new BigInteger(a.value + b.value); }
        public static BigInteger operator -(BigInteger a, BigInteger b) { return new BigInteger(a.value - b.value); }
        public static BigInteger operator *(BigInteger a, BigInteger b) { return new BigInteger(a.value * b.value); }
        public static BigInteger operator /(BigInteger a, BigInteger b) { return new BigInteger(a.value / b.value); }
        public static bool operator ==(BigInteger a, BigInteger b) { return a.value == b.value; }
        public static bool operator !=(BigInteger a, BigInteger b) { return a.value != b.value; }
        public static bool operator <(BigInteger a, BigInteger b) { return a.value < b.value; }
        public static bool operator >(BigInteger a, BigInteger b) { return a.value > b.value; }
        public static bool operator <=(BigInteger a, BigInteger b) { return a.value <= b.value; }
        public static bool operator >=(BigInteger a, BigInteger b) { return a.value >= b.value; }

        /// <summary>-1, 0 or 1 as this is less than, equal to or greater than other.</summary>
        public int Cmp(BigInteger other)
        {
            return value.CompareTo(other.value);
        }

        public override bool Equals(object other)
        {
            return other is BigInteger b && b.value == value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override string ToString()
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
