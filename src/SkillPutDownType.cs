/// <summary>
/// Skill input state None, Up, Down; ordered unlike FirePutDownEnum's Down, Up.
/// </summary>
public enum SkillPutDownType
{
	None,
	Up,
	Down
}
