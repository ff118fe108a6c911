/// <summary>
/// How something is paid for: nothing, watching a video, coins or gems.
/// </summary>
public enum CostType{
    none,
    WatchVideo,
    Coin,
    Gem,

}
