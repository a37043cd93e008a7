/// <summary>
/// Lists three jump directions: up, left and right, valued zero to two.
/// </summary>
public enum JumpDir
{
	up,
	left,
	right
};
