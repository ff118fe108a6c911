/// <summary>
/// Two PaoDan levels, level1 and level2, with ordinals 0 and 1.
/// </summary>
public enum PaoDanLevel
{
    level1,
    level2,
    
}
