/// <summary>
/// Stat and skill kinds; the last four correspond to SkillTypeEnum's non-none values.
/// </summary>
public enum SkillType{
	Health,
	Attack,
	MoveSpeed,
	AttackSpeed,
	ShootRange,
	ShellSpeed,
	BagCount,
	Crit,
	AttenuationCoefficient,
	AttackRange,
	Through,
	Elastic,
	Missile,
	Shell,
	Shotgun,
	speedUp ,
	Shield ,
	Charge  ,
	xuliFire
}
