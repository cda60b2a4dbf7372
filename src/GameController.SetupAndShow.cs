/*
 * Sets up the screen and game services at startup and shows the game's overlays: Game Center
 * sign-in, scaling of every GUI element from a 320x480 layout, hoop setup for the double-bonus and
 * spell-shot rounds, and the message, pause, credit, chat and high-score panels. Most panels go
 * through setupMessageGroup, which positions and fills the six message lines, title and texture,
 * before enableMessageGroupFields and slideMessageGroup bring the group on screen.
 * setupGraphicsResolution records MessagePixelYPosStart and scales MessagePixelYStep, and
 * setupMessageGroup lays lines out from both, so it must run first. Several panels store a
 * one-time flag in PlayerPrefs so its state survives restarts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Signs the local player in to Game Center and waits for the result. It polls every half
    /// second for at most 100 checks, about 50 seconds, then stores the player's identity and
    /// starts matchmaking. It returns at once when Game Center is not available.
    /// </summary>
    public virtual IEnumerator setupGameCenter()
    {
        int checkCtr = 0;
        bool hasGameCenter = default(bool);
        hasGameCenter = GameCenterBinding.isGameCenterAvailable();
        if (hasGameCenter)
        {
            GameCenterBinding.authenticateLocalPlayer();
        }
        else
        {
            yield break;
        }
        messageContactingGameCenter.enabled = true;
        slideObject(messageContactingGameCenter.transform, "forward", false);
        while (!GameCenterBinding.isPlayerAuthenticated() && checkCtr < 100)
        {
            yield return new WaitForSeconds(0.5f);
            // Leaving the main menu while the wait goes on hides the "contacting" message, but
            // polling continues.
            if (CurrentGameMode != GMMainMenu)
            {
                messageContactingGameCenter.enabled = false;
            }
            checkCtr++;
        }
        slideObject(messageContactingGameCenter.transform, "back", false);
        // Read again after the loop, because the loop can end on the 100-check cap without the
        // player being signed in.
        gameCenterIsAvailable = GameCenterBinding.isPlayerAuthenticated();
        if (gameCenterIsAvailable)
        {
            gameCenterPlayerID = GameCenterBinding.playerIdentifier();
            gameCenterPlayerAlias = GameCenterBinding.playerAlias();
            // The Game Center alias replaces the player name and is copied into the options name
            // field so both show the same value.
            PlayerName = gameCenterPlayerAlias;
            OptionsNameEntry.text = PlayerName;
            // Asks for a match of two to four players as soon as the player is signed in.
            GameCenterMultiplayerBinding.findMatchProgrammaticallyWithMinMaxPlayers(2, 4);
            // Chat defaults to unavailable and is raised to "off but allowed" only when voice chat
            // is permitted.
            PlayerChatStatus = ChatStatusCannotChat;
            if (GameCenterMultiplayerBinding.isVOIPAllowed())
            {
                PlayerChatStatus = ChatStatusChatOff;
                canChat = true;
            }
            // The main menu is redrawn only if the player is still on it, so a later screen is not
            // replaced.
            if (CurrentGameMode == GMMainMenu)
            {
                showMainMenu(true, false);
            }
        }
        yield return new WaitForSeconds(0.5f);
        messageContactingGameCenter.enabled = false;
    }

    /// <summary>
    /// Scales every GUITexture inset and GUIText offset by the ratio of the screen to a 320x480
    /// layout. It swaps in double-size fonts on wider screens, sets font colours, and nudges the
    /// score and time labels on some Android resolutions. Positions are multiplied in place, so a
    /// second call would scale them again.
    /// </summary>
    public virtual void setupGraphicsResolution()
    {
        screenWidth = UnityEngine.Screen.width;
        screenHeight = UnityEngine.Screen.height;
        // On a 640x960 screen both ratios come to 2, so a 40-pixel-wide inset at x=10 becomes 80
        // wide at x=20.
        screenWidthMod = screenWidth / 320;
        screenHeightMod = screenHeight / 480;
        // The alley limits are scaled here so the bounds tested in checkForBallMove match the
        // scaled screen.
        minXAlleyPosition *= screenWidthMod;
        maxXAlleyPosition *= screenWidthMod;
        // Pause and help positions are scaled in the same units as the GUI so they line up with
        // the scaled textures.
        gamePausedPos.x = gamePausedPos.x * screenWidthMod;
        gamePausedPos.y = gamePausedPos.y * screenHeightMod;
        helpPos.x = helpPos.x * screenWidthMod;
        helpPos.y = helpPos.y * screenHeightMod;
        GUITexture[] items = (GUITexture[])UnityEngine.Object.FindObjectsOfType(typeof(GUITexture));
        Rect inset;
        Vector2 offset;
        for (int i = 0; i < items.Length; i++)
        {
            // pixelInset is a struct returned by value, so each field is changed on a copy and the
            // copy is written back. Setting a field on the returned value would have no effect.
            float newWidth = (items[i].pixelInset.width * screenWidthMod);
            inset = items[i].pixelInset;
            inset.width = newWidth;
            items[i].pixelInset = inset;
            float newHeight = (items[i].pixelInset.height * screenHeightMod);
            inset = items[i].pixelInset;
            inset.height = newHeight;
            items[i].pixelInset = inset;
            float newX = (items[i].pixelInset.x * screenWidthMod);
            inset = items[i].pixelInset;
            inset.x = newX;
            items[i].pixelInset = inset;
            float newY = (items[i].pixelInset.y * screenHeightMod);
            inset = items[i].pixelInset;
            inset.y = newY;
            items[i].pixelInset = inset;
        }

        GUIText[] items2 = (GUIText[])UnityEngine.Object.FindObjectsOfType(typeof(GUIText));
        for (int i2 = 0; i2 < items2.Length; i2++)
        {
            float newX = (items2[i2].pixelOffset.x * screenWidthMod);
            offset = items2[i2].pixelOffset;
            offset.x = newX;
            items2[i2].pixelOffset = offset;
            float newY = (items2[i2].pixelOffset.y * screenHeightMod);
            offset = items2[i2].pixelOffset;
            offset.y = newY;
            items2[i2].pixelOffset = offset;
            // Screens 400 pixels wide or more get the larger font for each small one, so text
            // keeps its size relative to the scaled layout.
            if (!(screenWidth <= 399))
            {
                if (items2[i2].font.name == "BMT14_2")
                    items2[i2].font = BMT28_2;
                if (items2[i2].font.name == "BMT14_3")
                    items2[i2].font = BMT28_3;
                if (items2[i2].font.name == "BMT18_1")
                    items2[i2].font = BMT36_1;
                if (items2[i2].font.name == "BMT14_1")
                    items2[i2].font = BMT28_1;
                if (items2[i2].font.name == "BMT14_4")
                    items2[i2].font = BMT28_4;
                if (items2[i2].font.name == "BMT16_1")
                    items2[i2].font = BMT32_1;
                if (items2[i2].font.name == "LED24_1")
                    items2[i2].font = LED48_1;
                if (items2[i2].font.name == "BMT12_1")
                    items2[i2].font = BMT24_1;
                if (items2[i2].font.name == "ArialNarrow16_1")
                    items2[i2].font = ArialNarrow32_1;
                if (items2[i2].font.name == "BMT20_1")
                    items2[i2].font = BMT40_1;
                if (items2[i2].font.name == "LED20_1")
                    items2[i2].font = LED40_1;
                if (items2[i2].font.name == "LED16_1")
                    items2[i2].font = LED32_1;
                if (items2[i2].font.name == "TimesSquare20_1")
                    items2[i2].font = TimesSquare40_1;
                if (items2[i2].font.name == "BMT14_5")
                    items2[i2].font = BMT28_5;
                if (items2[i2].font.name == "ArialNarrow12_1")
                    items2[i2].font = ArialNarrow24_1;
                if (items2[i2].font.name == "ArialNarrow12_2")
                    items2[i2].font = ArialNarrow24_2;
                if (items2[i2].font.name == "BMT24_2")
                    items2[i2].font = BMT48_2;
                if (items2[i2].font.name == "BMT12_1")
                    items2[i2].font = BMT24_1;
                if (items2[i2].font.name == "BallType")
                    items2[i2].font = BMT28_3;
            }
            // Each colour rule tests both the small and the large font name, because after the
            // swap above the label may use either.
            if (items2[i2].font.name == "BMT14_1" || items2[i2].font.name == "BMT28_1")
                items2[i2].font.material.color = getRGBColor(255, 255, 0);
            if (items2[i2].font.name == "BMT14_2" || items2[i2].font.name == "BMT28_2")
                items2[i2].font.material.color = getRGBColor(0, 0, 0);
            if (items2[i2].font.name == "BMT20_1" || items2[i2].font.name == "BMT40_1")
                items2[i2].font.material.color = getRGBColor(0, 0, 0);
            if (items2[i2].font.name == "BMT12_1" || items2[i2].font.name == "BMT24_1")
                items2[i2].font.material.color = getRGBColor(0, 0, 0);
            if (items2[i2].font.name == "LED24_1" || items2[i2].font.name == "LED48_1")
                items2[i2].font.material.color = getRGBColor(233, 108, 112);
            if (items2[i2].font.name == "LED16_1" || items2[i2].font.name == "LED32_1")
                items2[i2].font.material.color = getRGBColor(233, 108, 112);
            if (items2[i2].font.name == "BMT14_5" || items2[i2].font.name == "BMT28_5")
                items2[i2].font.material.color = getRGBColor(255, 255, 0);
            if (items2[i2].font.name == "BMT24_2" || items2[i2].font.name == "BMT48_2")
                items2[i2].font.material.color = getRGBColor(255, 255, 0);
            if (items2[i2].font.name == "BMT12_1" || items2[i2].font.name == "BMT24_1")
                items2[i2].font.material.color = getRGBColor(0, 0, 0);
            if (items2[i2].font.name == "BMT16_1" || items2[i2].font.name == "BMT32_1")
                items2[i2].font.material.color = getRGBColor(0, 0, 0);
            if (items2[i2].font.name == "ArialNarrow12_1" || items2[i2].font.name == "ArialNarrow24_1")
                items2[i2].font.material.color = getRGBColor(0, 0, 0);
            if (items2[i2].font.name == "ArialNarrow12_2" || items2[i2].font.name == "ArialNarrow24_2")
                items2[i2].font.material.color = getRGBColor(0, 0, 0);
            if (items2[i2].font.name == "LED20_1" || items2[i2].font.name == "LED40_1")
                items2[i2].font.material.color = getRGBColor(233, 108, 112);
        }

        // 3D text meshes are not moved; only the two font families used by them get their colours
        // set.
        TextMesh[] itemsTextMeshes = (TextMesh[])UnityEngine.Object.FindObjectsOfType(typeof(TextMesh));
        for (int j = 0; j < itemsTextMeshes.Length; j++)
        {
            if (itemsTextMeshes[j].font.name == "BMT14_5" || itemsTextMeshes[j].font.name == "BMT28_5")
                itemsTextMeshes[j].font.material.color = getRGBColor(255, 255, 0);
            if (itemsTextMeshes[j].font.name == "LED16_1" || itemsTextMeshes[j].font.name == "LED32_1")
                itemsTextMeshes[j].font.material.color = getRGBColor(233, 108, 112);
        }

        // Captured after the GUIText offsets have been scaled, so setupMessageGroup starts from
        // the scaled position.
        MessagePixelYPosStart = MessageLine1.pixelOffset.y;
        MessagePixelYStep *= screenHeightMod;
        // These resolution checks are separate ifs, so a screen that matches more than one (one by
        // height, one by width) gets the sum of both shifts.
        if (screenHeight == 854 && isAndroidVersion)
        {
            // Score and time labels move in opposite directions by the same amount, 23 pixels
            // here, closing or opening the gap between them evenly.
            float newX = scoreText.pixelOffset.x + 23;
            offset = scoreText.pixelOffset;
            offset.x = newX;
            scoreText.pixelOffset = offset;
            float newX2 = timeText.pixelOffset.x - 23;
            offset = timeText.pixelOffset;
            offset.x = newX2;
            timeText.pixelOffset = offset;
            float newY = timeText.pixelOffset.y + 3;
            offset = timeText.pixelOffset;
            offset.y = newY;
            timeText.pixelOffset = offset;
            float newY2 = scoreText.pixelOffset.y + 3;
            offset = scoreText.pixelOffset;
            offset.y = newY2;
            scoreText.pixelOffset = offset;
        }

        if (screenHeight == 800 && isAndroidVersion)
        {
            float newX = scoreText.pixelOffset.x + 15;
            offset = scoreText.pixelOffset;
            offset.x = newX;
            scoreText.pixelOffset = offset;
            float newX2 = timeText.pixelOffset.x - 15;
            offset = timeText.pixelOffset;
            offset.x = newX2;
            timeText.pixelOffset = offset;
        }

        if (screenHeight == 960 && isAndroidVersion)
        {
            float newX = scoreText.pixelOffset.x + 26;
            offset = scoreText.pixelOffset;
            offset.x = newX;
            scoreText.pixelOffset = offset;
            float newX2 = timeText.pixelOffset.x - 26;
            offset = timeText.pixelOffset;
            offset.x = newX2;
            timeText.pixelOffset = offset;
            float newY = timeText.pixelOffset.y + 2;
            offset = timeText.pixelOffset;
            offset.y = newY;
            timeText.pixelOffset = offset;
            float newY2 = scoreText.pixelOffset.y + 2;
            offset = scoreText.pixelOffset;
            offset.y = newY2;
            scoreText.pixelOffset = offset;
        }

        // On 768-wide Android screens the ball description moves left as well as the score and
        // time labels.
        if (screenWidth == 768 && isAndroidVersion)
        {
            float newX = scoreText.pixelOffset.x - 36;
            offset = scoreText.pixelOffset;
            offset.x = newX;
            scoreText.pixelOffset = offset;
            float newX2 = timeText.pixelOffset.x + 36;
            offset = timeText.pixelOffset;
            offset.x = newX2;
            timeText.pixelOffset = offset;
            float newX3 = ballImageDesc.pixelOffset.x - 55;
            offset = ballImageDesc.pixelOffset;
            offset.x = newX3;
            ballImageDesc.pixelOffset = offset;
        }

        if (screenWidth == 720 && isAndroidVersion)
        {
            float newX = scoreText.pixelOffset.x - 30;
            offset = scoreText.pixelOffset;
            offset.x = newX;
            scoreText.pixelOffset = offset;
            float newX2 = timeText.pixelOffset.x + 30;
            offset = timeText.pixelOffset;
            offset.x = newX2;
            timeText.pixelOffset = offset;
            float newX3 = ballImageDesc.pixelOffset.x - 35;
            offset = ballImageDesc.pixelOffset;
            offset.x = newX3;
            ballImageDesc.pixelOffset = offset;
        }
    }

    /// <summary>
    /// Runs the double-bonus intro over about 0.7 seconds. It darkens hoops 1 to 5 and waits 0.2
    /// seconds, then lights them one at a time, 0.1 seconds apart, with a sound for each. Index 0
    /// of hoopScriptArray is not used.
    /// </summary>
    public virtual IEnumerator setupHoopsForDoubleBonus()
    {
        int hoopNo = default(int);
        // The dark background is set to the opposite of showDarkBackground during the sequence and
        // put back to showDarkBackground at the end.
        machineDarkenBackground.renderer.enabled = !showDarkBackground;
        for (hoopNo = 1; hoopNo < 6; hoopNo++)
        {
            hoopScriptArray[hoopNo].darkenHoop();
            hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = hoopScriptArray[hoopNo].darkNumberColor;
        }

        yield return new WaitForSeconds(0.2f);
        playAudioClip(crowdCheerAudio, Vector3.zero, SoundFXVolume, false);
        for (hoopNo = 1; hoopNo < 6; hoopNo++)
        {
            hoopScriptArray[hoopNo].inBonus(true);
            hoopScriptArray[hoopNo].lightenHoop();
            // The siren image runs as its own coroutine on the hoop, so this loop does not wait
            // for it.
            hoopScriptArray[hoopNo].StartCoroutine_Auto(hoopScriptArray[hoopNo].setSirenImage("lit"));
            hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = hoopScriptArray[hoopNo].normalNoColor;
            playAudioClip(doubleBonusBasketMadeSound, Vector3.zero, SoundFXVolume, false);
            yield return new WaitForSeconds(0.1f);
        }

        machineDarkenBackground.renderer.enabled = showDarkBackground;
    }

    /// <summary>
    /// Places the three letters of the current spell-shot word on three different hoops chosen at
    /// random among hoops 1 to 5. Hoops without a letter are moved out of sight, and only the hoop
    /// with the first letter is lit. Call setupSpellShotWord first so spellShotLetterArray holds
    /// the word.
    /// </summary>
    public virtual void setupHoopsForSpellShot()
    {
        HoopScript currentHoop = null;
        string[] spellLetter = new string[6];
        int slotNo = default(int);
        // Counts which letter (1st, 2nd or 3rd) goes next; it rises only when an empty slot is
        // found, so a slot that was already taken is skipped and another is drawn.
        float hoopsAssigned = 1;
        for (int y2 = 0; y2 < 6; y2++)
        {
            spellLetter[y2] = string.Empty;
        }

        for (int hoopNo = 1; hoopNo < 6; hoopNo++)
        {
            hoopScriptArray[hoopNo].darkenHoop();
            hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = hoopScriptArray[hoopNo].darkNumberColor;
        }

        // Random.Range with integers leaves out the upper bound, so slots are 1 to 5 and slot 0
        // stays empty. The loop stops when the third letter is placed; 10000 tries is only an
        // upper bound.
        for (int x = 0; x < 10000; x++)
        {
            slotNo = UnityEngine.Random.Range(1, 6);
            if (spellLetter[slotNo] == string.Empty || spellLetter[slotNo] == null)
            {
                // Example: draws 3, 3, 1, 5 put the first letter in slot 3, skip the repeat, then
                // put the second in slot 1 and the third in slot 5, which ends the loop.
                if (hoopsAssigned == 1)
                    spellLetter[slotNo] = spellShotLetterArray[0];
                if (hoopsAssigned == 2)
                    spellLetter[slotNo] = spellShotLetterArray[1];
                if (hoopsAssigned == 3)
                {
                    spellLetter[slotNo] = spellShotLetterArray[2];
                    break;
                }

                hoopsAssigned += 1;
            }
        }

        // slotNo restarts at 1 so it walks slots 1 to 5 in step with hoop indexes 1 to 5.
        slotNo = 1;
        for (int hoopNo = 1; hoopNo < 6; hoopNo++)
        {
            string letter = spellLetter[slotNo];
            hoopScriptArray[hoopNo].setupForSpellShot(letter);
            // Hoops with no letter leave play for this round.
            if (letter == string.Empty)
                hoopScriptArray[hoopNo].moveBasketOutOfSight(true, false, 0.08f);
            // Only the hoop holding the first letter of the word starts lit, so the player knows
            // which hoop to shoot first.
            if (hoopScriptArray[hoopNo].currentSpellShotLetter == spellShotLetterArray[0])
            {
                hoopScriptArray[hoopNo].lightenHoop();
                hoopScriptArray[hoopNo].pointsMarker.renderer.material.color = hoopScriptArray[hoopNo].normalNoColor;
            }

            slotNo++;
        }
    }

    /// <summary>
    /// On the free Android build, when timesLeft has reached zero or below, the three game-mode
    /// buttons switch to their "off" textures. Nothing changes while uses remain.
    /// </summary>
    public virtual void setupMainMenuButtonsForFreeAndroidVersion()
    {
        bool showPopupMessage = false;
        bool checkCollider = false;
        if (!(timesLeft > 0))
        {
            GameSelectionButtonInTheBonus.texture = GameSelectionITBOff;
            GameSelectionButtonOldSchool.texture = GameSelectionOSOff;
            GameSelectionButtonThreePointShootout.texture = GameSelection3PtOff;
        }
    }

    /// <summary>
    /// Fills the message panel and centres the text vertically by how many of the six lines are in
    /// use. A line counts as used unless it equals string.Empty, so a null line counts too. With no
    /// lines in use, no case matches and the block starts at MessagePixelYPosStart.
    /// </summary>
    public virtual void setupMessageGroup(string line1, string line2, string line3, string line4, string line5, string line6, string title, string theAction, Texture theTexture)
    {
        int numOfStrings = default(int);
        float pixelYPosStart = default(float);
        if (line1 != string.Empty)
            numOfStrings++;
        if (line2 != string.Empty)
            numOfStrings++;
        if (line3 != string.Empty)
            numOfStrings++;
        if (line4 != string.Empty)
            numOfStrings++;
        if (line5 != string.Empty)
            numOfStrings++;
        if (line6 != string.Empty)
            numOfStrings++;
        pixelYPosStart = MessagePixelYPosStart;
        switch (numOfStrings)
        {
            case 1:
                // Fewer lines start lower so the block stays near the middle. For example, with
                // three lines, a start of 200 and a step of 20, the lines sit at 175, 155 and 135.
                pixelYPosStart = (MessagePixelYPosStart - 60);
                break;
            case 2:
                pixelYPosStart = (MessagePixelYPosStart - 50);
                break;
            case 3:
                pixelYPosStart = (MessagePixelYPosStart - 25);
                break;
            case 4:
                pixelYPosStart = (MessagePixelYPosStart - 15);
                break;
            case 5:
                pixelYPosStart = (MessagePixelYPosStart - 5);
                break;
            case 6:
                pixelYPosStart = (MessagePixelYPosStart + 0);
                break;
        }
        float pixelYPosition = pixelYPosStart;
        Vector2 offset = MessageLine1.pixelOffset;
        offset.y = pixelYPosition;
        MessageLine1.pixelOffset = offset;
        // All six lines are placed even when empty, each one MessagePixelYStep below the one
        // before, so the spacing stays fixed.
        pixelYPosition = (pixelYPosStart - MessagePixelYStep);
        offset = MessageLine2.pixelOffset;
        offset.y = pixelYPosition;
        MessageLine2.pixelOffset = offset;
        pixelYPosition = (pixelYPosStart - (MessagePixelYStep * 2));
        offset = MessageLine3.pixelOffset;
        offset.y = pixelYPosition;
        MessageLine3.pixelOffset = offset;
        pixelYPosition = (pixelYPosStart - (MessagePixelYStep * 3));
        offset = MessageLine4.pixelOffset;
        offset.y = pixelYPosition;
        MessageLine4.pixelOffset = offset;
        pixelYPosition = (pixelYPosStart - (MessagePixelYStep * 4));
        offset = MessageLine5.pixelOffset;
        offset.y = pixelYPosition;
        MessageLine5.pixelOffset = offset;
        pixelYPosition = (pixelYPosStart - (MessagePixelYStep * 5));
        offset = MessageLine6.pixelOffset;
        offset.y = pixelYPosition;
        MessageLine6.pixelOffset = offset;
        MessageLine1.text = line1;
        MessageLine2.text = line2;
        MessageLine3.text = line3;
        MessageLine4.text = line4;
        MessageLine5.text = line5;
        MessageLine6.text = line6;
        MessageTitle.text = title;
        // The action string is stored for the panel's button handling; an empty action gives a
        // panel with no action.
        MessageAction = theAction;
        // Without a texture, blankTexture is shown so an image from an earlier message does not
        // stay on screen.
        if (theTexture)
            MessageTexture.texture = theTexture;
        else
            MessageTexture.texture = blankTexture;
    }

    /// <summary>
    /// Picks one of five three-letter words at random and sets the matching shot-made sound. The
    /// word is never the same as the one picked last time. The retry loop depends on
    /// holdLastSpellShotWordNo, which is written at the end.
    /// </summary>
    public virtual void setupSpellShotWord()
    {
        spellShotLetterArray = new string[3];
        int wordNo = default(int);
        // Random.Range(1, 6) returns 1 to 5, matching the five cases below.
        wordNo = UnityEngine.Random.Range(1, 6);
        while (holdLastSpellShotWordNo == wordNo)
        {
            wordNo = UnityEngine.Random.Range(1, 6);
        }

        switch (wordNo)
        {
            case 1:
                spellShotLetterArray[0] = "C";
                spellShotLetterArray[1] = "O";
                spellShotLetterArray[2] = "W";
                spellShotShotMade = spellShotCow;
                break;
            case 2:
                spellShotLetterArray[0] = "P";
                spellShotLetterArray[1] = "I";
                spellShotLetterArray[2] = "G";
                spellShotShotMade = spellShotPig;
                break;
            case 3:
                spellShotLetterArray[0] = "C";
                spellShotLetterArray[1] = "A";
                spellShotLetterArray[2] = "T";
                spellShotShotMade = spellShotCat;
                break;
            case 4:
                spellShotLetterArray[0] = "D";
                spellShotLetterArray[1] = "O";
                spellShotLetterArray[2] = "G";
                spellShotShotMade = spellShotDog;
                break;
            case 5:
                spellShotLetterArray[0] = "B";
                spellShotLetterArray[1] = "A";
                spellShotLetterArray[2] = "T";
                spellShotShotMade = spellShotBat;
                break;
        }
        holdLastSpellShotWordNo = wordNo;
    }

    /// <summary>
    /// Records the current time as programInstallDate, waits two seconds, closes news or credits if
    /// they are open, and shows the score-submit panel, which has only an image. It also stores
    /// ScoreSubmitAutoMessageShown as 1 in PlayerPrefs.
    /// </summary>
    public virtual IEnumerator showAutoScoreSubmitMessage()
    {
        showingAutoMessage = true;
        // Saved as a local-format date string, so any code reading it back must parse that same
        // format.
        programInstallDate = DateTime.Now.ToString();
        PlayerPrefs.SetString("programInstallDate", programInstallDate);
        yield return new WaitForSeconds(2);
        if (showingNews)
            StartCoroutine_Auto(closeNews());
        if (showingCredits)
            StartCoroutine_Auto(closeCredits());
        enableMessageGroupFields(true, false, false);
        // All text lines are empty, so the panel shows only AutoScoreSubmitTexture.
        setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, AutoScoreSubmitTexture);
        ScoreSubmitAutoMessageShown = 1;
        PlayerPrefs.SetFloat("ScoreSubmitAutoMessageShown", ScoreSubmitAutoMessageShown);
        StartCoroutine_Auto(slideMessageGroup("forward", false));
        MenuButtonPressed = false;
    }

    /// <summary>
    /// Shows the voice-chat help text in the message panel, switches the game mode to GMChatMessage
    /// and stores ChatMessageShown as 1 in PlayerPrefs.
    /// </summary>
    public virtual void showChatMessage()
    {
        isShowingChatMessage = true;
        setupMessageGroup("Voice chat is enabled just", "press the chat button in the", "upper left corner. iPods", "require headphones with a ", "built in microphone.", string.Empty, "Voice Chat", string.Empty, null);
        enableMessageGroupFields(true, false, false);
        StartCoroutine_Auto(slideMessageGroup("forward", false));
        isShowingChatMessage = false;
        ChatMessageShown = 1;
        CurrentGameMode = GMChatMessage;
        PlayerPrefs.SetFloat("ChatMessageShown", ChatMessageShown);
    }

    /// <summary>
    /// Fades in the chat hint and keeps it for three seconds. It then fades it out, allows 1.2
    /// seconds for the fade, and hides it. It does nothing if the hint is already showing or has
    /// been shown before.
    /// </summary>
    public virtual IEnumerator showChatMessageHold()
    {
        if (isShowingChatMessage || ChatMessageShown != 0)
            yield break;
        isShowingChatMessage = true;
        // Alpha starts at zero so fadeBackground brings the hint in from invisible, not from its
        // last alpha.
        Color chatColor = ChatMessage.color;
        chatColor.a = 0;
        ChatMessage.color = chatColor;
        ChatMessage.enabled = true;
        fadeBackground(ChatMessage, false);
        yield return new WaitForSeconds(3);
        fadeBackground(ChatMessage, true);
        yield return new WaitForSeconds(1.2f);
        ChatMessage.enabled = false;
        isShowingChatMessage = false;
        // The flag is set and saved only after the fade ends, so a run stopped part-way leaves the
        // hint unshown for next time.
        ChatMessageShown = 1;
        PlayerPrefs.SetFloat("ChatMessageShown", ChatMessageShown);
    }

    /// <summary>
    /// Closes the news panel if it is open, then slides in the credits text. showingCredits lets
    /// other panels close credits before they open.
    /// </summary>
    public virtual void showCredits()
    {
        if (showingNews)
            StartCoroutine_Auto(closeNews());
        showingCredits = true;
        setupMessageGroup("Arcade Alley Hoops", "A game developed", "and published by", "Tall Pine Games", string.Empty, string.Empty, "Credits", string.Empty, null);
        enableMessageGroupFields(true, false, false);
        StartCoroutine_Auto(slideMessageGroup("forward", false));
        MenuButtonPressed = false;
    }

    public virtual void showContactingGameCenterMessage()
    {
    }

    /// <summary>
    /// Shows the buy panel, with only an image and BuyAction. MenuButtonPressed stays true for the
    /// one-second slide so other menu presses are held off; after that isShowingFreeMessage is set.
    /// </summary>
    public virtual IEnumerator showFreeVersionMessage()
    {
        if (showingCredits)
            StartCoroutine_Auto(closeCredits());
        MenuButtonPressed = true;
        enableMessageGroupFields(true, false, false);
        setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, BuyAction, BuyGraphic);
        StartCoroutine_Auto(slideMessageGroup("forward", false));
        yield return new WaitForSeconds(1);
        isShowingFreeMessage = true;
        MenuButtonPressed = false;
    }

    /// <summary>
    /// Dims the screen to 35% alpha and slides in the pause buttons. If holdGameMode is true, the
    /// mode in force is saved so it can be restored later. A second pause does not overwrite the
    /// saved mode with GMGamePaused, because of the check below.
    /// </summary>
    public virtual void showGamePaused(bool holdGameMode)
    {
        enableFields(GamePausedGroup, true);
        DarkBackground.enabled = true;
        setBackgroundAlpha(DarkBackground, 0.35f);
        StartCoroutine_Auto(slideGamePausedButtons("forward"));
        if (holdGameMode && CurrentGameMode != GMGamePaused)
            holdGameModeForPause = CurrentGameMode;
        CurrentGameMode = GMGamePaused;
        MenuButtonPressed = false;
    }

    /// <summary>
    /// Pulses objectToShow in the group and, going back, shrinks it away (ShowGroupGenerator).
    /// </summary>
    public virtual IEnumerator showGroup(Transform objectGroup, GUITexture objectToShow, string dir, bool playSoundUponCompletion)
    {
        return new ShowGroupGenerator(objectGroup, objectToShow, dir).GetEnumerator();
    }

    /// <summary>
    /// Shows the holiday panel at most once, and only after at least one game in any mode. In the
    /// year the code checks for, it also gives one of each of two holiday prizes. The flag is saved
    /// before the year check, so in any other year the panel is spent without showing.
    /// </summary>
    public virtual void showHappyHolidaysMessage()
    {
        if (HappyHolidaysMessageShown == 0 && TotalGamesPlayedITB + TotalGamesPlayedOS + TotalGamesPlayed3Pt > 0)
        {
            HappyHolidaysMessageShown = 1;
            PlayerPrefs.SetFloat("HappyHolidaysMessageShown", HappyHolidaysMessageShown);
            if (DateTime.Now.Year == 2012)
            {
                showingHappyHolidaysMessage = true;
                if (showingNews)
                    StartCoroutine_Auto(closeNews());
                if (showingCredits)
                    StartCoroutine_Auto(closeCredits());
                enableMessageGroupFields(true, false, false);
                setupMessageGroup(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, HappyHolidaysTexture);
                StartCoroutine_Auto(slideMessageGroup("forward", false));
                MenuButtonPressed = false;
                // A prize entry is a "~"-separated string: quantity, custom prize type, extra info
                // and the prize in use. The prize in use is taken from the current entry in
                // Prizes, so the player's choice is kept.
                var prizeArray = PrizeControlScript.getPrizeInfo(prizeMachineMerryChristmas);
                var prizeValues = Prizes[prizeMachineMerryChristmas].Split(new[] { '~' });
                var quantity = 1;
                var prizeString = quantity.ToString() + "~" + prizeArray[prizeCustomPrizeType] + "~" + prizeArray[prizeAdditionalInfo] + "~" + prizeValues[currentPrizeInUse];
                // Written both to PlayerPrefs, under "Prize" plus the prize index, and to the
                // in-memory Prizes array, so both stay the same without a reload.
                PlayerPrefs.SetString("Prize" + prizeMachineMerryChristmas, prizeString);
                Prizes[prizeMachineMerryChristmas] = prizeString;
                prizeArray = PrizeControlScript.getPrizeInfo(prizeSnowBall);
                prizeValues = Prizes[prizeSnowBall].Split(new[] { '~' });
                quantity = 1;
                prizeString = quantity.ToString() + "~" + prizeArray[prizeCustomPrizeType] + "~" + prizeArray[prizeAdditionalInfo] + "~" + prizeValues[currentPrizeInUse];
                PlayerPrefs.SetString("Prize" + prizeSnowBall, prizeString);
                Prizes[prizeSnowBall] = prizeString;
            }
        }
    }

    /// <summary>
    /// Opens the high-score screen for scoreType. It fades in the dark background from full alpha,
    /// switches to GMHighScores, turns on the Android high-score display and loads its scores.
    /// restoreBackgroundAlpha then resets the background's stored alpha for later use.
    /// </summary>
    public virtual void showHighScores(string scoreType)
    {
        setBackgroundAlpha(DarkBackground, 1);
        DarkBackground.enabled = true;
        fadeBackground(DarkBackground, false);
        CurrentGameMode = GMHighScores;
        MenuButtonPressed = false;
        HighScoresDisplayAndroid.gameObject.active = true;
        HighScoresMenuScript.InitHighScores(scoreType);
        restoreBackgroundAlpha(DarkBackground);
    }
}
