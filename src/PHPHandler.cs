using System;
using System.Collections;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Sends every database request as a POST form to the script picked by SetupDBInfo. Each request
/// carries an "action" name and the MD5 of dbPassword, and the results are handed to GameController
/// or HighScoresMenu.
/// </summary>
[Serializable]
public class PHPHandler : MonoBehaviour
{
	public string dbPassword;
	public string PHPHandlerURL;
	public string myFacebookID;
	/// <summary>
	/// Shared by every coroutine in this class. Concurrent requests overwrite it, so it only holds
	/// a given request's result right after that request assigns it.
	/// </summary>
	public string returnVal;
	private string TORRELIOGameID;
	public HighScoresMenu HighScoresMenuScript;
	public GameController GameControllerScript;
	/// <summary>
	/// Written by saveGlobalHighScore and read by insertGlobalHighScore after that request
	/// completes.
	/// </summary>
	public string HSID;
	
	
	/// <summary>
	/// Only the private game ID keeps this value until SetupDBInfo runs. Unity fills the public
	/// serialized fields from the scene, which can replace the Facebook ID set here.
	/// </summary>
	public  PHPHandler()
	{
		myFacebookID = "YOUR_FACEBOOK_APP_ID";
		TORRELIOGameID = "215100000010";
	}
	
	/// <summary>
	/// Chooses the script and game ID from the build flags. Free takes priority, and Android only
	/// picks between the two scripts within it. Every request calls this first because the
	/// constructor's game ID is only a placeholder.
	/// </summary>
	public virtual  void SetupDBInfo()
	{	
		PHPHandlerURL = "https://www.fenvariastudios.com/DB/phpAAHiOS.php";
		TORRELIOGameID = "215100000022";
	
		// Free
		if (GameControllerScript.isFreeVersion)
		{
			PHPHandlerURL = "https://www.fenvariastudios.com/DB/phpAAHiOSFree.php";
			TORRELIOGameID = "215100000023";
			
			// Android Free
			if (GameControllerScript.isAndroidVersion)
			{
				PHPHandlerURL = "https://www.fenvariastudios.com/DB/phpAAHAndroidFree.php";
				TORRELIOGameID = "215100000021";
			}
		} 
		// Full Android version
		else if (GameControllerScript.isAndroidVersion)
		{
				PHPHandlerURL = "https://www.fenvariastudios.com/DB/phpAAHAndroid.php";
				TORRELIOGameID = "215100000020";
		}
	}
	
	public virtual  IEnumerator retrieveNewsInfo()
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_GetNewsInfo");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("id",TORRELIOGameID);
		
		WWW www = new WWW(PHPHandlerURL,wForm);
		// Execution resumes only when the request has finished or failed, so these methods must
		// run through StartCoroutine.
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error) && www.error != null)
		{
		returnVal = "Error retrieving data - " + www.error;// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
	
		// Error text and server text both go to the same callback, so the receiver has to
		// recognise the "Error retrieving data - " prefix.
		GameControllerScript.returnNews(returnVal);
	}
	
	public virtual  IEnumerator retrieveAdditionalGameInfo()
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_GetAdditionalGameInfo");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("id",TORRELIOGameID);

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error) && www.error != null)
		{
		returnVal = "Error retrieving data - " + www.error;// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
		
		GameControllerScript.returnAdditionalGameInfo(returnVal);
	 }
	
	
	public virtual  IEnumerator retrieveGlobalHighScoresAllTime( string retArg,  float noOfFields)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_GetGlobalHighScoresAllTime");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		// The high-score queries send the Facebook app ID as "id", not the per-build game ID.
		wForm.AddField("id",myFacebookID);

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error) && www.error != null)
		{
		returnVal = "Error retrieving data - " + www.error;// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
		
		// retArg and noOfFields are passed through unchanged for the menu to use when it parses
		// the result.
		HighScoresMenuScript.ShowResults(returnVal,retArg,noOfFields);
	}
	
	public virtual  IEnumerator retrieveGlobalHighScoresLast24Hours( string retArg,  float noOfFields)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_GetGlobalHighScoresLast24Hours");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("id",myFacebookID);

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "Error retrieving data - " + www.error;// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
		
		HighScoresMenuScript.ShowResults(returnVal,retArg,noOfFields);
	}
	
	public virtual  IEnumerator retrieveGlobalHighScoresLastWeek( string retArg,  float noOfFields)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_GetGlobalHighScoresLastWeek");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("id",myFacebookID);

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "Error retrieving data - " + www.error;// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
		
		HighScoresMenuScript.ShowResults(returnVal,retArg,noOfFields);
	}

	public virtual  IEnumerator retrieveInstallInfo()
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_GetInstallInfo");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("id",TORRELIOGameID);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
		

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error) && www.error != null)
		{
			returnVal = "Error retrieving data - " + www.error;// In case there is an error,return the error message.
		}
		else // If no error
		{
			// "No Rec" means the server has no row for this device. An insert is started without
			// waiting, and the caller gets "0;timesLeft;0;", the same three-field shape as a
			// stored record.
			if(www.text.IndexOf("No Rec") > -1)
			{
				StartCoroutine(insertInstallInfo());
				returnVal = "0;" + GameControllerScript.timesLeft + ";0;";
			}
			else
			{
				returnVal = www.text;	
			}
		}
		
		// The callback can run before the insert started above has finished.
		GameControllerScript.returnInstallInfo(returnVal);
	}
	
	public virtual  IEnumerator updateInstallInfo()
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_UpdateInstallInfo");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("appid",TORRELIOGameID);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
		// AddInfo3 is always sent as "0" from this class.
		wForm.AddField("AddInfo1",GameControllerScript.timesPlayed.ToString());
		wForm.AddField("AddInfo2",GameControllerScript.timesLeft.ToString());
		wForm.AddField("AddInfo3", "0");
		

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "There is an error";// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
	}
	
	public virtual  IEnumerator insertInstallInfo()
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_InsertInstallInfo");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("appid",TORRELIOGameID);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
		// The install row starts with zero plays and the current timesLeft.
		wForm.AddField("AddInfo1",0);
		wForm.AddField("AddInfo2",GameControllerScript.timesLeft.ToString());
		wForm.AddField("AddInfo3", 0);
		

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		Debug.Log("results"+ www.text);
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "There is an error";// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
	}
	
	public virtual  IEnumerator retrieveTexture( string retArg,  string wwwUrl,  float recNo,  string ReturnScriptObjName)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		
		// The download goes to the given URL rather than the handler script, and there is no error
		// check before the texture is handed on.
		WWW www = new WWW(wwwUrl);
		yield return www;
		
		GameControllerScript.showTexture(www.texture, recNo);
			
	}
	
	/// <summary>
	/// Returns the lowercase hex MD5 of the UTF-8 bytes. A null argument makes GetBytes throw, so
	/// dbPassword must be set before any request starts.
	/// </summary>
	public virtual  string Md5Sum( string strToEncrypt)
	{
	    UTF8Encoding ue = new UTF8Encoding();
	    byte[] bytes = ue.GetBytes(strToEncrypt);

	    // hash bytes
	    MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
	    byte[] hashBytes = md5.ComputeHash(bytes);
	    md5.Clear();

	    // Convert the hashed bytes to a string (base 16)
	    string hashString = "";
		char padChar  ;
		padChar = '0';
	    for (int i = 0; i < hashBytes.Length; i++)
	    {
	        // Convert.ToString(byte, 16) drops the leading zero, so each byte is padded to two
	        // lowercase hex digits, e.g. 0x0A gives "a" and then "0a". Without it the string would
	        // be shorter and would not match the server's hash.
	        hashString += System.Convert.ToString(hashBytes[i], 16).PadLeft(2, padChar);
	    }
	    char hashPadChar = '0';
	    // Sixteen MD5 bytes always give 32 characters here, so this padding never changes the
	    // result.
	    return hashString.PadLeft(32, hashPadChar);
	}
	

	public virtual  IEnumerator saveGlobalHighScore( string userFBID,  string userFBName,  string score,  string FBImageURL)
	{
        int highScoreFromDB;
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		HSID = string.Empty;
		
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_GetHighScoreInfo");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("id",userFBID);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
	

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		
		if(!string.IsNullOrEmpty(www.error))
		{
			returnVal = "There is an error";// In case there is an error,return the error message.
			// Failures are reported with the tag "ErrorContactingDB" and no record is created or
			// updated.
			GameControllerScript.ShowResults(returnVal,"ErrorContactingDB",0);
		}
		else
		{
			returnVal = www.text;
			// The response is expected as "hsid;score|userscore;imageurl". With no '|' in the
			// text, index 1 below throws and none of the follow-up requests start.
			string[] highScoreSplit = returnVal.Split("|"[0]);
			string[] highScore = highScoreSplit[0].Split(";"[0]);
			string[] userScore = highScoreSplit[1].Split(";"[0]);


		
			// A single field means the server has no global record, so one is inserted. HSID then
			// stays empty, and that is what insertGlobalHighScore reports as HighScoreID.
			if(highScore.Length > 1)
			{
				HSID = highScore[0];
				highScoreFromDB = int.Parse(highScore[1]);

				// Only a strictly higher score replaces the stored one, so an equal score sends
				// nothing. int.Parse throws on non-numeric text from either side.
				if (Int32.Parse(score) > highScoreFromDB)
				{
					
					// These follow-up coroutines start without being waited on. This method
					// finishes before they have written anything.
					StartCoroutine(updateGlobalHighScore(userFBID,userFBName,score,HSID));

				} 
				
			}
			else
			{
				StartCoroutine(insertGlobalHighScore(userFBID,userFBName,score));
			}
			
			if(userScore.Length > 1)
			{
				int userHighScoreFromDB = int.Parse(userScore[0]);
				string userFBImageURLFromDB = userScore[1];
				
				if(Int32.Parse(score) > userHighScoreFromDB)
				{
					StartCoroutine(updateUser(userFBID,userFBName,score,FBImageURL));
				}
	
			}
			else
			{
				 StartCoroutine(insertUser(userFBID,userFBName,score,FBImageURL));
			}
		}
	}
	
	public virtual  IEnumerator insertUser( string userFBID,  string userFBName,  string score,  string FBImageURL)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_InsertUser");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("fbid",userFBID);
		wForm.AddField("fbname",userFBName);
		wForm.AddField("score",score);
		wForm.AddField("datetime",myFacebookID);
		wForm.AddField("appid",TORRELIOGameID);
		wForm.AddField("imageurl",FBImageURL);
		wForm.AddField("gameusername",GameControllerScript.PlayerName);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
	
		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "There is an error";// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
		
	}

	public virtual  IEnumerator updateUser( string userFBID,  string userFBName,  string score,  string FBImageURL)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_UpdateUser");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("fbid",userFBID);
		wForm.AddField("fbname",userFBName);
		wForm.AddField("score",score);
		wForm.AddField("datetime",myFacebookID);
		wForm.AddField("appid",TORRELIOGameID);
		wForm.AddField("imageurl",FBImageURL);
		wForm.AddField("gameusername",GameControllerScript.PlayerName);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
	
		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "There is an error";// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
		
	}
	
	public virtual  IEnumerator updateUserInfo( string userFBID,  string userFBName,  string FBImageURL)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_UpdateUserInfo");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("fbid",userFBID);
		wForm.AddField("fbname",userFBName);
		wForm.AddField("datetime",myFacebookID);
		wForm.AddField("appid",TORRELIOGameID);
		wForm.AddField("imageurl",FBImageURL);
		wForm.AddField("gameusername",GameControllerScript.PlayerName);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
	
		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "There is an error";// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		}
		
	}
	
	public virtual  IEnumerator insertGlobalHighScore( string userFBID,  string userFBName,  string score)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_InsertScore");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("fbid",userFBID);
		wForm.AddField("fbname",userFBName);
		wForm.AddField("score",score);
		wForm.AddField("datetime",myFacebookID);
		wForm.AddField("appid",TORRELIOGameID);
		wForm.AddField("gameusername",GameControllerScript.PlayerName);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);
	
		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "There is an error";// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		
		// Set only on success. On failure the controller flags are left as they were.
		GameControllerScript.IsGlobalHighScore = true;
		GameControllerScript.HighScoreID = HSID;
		}
	
	}
	
	/// <summary>
	/// The HSID parameter hides the field of the same name, so HighScoreID gets the ID passed in by
	/// saveGlobalHighScore.
	/// </summary>
	public virtual  IEnumerator updateGlobalHighScore( string userFBID,  string userFBName,  string score,  string HSID)
	{
		//Server Script. Update which one you want to use/not use
		SetupDBInfo();
		
		WWWForm wForm = new WWWForm();
		string textString = null;
		
		wForm.AddField("action","EN_UpdateScore");
		
		string dbHashPassword = Md5Sum(dbPassword);
		wForm.AddField("hash",dbHashPassword);
		
		wForm.AddField("fbid",userFBID);
		wForm.AddField("fbname",userFBName);
		wForm.AddField("score",score);
		wForm.AddField("datetime",myFacebookID);
		wForm.AddField("appid",TORRELIOGameID);
		wForm.AddField("hsid",HSID);
		wForm.AddField("gameusername",GameControllerScript.PlayerName);
		wForm.AddField("iphoneuniqueid",GameControllerScript.iPhoneUniqueID);

		WWW www = new WWW(PHPHandlerURL,wForm);
		yield return www;
		
		
		returnVal = string.Empty;
		
		if(!string.IsNullOrEmpty(www.error))
		{
		returnVal = "There is an error";// In case there is an error,return the error message.
		}
		else
		{
		returnVal = www.text;
		
		GameControllerScript.IsGlobalHighScore = true;
		GameControllerScript.HighScoreID = HSID;
		}
	}
}
