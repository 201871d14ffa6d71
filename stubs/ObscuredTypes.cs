// Stand-in for the anti-cheat plug-in's obscured types: each value is kept XOR-masked with a key of
// its own and converts implicitly to and from its plain type.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	internal static class ObscuredKeys
	{
		internal static readonly System.Random random = new System.Random();
	}

	public struct ObscuredInt
	{
		private int cryptoKey;
		private int hiddenValue;

		public static implicit operator ObscuredInt(int value)
		{
			ObscuredInt obscured = new ObscuredInt { cryptoKey = ObscuredKeys.random.Next() };
			obscured.hiddenValue = value ^ obscured.cryptoKey;
			return obscured;
		}

		public static implicit operator int(ObscuredInt value)
		{
			return value.hiddenValue ^ value.cryptoKey;
		}

		public static ObscuredInt operator ++(ObscuredInt value)
		{
			return (int)value + 1;
		}

		public static ObscuredInt operator --(ObscuredInt value)
		{
			return (int)value - 1;
		}
	}

	public struct ObscuredFloat
	{
		private int cryptoKey;
		private int hiddenValue;

		public static implicit operator ObscuredFloat(float value)
		{
			ObscuredFloat obscured = new ObscuredFloat { cryptoKey = ObscuredKeys.random.Next() };
			obscured.hiddenValue = System.BitConverter.SingleToInt32Bits(value) ^ obscured.cryptoKey;
			return obscured;
		}

		public static implicit operator float(ObscuredFloat value)
		{
			return System.BitConverter.Int32BitsToSingle(value.hiddenValue ^ value.cryptoKey);
		}
	}

	public struct ObscuredLong
	{
		private long cryptoKey;
		private long hiddenValue;

		public static implicit operator ObscuredLong(long value)
		{
			ObscuredLong obscured = new ObscuredLong { cryptoKey = ObscuredKeys.random.NextInt64() };
			obscured.hiddenValue = value ^ obscured.cryptoKey;
			return obscured;
		}

		public static implicit operator long(ObscuredLong value)
		{
			return value.hiddenValue ^ value.cryptoKey;
		}
	}
}
