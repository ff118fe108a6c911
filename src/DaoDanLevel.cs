/// <summary>
/// Two DaoDan levels, level1 and level2, with ordinals 0 and 1.
/// </summary>
public enum  DaoDanLevel{
	level1,
	level2
}
