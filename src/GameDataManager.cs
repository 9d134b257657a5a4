/*
 * Persists player progress in PlayerPrefs and applies store purchase results to the GUI. Coin and
 * magazine setters add the argument to the stored value instead of replacing it, and missing keys
 * read as 0, so a fresh install starts at zero. InAppPurchase updates the labels registered by
 * SetTextReferance and the button from SetAddRemoveBtn, so those must be set before any purchase
 * result arrives.
 */
using UnityEngine;

public class GameDataManager : MonoBehaviour 
{
	private GUIItemButton AddRemoveBtn;
	private GUIText _AdsRemoveText;
	private GUIText _TotalCoin;
	
	public int iRateIt;
	public static GameDataManager _instances;
	
	public bool _IsTutorialActive = false;
	
	/// <summary>
	/// _instances is only set once Start runs; _IsTutorialActive becomes true on every start.
	/// </summary>
	void Start()
	{
		_instances = this;
		_IsTutorialActive = true;
	}
	
	public void SetAddRemoveBtn(GUIItemButton btn)
	{
		AddRemoveBtn = btn;
	}
	
	public void SetTextReferance(GUIText CoinLvl,GUIText AdsLvl)
	{
		_AdsRemoveText = AdsLvl;
		_TotalCoin = CoinLvl;
	}
	public void SetBestKill(int totalKill)
	{
		PlayerPrefs.SetInt("BestKill",totalKill);
	}
	public int GetBestKill()
	{
		return PlayerPrefs.GetInt("BestKill");
	}
	
	public void SetAccelerationBar(float Xaxis)
	{
		PlayerPrefs.SetFloat("AccelerationBarXaxis",Xaxis);
	}
	public float GetccelerationBar()
	{
		return PlayerPrefs.GetFloat("AccelerationBarXaxis");
	}
	
	public void SetTotalCoins(int TotalCoin)
	{
		
		// Adds rather than sets: with 500 stored, SetTotalCoins(1000) leaves 1500.
		PlayerPrefs.SetInt("TotalCoin",(GetTotalCoins()+TotalCoin));
	}
	public int GetTotalCoins()
	{
		return PlayerPrefs.GetInt("TotalCoin");
	}
	
	public int GetAddsBool()
	{
		return PlayerPrefs.GetInt("AddsBool");
	}
	/// <summary>
	/// Stores the flag as 1; GetAddsBool returns 0 until this runs.
	/// </summary>
	public void SetAddsBool()
	{
		PlayerPrefs.SetInt("AddsBool",1);
	}
	
	public int GetNoOfMagazine_1()
	{
		return PlayerPrefs.GetInt("NoOfMagazine_1");
	}
	public void SetNoOfMagazine_1(int i)
	{
		// Same additive rule as the coins, so a negative argument lowers the count.
		PlayerPrefs.SetInt("NoOfMagazine_1",(PlayerPrefs.GetInt("NoOfMagazine_1")+i));
	}
	
	public int GetNoOfMagazine_2()
	{
		return PlayerPrefs.GetInt("NoOfMagazine_2");
	}
	public void SetNoOfMagazine_2(int i)
	{
		PlayerPrefs.SetInt("NoOfMagazine_2",(PlayerPrefs.GetInt("NoOfMagazine_2")+i));
	}
	
	public int GetNoOfMagazine_3()
	{
		return PlayerPrefs.GetInt("NoOfMagazine_3");
	}
	public void SetNoOfMagazine_3(int i)
	{
		PlayerPrefs.SetInt("NoOfMagazine_3",(PlayerPrefs.GetInt("NoOfMagazine_3")+i));
	}
	
		public int GetNoOfMagazine_4()
	{
		return PlayerPrefs.GetInt("NoOfMagazine_4");
	}
	public void SetNoOfMagazine_4(int i)
	{
		PlayerPrefs.SetInt("NoOfMagazine_4",(PlayerPrefs.GetInt("NoOfMagazine_4")+i));
	}
	
	public void InAppPurchase(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		Debug.Log ("InAppPurchase().....Data Received..."+receivedStatus);
		
		//Check purchase was success or failed
		switch(reqType)
		{
		    case eEXTERNAL_REQ_TYPE.InAppConsumable:
		    // Status must be exactly the string "true"; anything else changes nothing.
		    if(receivedStatus == "true") {
		    	_instances.SetAddsBool();
				// Product ids "1" to "4" credit 1000, 2500, 7500 and 10000 coins; any other id
				// only sets the flag above.
				switch(requestedId)
				{
				    case "1":
				    Debug.Log ("InAppConsumable: Request 1 completed");
				    _instances.SetTotalCoins(1000);
					_AdsRemoveText.text = string.Empty;
					_TotalCoin.text = _instances.GetTotalCoins().ToString();
				    break;
				   
				   
				    case "2":
					_AdsRemoveText.text = string.Empty;
				    _instances.SetTotalCoins(2500);
				    Debug.Log ("InAppConsumable: Request 2 completed");
					_TotalCoin.text = _instances.GetTotalCoins().ToString();
				    break;
					
					case "3":
					_AdsRemoveText.text = string.Empty;
				    _instances.SetTotalCoins(7500);
					_TotalCoin.text = _instances.GetTotalCoins().ToString();
				    break;	

					case "4":
					_AdsRemoveText.text = string.Empty;
				    _instances.SetTotalCoins(10000);
					_TotalCoin.text = _instances.GetTotalCoins().ToString();
				    break;
				}
			}
			else
			{
				
			}
		    break;
		
		    // Only id "1" is handled here: it disables the registered button and sets the same
		    // flag as the consumable path.
		    case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
			if(receivedStatus == "true") {
				switch(requestedId)
				{
				    case "1":
				  	 if(receivedStatus == "true") 
				  	{
					 	AddRemoveBtn.setDisabled(true);
						_instances.SetAddsBool();
					 }
				   break;
					
					default:
					Debug.Log ("InAppPurchase()....Invalid received Data");
				    break;
				}
			}
			else
			{
				
			}
		    break;
	
		    default:
		    Debug.Log ("InAppPurchase()....Invalid received Data");
		    break;
		}

	}
	
	
}
