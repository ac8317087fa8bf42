// Stands in for protobuf-net 2's ProtoEnumAttribute, compiled into the game (src/Game.csproj links it).
// The game's generated enums set Value, which protobuf-net 3 refuses at compile time; the values equal
// the enum constants, so this attribute only keeps them, as protobuf-net 3 passes enums through.
namespace ProtoBuf
{
	[System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = false)]
	public sealed class ProtoEnumAttribute : System.Attribute
	{
		public string Name { get; set; }
		public int Value { get; set; }
	}
}
