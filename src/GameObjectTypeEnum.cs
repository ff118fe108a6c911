/// <summary>
/// Game object kinds; none comes last, after Tank and Shell.
/// </summary>
public enum GameObjectTypeEnum
{
	Tank,
	Shell,
	none
}
