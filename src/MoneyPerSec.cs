/*
 * Pairs a float time with a money amount held as an arbitrary-size BigInteger.
 */
using ScottGarland;

internal struct MoneyPerSec
{
    public float time;
    public BigInteger money;
}
