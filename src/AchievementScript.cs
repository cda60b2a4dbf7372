using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AchievementScript : MonoBehaviour
{   //the achievement banner (its own GUIText and GUITexture) and the achievement table

	public GUITexture achievementBackground; // banner panel
	public GUIText achievementText;          // banner text
	public Renderer achievementIcon;         // a plane showing one cell of the icon sheet
	public float displayTime = 3;            // seconds a banner stays up; callers wait at most 10.5 s for it
	public bool showingAchievement;          // true while a banner is up; callers poll it before showing the next

	private Vector2[] frames;  // texture offsets of the icon sheet cells, built by setupFrames
	private int bannerCtr;     // numbers each banner, so only the newest one hides the banner

	// Each row: 0 name, 1 text before it is earned, 2 text once earned, 3 Game Center id (callers
	// add freeVersionSuffix), 4 points. Row n is achievement n (GameController's achievement*
	// numbers, 1 to 31); row 0 is unused. The goals match checkForAchievement and its siblings.
	private static readonly string[][] achievementTable = {
		new[] { "", "", "", "", "0" },
		new[] { "Bonus Baby", "Score 100 points in In The Bonus.", "Scored 100 points in In The Bonus!", "BonusBaby", "10" },
		new[] { "Bullseye", "Score 15 points in Three Point Shootout.", "Scored 15 points in Three Point Shootout!", "Bullseye", "10" },
		new[] { "Baller", "Score 50 points in Old School.", "Scored 50 points in Old School!", "Baller", "10" },
		new[] { "Rockin' and Rollin'", "Score 250 points in In The Bonus.", "Scored 250 points in In The Bonus!", "RockinAndRollin", "20" },
		new[] { "High Roller", "Score 20 points in Three Point Shootout.", "Scored 20 points in Three Point Shootout!", "HighRoller", "20" },
		new[] { "Old School", "Score 100 points in Old School.", "Scored 100 points in Old School!", "OldSchool", "20" },
		new[] { "Lights Out", "Score 500 points in In The Bonus.", "Scored 500 points in In The Bonus!", "LightsOut", "30" },
		new[] { "Hot Shot", "Score 24 points in Three Point Shootout.", "Scored 24 points in Three Point Shootout!", "HotShot", "30" },
		new[] { "Shooting Star", "Score 150 points in Old School.", "Scored 150 points in Old School!", "ShootingStar", "30" },
		new[] { "Alley Ace", "Score 800 points in In The Bonus.", "Scored 800 points in In The Bonus!", "AlleyAce", "40" },
		new[] { "Hoops Hero", "Score 175 points in Old School.", "Scored 175 points in Old School!", "HoopsHero", "40" },
		new[] { "Sharp Shooter", "Score 28 points in Three Point Shootout.", "Scored 28 points in Three Point Shootout!", "SharpShooter", "40" },
		new[] { "Rolling Thunder", "Score 1100 points in In The Bonus.", "Scored 1100 points in In The Bonus!", "RollingThunder", "50" },
		new[] { "Old School Legend", "Score 200 points in Old School.", "Scored 200 points in Old School!", "OldSchoolLegend", "50" },
		new[] { "MVP", "Score 1500 points in In The Bonus.", "Scored 1500 points in In The Bonus!", "MVP", "100" },
		new[] { "3 Pt Specialist", "Make six 3 point baskets in a row.", "Made six 3 point baskets in a row!", "ThreePtSpecialist", "20" },
		new[] { "Clean Sweep", "Make all 5 shots of a rack in Three Point Shootout.", "Made all 5 shots of a rack!", "CleanSweep", "30" },
		new[] { "You're The Bomb", "Score 40 points in the Double Bonus.", "Scored 40 points in the Double Bonus!", "YourTheBomb", "20" },
		new[] { "Ruby Sneakers", "Complete the Rainbow Jumpers bonus.", "Completed the Rainbow Jumpers bonus!", "RubySneakers", "10" },
		new[] { "Triple Play", "Score 12 points with one ball in Old School.", "Scored 12 points with one ball!", "TriplePlay", "20" },
		new[] { "Basket Hunter", "Score 40 points in the Moving Target bonus.", "Scored 40 points in the Moving Target bonus!", "BasketHunter", "20" },
		new[] { "Little Squirt", "Complete the Spell Shot bonus.", "Completed the Spell Shot bonus!", "LittleSquirt", "10" },
		new[] { "Ramp It Up", "Score with 20 balls in a row.", "Scored with 20 balls in a row!", "RampItUp", "30" },
		new[] { "Rainbow Warrior", "Complete Rainbow Jumpers in 15 seconds.", "Completed Rainbow Jumpers in 15 seconds!", "RainbowWarrior", "30" },
		new[] { "Target King", "Score 60 points in the Moving Target bonus.", "Scored 60 points in the Moving Target bonus!", "TargetKing", "40" },
		new[] { "Mad Cow", "Complete Spell Shot in 12 seconds.", "Completed Spell Shot in 12 seconds!", "MadCow", "30" },
		new[] { "Six Gun", "Make six 6 point baskets in a row.", "Made six 6 point baskets in a row!", "SixGun", "40" },
		new[] { "Bombardier", "Score 60 points in the Double Bonus.", "Scored 60 points in the Double Bonus!", "Bombardier", "40" },
		new[] { "Pot Of Gold", "Complete Rainbow Jumpers in 10 seconds.", "Completed Rainbow Jumpers in 10 seconds!", "PotOfGold", "50" },
		new[] { "Big Squirt", "Complete Spell Shot in 8 seconds.", "Completed Spell Shot in 8 seconds!", "BigSquirt", "50" },
		new[] { "Social Butterfly", "Post to Facebook from the game.", "Posted to Facebook from the game!", "SocialButterfly", "10" },
	};

	// achievementNo is 1 to 31. The row is the table's own: callers only read it.
	public virtual string[] getAchievementInfo(int achievementNo)
	{
		return achievementTable[achievementNo];
	}

	// Called once from GameController.Start, after setupGraphicsResolution has scaled the banner.
	// The icon sheet is the one the achievements list uses: 4 columns by 8 rows of 64 px cells,
	// cell n-1 for achievement n. The icon's material is expected to have a texture scale of
	// (0.25, 0.125), so a cell's offset is its column / 4 and, counted from the bottom, its row / 8.
	public virtual void setupFrames()
	{
		frames = new Vector2[32];
		for (int i = 0; i < frames.Length; i++)
			frames[i] = new Vector2((i % 4) * 0.25f, 1 - (i / 4 + 1) * 0.125f);
		showBanner(false, string.Empty, -1);
		showingAchievement = false;
	}

	// Shows the name of achievement achievementNo for displayTime seconds. showingAchievement is
	// set before the first yield, so callers that poll it see it at once.
	public virtual IEnumerator showAchievement(int achievementNo)
	{
		showingAchievement = true;
		int thisBanner = ++bannerCtr;
		showBanner(true, "Achievement Unlocked!\n" + getAchievementInfo(achievementNo)[0], achievementNo - 1);
		yield return new WaitForSeconds(displayTime);
		if (thisBanner == bannerCtr)
		{
			showBanner(false, string.Empty, -1);
			showingAchievement = false;
		}
	}

	// Tells how many achievements were copied down from Game Center. It waits, like the
	// callers of showAchievement, for a banner already up (at most 21 half-second polls).
	public virtual IEnumerator showAchievementsReloaded(string reloadedCount)
	{
		for (int waitCtr = 0; showingAchievement && waitCtr < 21; waitCtr++)
			yield return new WaitForSeconds(0.5f);
		showingAchievement = true;
		int thisBanner = ++bannerCtr;
		string noun = reloadedCount == "1" ? " achievement" : " achievements";
		showBanner(true, reloadedCount + noun + " reloaded\nfrom Game Center.", -1);
		yield return new WaitForSeconds(displayTime);
		if (thisBanner == bannerCtr)
		{
			showBanner(false, string.Empty, -1);
			showingAchievement = false;
		}
	}

	// iconFrame -1 (or a sheet not set up yet) leaves the icon hidden.
	private void showBanner(bool show, string text, int iconFrame)
	{
		achievementText.text = text;
		achievementText.enabled = show;
		achievementBackground.enabled = show;
		bool showIcon = show && frames != null && iconFrame >= 0 && iconFrame < frames.Length;
		if (showIcon) achievementIcon.material.mainTextureOffset = frames[iconFrame];
		achievementIcon.enabled = showIcon;
	}
}
