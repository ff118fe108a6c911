/// <summary>
/// The four skills SkillUpgradeUICtrl upgrades, plus none at ordinal 0.
/// </summary>
public enum SkillTypeEnum{

	none ,
	xuliFire ,
    SpeedUp,
    Shield,
    Charge
}
