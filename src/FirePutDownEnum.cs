/// <summary>
/// Fire input state: none, down or up, in that order.
/// </summary>
public enum FirePutDownEnum
{
	none,
	Down,
	Up
}
