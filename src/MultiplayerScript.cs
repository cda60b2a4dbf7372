using System;
using UnityEngine;

[System.Serializable]
public class MultiplayerScript : MonoBehaviour
{
	public Transform GameCenterMultiPlayerGroup;
	public TextMesh GameCenterMultiPlayerName;
	public string GameCenterMultiPlayerNameString;
	public TextMesh GameCenterMultiPlayerScore;
	public TextMesh GameCenterMultiPlayerTime;
	public string GameCenterMultiPlayerID;
	public bool GameCenterMultiPlayerGameOver;
	public Renderer GameCenterMultiPlayerBackboard;
	public Renderer GameCenterMultiPlayerBackboardLit;
	public Renderer GameCenterMultiPlayerChat;
	public int GameCenterMultiPlayerChatStatus;
	public int GameCenterMultiPlayerStatus;

	public string theVoiceChannel = "1";
	public bool canChat;
	public int chatStatus;
	//PChat - 1 = can't chat, 2 = can chat - chat off, 3 = can chat and the chat is on
	//vTextChat - 1 = can't chat, 2 = can chat - chat off, 3 = can chat and the chat is on
	private int PlayerChatStatus;
	private int ChatStatusCannotChat = 1;
	private int ChatStatusChatOff = 2;
	private int ChatStatusChatOn = 3;

	public GameController GC;
	//the reset function for this player's multiplayer related things (called from reset function)
	public virtual void multiPlayerGameReset()
	{
		// Needs a SlideIt on this same object, which also supplies the start position the board
		// goes back to.
		SlideIt slidescript = (SlideIt)gameObject.GetComponent("SlideIt");
		GameCenterMultiPlayerGroup.position = slidescript.startPosition;
		GameCenterMultiPlayerName.text = "Player1";
		GameCenterMultiPlayerNameString = string.Empty;
		GameCenterMultiPlayerScore.text = "000";
		GameCenterMultiPlayerTime.text = "000";
		GameCenterMultiPlayerChat.enabled = false;
		// A reset player can chat but has chat off, and the chat icon is hidden to match.
		GameCenterMultiPlayerChatStatus = ChatStatusChatOff;
	}

	//turing on and off player objects for multiplayer games
	public virtual void enableMultiPlayerFields(bool enableField)
	{
		GameCenterMultiPlayerName.renderer.enabled = enableField;
		GameCenterMultiPlayerScore.renderer.enabled = enableField;
		GameCenterMultiPlayerTime.renderer.enabled = enableField;
		GameCenterMultiPlayerBackboard.enabled = enableField;
		// The lit backboard and chat icon stay hidden whatever enableField is, so they are shown
		// only elsewhere.
		GameCenterMultiPlayerBackboardLit.enabled = false;
		GameCenterMultiPlayerChat.enabled = false;
	}

	//general functions to send the backboards around
	public virtual void slideObject(string dir, bool playSoundUponCompletion)
	{
		SlideIt slidescript = (SlideIt)gameObject.GetComponent("SlideIt");
		// Only "back" and "forward" are handled; any other value starts no slide.
		if(dir == "back")
			slidescript.StartCoroutine_Auto(slidescript.slideBack(GC.clickAudio, GC.SoundFXVolume, playSoundUponCompletion));
		if(dir == "forward")
			slidescript.StartCoroutine_Auto(slidescript.slideForward(GC.clickAudio, GC.SoundFXVolume, playSoundUponCompletion));
	}
}
