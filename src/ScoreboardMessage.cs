/*
 * Shows text on a scoreboard either by scrolling it leftward letter by letter or by placing it
 * statically, where it can grow from a small to a normal font. scrollMessage and showStaticMessage
 * set up the shared state: the current message, the pixel offsets and the flags. Update then moves
 * a scrolling message on each frame by changing the GUIText's pixel offset and trimming its
 * visible text. messageNumber ties each small-to-large coroutine to the message that started it.
 * pauseCurrentMessage copies the display state into the hold fields and resumeCurrentMessage
 * copies it back, so another message can be shown in between.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScoreboardMessage : MonoBehaviour
{   //- display a message on a moving scoreboard

    public GUIText messageGUIText;
    public GUIText debugGUIText;
    /// <summary>
    /// Pixels moved left each frame while scrolling; scrollMessage overwrites it with its own speed
    /// argument.
    /// </summary>
    public float scrollSpeed = 10;
    /// <summary>
    /// Set true when a non-looping scroll runs out of letters or a centered scroll reaches its
    /// center; scrollMessage resets it to false.
    /// </summary>
    public bool messageCompleted;

    string currentMessage;
    /// <summary>
    /// The slice of currentMessage now shown in the GUIText.
    /// </summary>
    string tempCurrentMessage;
    float startingPixelOffset = 196;
    float lettersToShow;
    float noOfLetters;
    float noOfPixels;
    bool scrollMessageText;
    float currentStringLength;
    /// <summary>
    /// Index in currentMessage of the first visible letter; it grows by one as each letter scrolls
    /// off the left edge.
    /// </summary>
    float currentStartLetter;
    bool loopCurrentMessage;
    bool stopMessageInCenter;
    /// <summary>
    /// Target x offset for a scroll that stops in the center, taken from
    /// findCenteredTextPixelOffset.
    /// </summary>
    float endingPixelOffset;
    /// <summary>
    /// Widths used both when dropping a letter at the left edge and when centering: 8 pixels for a
    /// space, 10 for any other character.
    /// </summary>
    float spacePixels = 8;
    float letterPixels = 10;

// --------------------------------------------------------
// for storing cuurent state
// --------------------------------------------------------
    public string holdMessageType;
    public string holdCurrentMessage;
    public Color holdFontColor;
    public bool holdLoopCurrentMessage;
    public bool holdStopMessageInCenter;
    public float holdEndingPixelOffset;
    public float holdStartingPixelOffset;
    public float holdScrollSpeed;
    public bool holdSmallToLarge;
    public float holdSmallToLargeTime;
    public float holdCurrentStringLength;
    public string holdTempCurrentMessage;
    public float holdPixelOffsetX;
    public string holdMessageGUIText;
    public bool holdMessageCompleted;
    public bool holdScrollMessageText;
    public float holdCurrentStartLetter;
    public float holdLettersToShow;
    public float holdNoOfLetters;

    public float maxLettersOnMessage = 17;//indicates the max number of letters the scoreboard can display

    public Font fontSmall;
    public Font fontMedium;
    public Font fontNormal;

    string messageType;
    // Counts the messages shown, so a small-to-large effect stops once a newer message replaces it.
    int messageNumber;
    bool IsForiPad;
    public GameController GameControllerScript;

    public ScoreboardMessage()
    {//constructor
        scrollSpeed = 10;
        startingPixelOffset = 196;
    }

    public Color oneColorFont;
    public bool useOneFontColor;
    /// <summary>
    /// While useOneFontColor is true, every later message and every step of the small-to-large
    /// effect uses oneColorFont and ignores the color passed in.
    /// </summary>
    public virtual void fontOneColor(bool useOneColor, Color colorToSet)
    {
        useOneFontColor = useOneColor;
        oneColorFont = colorToSet;
    }

    public virtual void Start()
    {
    }

    /// <summary>
    /// This method shifts the text right to left, one letter at a time
    /// </summary>
    public virtual void Update()
    {
        if (scrollMessageText) {
            if (currentMessage != string.Empty) {
                currentStringLength = tempCurrentMessage.Length;
                // Each frame does one of two things: at or past the left limit of -5 it drops the
                // leading letter, otherwise it recomputes the visible slice and moves left by
                // scrollSpeed.
                if (messageGUIText.pixelOffset.x <= -5) {
                    if (tempCurrentMessage.Length > 0) {
                        string tempLetter = tempCurrentMessage.Substring(0, 1);
                        switch (tempLetter) {
                            case " ":
                                noOfPixels = spacePixels;
                                break;
                            default:
                                noOfPixels = letterPixels;
                                break;
                        }
                        // Moving right by the dropped letter's width keeps the remaining letters
                        // where they were; at -6, dropping a letter moves the offset to 4, and the
                        // next frame takes the other branch again.
                        messageGUIText.pixelOffset = new Vector2(messageGUIText.pixelOffset.x + noOfPixels, messageGUIText.pixelOffset.y);
                        // The uncapped value is exactly Length - 1, which Substring(1, n) allows;
                        // the cap keeps the shown slice within what the board can hold.
                        lettersToShow = currentStringLength - 1;

                        if (lettersToShow > maxLettersOnMessage) {
                            lettersToShow = maxLettersOnMessage;
                        }
                        tempCurrentMessage = tempCurrentMessage.Substring(1, (int)lettersToShow);

                        currentStartLetter++;
                        messageGUIText.text = tempCurrentMessage;
                    } else if (!loopCurrentMessage) {
                        scrollMessageText = false;
                        messageCompleted = true;
                    } else {
                        messageGUIText.pixelOffset = new Vector2(startingPixelOffset, messageGUIText.pixelOffset.y);
                        tempCurrentMessage = currentMessage;
                        currentStartLetter = 0;
                    }
                    // Returning here keeps the leftward move below from undoing the offset bump in
                    // the same frame.
                    return;
                }

                noOfLetters = messageGUIText.text.Length;

                // Visible letters grow as the text nears the left, one per 10 pixels of offset: at
                // x = 140 this gives 18 - 14 = 4 letters, and at x = 0 it gives 18.
                lettersToShow = (maxLettersOnMessage + 1) - (messageGUIText.pixelOffset.x / 10);
                lettersToShow = Mathf.RoundToInt(lettersToShow);

                // Never reads past the end of the message; once every letter has been dropped this
                // becomes 0, which the check below uses to finish or to loop.
                if (lettersToShow > currentMessage.Length - currentStartLetter) {
                    lettersToShow = currentMessage.Length - currentStartLetter;
                }

                tempCurrentMessage = currentMessage.Substring((int)currentStartLetter, (int)lettersToShow);

                messageGUIText.text = tempCurrentMessage;
                messageGUIText.pixelOffset = new Vector2(messageGUIText.pixelOffset.x - scrollSpeed, messageGUIText.pixelOffset.y);

                // Zero letters at start letter 0 means the text is still entering from the right
                // (an offset of 180 gives 18 - 18 = 0), so only a zero after letters have been
                // dropped counts as the end.
                if (lettersToShow == 0) {
                    if (currentStartLetter > 0) {
                        if (!loopCurrentMessage) {
                            scrollMessageText = false;
                            messageCompleted = true;
                            return;
                        } else if (loopCurrentMessage) {
                            messageGUIText.pixelOffset = new Vector2(startingPixelOffset, messageGUIText.pixelOffset.y);
                            tempCurrentMessage = currentMessage;
                            currentStartLetter = 0;
                        }
                    }
                }

                // A centered scroll stops as soon as it reaches endingPixelOffset and is clamped
                // there, even when looping is set.
                if (stopMessageInCenter) {
                    if (messageGUIText.pixelOffset.x <= endingPixelOffset) {
                        messageGUIText.pixelOffset = new Vector2(endingPixelOffset, messageGUIText.pixelOffset.y);
                        scrollMessageText = false;
                        messageCompleted = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies the display state into the hold fields. Only one copy is kept, so a second call
    /// overwrites the first; resumeCurrentMessage then carries on from it.
    /// </summary>
    public virtual void pauseCurrentMessage()
    {
        holdMessageType = messageType;
        holdCurrentMessage = currentMessage;
        holdFontColor = messageGUIText.font.material.color;
        holdLoopCurrentMessage = loopCurrentMessage;
        holdStopMessageInCenter = stopMessageInCenter;
        holdEndingPixelOffset = endingPixelOffset;
        holdStartingPixelOffset = startingPixelOffset;
        holdScrollSpeed = scrollSpeed;
        holdCurrentStringLength = currentStringLength;
        holdTempCurrentMessage = tempCurrentMessage;
        holdPixelOffsetX = messageGUIText.pixelOffset.x;
        holdMessageGUIText = messageGUIText.text;
        holdMessageCompleted = messageCompleted;
        holdScrollMessageText = scrollMessageText;
        holdCurrentStartLetter = currentStartLetter;
        holdLettersToShow = lettersToShow;
        holdNoOfLetters = noOfLetters;
    }

    /// <summary>
    /// Restores the offset, visible text, start letter and flags stored by pauseCurrentMessage, so
    /// a scroll carries on from the same letter; the GUIText's y offset is left as it is.
    /// </summary>
    public virtual void resumeCurrentMessage()
    {
        messageType = holdMessageType;
        currentMessage = holdCurrentMessage;
        messageGUIText.font.material.color = holdFontColor;
        loopCurrentMessage = holdLoopCurrentMessage;
        stopMessageInCenter = holdStopMessageInCenter;
        endingPixelOffset = holdEndingPixelOffset;
        startingPixelOffset = holdStartingPixelOffset;
        scrollSpeed = holdScrollSpeed;
        currentStringLength = holdCurrentStringLength;
        tempCurrentMessage = holdTempCurrentMessage;
        messageGUIText.pixelOffset = new Vector2(holdPixelOffsetX, messageGUIText.pixelOffset.y);
        messageGUIText.text = holdMessageGUIText;
        messageCompleted = holdMessageCompleted;
        scrollMessageText = holdScrollMessageText;
        currentStartLetter = holdCurrentStartLetter;
        lettersToShow = holdLettersToShow;
        noOfLetters = holdNoOfLetters;
    }//------------------------------------------------------

    /// <summary>
    /// Starts a new scroll at offset 140 on the right side. An empty message only stops any running
    /// scroll and leaves the current text on the board.
    /// </summary>
    public virtual void scrollMessage(string newMessage, Color fontColor, bool loopMessage, bool stopInCenter, float newScrollSpeed)
    {

        if (newMessage == string.Empty) {
            scrollMessageText = false;
            return;
        }

        messageType = "Scrolling";
        // Raising the count ends any small-to-large effect still running for an earlier static
        // message.
        messageNumber++;
        // Scrolling is switched off while the state is reset and switched back on at the end.
        scrollMessageText = false;
        messageGUIText.text = string.Empty;
        scrollSpeed = newScrollSpeed;
        messageCompleted = false;
        stopMessageInCenter = stopInCenter;

        if (stopMessageInCenter) {
            // The center target is only computed when the scroll is meant to stop there.
            endingPixelOffset = findCenteredTextPixelOffset(newMessage);
        }
        loopCurrentMessage = loopMessage;
        currentMessage = newMessage;
        tempCurrentMessage = currentMessage;
        startingPixelOffset = 140;
        currentStartLetter = 0;

        if (useOneFontColor) { messageGUIText.font.material.color = oneColorFont; }
        else { messageGUIText.font.material.color = fontColor; }

        messageGUIText.pixelOffset = new Vector2(startingPixelOffset, messageGUIText.pixelOffset.y);
        scrollMessageText = true;
    }


    /// <summary>
    /// Shows text fixed at half the screen width, either at once or through the small-to-large
    /// coroutine, and stops any scroll or loop.
    /// </summary>
    public virtual void showStaticMessage(string newMessage, Color fontColor, bool smallToLarge, float smallToLargeTime)
    {//- show a message that stays in center of scoreboard

        messageType = "Static";
        messageNumber++;
        scrollMessageText = false;
        loopCurrentMessage = false;
        stopMessageInCenter = false;
        startingPixelOffset = GameControllerScript.screenWidth / 2;
        messageGUIText.pixelOffset = new Vector2(startingPixelOffset, messageGUIText.pixelOffset.y);

        if (!smallToLarge) { messageGUIText.text = newMessage; }
        else { StartCoroutine(changeLetterSizeFromSmallToLarge(newMessage, startingPixelOffset, fontColor, smallToLargeTime)); }

        // Set after the coroutine starts; the coroutine sets the color again at each of its steps.
        if (useOneFontColor) { messageGUIText.font.material.color = oneColorFont; }
        else { messageGUIText.font.material.color = fontColor; }

    }//------------------------------------------------------
    
    /// <summary>
    /// Grows the message through three fonts, one step every smallToLargeTime / 3 seconds, with the
    /// text cleared until the first step. The smaller fonts are shifted right by 3 and then 1.5
    /// pixels per character so they sit near the final place: a 10-character message goes to offset
    /// +30, then +15, then +0. One more step-long wait follows the last font change.
    /// </summary>
    private IEnumerator changeLetterSizeFromSmallToLarge(string newMessage, float startingPixelOffset, Color fontColor, float smallToLargeTime)
    {//-
        int timeDelay = 3;
        float timeStep = 0;
        timeStep = smallToLargeTime/timeDelay;

        int messageCount = newMessage.Length;
        int myMessageNumber = messageNumber;
        messageGUIText.text = string.Empty;
        messageGUIText.pixelOffset = new Vector2(startingPixelOffset, messageGUIText.pixelOffset.y);

        while (timeDelay > 0) {
            yield return new WaitForSeconds(timeStep);
            // A newer message has replaced this one: only the normal font is put back.
            if (myMessageNumber != messageNumber) { messageGUIText.font = fontNormal; yield break; }
            messageGUIText.text = newMessage;

            if (timeDelay == 3) {
                messageGUIText.font = fontSmall;
                messageGUIText.pixelOffset = new Vector2(startingPixelOffset + Mathf.RoundToInt(messageCount * 3), messageGUIText.pixelOffset.y);
                if (useOneFontColor) { messageGUIText.font.material.color = oneColorFont; }
                else { messageGUIText.font.material.color = fontColor; }
            } else if (timeDelay == 2) {
                messageGUIText.font = fontMedium;
                messageGUIText.pixelOffset = new Vector2(startingPixelOffset + Mathf.RoundToInt(messageCount * 1.5f), messageGUIText.pixelOffset.y);
                if (useOneFontColor) { messageGUIText.font.material.color = oneColorFont; }
                else { messageGUIText.font.material.color = fontColor; }
            } else if (timeDelay == 1) {
                messageGUIText.font = fontNormal;
                messageGUIText.pixelOffset = new Vector2(startingPixelOffset, messageGUIText.pixelOffset.y);
            if (useOneFontColor) { messageGUIText.font.material.color = oneColorFont; }
            else { messageGUIText.font.material.color = fontColor; }
            }
            timeDelay--;
        }
        yield return new WaitForSeconds(timeStep);
    }

    /// <summary>
    /// Returns the x offset that centers newMessage. The character widths are summed into
    /// pixelCount and half of that is taken from a base of 70, or from 124 when IsForiPad is true.
    /// For example, "GOAL" is 40 pixels wide, giving 70 - 20 = 50; a long message can give a
    /// negative offset.
    /// </summary>
    public virtual int findCenteredTextPixelOffset(string newMessage)
    {
        int messageLength = newMessage.Length;
        int pixelCount = 0;

        for (int i = 0; i < messageLength; i++) {
            string tempLetter = newMessage.Substring(i, 1);
            switch (tempLetter) {
                case " ":
                    pixelCount += (int)spacePixels;
                    break;
                default:
                    pixelCount += (int)letterPixels;
                    break;
            }
        }

        // pixelCount / 2 is integer division, so an odd width rounds down before RoundToInt.
        if (!IsForiPad) { return 70-Mathf.RoundToInt(pixelCount / 2); }
        else { return 124-Mathf.RoundToInt(pixelCount / 2); }
    }
    //------------------------------------------------------
}//end of class ScoreboardMessage
