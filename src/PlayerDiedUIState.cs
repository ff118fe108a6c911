/// <summary>
/// States for PlayerDiedUICtrl.setUIState. AddShow, used when the revive ad fails, shows the
/// settlement panel.
/// </summary>
public static class PlayerDiedUIState
{
    public const int AddShow = 2;
}
