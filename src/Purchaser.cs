/*
 * Sells in-app products through Unity IAP: one non-consumable that turns ads off and five
 * consumable coin packs. Start fills the coin amounts and, while no store controller exists yet,
 * registers every product and starts initialization. OnInitialized keeps the controller and
 * extension provider in static fields, so every instance shares one store. The buy methods hand a
 * product ID to BuyProductID, and the store then calls ProcessPurchase, which saves the result to
 * PlayerPrefs and refreshes the objects on screen.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener {

	/// <summary>
	/// Coin amounts per pack, matched by index to COIN_PACKS; get_values_of_coins fills them from
	/// Start.
	/// </summary>
	int[] coins_count;
	GameObject gameobject_to_call_back;
	/// <summary>
	/// Static, so a Purchaser in a later scene finds the store already initialized and skips
	/// InitializePurchasing.
	/// </summary>
	static IStoreController m_StoreController;
	static IExtensionProvider m_StoreExtensionProvider;

	public static string NO_ADS="com.examplestudio.guns.fire.shooting_remove_ads";
	public static string[] COIN_PACKS={
		"com.examplestudio.guns.fire.shooting_coins_pack_1",
		"com.examplestudio.guns.fire.shooting_coins_pack_2",
		"com.examplestudio.guns.fire.shooting_coins_pack_3",
		"com.examplestudio.guns.fire.shooting_coins_pack_4",
		"com.examplestudio.guns.fire.shooting_coins_pack_5"
	};

	void Start () {
		get_values_of_coins();
		if(m_StoreController==null){
			InitializePurchasing();
		}
	}

	public void InitializePurchasing(){
		if(IsInitialized()){
			return;
		}
		ConfigurationBuilder builder=ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		// Registered as non-consumable so the store keeps ownership and RestorePurchases can bring
		// it back; coin packs are consumable and can be bought again.
		builder.AddProduct(NO_ADS, ProductType.NonConsumable);
		foreach(string pack in COIN_PACKS){
			builder.AddProduct(pack, ProductType.Consumable);
		}
		UnityPurchasing.Initialize(this, builder);
	}

	/// <summary>
	/// Both references are set together in OnInitialized; until then every buy or restore only logs
	/// a failure.
	/// </summary>
	bool IsInitialized(){
		return m_StoreController!=null && m_StoreExtensionProvider!=null;
	}

	public void buy_remove_ads(){
		BuyProductID(NO_ADS);
	}

	public void buy_cash_pack_1(){ BuyProductID(COIN_PACKS[0]); }
	public void buy_cash_pack_2(){ BuyProductID(COIN_PACKS[1]); }
	public void buy_cash_pack_3(){ BuyProductID(COIN_PACKS[2]); }
	public void buy_cash_pack_4(){ BuyProductID(COIN_PACKS[3]); }
	public void buy_cash_pack_5(){ BuyProductID(COIN_PACKS[4]); }

	void BuyProductID(string productId){
		if(IsInitialized()){
			Product product=m_StoreController.products.WithID(productId);
			// WithID gives null for an ID that was never registered, and availableToPurchase is
			// false when the store did not offer the product.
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
			// Restored purchases arrive through ProcessPurchase; this callback only reports that
			// the restore request finished.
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
		// Index into COIN_PACKS, or -1 for any other ID, NO_ADS included; for example coins_pack_3
		// gives 2, so coins_count[2] = 2500 coins are added.
		int pack=Array.IndexOf(COIN_PACKS, args.purchasedProduct.definition.id);
		if(string.Equals(args.purchasedProduct.definition.id, NO_ADS, StringComparison.Ordinal)){
			Debug.Log("Remove ad succesfully through remove ad pack");
			// The saved key keeps ads off on later launches, and the static flag stops ad calls in
			// this session at once.
			PlayerPrefs.SetInt("ads_removed",1);
			ads_calling.ads_removed=true;
			disable_our_ads();
		}else if(pack>=0){
			// GetInt returns 0 when total_coins was never saved, so the first purchase counts up
			// from zero.
			PlayerPrefs.SetInt("total_coins", PlayerPrefs.GetInt("total_coins")+coins_count[pack]);
			show_gui_values();
		}else{
			Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
		}
		// Complete is returned for every product, recognized or not, so the store treats each
		// transaction as finished and does not deliver it again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason){
		Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
	}

	public void show_gui_values(){
		// Every show_values in the scene redraws so the new total appears; after that, the
		// callback object gets ok_pressed if one was set.
		show_values[] values=FindObjectsOfType(typeof(show_values)) as show_values[];
		foreach(show_values value in values){
			value.show();
		}
		if(gameobject_to_call_back!=null){
			gameobject_to_call_back.SendMessage("ok_pressed");
		}
	}

	public void disable_our_ads(){
		// Every can_enable in the scene is switched off once ads are removed.
		can_enable[] objects=FindObjectsOfType(typeof(can_enable)) as can_enable[];
		foreach(can_enable obj in objects){
			obj.disable_obj();
		}
	}

	public void get_values_of_coins(){
		coins_count=new int[]{500, 1200, 2500, 6000, 15000};
	}

	public void get_callback_gameobject(GameObject obj_name){
		// A null argument is ignored, so the object set earlier stays the callback target.
		if(obj_name!=null){
			gameobject_to_call_back=obj_name;
		}
	}
}
