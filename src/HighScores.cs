/*
 * Keeps a ten-slot high-score table per game mode in PlayerPrefs, with slot n stored under "HS" +
 * mode + "_" + Name/Score/Date + n, scores held as strings and slot 1 the highest. The
 * SaveLocalScore overloads insert a score by pushing lower entries down a slot. The retrieval and
 * check methods read the same keys and treat a missing slot as score 0 or as placeholder text.
 * Global scores are handed off to coroutines on PHPScript, so those calls return before any server
 * work finishes.
 */
using UnityEngine;
using System;

[Serializable]
public class HighScores : MonoBehaviour {
	
	
	/// <summary>
	/// Starts the coroutine and returns at once, so any result arrives through PHPScript rather
	/// than through this method.
	/// </summary>
	public  virtual void RetrieveGlobalHighScoresAllTime ( string gameMode ,   string retArg ,   float noOfFields  )   {
		PHPScript.StartCoroutine( PHPScript.retrieveGlobalHighScoresAllTime( retArg, noOfFields ) );	
	}
	
	public  virtual void RetrieveGlobalHighScoresLast24Hours ( string gameMode ,   string retArg ,   float noOfFields  )   {
		PHPScript.StartCoroutine( PHPScript.retrieveGlobalHighScoresLast24Hours( retArg, noOfFields ) );	
	}
	
	public  virtual void RetrieveGlobalHighScoresLastWeek ( string gameMode ,   string retArg ,   float noOfFields  )   {
		PHPScript.StartCoroutine( PHPScript.retrieveGlobalHighScoresLastWeek( retArg, noOfFields ) );	
	}
	
	public  virtual void SaveGlobalHighScore ( string userFBID ,   string userFBName ,   string score ,   string FBImageURL  )   {
		PHPScript.StartCoroutine( PHPScript.saveGlobalHighScore( userFBID, userFBName,score, FBImageURL) );
	}
	
	
	/// <summary>
	/// Output is name;score;date; for each of the ten slots, so it always holds 30 fields, each
	/// followed by ';'. Whether a slot is filled depends only on its Score key.
	/// </summary>
	public  virtual string RetrieveLocalHighScoresAndroid ( string gameMode ,   string retArg ,   float noOfFields  )   {
		returnVal = string.Empty;
		for( int i = 0; (i < 10); i++ )
		{
			if( PlayerPrefs.HasKey( "HS" + gameMode + "_" + "Score" + (i + 1) )  )
			{
				
				returnVal += PlayerPrefs.GetString( "HS" + gameMode + "_" + "Name" + (i + 1) );
				returnVal += ";";
				
				returnVal += PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1) );
				returnVal += ";";
				
				returnVal += PlayerPrefs.GetString( "HS" + gameMode + "_" + "Date" + (i + 1) );
				returnVal += ";";
				
				
			}
			else
			{	
				returnVal += "Empty";
				returnVal += ";";
				
				returnVal += "0";
				returnVal += ";";
				
				returnVal += "12/11/2012";
				returnVal += ";";
				
			}
		}
		return returnVal;
	}
	
	
	/// <summary>
	/// Each column string gets one "\r\n"-terminated line per slot, so the result has ten lines
	/// before each ';'.
	/// </summary>
	public  virtual string RetrieveLocalHighScores ( string gameMode ,   string retArg ,   float noOfFields  )   {
		returnVal = string.Empty;
		textNames = string.Empty;
		textScores = string.Empty;
		textDates = string.Empty;
		for( int i = 0; (i < 10); i++ )
		{
			if( PlayerPrefs.HasKey( "HS" + gameMode + "_" + "Score" + (i + 1) )  )
			{
				
				textNames += PlayerPrefs.GetString( "HS" + gameMode + "_" + "Name" + (i + 1) ) + "\r\n";
				textScores += PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1) ) + "\r\n";
				textDates += PlayerPrefs.GetString( "HS" + gameMode + "_" + "Date" + (i + 1) ) + "\r\n";
				
			}
			else
			{
				textNames += "Empty" + "\r\n";
				textScores += "000" + "\r\n";
				textDates += "12/11/2012" + "\r\n";
				
			}
		}
		
		returnVal = textNames + ";" + textScores + ";";
		return returnVal;
	}
	
	/// <summary>
	/// Returns 0 when no slot exists or no stored score passes GameControllerScript.isNumeric.
	/// Checking isNumeric first keeps int.Parse from throwing on bad text.
	/// </summary>
	public  virtual int RetrieveHighestLocalHighScore ( string gameMode ,   string retArg ,   float noOfFields  )   {
		int HighestHighScore = 0;
		string storedScore = ( null );
		for( int i = 0; (i < 10); i++ )
		{
			if( PlayerPrefs.HasKey( "HS" + gameMode + "_" + "Score" + (i + 1) )  )
			{
				
				storedScore = PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1) );
				
				if( GameControllerScript.isNumeric( storedScore )  )
				{
					if( HighestHighScore < int.Parse( storedScore ) )
					{
						HighestHighScore = int.Parse( storedScore );
					}
				}
				
			}
		}
		return HighestHighScore;
	}
	
	/// <summary>
	/// Takes a float, so a whole-number mode such as 1 builds the same "HS1_" prefix as the string
	/// "1".
	/// </summary>
	public  virtual void ClearLocalScores ( float gameMode  )   {
		for( int i = 0; (i < 10); i++ )
		{
			PlayerPrefs.DeleteKey( "HS" + gameMode + "_" + "Score" + (i + 1));
			PlayerPrefs.DeleteKey( "HS" + gameMode + "_" + "Name" + (i + 1));
			PlayerPrefs.DeleteKey( "HS" + gameMode + "_" + "Date" + (i + 1));
		}
	}
	
	public  virtual void checkForLocalHighScore ( string gameMode ,   float TotalScore  )   {
		// The float score is truncated by the cast, so 99.9 is tested as 99.
		isALocalHighScore = false;
		if( IsLocalHighScore( ((int)(TotalScore)), gameMode) )
		{
			isALocalHighScore = true;
		}
	}
	
	/// <summary>
	/// A missing slot reads as "0", so while fewer than ten slots exist, any positive score
	/// qualifies. With all ten filled and a lowest score of 40, a score of 40 gives false because
	/// the comparison is strict.
	/// </summary>
	public  virtual bool IsLocalHighScore ( int theScore ,   string gameMode  )   {
		int i = 9;
		for( ; (i >= 0); i-- )
		{
			if( theScore > int.Parse( PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1), "0")  ) )
			{
				return true;
			}
		}
		return false;
	}
	public  virtual string GetLowestLocalHighScore ( string gameMode  )   {
		// 999999 is a start value that any stored score below it replaces. An empty slot counts as
		// 0, so a partly filled table reports "0".
		float lowestHighScore = ( 999999 );
		for( int i = 9; (i >= 0); i-- )
		{
			if( lowestHighScore > int.Parse( PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1), "0" )  ) )
			{
				lowestHighScore = int.Parse( PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1), "0" ) );
			}
		}
		if( lowestHighScore == 999999 )
		{
			lowestHighScore = 0;
		}
		return lowestHighScore.ToString();
	}
	
	public  virtual void SaveLocalScore ( string playerNameEntered ,   int theScore ,   string gameMode ,   string dateString  ){
		
		// Needs dateString to be at least ten characters long, or Substring throws even when the
		// name is empty.
		string dateStringSaved = dateString.Substring(0,10);
		if( playerNameEntered == string.Empty )
		{
			return;
		}
		// The loop walks from slot 10 upward. It writes the score into each slot it beats, then
		// overwrites that slot with the entry above when the score beats that one too. Example:
		// slots 100, 80, 50 and a score of 90 end as 100, 90, 80, 50, and the old slot 10 drops
		// off.
		for( int i = 9; (i >= 0); i-- )
		{
			if( theScore > int.Parse( PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1), "0" )  ) )
			{
				PlayerPrefs.SetString( "HS" + gameMode + "_" + "Name" + (i + 1), playerNameEntered );
				PlayerPrefs.SetString( "HS" + gameMode + "_" + "Score" + (i + 1), theScore.ToString() );
				PlayerPrefs.SetString( "HS" + gameMode + "_" + "Date" + (i + 1), dateStringSaved );
				if( i > 0 )
				{
					// Slot i has not been touched yet, because the loop is descending, so this
					// still compares against the old entry above.
					if( theScore > int.Parse( PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + i, "0" ) ) )
					{
						PlayerPrefs.SetString( "HS" + gameMode + "_" + "Name" + (i + 1), PlayerPrefs.GetString( "HS" + gameMode + "_" + "Name" + i, "Empty" ) );
						PlayerPrefs.SetString( "HS" + gameMode + "_" + "Score" + (i + 1), PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + i, "0" ) );
						// Missing upper slots are copied down as "Empty", "0" and the placeholder
						// date, so empty lower slots become real keys.
						PlayerPrefs.SetString( "HS" + gameMode + "_" + "Date" + (i + 1), PlayerPrefs.GetString( "HS" + gameMode + "_" + "Date" + i, "12/11/2012" ) );
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Same shifting insert as the string-mode overload, but without dates and without the
	/// empty-name check.
	/// </summary>
	public  virtual void SaveLocalScore ( string playerName ,   int theScore ,   float gameMode  )   {
		for( int i = 9; (i >= 0); i-- )
		{
			if( theScore > int.Parse( PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + (i + 1), "0" )  ) )
			{
				PlayerPrefs.SetString( "HS" + gameMode + "_" + "Name" + (i + 1), playerName );
				PlayerPrefs.SetString( "HS" + gameMode + "_" + "Score" + (i + 1), theScore.ToString() );
				if( i > 0 )
				{
					if( theScore > int.Parse( PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + i, "0" ) ) )
					{
						PlayerPrefs.SetString( "HS" + gameMode + "_" + "Name" + (i + 1), PlayerPrefs.GetString( "HS" + gameMode + "_" + "Name" + i, "Empty" ) );
						PlayerPrefs.SetString( "HS" + gameMode + "_" + "Score" + (i + 1), PlayerPrefs.GetString( "HS" + gameMode + "_" + "Score" + i, "0" ) );
					}
				}
			}
		}
	}	
	
	
	/// <summary>
	/// Must be assigned before any global method is called, since each one dereferences it.
	/// </summary>
	public PHPHandler PHPScript;
	
	/// <summary>
	/// Scratch buffers that each retrieval call resets, so no state carries over between calls.
	/// </summary>
	private string returnVal;
	
	public bool isALocalHighScore;
	
	public GameController GameControllerScript;
	
	private string textNames;
	
	private string textScores;
	
	private string textDates;
	public virtual void Main (){}
}
