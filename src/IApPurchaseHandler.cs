/*
 * Listens for purchase events. When the remove-ads product is bought, it saves the flag, removes
 * the banner and hides the remove-ads button on whichever of the two scene scripts it finds.
 */
using UnityEngine;

public class IApPurchaseHandler : MonoBehaviour {

void Awake(){
		IAPPlugin.onPurchaseSuccessfullEvent+=onSuccess;
	}
	public void onSuccess(string skuId){
		Debug.Log("PurchaseHandler.onSuccess: "+skuId);
		if(skuId=="uatsg.removeads"){
			PlayerPrefs.SetInt(MoPubAds._RemoveAdString,1);
			PlayerPrefs.Save();
			MoPubAds.destroyBanner();
			if(GameObject.Find("GameOverScript")!=null)
			{
				GameObject.Find("GameOverScript").gameObject.GetComponent<GameOverScript>().removeAds_Button.SetActive(false);
			}
			if(GameObject.Find("MainMenuScript")!=null)
			{
				GameObject.Find("MainMenuScript").gameObject.GetComponent<MainMenuScript>().removeads_Button.SetActive(false);
			}
		}
	}
}
