/// <summary>
/// The game's physics layers: the index of each layer (compared with gameObject.layer) and its
/// bit mask (for Physics queries). Created on first access, like GrassObject.
/// </summary>
public class LayerCtrl
{
    private static LayerCtrl _instance;
    public static LayerCtrl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LayerCtrl();
            }
            return _instance;
        }
    }

    public int TankLayer = 9;
    public int SceneLayer = 10;
    public int PropLayer = 11;
    public int ShellLayer = 12;
    public int WoodLayer = 13;

    public int TankMask = 1 << 9;
    public int SceneMask = 1 << 10;
    public int PropMask = 1 << 11;
}
