/// <summary>
/// Effects quality levels none, hight, medium and low, in that order.
/// </summary>
public enum VFXEnum
{
	none,
	hight,
	medium,
	low
}
