/*
 * Drives the remove-ads store screen. Start subscribes to four GoogleIABManager events, and the
 * purchase and restore buttons start requests through the shared InAppPurchaseManager. A separate
 * in-progress flag for each kind of request blocks a second request until its result event clears
 * the flag. A purchase or restore marks both the manager and the game state as purchased, shows a
 * check popup and turns ads off, while a failure shows a warning popup. The back button, or
 * Escape, returns to OutsideScene or MainMenus depending on the current game.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Model;

public class IAPView : MonoBehaviour 
{
    public PopupView PopupView;        
	public Button ButtonPurchase;
	public Button ButtonRestore;
    public GameState GameState { get; set; }
    public bool IsAttemptingToPurchase { get; set; }
    public bool IsAttemptingToRestorePurchase { get; set; }
    public InAppPurchaseManager PurchaseManager { get; set; }
	
	/// <summary>
	/// Google Play billing response codes, turned into readable text by GetFriendlyErrorResponse.
	/// </summary>
	private const int BILLING_RESPONSE_RESULT_OK = 0;
	private const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
	private const int BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE = 2;
	private const int BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE = 3;
	private const int BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE = 4;
	private const int BILLING_RESPONSE_RESULT_DEVELOPER_ERROR = 5;
	private const int BILLING_RESPONSE_RESULT_ERROR = 6;
	private const int BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED = 7;
	private const int BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED = 8;

	void Start()
	{
        IsAttemptingToPurchase = false;
        IsAttemptingToRestorePurchase = false;
        GameState = Unity3d.Wiki.Patterns.Singleton<Model.App>.Instance.GameState;
		GameState.LogCurrentScreen("In App Purchase", true);
        PurchaseManager = GameState.InAppPurchaseManager;
        // Results arrive through these static events rather than as return values, so the
        // in-progress flags are cleared in the handlers.
        GoogleIABManager.purchaseSucceededEvent += PurchaseSucceeded;
        GoogleIABManager.purchaseFailedEvent += PurchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += QueryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += QueryInventoryFailedEvent;
	}

	public void RemoveAdsClicked()
	{        
        // Checked before the in-progress flag, so once the item is owned only the "Already
        // Purchased" message appears.
        if (PurchaseManager.IsPurchased)
        {
            GameState.DisplayMessage("Already Purchased", "No Ads has already been purchased", "Okay");
            return;
        }

        if (IsAttemptingToPurchase)
        {
            GameState.DisplayMessage("In Progress", "Purchase is currently in progress", "Okay");
            return;
        }

        // Set before the call, so a second click before the result event arrives shows the "In
        // Progress" message instead.
        IsAttemptingToPurchase = true;
        PurchaseManager.Purchase();	    
	}
	
	public void RestorePurchaseClicked()
	{
        if (PurchaseManager.IsPurchased)
        {
            GameState.DisplayMessage("Oops", "Purchase already restored", "Okay");
            return; 
        }        

        if (IsAttemptingToRestorePurchase)
        {
            GameState.DisplayMessage("In Progress", "Restore is currently in progress", "Okay");
            return;    
        }

        // Restore results come back through the query-inventory events, which clear this flag.
        IsAttemptingToRestorePurchase = true;
        PurchaseManager.RestorePurchase();	
	}
	
    private void PurchaseSucceeded(GooglePurchase purchase)
    {	
        IsAttemptingToPurchase = false;
        PurchaseManager.IsPurchased = true;
        GameState.IsPurchased = true;
        PopupView.Message.text = "Purchase Successful! Thank you!";
        PopupView.MessageIcon.sprite = PopupView.ImageCheck;
        PopupView.Show();
        // AdManager may be null, so it is checked before ads are turned off.
        if (GameState.AdManager != null) GameState.AdManager.IsActive = false;
    }

    private string GetFriendlyErrorResponse(int responseCode)
    {
        // For example, code 7 returns the already-owned text, and any code outside 0 to 8 gets the
        // generic retry message.
        string message = string.Empty;
        switch (responseCode)
        {
            case BILLING_RESPONSE_RESULT_OK:
                message = "Success";
                break;

            case BILLING_RESPONSE_RESULT_USER_CANCELED:
                message = "Pressed back or canceled a dialog";
                break;

            case BILLING_RESPONSE_RESULT_SERVICE_UNAVAILABLE:
                message = "Network connection is down";
                break;

            case BILLING_RESPONSE_RESULT_BILLING_UNAVAILABLE:
                message = "Billing API version is not supported for the type requested";
                break;

            case BILLING_RESPONSE_RESULT_ITEM_UNAVAILABLE:
                message = "Requested product is not available for purchase";
                break;

            case BILLING_RESPONSE_RESULT_DEVELOPER_ERROR:
                message = "Invalid arguments provided to the API";
                break;

            case BILLING_RESPONSE_RESULT_ERROR:
                message = "Error during the API action";
                break;

            case BILLING_RESPONSE_RESULT_ITEM_ALREADY_OWNED:
                message = "Item is already owned. Use restore button";
                break;

            case BILLING_RESPONSE_RESULT_ITEM_NOT_OWNED:
                message = "Item is not owned";
                break;

            default:
                message = "There was a problem. Please try again.";
                break;
        }

        return message;
    }
    
    private void PurchaseFailedEvent(string error, int responseCode)
    {	
        IsAttemptingToPurchase = false;
        // The popup shows the error string from the billing event; responseCode does not affect
        // the text.
        PopupView.Message.text = error;
        PopupView.MessageIcon.sprite = PopupView.ImageWarning;
        PopupView.Show();
    }

    private void QueryInventoryFailedEvent(string error)
    {
        // Clearing the flag lets the restore button start a new attempt.
        IsAttemptingToRestorePurchase = false;
        PopupView.Message.text = "Unable to restore purchase at this time.";
        PopupView.MessageIcon.sprite = PopupView.ImageWarning;
        PopupView.Show();
    }

    private void QueryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // A non-empty purchase list is taken as a restored purchase.
        if (purchases.Count > 0)
        {
            IsAttemptingToRestorePurchase = false;
            PurchaseManager.IsPurchased = true;
            GameState.IsPurchased = true;
            PopupView.Message.text = "Previous purchase restored.";
            PopupView.MessageIcon.sprite = PopupView.ImageCheck;
            PopupView.Show();
            if (GameState.AdManager != null) GameState.AdManager.IsActive = false;
        }
        else
        {
            // An empty list is handled as a failed restore; that handler does not read its error
            // argument.
            QueryInventoryFailedEvent(null);
        }                
    }
    
	public void BackButtonPressed()
	{		
		GameState.PlayClickSound();
		// With no current game, or a LeftRight game, back leads to OutsideScene; any other game
		// type goes to MainMenus.
		if (GameState.CurrentGame == null || GameState.CurrentGame.Type == GameType.LeftRight)
		{
			Application.LoadLevel("OutsideScene");
		}
		else
		{
			Application.LoadLevel("MainMenus");
		}
	}

    void Update()
    {
        // On Android, Unity reports the hardware back key as Escape, so it acts like the on-screen
        // back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {            
            BackButtonPressed();
        }
    }
}
