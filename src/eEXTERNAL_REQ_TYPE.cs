/// <summary>
/// What the billing side reports to GameDataManager.InAppPurchase.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	InAppConsumable = 0,
	InAppNonConsumable = 1,
};
