/// <summary>
/// Two teleport kinds, up and ground, with up as default zero.
/// </summary>
public enum teleportType
{
	up,
	ground
};
