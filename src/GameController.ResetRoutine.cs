/*
 * Handles input for the options screen and for the confirmation messages it opens, as a coroutine
 * that checks buttons and may wait partway through. Each call runs one branch, chosen in this
 * order: the reset-achievements prompt, then the reset-local-scores prompt, then the Facebook
 * message, and otherwise the options controls themselves. The showing flags are state shared with
 * other code. Options buttons set them through showResetAchievementsMessage and
 * showResetLocalScoresMessage, and the message branches clear them once the message group has slid
 * back. In the message branches, MenuButtonPressed is set while a transition is in progress and
 * cleared when it ends.
 */
using UnityEngine;
using System.Collections;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// The routine yields only inside a branch whose button was hit, so on a call where nothing is
    /// hit it ends at once without waiting.
    /// </summary>
    public virtual IEnumerator resetroutine()
    {
        if (showingResetAchievementsMessage)
        {

            // Close dismisses the prompt without resetting anything. The flag is cleared only
            // after the 0.3 second wait, so showingResetAchievementsMessage stays true while the
            // message group slides back.
            if (hitButton(MessageCloseButton, false))
            {


                StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));

                MenuButtonPressed = true;
                StartCoroutine_Auto(slideMessageGroup("back", false));
                enableMessageGroupFields(false, false, false);
                yield return new WaitForSeconds(0.3f);
                showingResetAchievementsMessage = false;
                MenuButtonPressed = false;

            }
            // Continue performs the reset first, then reuses the message group to show a
            // confirmation under the same title. The confirmation stays up for 1.5 seconds and
            // then slides away. The fields are disabled and the flags cleared after a further 0.5
            // seconds, about 2 seconds in all.
            if (hitButton(MessageContinueButton, true))
            {
                MenuButtonPressed = true;
                resetAchievements();
                setupMessageGroup("Achievements reset.", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Reset Achievements?", string.Empty, null);

                yield return new WaitForSeconds(1.5f);
                StartCoroutine_Auto(slideMessageGroup("back", false));
                StartCoroutine_Auto(buttonClicked(true, MessageContinueButton));

                yield return new WaitForSeconds(0.5f);
                enableMessageGroupFields(false, false, false);

                MenuButtonPressed = false;
                showingResetAchievementsMessage = false;

            }
            
        }
        else if (showingResetLocalScoresMessage)
        {
            // This branch follows the achievements branch, with resetLocalScores as the action.
            // Here, after the 0.5 second wait, the flag is cleared before the fields are disabled.
            if (hitButton(MessageCloseButton, false))
            {
                StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                
                MenuButtonPressed = true;
                StartCoroutine_Auto(slideMessageGroup("back", false));
                enableMessageGroupFields(false, false, false);
                yield return new WaitForSeconds(0.3f);
                showingResetLocalScoresMessage = false;
                MenuButtonPressed = false;
                
            }
            if (hitButton(MessageContinueButton, true))
            {
                MenuButtonPressed = true;
                resetLocalScores();
                setupMessageGroup("Local scores reset.", string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, "Reset Local Scores?", string.Empty, null);
                yield return new WaitForSeconds(1.5f);
                StartCoroutine_Auto(slideMessageGroup("back", false));
                StartCoroutine_Auto(buttonClicked(true, MessageContinueButton));

                yield return new WaitForSeconds(0.5f);
                
                showingResetLocalScoresMessage = false;
                enableMessageGroupFields(false, false, false);
                MenuButtonPressed = false;
                
            }
            
        }
        else if (isShowingFBMessage)
        {
            // The Facebook message offers only a close button. Closing it also hides
            // DarkBackground once the 0.3 second slide wait has passed.
            if (hitButton(MessageCloseButton, false))
            {
                StartCoroutine_Auto(buttonClicked(false, MessageCloseButton));
                MenuButtonPressed = true;

                StartCoroutine_Auto(slideMessageGroup("back", false));
                enableMessageGroupFields(false, false, false);
                yield return new WaitForSeconds(0.3f);
                isShowingFBMessage = false;
                DarkBackground.enabled = false;
                MenuButtonPressed = false;
                
            }
        }
        else
        {
            // The 0.1 second wait comes before both the click animation and opening the keyboard,
            // so neither starts on the same frame as the tap.
            if (hitButton(OptionsNameEntryBackground, false))
            {
                MenuButtonPressed = true;
                yield return new WaitForSeconds(0.1f);
                StartCoroutine_Auto(buttonClicked(true, OptionsNameEntryBackground));

                StartCoroutine_Auto(openKeyboardForNameEntry());
                
            }
            // While the keyboard is up, the field copies the typed text on each call, so the
            // on-screen entry follows typing as it happens.
            if (keyboardIsDisplayed && myKeyboard != null)
            {
                keyboardText = myKeyboard.text;
                OptionsNameEntry.text = keyboardText;
                if (myKeyboard.done)
                {
                    keyboardIsDisplayed = false;
                    
                    // Names are capped at 15 characters once typing is done. A 20-character entry
                    // keeps its first 15, and shorter entries pass unchanged.
                    if (keyboardText.Length > 15)
                    {
                        keyboardText = keyboardText.Substring(0, 15);
                    }
                    OptionsNameEntry.text = keyboardText;
                    // Preferences are saved only when the name has actually changed, so confirming
                    // the same name writes nothing.
                    if (PlayerName != OptionsNameEntry.text)
                    {
                        PlayerName = OptionsNameEntry.text;
                        savePlayerPrefs();
                    }
                    
                }
                
            }
            
            // Each toggle passes its own key to optionsButtonHit and plays its click. These are
            // independent if statements, so every button is tested on each call.
            if (hitButton(OptionsButtonScoreSubmitOn, false))
            {
                optionsButtonHit("ScoreSubmitOn");
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonScoreSubmitOn));

            }
            if (hitButton(OptionsButtonScoreSubmitOff, false))
            {
                optionsButtonHit("ScoresSubmitOff");
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonScoreSubmitOff));
                
            }
            if (hitButton(OptionsButtonSoundOn, false))
            {
                optionsButtonHit("SoundsOn");
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonSoundOn));
                
            }
            if (hitButton(OptionsButtonSoundOff, false))
            {
                optionsButtonHit("SoundsOff");
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonSoundOff));
                
            }
            if (hitButton(OptionsButtonKiipOn, false))
            {
                optionsButtonHit("KiipOn");
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonKiipOn));
                
            }
            if (hitButton(OptionsButtonKiipOff, false))
            {
                optionsButtonHit("KiipOff");
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonKiipOff));
                
            }
            // The reset buttons do not reset anything themselves. They open a confirmation whose
            // flag sends later calls into the matching prompt branch above.
            if (hitButton(OptionsButtonResetAchievements, false))
            {
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonResetAchievements));
                showResetAchievementsMessage();
                
            }
            if (hitButton(OptionsButtonResetLocalScores, false))
            {
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonResetLocalScores));
                showResetLocalScoresMessage();
                
            }
            // Facebook login or logout runs as its own coroutine, and this routine does not wait
            // for it.
            if (hitButton(OptionsButtonFacebook, false))
            {
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonFacebook));
                MenuButtonPressed = true;
                StartCoroutine_Auto(facebookLoginOrOut());
                
            }
            // closeOptions is started before the click animation, and neither is awaited here.
            if (hitButton(OptionsButtonClose, true))
            {
                MenuButtonPressed = true;
                StartCoroutine_Auto(closeOptions());
                
                StartCoroutine_Auto(buttonClicked(true, OptionsButtonClose));
                
            }
        }
    }
}
