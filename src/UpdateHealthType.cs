/// <summary>
/// Causes of a health update: hazards, attacks, healing props and level-ups.
/// </summary>
public enum UpdateHealthType{
	none,
	spikeWeed,
	attackByOther,
	attackByOtherEnd,
	healthNormalProp,
	healthPropModle,
	attackByBrambles,
	upLevelAddHealth,
	upLeveltoFull,
	mine
}
