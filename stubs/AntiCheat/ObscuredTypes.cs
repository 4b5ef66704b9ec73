// Stand-in for Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredInt and ObscuredFloat,
// which keep a number hidden in memory. Here they simply hold the value.

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public partial struct ObscuredInt
    {
        /// <summary>
        /// Nothing watches this value here, unlike the real ObscuredInt, which can report a
        /// tampered value to its cheating detector.
        /// </summary>
        readonly int value;

        ObscuredInt(int value) { this.value = value; }

        public static implicit operator ObscuredInt(int value) => new ObscuredInt(value);
        public static implicit operator int(ObscuredInt value) => value.value;
        public static ObscuredInt operator ++(ObscuredInt v) => new ObscuredInt(v.value + 1);
        public static ObscuredInt operator --(ObscuredInt v) => new ObscuredInt(v.value - 1);

        public override string ToString() => value.ToString();
    }

    public partial struct ObscuredFloat
    {
        readonly float value;

        ObscuredFloat(float value) { this.value = value; }

        public static implicit operator ObscuredFloat(float value) => new ObscuredFloat(value);
        public static implicit operator float(ObscuredFloat value) => value.value;

        public override string ToString() => value.ToString();
    }
}
