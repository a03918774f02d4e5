using System.Collections;
using UnityEngine;
using System;
using System.Runtime.InteropServices;

namespace Welrabex {
/*
 * Details of API.
 * 
 * In App has particular interface, Please check UI mode.
 */
public class SelneTra {
    /// <summary>
    /// Interface which has a method to handle a DRM check.
    /// </summary>
    private interface DRMCallback {
       void onDRM();
    }

    /// <summary>
    /// Interface which has a method to handle the result of an opt-in.
    /// </summary>
    private interface OptInCallback {
        void onOptIn(int optInId, int result);
    }

    ///<summary>
    /// USE WITH 'PAYMENT_' PREFIXED CONSTANTS.
    ///
    /// $INAPP_PAYMENT_*: Error messages to be displayed when payment failed.
    ///
    ///</summary>
    public const int PAYMENT_IN_PROGRESS			= -1; //$INAPP_PAYMENT_AUTH_IN_PROGRESS
    public const int PAYMENT_NOT_CREATED		 	= -2; //$INAPP_PAYMENT_AUTH_NOT_CREATED
    public const int PAYMENT_ERROR				    = -3; //$INAPP_PAYMENT_AUTH_ERROR
    public const int PAYMENT_TIMEOUT				= -4; //$INAPP_PAYMENT_AUTH_TIMEOUT
    public const int PAYMENT_INSUFFICIENT_CREDIT	= -5; //$INAPP_PAYMENT_AUTH_INSUFFICIENT_CREDIT
    public const int PAYMENT_OFFER_NOT_AVAILABLE	= -6; //$INAPP_PAYMENT_AUTH_OFFER_NOT_AVAILABLE
    public const int PAYMENT_PERMISSIONS		    = -7; //$INAPP_PAYMENT_AUTH_PERMISSIONS
    public const int PAYMENT_ERROR_WIFI			    = -8; //$INAPP_PAYMENT_AUTH_WIFI
    public const int PAYMENT_CANCELLED			    = -9; //$INAPP_PAYMENT_AUTH_CANCELLED

    /* USE WITH 'RESULT_' PREFIXED CONSTANTS
     * 
     * Return codes of the In App library.
     * Only if negative, it is an error code.
     */
    public const int RESULT_TRANSLATION_FALLBACK         		= 2;
    /// <summary>
    /// Several constants share the value 1: RESULT_SUCCESS, RESULT_YES and
    /// RESULT_OFFER_IN_PROGRESS. The meaning depends on which call returned it.
    /// </summary>
    public const int RESULT_SUCCESS						 		= 1;	    
    public const int RESULT_PAYMENT_IN_PROGRESS			 		= -1;
    public const int RESULT_ERROR_UNINITIALIZED_LIBRARY  		= -100;
    public const int RESULT_ERROR_BAD_INAPPPRODUCT       		= -101;
    /// <summary>
    /// This has the same value as RESULT_ERROR_BAD_INAPPPRODUCT (-101), so a bad product and a bad
    /// customization cannot be told apart by code.
    /// </summary>
    public const int RESULT_ERROR_BAD_INAPPCUSTOMIZATION		= -101;
    public const int RESULT_ERROR_WRONG_CODE			 		= -109;
    public const int RESULT_FAILED				         		= -114;
    public const int RESULT_ERROR_UNKNOWN_PARAMETER_VALUE		= -115;
    public const int RESULT_ALREADY_PURCHASED 			 		= -116;
    public const int RESULT_NO_OFFER_AVAILABLE			 		= -118;
    public const int RESULT_ERROR_CODE_ALREADY_USED		 		= -119;
    public const int RESULT_ERROR_WIFI					 		= -120;
    public const int RESULT_YES							 		= 1;
    public const int RESULT_NO							 		= 0;
    public const int RESULT_OFFER_IN_PROGRESS			 		= 1; 
    public const int RESULT_OFFER_COMING				 		= 2;
    /**
     * In FullyControlled UImode, In App library doesn't provide User Interface, just middleware calls.
     */
    public const int UI_MODE_FULLY_CONTROLLED = 0;
    /// <summary>
    /// UI_MODE_GAME is an alias of UI_MODE_FULLY_CONTROLLED (0), and UI_MODE_SDK is an alias of
    /// UI_MODE_INTEGRATED (2).
    /// </summary>
    public const int UI_MODE_GAME = 0;
    /**
     * In Hybrid UImode, In App library provides Mobile Payment tunnel UI, you make your own Product UI.
    */
    public const int UI_MODE_HYBRID = 1;
    /**
    * In Integrated UImode, In App library provides Product and Mobile Payment tunnel UI.
    */
    public const int UI_MODE_INTEGRATED = 2;
    public const int UI_MODE_SDK = 2;
	
    /**
    * Unity Middleware
    */
    private const int MIDDLEWARE_NATIF = 0;
    private const int MIDDLEWARE_UNITY = 1;
    private const int MIDDLEWARE_AIR = 2;
	
    public const int UI_PAYMENT_SUCCESS            = 1;
    public const int UI_PAYMENT_CANCELLED          = -1;
    public const int UI_PAYMENT_ERROR              = -2;
    public const int UI_PAYMENT_INSUFFICIENT_CREDIT= -3;
    public const int UI_PAYMENT_OFFER_NOT_AVAILABLE= -4;
    public const int UI_PAYMENT_TIMEOUT            = -5;
    public const int UI_PAYMENT_STARTED            = -6;
    public const int UI_PAYMENT_PERMISSIONS		   = -7;
    public const int UI_PAYMENT_ERROR_WIFI		   = -8;
	
    /// <summary>
    /// Base text id for customization labels. It is added to the customization id after the +100
    /// shift.
    /// </summary>
    private const int CFINGAME_TXT_ID_PRODUITS = 10000;
	
    /*************************************
     * UI Messages text ID
     *************************************/
    public const int TXTID_UI_BTN_CONFIRMPAYMENT              = 40;
    public const int TXTID_UI_BTN_TC                          = 41;
    public const int TXTID_UI_BTN_BACK                        = 42;
    public const int TXTID_UI_BTN_OK                          = 43;
    public const int TXTID_UI_BTN_VALIDSMSCODE                = 44;
    public const int TXTID_UI_BTN_ENTERSMSCODE                = 45;
    public const int TXTID_UI_BTN_RETRY                       = 46;
    public const int TXTID_UI_BTN_CONFIRM                     = 65;
    public const int TXTID_UI_BTN_CONFIRMPAYMENTFREE          = 66;
    public const int TXTID_UI_BTN_CONFIRMPAYMENTSUB           = 72;
    public const int TXTID_UI_MSG_PAYMENTDETAILS              = 47;
    public const int TXTID_UI_MSG_PAYMENTMETHOD               = 48;
    public const int TXTID_UI_MSG_INPROGRESS                  = 49;
    public const int TXTID_UI_MSG_PAYMENTOK                   = 50;
    public const int TXTID_UI_MSG_ENTERSMSCODE                = 51;
    public const int TXTID_UI_MSG_CODESMSGUIDE                = 52;
    public const int TXTID_UI_MSG_ERRSEND                     = 53;
    public const int TXTID_UI_MSG_ERRCREDIT                   = 54;
    public const int TXTID_UI_MSG_ERRPAYMENT                  = 55;
    public const int TXTID_UI_MSG_ERRNOPROMO                  = 56;
    public const int TXTID_UI_MSG_ERRFAILED                   = 57;
    public const int TXTID_UI_MSG_ERRTIMEOUT                  = 58;
    public const int TXTID_UI_MSG_ERRCODE                     = 59;
    public const int TXTID_UI_MSG_PAYPALFALLBACK              = 60;
    public const int TXTID_UI_MSG_ERRCODEUSED                 = 61;
    /// <summary>
    /// This is an alias of TXTID_UI_MSG_ERRCODEUSED. Both ids fetch the same text.
    /// </summary>
    public const int TXTID_UI_MSG_ERRUSEDCODE                 = 61;
    public const int TXTID_UI_MSG_ERRPERMISSIONS 			  = 62;
    public const int TXTID_UI_MSG_ERRWIFI 					  = 63;
    public const int TXTID_UI_MSG_CONFIRMDETAILS              = 64;
    public const int TXTID_UI_MSG_INPROGRESSFREE              = 67;
    public const int TXTID_UI_MSG_PAYMENTOKFREE               = 68;
    public const int TXTID_UI_MSG_ERRCANCELLED                = 69;
    public const int TXTID_UI_MSG_DESACTIVWIFI                = 70;
    public const int TXTID_UI_MSG_INPROGRESS2                 = 71;
    public const int TXTID_UI_MSG_PAYMENTDETAILSSUB           = 73;
    public const int TXTID_UI_MSG_INPROGRESSSUB               = 74;
    public const int TXTID_UI_MSG_PAYMENTOKSUB                = 75;
    public const int TXTID_UI_MSG_ACTIVDBLCNX                 = 76;
	
    /// <summary>
    /// This holds the status of the most recent wrapper call and is overwritten by nearly every
    /// method. Read it right after the call it belongs to.
    /// </summary>
    public static int lastResult = 0;
    private static UICallback uicallback;
    private static PaymentCallback paymentcallback;
    private static DRMCallback drmcallback;
    private static OptInCallback optincallback;
    private static ProductDialogCallback productdialogcallback;
    private static MonoBehaviour _mono;
    private static bool coroutinestart;
    
    private const int RESULT_ERROR_BAD_OPTINID = -101;
    private const int RESULT_ALRDEADY_OPTIN = -300;
    private const int RESULT_ALRDEADY_OPTOUT = -301;
    private const int RESULT_OPTIN_IN_PROGRESS = -1;
    private const int RESULT_OPTOUT_IN_PROGRESS = -1;
    
    private const int OPTIN_TIMEOUT = -4;
    private const int OPTIN_ERROR = -3;
    private const int OPTIN_NOT_CREATED = -2;
    private const int OPTIN_IN_PROGRESS = -1;
    private const int OPTIN_SUCCESS = 1;
    
    private const int OPTOUT_TIMEOUT = -7;
    private const int OPTOUT_ERROR = -6;
    private const int OPTOUT_IN_PROGRESS = -5;
    private const int OPTOUT_SUCCESS = 2;
    
    /// <summary>
    /// Types of unlock products.
    /// </summary>
    public const int UNLOCK_TYPE_PLAY             = 1;
    public const int UNLOCK_TYPE_DIRECT           = 2;
    public const int UNLOCK_TYPE_SHOP             = 3;
    public const int UNLOCK_TYPE_QUIT             = 4;
    public const int UNLOCK_TYPE_LEVEL            = 5;
    public const int UNLOCK_TYPE_TIME             = 6;

	/*************************
	 * Native methods
	 *************************/
    [DllImport ("selnetra")]
    private static extern int selnetra_create( string key, int uimode, bool test);
    [DllImport ("selnetra")]
    private static extern void selnetra_pause();
    [DllImport ("selnetra")]
    private static extern void selnetra_resume();
    [DllImport ("selnetra")]
    private static extern void selnetra_destroy();
    [DllImport ("selnetra")]
    private static extern int selnetra_reset();
    [DllImport ("selnetra")]
    private static extern int selnetra_setuimode(int uimode);
    [DllImport ("selnetra")]
    private static extern int selnetra_setskinmode(int skinmode);
    [DllImport ("selnetra")]
    private static extern int selnetra_startintegratedui(int inappproductid, string customstring);
    [DllImport ("selnetra")]
    private static extern int selnetra_starthybridui(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_startcodeui();
    [DllImport ("selnetra")]
    private static extern int selnetra_starttcui();
    [DllImport ("selnetra")]
    private static extern void selnetra_updatedialogformiddleware(int extension, int result);
    [DllImport ("selnetra")]
    private static extern string selnetra_getuitext(int textid);
    [DllImport ("selnetra")]
    private static extern string selnetra_getuipaymenterrortext(int errorid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getondialogcheck();    
    [DllImport ("selnetra")]
    private static extern int selnetra_getondialogerrorid();    
    [DllImport ("selnetra")]
    private static extern int selnetra_resetondialogvalue();
    [DllImport ("selnetra")]
    private static extern int selnetra_setlanguage(string langue);
    [DllImport ("selnetra")]
    private static extern string selnetra_geturl(string type);
    [DllImport ("selnetra")]
    private static extern int selnetra_getresult();
    [DllImport ("selnetra")]
    private static extern void selnetra_setresult(int errorno);
    [DllImport ("selnetra")]
    private static extern int selnetra_getreference();
    [DllImport ("selnetra")]
    private static extern int selnetra_initiatepayment(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_clearpayment(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_checkinappproductid(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_checkinappcustomid(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_checkpaymentcode(string code);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductprice(int inappproductid);
    [DllImport ("selnetra")]
    private static extern string selnetra_getinappproductpricestring(int inappproductid);
    [DllImport ("selnetra")]
    private static extern float selnetra_getinappproductpricefloat(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductcurrency(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductamount(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductpayment(int inappproductid);
    [DllImport ("selnetra")]
    private static extern string selnetra_getinappproductdescriptionstring(int inappproductid);    
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductissubscription(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductisunlock(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductisfree(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductisfreesilent(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductissilent(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductistcbutton(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductisforceuisdk(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductisdoubleconfirm(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductisdescriptionhtml(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappproductisonpaymentsilent(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappdiscountdisplay(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappdiscountrate(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappdiscountamountoffered(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappdiscountamountofferedrate(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappdiscountunitamount(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getinappdiscountunitprice(int inappproductid);
    [DllImport ("selnetra")]
    private static extern string selnetra_getinappdiscountstring(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_checkpayment(int inappproductid);
    [DllImport ("selnetra")]
    private static extern int selnetra_getproduitcheck();
    [DllImport ("selnetra")]
    private static extern int selnetra_checkunlock(int inappproductid, bool b);
    [DllImport ("selnetra")]
    private static extern int selnetra_getsmspaymentcode();
    [DllImport ("selnetra")]
    private static extern int selnetra_geterrorqueuedcheck();    
    [DllImport ("selnetra")]
    private static extern int selnetra_geterrorqueuedvalue();    
    [DllImport ("selnetra")]
    private static extern int selnetra_reseterrorqueued();
    [DllImport ("selnetra")]
    private static extern int selnetra_isunlockmodel();
    [DllImport ("selnetra")]
    private static extern int selnetra_isgamelocked();
    [DllImport ("selnetra")]
    private static extern int selnetra_isgamelevellocked(int level);
    [DllImport ("selnetra")]
    private static extern int selnetra_getunlockproduct(int type, int level);
    [DllImport ("selnetra")]
    private static extern int selnetra_startchronometer();
    [DllImport ("selnetra")]
    private static extern int selnetra_stopchronometer();
    [DllImport ("selnetra")]
    private static extern int selnetra_getchronometervalue();
    [DllImport ("selnetra")]
    private static extern int selnetra_ischronometerstarted();
    [DllImport ("selnetra")]
    private static extern void selnetra_checkdrm();
    [DllImport ("selnetra")]
    private static extern int selnetra_checkclick();
    [DllImport ("selnetra")]
    private static extern int selnetra_getoptincheck();
    
    [DllImport ("selnetra")]
    private static extern int selnetra_checkoptincb(int optinid, bool b);
    [DllImport ("selnetra")]
    private static extern int selnetra_checkoptin(int optinid);
    [DllImport ("selnetra")]
    private static extern int selnetra_optin(int optinid);
    [DllImport ("selnetra")]
    private static extern int selnetra_optout(int optinid);
    
    [DllImport("selnetra")]
	private static extern int selnetra_getpromostate();
	[DllImport("selnetra")]
	private static extern long selnetra_getpromostarttime();
	[DllImport("selnetra")]
	private static extern long selnetra_getpromoendtime();
	[DllImport("selnetra")]
	private static extern String selnetra_getpromodescription();
    
    [DllImport("selnetra")]
	static extern int selnetra_getproductdialogcheck();
	[DllImport ("selnetra")]
	static extern int selnetra_getproductdialogexit ();
	[DllImport ("selnetra")]
	static extern int selnetra_resetproductdialogvalue ();
	[DllImport ("selnetra")]
	static extern int selnetra_gettextdialogcheck ();
	[DllImport ("selnetra")]
	static extern int selnetra_resettextdialogvalue ();
	[DllImport ("selnetra")]
	static extern void selnetra_textdialogresult (int textId, bool confirm);
	
    /// <summary>
    /// Interface which has a method to handle the result of a payment.
    /// </summary>
    public interface PaymentCallback {
	   void onPayment(SelneTraProduct inappProduct, int result);
    }


    /// <summary>
    /// Interface which has a method to process the result of a payment without a UI.
    /// </summary>
    public interface UICallback {
	   void onUI(SelneTraProduct inappProduct, int result);
    }
    
    /// <summary>
    /// Interface which has methods to show the product dialog and the text dialog.
    /// </summary>
    public interface ProductDialogCallback {
	   void onProductDialog(SelneTraProduct inappProduct, Boolean exitOnCancel);
	   void onTextDialog(int textID);
    }
	/// <summary> Create The In App library.
	///
    /// This function has to be called only in Awake() function of your first GameObject.
    /// </summary>
    /// <param name="mono">Must be set to: this
    /// </param>
    /// <param name="key">Your current In App Product Authentication Key.
    /// </param>
    ///
    /// <param name="test">If true, this is a test environment. If false, this is a production environment.
    /// </param>
    ///
    /// <returns>RESULT_ERROR_BAD_KEY <br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY
    ///
    /// <br><br><b>Deprecated (use create with UImode):</b> RESULT_SUCCESS <br>
    /// <b>Deprecated (use create with UImode):</b> RESULT_ERROR_ALREADY_CREATED
    ///
    /// <br>Use this method to make sure the library is a valid version.</returns>
    [System.Obsolete]
	public static int create (MonoBehaviour mono, string key , bool test){
		// The obsolete overload always uses UI_MODE_FULLY_CONTROLLED.
		return create (mono, key , UI_MODE_FULLY_CONTROLLED, test);
	}

	/// <summary> Create The In App library.
	///
    /// This function has to be called only in Awake() function of your first GameObject.
    /// </summary>
    /// <param name="mono">Must be set to: this
    /// </param>
    /// <param name="key">Your current In App Product Authentication Key.
    /// </param>
    ///
	/// <param name="uimode">Use UI_MODE
	///
    /// UI Mode has 3 configurations:<br/>
    /// - Fully Controlled: In App has no UI, you have to use middleware methods<br/>
    /// - Hybrid: In App has a black UI only to make Payment, your provide the Product UI<br/>
    /// - Integrated: In App has both User Interface to provide the Product and Payment UI</returns>
    /// <param name="test">If true, this is a test environment. If false, this is a production environment.
    /// </param>
    ///
    /// <returns>RESULT_ERROR_BAD_KEY <br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY
    ///
    /// <br><br><b>Deprecated (use create with UImode):</b> RESULT_SUCCESS <br>
    /// <b>Deprecated (use create with UImode):</b> RESULT_ERROR_ALREADY_CREATED
    ///
    /// <br>Use this method to make sure the library is a valid version.</returns>
	public static int create (MonoBehaviour mono, string key, int uimode, bool test){
		// The MonoBehaviour is stored before the native call, so it is set even when creation
		// fails. Every setter that starts the poll coroutine depends on it. Calling those setters
		// before create throws a NullReferenceException, which no catch handles.
		_mono = mono;
		try {
		    // This resets the coroutine flag so that a setter called after create can start the
		    // poll loop again.
		    coroutinestart = false;
			lastResult = selnetra_create(key, uimode, test);
			return lastResult;
		}
		catch ( Exception e ) {
			// Failures to reach the native library, such as a missing plugin or entry point, end
			// up here. They are reported as RESULT_ERROR_UNINITIALIZED_LIBRARY.
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
	}

    /// <summary> Change the skin mode of all In App Library user interface.
    ///   this feature modifies the value of margin used to improve display on some devices.
    /// </summary>
    /// <param name="skinMode">Skin Mode to set. 
    ///   0: default skin, <br>
    ///   1: small skin (can fit on 320x480 screen), <br>
    ///   2: big skin, <br>
    ///   3: small square skin, <br>
    ///   4: big square skin. <br>
    ///
    /// <returns>RESULT_ERROR_BAD_KEY <br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY <br>
    /// RESULT_SUCCESS <br>
    /// RESULT_ERROR_ALREADY_CREATED</returns>
    [System.Obsolete]
    public static int setSkinMode(int skinmode) {
        try {
            lastResult = selnetra_setskinmode(skinmode);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;	    
    }
    
    /// <summary> Change the In App library User Interface Mode.
    /// </summary>
    /// <param name="UIMode">Use UImode
    ///
    /// UI Mode has 3 configurations:
    /// - Fully Controlled: In App has no UI, you have to use middleware methods
    /// - Hybrid: In App has a black UI only to make Payment, your provide the Product UI
    /// - Integrated: In App has both User Interface to provide the Product and Payment UI
    ///
    /// <br><br><b>Deprecated (use create with UImode):</b> RESULT_SUCCESS <br>
    /// <b>Deprecated (use create with UImode):</b> RESULT_ERROR_ALREADY_CREATED <br>
    /// <b>Deprecated (use create with UImode):</b> RESULT_ERROR_UNKNOWN_PARAMETER_VALUE <br>
    /// </returns>
    /// <br>RESULT_ERROR_UNINITIALIZED_LIBRARY
	[System.Obsolete]
    public static int setUIMode(int uimode) {
        try {
            lastResult = selnetra_setuimode(uimode);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }


    ///<summary>
    /// Must be called in Activity::onResume(), FOR ANDROID PLATFORM ONLY
    ///
    /// Return directly if platform is iPhone.
    ///</summary>
	public static void resume( )
	{
        try {
            selnetra_resume();
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
	}

    ///<summary>
    /// Must be called in Activity::onPause() , FOR ANDROID PLATFORM ONLY
    ///
    /// Return directly if platform is iPhone.
    ///</summary>
	public static void pause( )
	{
        try {
            selnetra_pause();
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
	}

    /// <summary>
    /// Destroy In App library.
    ///
    /// Please make sure it is called in Activity::onDestroy()
    ///
    /// You can reset the library calling reset().
    /// FOR ANDROID ONLY.
    /// </summary>
	public static void destroy()
	{
		// The poll coroutine is stopped before the library is destroyed, so the per-frame poll
		// does not keep calling into a destroyed library.
		if (coroutinestart) {
			_mono.StopCoroutine ("OnTimeEvent");
			coroutinestart = false;
		}
        try {
		    selnetra_destroy();
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
	}

    /// Reset In App library.
    public static int reset()
    {
        try {
            lastResult = selnetra_reset();
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }

    /// <summary> Start the default UI session
    /// 
    /// Call it when you want to start the Product User Interface and/or the Payment User Interface
    /// Will return directly if mode is not INTEGRATED mode.</summary>
    /// <summary><param name="inappproductid">Use UI_MODE
    ///
    /// The SelneTraProduct you are selling</param></summary>
    /// @param productid The In App library product ID chosen by the user.
    /// @param customstring The alternative product description to use instead of the one downloaded by the library.
    /// @return 1: success,<br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY <br>
    /// RESULT_ERROR_BAD_INAPPPRODUCT <br>
    ///
    /// <br><br><b>Deprecated (use startIntegratedUI):</b> RESULT_PAYMENT_IN_PROGRESS <br>
    ///
    /// <br>RESULT_ERROR_UNINITIALIZED_LIBRARY
    public static int startSdkUI(int inappProductId,  string customProductDescription)
    {
        // Same call as startIntegratedUI, kept under the SDK name.
        return startIntegratedUI(inappProductId, customProductDescription);
    }
    
    public static int startIntegratedUI(int inappProductId,  string customProductDescription)
    {
        try {
            lastResult = selnetra_startintegratedui(inappProductId, customProductDescription);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }
    
    /// <summary> Start the default UI session for the Payment only.
    /// 
    /// Call it when you want to start the Payment User Interface
    /// Will return directly if mode is not HYBRID mode.</summary>
    /// <param name="inappproductid">Use UI_MODE
    ///
    /// The SelneTraProduct you are selling</param>
    /// @param productid The In App library product ID chosen by the user.
    /// @return 1: success,<br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY <br>
    /// RESULT_ERROR_BAD_INAPPPRODUCT <br>
    ///
    /// <br><br><b>Deprecated (use startIntegratedUI):</b> RESULT_PAYMENT_IN_PROGRESS <br>
    ///
    /// <br>RESULT_ERROR_UNINITIALIZED_LIBRARY
    public static int startHybridUI(int inappProductId)
    {
        try {
            lastResult = selnetra_starthybridui(inappProductId);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }
    
    /// <summary> Start the default UI session to use a promo code
    /// 
    /// Call it when you want to start the promo code User Interface.</summary>
    /// @return 1: success,<br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY <br>
    ///
    /// <br>RESULT_ERROR_UNINITIALIZED_LIBRARY
    public static int startCodeUI() 
    {
        try {	    
           lastResult = selnetra_startcodeui();
           return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }
    
    /// <summary> Start the default UI session to see the Term and Conditions
    /// 
    /// Call it when you want to start the Term and Conditions User Interface.</summary>
    /// @return 1: success,<br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY <br>
    ///
    /// <br>RESULT_ERROR_UNINITIALIZED_LIBRARY
    public static int startTCUI() 
    {
        try {	    
           lastResult = selnetra_starttcui();
           return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }
    
    /// <summary> Set the library language
    ///
    /// If no value or unsupported value, the language will be set to English by default .
    ///
    /// Warning: Must be called before starting a Payment Session.</summary>
    /// <param name="code">Language code

    /// The Language code must be one of the following<br>
    ///
    /// <br>ar <br>zh <br>hr <br>cs <br>da <br>nl <br>en <br>fi <br>fr <br>de <br>hu <br>it
    /// <br>ja <br>ko <br>no <br>pl <br>pt <br>ru <br>es <br>sv <br>th <br>vi
    /// </param>
    ///
    /// <returns>RESULT_SUCCESS
    /// <br>RESULT_ERROR_UNKNOWN_PARAMETER_VALUE <br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY</returns>
    public static int setLanguage(string language)
    {
        try {
            lastResult = selnetra_setlanguage(language);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}		
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }

    /// <summary> Get the UI text
    ///
    /// If no value or unsupported value, the language will be set to English by default .
    ///
    /// Warning: Must be called before starting a Payment Session.</summary>
    /// <param name="id">Use TXTID_UI_

    /// The Text id must be one of the following<br>
    ///
    /// <br>TXTID_UI_BTN_CONFIRMPAYMENT <br>
    /// <br>TXTID_UI_BTN_TC <br>
    /// <br>TXTID_UI_BTN_BACK <br>
    /// <br>TXTID_UI_BTN_OK <br>
    /// <br>TXTID_UI_BTN_VALIDSMSCODE <br>
    /// <br>TXTID_UI_BTN_ENTERSMSCODE <br>
    /// <br>TXTID_UI_BTN_RETRY <br>
    /// <br>TXTID_UI_MSG_PAYMENTDETAILS <br>
    /// <br>TXTID_UI_MSG_PAYMENTMETHOD <br>
    /// <br>TXTID_UI_MSG_INPROGRESS <br>
    /// <br>TXTID_UI_MSG_PAYMENTOK <br>
    /// <br>TXTID_UI_MSG_ENTERSMSCODE <br>
    /// <br>TXTID_UI_MSG_CODESMSGUIDE <br>
    /// <br>TXTID_UI_MSG_ERRSEND <br>
    /// <br>TXTID_UI_MSG_ERRCREDIT <br>
    /// <br>TXTID_UI_MSG_ERRPAYMENT <br>
    /// <br>TXTID_UI_MSG_ERRNOPROMO <br>
    /// <br>TXTID_UI_MSG_ERRFAILED <br>
    /// <br>TXTID_UI_MSG_ERRTIMEOUT <br>
    /// <br>TXTID_UI_MSG_ERRCODE <br>
    /// <br>TXTID_UI_MSG_PAYPALFALLBACK <br>
    /// <br>TXTID_UI_MSG_ERRCODEUSED <br>
    /// <br>TXTID_UI_MSG_ERRPERMISSIONS <br>
    /// <br>TXTID_UI_MSG_ERRWIFI <br>
    /// <br>TXTID_UI_MSG_CONFIRMDETAILS
    /// </param>
    public static string getUIText(int textId)
    {
        try {
            // lastResult here comes from selnetra_getresult after the text call, not from the text
            // itself. On an exception the method returns null and lastResult is
            // RESULT_ERROR_UNINITIALIZED_LIBRARY.
            string r = selnetra_getuitext(textId);
            lastResult = selnetra_getresult();
            return r;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return null;
    }

    /// <summary> Get the Payment error UI text
    ///
    /// If no value or unsupported value, the language will be set to English by default .
    ///
    /// Warning: Must be called before starting a Payment Session.</summary>
    /// <param name="errorid">Use PAYMENT_
    /// The error id must be one of the following<br>
    ///
    /// <br>PAYMENT_IN_PROGRESS <br>
    /// <br>PAYMENT_NOT_CREATED <br>
    /// <br>PAYMENT_ERROR <br>
    /// <br>PAYMENT_TIMEOUT <br>
    /// <br>PAYMENT_INSUFFICIENT_CREDIT <br>
    /// <br>PAYMENT_OFFER_NOT_AVAILABLE <br>
    /// <br>PAYMENT_PERMISSIONS <br>
    /// <br>PAYMENT_ERROR_WIFI <br>
    /// <br>PAYMENT_CANCELLED 
    /// </param>
    public static string getUIPaymentErrorText(int errorId)
    {
        try {
            // As in getUIText, the status comes from selnetra_getresult, and the method returns
            // null when the native call throws.
            string r = selnetra_getuipaymenterrortext(errorId);
            lastResult = selnetra_getresult();
            return r;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return null;
    }
    /// <summary>
    /// Start payment of the given SelneTraProduct
    /// </summary>
    /// @param SelneTraProduct The SelneTraProduct you are selling
    /// @return 1: success,<br>
    /// -1: payment in progress,<br>
    /// -100: UnInitailized ,<br>
    public static int startPayment(int inappProductId)
    {
        // Same call as initiatePayment.
        return initiatePayment(inappProductId);
    }

    /// <summary> Start payment of the given SelneTraProduct </summary>
    /// <param name="SelneTraProduct">The SelneTraProduct you are selling</param>
    /// <returns>RESULT_SUCCESS <br>
    /// RESULT_PAYMENT_IN_PROGRESS<br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY <br>
    /// RESULT_ERROR_BAD_INAPPPRODUCT
    public static int initiatePayment(int inappProductId)
    {
        try {
            lastResult = selnetra_initiatepayment(inappProductId);
           return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }


    /// <summary>
    /// Cancel payment of the given SelneTraProduct
    /// </summary>
    /// @param SelneTraProduct The SelneTraProduct you are selling
    /// @return 1: success,<br>
    /// -100: UnInitailized,<br>
    public static int clearPayment(int inappProductId)
    {
        try {
           lastResult = selnetra_clearpayment( inappProductId );
           return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }

    /*
     * Check validity of the given promotion code.
     *
     * @param code The promotion code received by the player
     * @return -101: the given code is wrong
     */
     [System.Obsolete]
    public static int checkPaymentCode(string code)
    {
        try {    
            lastResult = selnetra_checkpaymentcode( code );
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }


    [System.Obsolete]
    public static string getUrl(String type)
    {
        try {    
            // The status is read from selnetra_getresult after the call, and the method returns
            // null when the call throws.
            String r = selnetra_geturl(type);
            lastResult = selnetra_getresult();
            return r;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return null;
    }

    /**
     *
     * Get In App library reference number.<br />
     *
     * @return the reference number or RESULT_ERROR_UNINITIALIZED_LIBRARY
     */
    public static int getReference()
    {
        try {
            // The reference number and the error code share one return value. A negative value
            // such as -100 means the library was not reachable.
            lastResult = selnetra_getreference();
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return RESULT_ERROR_UNINITIALIZED_LIBRARY;
    }

    /// <summary> Check if the product is bought</summary>
    /// <param name="inappproductid">Use UI_MODE
    ///
    /// The inapp product to check</param>
    /// 
    /// @return <br>RESULT_TRANSLATION_FALLBACK <br>
    /// RESULT_SUCCESS <br>
    /// RESULT_PAYMENT_IN_PROGRESS <br>
    /// RESULT_ALREADY_PURCHASED <br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY
    public static int checkPayment(int inappProductId)
    {
        try {	    
            lastResult = selnetra_checkpayment(inappProductId);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		// Both lastResult and the return value are set to -100 when the native call throws.
		return RESULT_ERROR_UNINITIALIZED_LIBRARY;
    }

    /// <summary> Get the last error code of the last In App Library function call.
    ///
    /// Any function call may have produced an error code,
    /// you may want to check this code after triggering In App library.<br />
    /// See RETURN constants for more informations</summary>
    ///
    /// @return <br>RESULT_TRANSLATION_FALLBACK <br>
    /// RESULT_SUCCESS <br>
    /// RESULT_PAYMENT_IN_PROGRESS <br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY <br>
    /// RESULT_ERROR_BAD_INAPPPRODUCT <br>
    /// RESULT_ERROR_WRONG_CODE <br>
    /// RESULT_ERROR_CODE_ALREADY_USED <br>
    /// RESULT_ERROR_UNKNOWN_PARAMETER_VALUE <br>
    /// RESULT_ALREADY_PURCHASED <br>
    /// RESULT_NO_OFFER_AVAILABLE <br>
    /// RESULT_FAILED <br>
    /// RESULT_ERROR_BAD_INAPPCUSTOMIZATION
    [System.Obsolete]
    public static int getResult()
    {
        try {	    
            return selnetra_getresult();
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		return RESULT_ERROR_UNINITIALIZED_LIBRARY;
    }

    /// <summary> Ask payment if an SMS code is required
    ///
    /// @param response The SelneTraProduct status
    ///
    /// @return <br>RESULT_YES <br>
    /// RESULT_NO <br>
    /// RESULT_ERROR_UNINITIALIZED_LIBRARY
    public static int getPaymentAskforSmsCode()
    {
        try {
            lastResult = selnetra_getsmspaymentcode();
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }
    
    /// @brief Transfer text information.
    ///
    /// When the Java native function onTextDialogResult() is called, call this method to handle transfer text information.
    /// @param textID         An integer representing the content type.
    /// @param confirm        True represents confirm, false represents cancel.
    public static void textDialogResult(int textId, bool confirm)
    {
        try {
            selnetra_textdialogresult(textId, confirm);
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
    }

    /// <summary> Set the payment result callback method.
    ///
    /// Has to be set if you want to know the result of a payment</summary>
    /// <param name="callback">The callback</param>
    /// <returns>RESULT_SUCCESS</returns>
    public static int setPaymentCallback(PaymentCallback callback)
    {
        paymentcallback = callback;
        // The poll coroutine is started only when a callback is set and no loop is running yet.
        if (paymentcallback != null) {
            if (coroutinestart == false) {
                _mono.StartCoroutine(OnTimeEvent());
            }
        }
        else if (paymentcallback == null && drmcallback == null && optincallback == null && coroutinestart) {
			_mono.StopCoroutine ("OnTimeEvent");
			coroutinestart = false;		
        }
        lastResult = RESULT_SUCCESS;
        return lastResult;
    }

    /// <summary> Set the UI result callback method.
    ///
    /// Has to be set if the In App UI has a result before the product processing</summary>
    /// <param name="callback">The callback</param>
    /// <returns>RESULT_SUCCESS</returns>
    public static int setUICallback(UICallback callback)
    {
        // Clearing this callback (passing null) never stops the poll coroutine.
        uicallback = callback;
        if (uicallback != null)
        {
            if (coroutinestart == false) {
                _mono.StartCoroutine(OnTimeEvent());
            }
        }
        lastResult = RESULT_SUCCESS;
        return lastResult;
    }
    
    /// <summary> Set the Product Dialog result callback method.
    ///
    /// Has to be set if the In App UI has a result before the product processing</summary>
    /// <param name="callback">The callback</param>
    /// <returns>RESULT_SUCCESS</returns>
    public static int setProductDialogCallback (ProductDialogCallback callback)
    {
	    // Like the UI callback, clearing this one never stops the poll coroutine.
	    productdialogcallback = callback;
	    if (productdialogcallback != null)
	    {
		    if (coroutinestart == false) {
                _mono.StartCoroutine(OnTimeEvent());
            }
	    }
	    lastResult = RESULT_SUCCESS;
	    return lastResult;
    }

    /// <summary>
    /// This follows the same start and stop rules as setPaymentCallback.
    /// </summary>
    private static int setOptInCallback(OptInCallback callback)
    {
        optincallback = callback;
        if (optincallback != null) {
            if (coroutinestart == false) {
                _mono.StartCoroutine(OnTimeEvent());
            }
        }
        else if (paymentcallback == null && drmcallback == null && optincallback == null && coroutinestart) {
            _mono.StopCoroutine ("OnTimeEvent");
            coroutinestart = false;     
        }
        lastResult = RESULT_SUCCESS;
        return lastResult;
    }
    
    /// <summary>
    /// This follows the same start and stop rules as setPaymentCallback. The poll loop checks for
    /// clicks even when this callback is null.
    /// </summary>
    private static int setDRMCallback(DRMCallback callback)
    {
        drmcallback = callback;
        if (drmcallback != null) {
            if (coroutinestart == false) {
                _mono.StartCoroutine(OnTimeEvent());
            }
        }
        else if (paymentcallback == null && drmcallback == null && optincallback == null && coroutinestart) {
            _mono.StopCoroutine ("OnTimeEvent");
            coroutinestart = false;     
        }
        lastResult = RESULT_SUCCESS;
        return lastResult;
    }

    /// <summary>
    /// Polls the native library on the coroutine owner and passes its pending results to whichever
    /// callbacks are set. It runs until stopped and never exits by itself. Each "yield return true"
    /// waits one frame. The first pass polls at once because cnt starts at 31; after that a poll
    /// runs every 31 frames (cnt goes 0, 1, ... 31). For example, at 30 frames per second that is
    /// about once a second.
    /// </summary>
    private static IEnumerator OnTimeEvent() {
        int extension = -1;
        int optIn = -1;
        int drm = -1;
        int cnt = 31;
        // The flag is set inside the coroutine, not by the callers. Unity runs a coroutine body up
        // to its first yield during StartCoroutine, so the flag is already true when the setter
        // returns. That stops a second setter call from starting a second poll loop.
        coroutinestart = true;
        while (true){
            if (cnt > 30) {
                cnt = 0;
                if (paymentcallback != null)
                {
                    // A queued payment error is reported first. Its value must be read before the
                    // queue is reset, or the result passed on would be lost.
                    extension = selnetra_geterrorqueuedcheck();
                    if (extension != -1) {
                        int result = selnetra_geterrorqueuedvalue();
                        selnetra_reseterrorqueued();
                        paymentcallback.onPayment(getInappProduct(extension), result);
                    }
                    // The product check is not reset here. selnetra_checkunlock is called twice for
                    // the same product, first with false to update the middleware dialog and then
                    // with true to get the result for onPayment. Keep that order.
                    extension = selnetra_getproduitcheck();    
                    if (extension != -1) {
                        selnetra_updatedialogformiddleware(extension, selnetra_checkunlock(extension, false));
                        paymentcallback.onPayment(getInappProduct(extension), selnetra_checkunlock(extension, true));
                    }
                
                }
                if (uicallback != null)
                {
                    // The error id is read before the dialog value is reset, so onUI gets the
                    // value from this poll.
                    extension = selnetra_getondialogcheck();    
                    if (extension != -1) {
                        int error = selnetra_getondialogerrorid();    
                        selnetra_resetondialogvalue();
                        uicallback.onUI(getInappProduct(extension), error);
                    }
                }
                if (optincallback != null)
                {
                    // onOptIn gets the value returned by selnetra_checkoptincb, called with true.
                    optIn = selnetra_getoptincheck();    
                    if (optIn != -1) {
                        optincallback.onOptIn(optIn, selnetra_checkoptincb(optIn, true));
                    }
                }
                
                // The click check runs on every poll, even when no DRM callback is set. When none
                // is set, each hit logs a warning instead.
                drm = selnetra_checkclick();    
                if (drm != -1) {
                    if (drmcallback != null) {
                        drmcallback.onDRM();
                    }
                    else
                    {
                        Debug.LogWarning("DRMCallBack wasn't set, please call setDRMCallback");
                    }
                }
                
                if (productdialogcallback != null) {
                    // The exit flag must be read before the product dialog value is reset. Only a
                    // native value of exactly 1 gives exitOnCancel true.
                    extension = selnetra_getproductdialogcheck ();
                    if (extension != -1) {
				     	Boolean exitOnCancel = selnetra_getproductdialogexit () == 1 ? true : false;
				     	selnetra_resetproductdialogvalue ();
				     	productdialogcallback.onProductDialog (getInappProduct (extension), exitOnCancel);
                    }
                    // This reuses optIn as scratch space for the text dialog id. The value is
                    // reset before onTextDialog so the same dialog is not reported on the next
                    // poll.
                    optIn = selnetra_gettextdialogcheck ();
                    if (optIn != -1) {
    				 	selnetra_resettextdialogvalue ();
    				 	productdialogcallback.onTextDialog (optIn);
                    }
                }
            }

            cnt ++;
            		
            yield return true;
        }        
    }

    public static bool isUnlockModel()
    {
        try {
            lastResult = selnetra_isunlockmodel();
            // A negative native value is an error code and reads as false. Any positive value
            // reads as true, and zero reads as false.
            if (lastResult < 0) {
                return false;
            }
            return Convert.ToBoolean(lastResult);
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return false;
    }
    
    public static bool isGameLocked()
    {
        try {
            lastResult = selnetra_isgamelocked();
            // The same mapping applies here: negative values and zero give false, and positive
            // values give true.
            if (lastResult < 0) {
                return false;
            }
            return Convert.ToBoolean(lastResult);
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return false;
    }

    public static bool isGameLevelLocked(int level)
    {
        try {
            lastResult = selnetra_isgamelevellocked(level);
            // The same mapping applies per level: negative values and zero give false, and
            // positive values give true.
            if (lastResult < 0) {
                return false;
            }
            return Convert.ToBoolean(lastResult);
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return false;
    }

    public static int startChronometer()
    {
        try {
            lastResult = selnetra_startchronometer();
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }

    public static int stopChronometer()
    {
        try {
            lastResult = selnetra_stopchronometer();
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }

    public static int getChronometerValue()
    {
        try {
            lastResult = selnetra_getchronometervalue();
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return lastResult;
    }

    public static bool isChronometerStarted()
    {
        try {
            lastResult = selnetra_ischronometerstarted();
            // The same mapping applies: negative values and zero give false, and positive values
            // give true.
            if (lastResult < 0) {
                return false;
            }
            return Convert.ToBoolean(lastResult);
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return false;
    }
    
    private static void checkDRM()
    {
        try {
            selnetra_checkdrm();
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
    }

    private static int checkOptIn(int optInId)
    {
        try {
            lastResult = selnetra_checkoptin(optInId);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return RESULT_ERROR_UNINITIALIZED_LIBRARY;
    }
    
    private static int initiateOptIn(int optinid)
    {
        try {
            lastResult = selnetra_optin(optinid);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return RESULT_ERROR_UNINITIALIZED_LIBRARY;
    }


    private static int initiateOptOut(int optinid)
    {
        try {
            lastResult = selnetra_optout(optinid);
            return lastResult;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return RESULT_ERROR_UNINITIALIZED_LIBRARY;
    }
    
    public static SelneTraProduct getInappProduct(int inappProductId)
    {
        try {    
            // The library echoes the id back only for a known product. Any other return gives null
            // and sets lastResult to RESULT_ERROR_BAD_INAPPPRODUCT.
            if ( selnetra_checkinappproductid(inappProductId) != inappProductId) {
                lastResult = RESULT_ERROR_BAD_INAPPPRODUCT;
                return null;
            }
            SelneTraProduct p = new SelneTraProduct();

            p.id = inappProductId;

            p.amount                        = selnetra_getinappproductamount(inappProductId);
            p.currency                      = selnetra_getinappproductcurrency(inappProductId);
            p.price                         = selnetra_getinappproductprice(inappProductId);
            p.priceString                   = selnetra_getinappproductpricestring(inappProductId);
            p.priceFloat                    = selnetra_getinappproductpricefloat(inappProductId);
            p.descriptionString             = selnetra_getinappproductdescriptionstring(inappProductId);
            
            // Each native flag is treated as true only when it is exactly 1. Zero, negative error
            // codes and any other value read as false.
            int r = selnetra_getinappdiscountdisplay(inappProductId);
            p.discountDisplay               = r == 1 ? true : false;
            p.discountRate                  = selnetra_getinappdiscountrate(inappProductId);
            p.discountAmountOffered         = selnetra_getinappdiscountamountoffered(inappProductId);
            p.discountAmountOfferedRate     = selnetra_getinappdiscountamountofferedrate(inappProductId);
            p.discountUnitAmount            = selnetra_getinappdiscountunitamount(inappProductId);
            p.discountUnitPrice             = selnetra_getinappdiscountunitprice(inappProductId);
            p.discountString                = selnetra_getinappdiscountstring(inappProductId);

            r = selnetra_getinappproductissubscription(inappProductId);
            p.isSubscription                = r == 1 ? true : false;
            r = selnetra_getinappproductisunlock(inappProductId);
            p.isUnlock                      = r == 1 ? true : false;
            r = selnetra_getinappproductisfree(inappProductId);
            p.isFree                        = r == 1 ? true : false;
            r = selnetra_getinappproductisfreesilent(inappProductId);
            p.isFreeSilent                  = r == 1 ? true : false;
            r = selnetra_getinappproductissilent(inappProductId);
            p.isSilent                      = r == 1 ? true : false;
            r = selnetra_getinappproductistcbutton(inappProductId);
            p.isTCButton                    = r == 1 ? true : false;
            r = selnetra_getinappproductisdoubleconfirm(inappProductId);
            p.isDoubleConfirm               = r == 1 ? true : false;
            r = selnetra_getinappproductisforceuisdk(inappProductId);
            p.isForceUISdk                  = r == 1 ? true : false;
            r = selnetra_getinappproductisdescriptionhtml(inappProductId);
            p.isDescriptionHtml             = r == 1 ? true : false;
            r = selnetra_getinappproductisonpaymentsilent(inappProductId);
            p.isOnPaymentSilent             = r == 1 ? true : false;

            // Text and button labels come from one of three sets: free, then subscription, then
            // regular. A free product uses the free set even when it is also a subscription. When
            // the library returns null for a text, that field keeps its default value.
            string uitext;
            if (p.isFree) {
                uitext = selnetra_getuitext(TXTID_UI_BTN_CONFIRMPAYMENTFREE);
                if (uitext != null)
                    p.btnConfirmPayment = uitext;

                uitext = selnetra_getuitext(TXTID_UI_BTN_BACK);
                if (uitext != null)
                    p.btnCancel = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_TC);
                if (uitext != null)
                    p.btnTC = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_CONFIRM);
                if (uitext != null)
                    p.btnConfirm = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_INPROGRESSFREE);
                if (uitext != null)
                    p.txtInProgress = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_PAYMENTOKFREE);
                if (uitext != null)
                    p.txtPaymentOk = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_CONFIRMDETAILS);
                if (uitext != null) {
                    // Native texts use the C-style "%s" placeholder, which is turned into "{0}"
                    // for String.Format. For example, "Total %s" becomes "Total {0}" and then
                    // "Total 0.99" when priceString is "0.99". Any other literal brace in the text
                    // makes String.Format throw. The catch then returns null with
                    // RESULT_ERROR_UNINITIALIZED_LIBRARY.
                    uitext = uitext.Replace("%s", "{0}");
                    p.txtConfirmDetails = String.Format(uitext, p.priceString);
                }
            }
            else if (p.isSubscription) {
                uitext = selnetra_getuitext(TXTID_UI_BTN_CONFIRMPAYMENTSUB);
                if (uitext != null)
                    p.btnConfirmPayment = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_BACK);
                if (uitext != null)
                    p.btnCancel = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_TC);
                if (uitext != null)
                    p.btnTC = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_CONFIRM);
                if (uitext != null)
                    p.btnConfirm = uitext;
                uitext= selnetra_getuitext(TXTID_UI_MSG_INPROGRESSSUB);
                if (uitext != null)
                    p.txtInProgress = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_PAYMENTOKSUB);
                if (uitext != null)
                    p.txtPaymentOk = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_CONFIRMDETAILS);
                if (uitext != null) {
                    uitext = uitext.Replace("%s", "{0}");
                    p.txtConfirmDetails = String.Format(uitext, p.priceString);
                }
            }
            else {
                uitext = selnetra_getuitext(TXTID_UI_BTN_CONFIRMPAYMENT);
                if (uitext != null)
                    p.btnConfirmPayment = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_BACK);
                if (uitext != null)
                    p.btnCancel = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_TC);
                if (uitext != null)
                    p.btnTC = uitext;
                uitext = selnetra_getuitext(TXTID_UI_BTN_CONFIRM);
                if (uitext != null)
                    p.btnConfirm = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_INPROGRESS);
                if (uitext != null)
                    p.txtInProgress = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_PAYMENTOK);
                if (uitext != null)
                    p.txtPaymentOk = uitext;
                uitext = selnetra_getuitext(TXTID_UI_MSG_CONFIRMDETAILS);
                if (uitext != null) {
                    uitext = uitext.Replace("%s", "{0}");
                    p.txtConfirmDetails = String.Format(uitext, p.priceString);
                }
            }
            // lastResult is set to 1 (RESULT_SUCCESS) only when the whole product has been read.
            lastResult = 1;
            return p;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return null;
    }
    public static SelneTraProduct getUnlockProduct(int type)
    {
        try {
            // Level 0 is passed for unlock types that have no level. A bad returned id makes
            // getInappProduct return null with RESULT_ERROR_BAD_INAPPPRODUCT.
            int extensionId = selnetra_getunlockproduct(type, 0);
            return getInappProduct (extensionId);
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return null;
    }
    public static SelneTraProduct getUnlockProduct(int type, int level)
    {
        try {
            // The returned id goes through the same validity check as any other product id.
            int extensionId = selnetra_getunlockproduct(type, level);
            return getInappProduct (extensionId);
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return null;
    }

    public static SelneTraCustomization getInappCustomization(int inappCustomizationId)
    {
        // Customization ids live 100 above the given id in the native id space. For example, id 5
        // is looked up as 105, and its text id is CFINGAME_TXT_ID_PRODUITS + 105 = 10105.
        int pid = inappCustomizationId + 100;
        try {
            // Returns null with RESULT_ERROR_BAD_INAPPCUSTOMIZATION unless the library echoes back
            // the shifted id. That constant has the same value (-101) as
            // RESULT_ERROR_BAD_INAPPPRODUCT, so lastResult cannot tell the two apart.
            if ( selnetra_checkinappcustomid(pid) != pid) {
                lastResult = RESULT_ERROR_BAD_INAPPCUSTOMIZATION;
                return null;
            }
            SelneTraCustomization p = new SelneTraCustomization();
            p.p1 = selnetra_getinappproductprice(pid);
            p.p2 = selnetra_getinappproductamount(pid);
            // The currency and payment values are cast to short. Values outside -32768..32767 wrap
            // around instead of failing.
            p.p3 = (short)selnetra_getinappproductcurrency(pid);
            p.p4 = (short)selnetra_getinappproductpayment(pid);
            p.p5String       = selnetra_getinappproductpricestring(pid);
            // A localized text, when one exists, replaces the price string read just above.
            string uitext  = selnetra_getuitext(CFINGAME_TXT_ID_PRODUITS + pid);
            if (uitext != null)
                p.p5String    = uitext;
            lastResult = 1;
            return p;
        }
        catch ( Exception e ) {
			Debug.LogWarning (e);
		}
		lastResult = RESULT_ERROR_UNINITIALIZED_LIBRARY;
		return null;
    }
    
    public static SelneTraOffer getInappOffer()
    {
        try {
            SelneTraOffer offer = new SelneTraOffer();
            // A state, start time or end time of 0 all mean that no offer is available. The result
            // is then set on the native side with selnetra_setresult, and lastResult here is left
            // unchanged.
            offer.state = selnetra_getpromostate();
            if(offer.state == 0) {
				selnetra_setresult(RESULT_NO_OFFER_AVAILABLE);
				return null;
		    }
		    long start = selnetra_getpromostarttime ();
		    if (start == 0) {
				selnetra_setresult(RESULT_NO_OFFER_AVAILABLE);
				return null;
		    }
		    long end = selnetra_getpromoendtime ();
		    if (end == 0) {
				selnetra_setresult (RESULT_NO_OFFER_AVAILABLE);
				return null;
		    }
            if (offer != null)
            {
                // The native times are seconds since 1970-01-01, and one hour (3600 s) is added
                // before the conversion. For example, start = 86400 gives 1970-01-02 01:00. The
                // DateTime values are built with no time zone kind.
                offer.startDate = new DateTime(1970, 1, 1).AddSeconds(start + 3600);
                offer.endDate = new DateTime(1970, 1, 1).AddSeconds(end + 3600);
                offer.description = selnetra_getpromodescription();
            }
            return offer;
        }
        catch ( Exception e ) {
			// An exception here returns null without changing lastResult, unlike the other
			// wrappers.
			Debug.LogWarning (e);
		}		
        return null;
    }    
}

}
