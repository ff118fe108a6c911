/// <summary>
/// Prop model kinds: health, grass, mine, brambles, extra attack, or none.
/// </summary>
public enum PropsModleType
{
	none,
	Health,
	Grass,
	Mine,
	Brambles,
	MoreAttack
}
