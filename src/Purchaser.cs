using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener {

	int[] coins_count;
	GameObject gameobject_to_call_back;
	static IStoreController m_StoreController;
	static IExtensionProvider m_StoreExtensionProvider;

	public static string NO_ADS="com.examplestudio.guns.fire.shooting_remove_ads";

	void Start () {
		if(m_StoreController==null){
			InitializePurchasing();
		}
	}

	public void InitializePurchasing(){
		if(IsInitialized()){
			return;
		}
		ConfigurationBuilder builder=ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(NO_ADS, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	bool IsInitialized(){
		return m_StoreController!=null && m_StoreExtensionProvider!=null;
	}

	public void buy_remove_ads(){
		BuyProductID(NO_ADS);
	}

	void BuyProductID(string productId){
		if(IsInitialized()){
			Product product=m_StoreController.products.WithID(productId);
			if(product!=null && product.availableToPurchase){
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}else{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}else{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

	public void RestorePurchases(){
		if(!IsInitialized()){
			Debug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}
		if(Application.platform==RuntimePlatform.IPhonePlayer||Application.platform==RuntimePlatform.OSXPlayer){
			Debug.Log("RestorePurchases started ...");
			IAppleExtensions apple=m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
			apple.RestoreTransactions((result)=>{
				Debug.Log("RestorePurchases continuing: "+result+". If no further messages, no purchases available to restore.");
			});
		}else{
			Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = "+Application.platform);
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions){
		Debug.Log("OnInitialized: PASS");
		m_StoreController=controller;
		m_StoreExtensionProvider=extensions;
	}

	public void OnInitializeFailed(InitializationFailureReason error){
		Debug.Log("OnInitializeFailed InitializationFailureReason:"+error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args){
		if(string.Equals(args.purchasedProduct.definition.id, NO_ADS, StringComparison.Ordinal)){
			Debug.Log("Remove ad succesfully through remove ad pack");
			PlayerPrefs.SetInt("ads_removed",1);
			ads_calling.ads_removed=true;
			disable_our_ads();
		}else{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason){
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

	public void show_gui_values(){
		show_values[] values=FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values value in values){
			value.show();
		}
		if(gameobject_to_call_back!=null){
			gameobject_to_call_back.SendMessage("ok_pressed");
		}
	}

	public void disable_our_ads(){
		can_enable[] objects=FindObjectsOfType(typeof(can_enable)) as can_enable[];
		foreach(can_enable obj in objects){
			obj.disable_obj();
		}
	}

	public void get_values_of_coins(){
	}

	public void get_callback_gameobject(GameObject obj_name){
		if(obj_name!=null){
			gameobject_to_call_back=obj_name;
		}
	}
}
