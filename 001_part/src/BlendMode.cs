/// <summary>
/// Named blend modes, numbered from zero in declaration order.
/// </summary>
public enum BlendMode {
	Copy,
	Multiply,
	MultiplyDouble,
	Add,
	AddSmoooth,
	Blend,
}
