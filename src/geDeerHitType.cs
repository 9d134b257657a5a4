/// <summary>
/// Kind of deer hit, chosen by the rifles from the bone struck.
/// </summary>
public enum geDeerHitType
{
	LegShot = 0,
	HeadShot = 1,
	BodyShot = 2,
};
