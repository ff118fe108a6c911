/// <summary>
/// Device kinds ipad, iphone, iphoneX and android, with none last.
/// </summary>
public enum PhoneType
{
    ipad,
    iphone,
    iphoneX,
    android,
    none

}
