// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredInt and ObscuredFloat: the value is kept as set
// (no memory obfuscation); RandomizeCryptoKey has nothing to change.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int value;

        ObscuredInt(int value) { this.value = value; }

        public void RandomizeCryptoKey() { }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.value; }
        public override string ToString() { return value.ToString(); }
    }

    public struct ObscuredFloat
    {
        readonly float value;

        ObscuredFloat(float value) { this.value = value; }

        public void RandomizeCryptoKey() { }

        public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
        public static implicit operator float(ObscuredFloat value) { return value.value; }
        public override string ToString() { return value.ToString(); }
    }
}
