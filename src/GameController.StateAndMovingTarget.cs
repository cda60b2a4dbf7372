/*
 * Prepares the machine for play and for the moving-target mode. setGameState gathers the five
 * tagged hoops into slots 1 to 5 of hoopScriptArray. setMachineSkin, setNextBasketForMovingTarget
 * and setParticleEmitterForMovingTarget all index that array, so setGameState must run before
 * them. setMachineSkin maps a prize number to a material group, a texture quadrant, and light,
 * hoop and text colors. The moving-target coroutine cycles the active hoop from 1 to 5 and resets
 * its position, and the particle setup applies a baseline plus per-machine values, caching the
 * last machine type so repeated calls skip the work.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

public partial class GameController : MonoBehaviour
{
    /// <summary>
    /// Finds the FadeIt component by name on the given texture and passes it the alpha. The texture
    /// must carry a FadeIt component, or fadeScript is null when setAlpha is called.
    /// </summary>
    public virtual void setBackgroundAlpha(GUITexture backgroundToRestore, float alphaSetting)
    {
        FadeIt fadeScript = (FadeIt) backgroundToRestore.GetComponent("FadeIt");
        fadeScript.setAlpha(alphaSetting);
    }

    public virtual void setGameState()
    {
        GameObject[] hoopObjects = null;
        hoopObjects = GameObject.FindGameObjectsWithTag("Hoop");
        // The array has six slots so that hoop numbers can be used directly as indices. Slots 1 to
        // 5 hold hoops and slot 0 stays null; nothing in this file reads slot 0. The array is
        // rebuilt on every call, which drops earlier references.
        this.hoopScriptArray = new Array(6).ToBuiltin(typeof(HoopScript)) as HoopScript[];
        int index = 0;
        // Each tagged object must have a HoopScript, and its hoopNumber picks its slot. Numbers
        // outside 1 to 5 are ignored. If two hoops share a number, the one found later wins, in
        // whatever order FindGameObjectsWithTag returns them. A number that no hoop has leaves its
        // slot null, and the loops over 1 to 5 elsewhere in this file would hit that null.
        for (int length = hoopObjects.Length; index < length; index++)
        {
            HoopScript script = (HoopScript) hoopObjects[index].GetComponent("HoopScript");
            if (script.hoopNumber == 1)
            {
                this.hoopScriptArray[1] = script;
            }
            if (script.hoopNumber == 2)
            {
                this.hoopScriptArray[2] = script;
            }
            if (script.hoopNumber == 3)
            {
                this.hoopScriptArray[3] = script;
            }
            if (script.hoopNumber == 4)
            {
                this.hoopScriptArray[4] = script;
            }
            if (script.hoopNumber == 5)
            {
                this.hoopScriptArray[5] = script;
            }
        }
        // Clears the end and pause flags so that a new round starts running and unpaused.
        this.gameOver = false;
        this.gameIsPaused = false;
    }

    public virtual void setMachineSkin(int prizeNo)
    {
        // The prize number is stored before any branch is tested, so an unknown value still
        // updates currentMachineSkin even though nothing else changes.
        this.currentMachineSkin = (float) prizeNo;
        int hoopNo = 0;
        // Every branch follows the same steps: load the right material group if needed, choose a
        // quarter of the machine texture, set the two light colors and call setAllLights(false),
        // restyle hoops 1 to 5, then set the scoreboard and font colors, the flashing color and
        // the dark-background flag.
        if (prizeNo == this.prizeMachineNormal)
        {
            // The material group is switched only when a different group is active, so repeated
            // calls with skins from the same group skip the reload.
            if (this.BowlEmMachineCurrentGroupNo != this.BowlEmMachineSkin1)
            {
                this.changeMachineMaterial(this.BowlEmMachineSkin1);
            }
            // An offset of 0 or 0.5 on each axis shifts the texture by half its size, which
            // selects one of four quadrants; this branch uses (0, 0.5). The offset is set on
            // sharedMaterial, so it changes every renderer that uses that material, not just this
            // one.
            this.BowlEmMachineObject.Find("Machine").renderer.sharedMaterial.mainTextureOffset = new Vector2(0f, 0.5f);
            this.machineLightingScript.setLightColors(this.getRGBColor(0xb0, 0xb0, 0), this.getRGBColor(0xff, 0xff, 0));
            this.machineLightingScript.setAllLights(false);
            // Runs for hoops 1 to 5, so all five slots must have been filled by setGameState.
            for (hoopNo = 1; hoopNo < 6; hoopNo++)
            {
                this.hoopScriptArray[hoopNo].setSirenMaterial("red");
                this.hoopScriptArray[hoopNo].setBackboardMaterial("normal");
                this.hoopScriptArray[hoopNo].setNumberAndNumberFlashColor(this.getRGBColor(0, 0, 0), this.getRGBColor(0xff, 0, 0));
                this.hoopScriptArray[hoopNo].darkNumberColor = this.getRGBColor(0, 0, 0);
            }
            this.scoreboardScript.fontOneColor(false, this.getRGBColor(0xff, 0xff, 0xff));
            // The color is set on the font's material, which belongs to the font asset rather than
            // to this text, so any other text using the same font changes color too.
            this.scoreText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.timeText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.ballImageDesc.font.material.color = Color.yellow;
            this.gameFlashingColor = Color.red;
            this.showDarkBackground = false;
        }
        else if (prizeNo == this.prizeMachineOnTheFarm)
        {
            // Uses the same material group as the normal skin. Only the texture quadrant (0.5,
            // 0.5), the backboard, and the ball-description and flashing colors differ.
            if (this.BowlEmMachineCurrentGroupNo != this.BowlEmMachineSkin1)
            {
                this.changeMachineMaterial(this.BowlEmMachineSkin1);
            }
            this.BowlEmMachineObject.Find("Machine").renderer.sharedMaterial.mainTextureOffset = new Vector2(0.5f, 0.5f);
            this.machineLightingScript.setLightColors(this.getRGBColor(0xb0, 0xb0, 0), this.getRGBColor(0xff, 0xff, 0));
            this.machineLightingScript.setAllLights(false);
            for (hoopNo = 1; hoopNo < 6; hoopNo++)
            {
                this.hoopScriptArray[hoopNo].setSirenMaterial("red");
                this.hoopScriptArray[hoopNo].setBackboardMaterial("onthefarm");
                this.hoopScriptArray[hoopNo].setNumberAndNumberFlashColor(this.getRGBColor(0, 0, 0), this.getRGBColor(0xff, 0, 0));
                this.hoopScriptArray[hoopNo].darkNumberColor = this.getRGBColor(0, 0, 0);
            }
            this.scoreboardScript.fontOneColor(false, this.getRGBColor(0xff, 0xff, 0xff));
            this.scoreText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.timeText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.ballImageDesc.font.material.color = Color.white;
            this.gameFlashingColor = Color.green;
            this.showDarkBackground = false;
        }
        else if (prizeNo == this.prizeMachineGraveyard)
        {
            // The graveyard skin uses quadrant (0, 0) and its own light colors. It passes true to
            // fontOneColor, where the normal and farm skins pass false.
            if (this.BowlEmMachineCurrentGroupNo != this.BowlEmMachineSkin1)
            {
                this.changeMachineMaterial(this.BowlEmMachineSkin1);
            }
            this.BowlEmMachineObject.Find("Machine").renderer.sharedMaterial.mainTextureOffset = new Vector2(0f, 0f);
            this.machineLightingScript.setLightColors(this.getRGBColor(0x68, 0x22, 0x9d), this.getRGBColor(0xa3, 0x34, 0xf6));
            this.machineLightingScript.setAllLights(false);
            for (hoopNo = 1; hoopNo < 6; hoopNo++)
            {
                this.hoopScriptArray[hoopNo].setSirenMaterial("purple");
                this.hoopScriptArray[hoopNo].setBackboardMaterial("ghost");
                this.hoopScriptArray[hoopNo].setNumberAndNumberFlashColor(this.getRGBColor(0, 0, 0), this.getRGBColor(0x39, 180, 0x4a));
                this.hoopScriptArray[hoopNo].darkNumberColor = this.getRGBColor(0x40, 0x40, 0x40);
            }
            this.scoreboardScript.fontOneColor(true, this.getRGBColor(0xef, 100, 0xeb));
            this.scoreText.font.material.color = this.getRGBColor(0x39, 180, 0x4a);
            this.timeText.font.material.color = this.getRGBColor(0x39, 180, 0x4a);
            this.gameFlashingColor = this.getRGBColor(0xff, 0, 0xff);
            this.ballImageDesc.font.material.color = Color.yellow;
            this.showDarkBackground = false;
        }
        else if (prizeNo == this.prizeMachineMummysTomb)
        {
            // The mummy's tomb skin takes the remaining quadrant of the first group's texture,
            // (0.5, 0).
            if (this.BowlEmMachineCurrentGroupNo != this.BowlEmMachineSkin1)
            {
                this.changeMachineMaterial(this.BowlEmMachineSkin1);
            }
            this.BowlEmMachineObject.Find("Machine").renderer.sharedMaterial.mainTextureOffset = new Vector2(0.5f, 0f);
            this.machineLightingScript.setLightColors(this.getRGBColor(0xb0, 0xb0, 0), this.getRGBColor(0xff, 0xff, 0));
            this.machineLightingScript.setAllLights(false);
            for (hoopNo = 1; hoopNo < 6; hoopNo++)
            {
                this.hoopScriptArray[hoopNo].setSirenMaterial("yellow");
                this.hoopScriptArray[hoopNo].setBackboardMaterial("mummystomb");
                this.hoopScriptArray[hoopNo].setNumberAndNumberFlashColor(this.getRGBColor(0, 0, 0), this.getRGBColor(0xff, 0xff, 0));
                this.hoopScriptArray[hoopNo].darkNumberColor = this.getRGBColor(0, 0, 0);
            }
            this.scoreboardScript.fontOneColor(false, this.getRGBColor(0xff, 0xff, 0xff));
            this.scoreText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.timeText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.ballImageDesc.font.material.color = Color.black;
            this.gameFlashingColor = Color.yellow;
            this.showDarkBackground = false;
        }
        else if (prizeNo == this.prizeMachineDarkForest)
        {
            // Dark forest and the Merry Christmas skin use the second material group. Their
            // offsets therefore address quadrants of BowlEmMachineObject2's texture, not the first
            // machine's.
            if (this.BowlEmMachineCurrentGroupNo != this.BowlEmMachineSkin2)
            {
                this.changeMachineMaterial(this.BowlEmMachineSkin2);
            }
            this.BowlEmMachineObject2.Find("Machine").renderer.sharedMaterial.mainTextureOffset = new Vector2(0f, 0.5f);
            this.machineLightingScript.setLightColors(this.getRGBColor(0x80, 0x5b, 5), this.getRGBColor(0xff, 0xb1, 0));
            this.machineLightingScript.setAllLights(false);
            for (hoopNo = 1; hoopNo < 6; hoopNo++)
            {
                this.hoopScriptArray[hoopNo].setSirenMaterial("purple");
                this.hoopScriptArray[hoopNo].setBackboardMaterial("darkforest");
                this.hoopScriptArray[hoopNo].setNumberAndNumberFlashColor(this.getRGBColor(200, 200, 200), this.getRGBColor(0, 0xff, 0));
                this.hoopScriptArray[hoopNo].darkNumberColor = this.getRGBColor(0x40, 0x40, 0x40);
            }
            this.scoreboardScript.fontOneColor(true, this.getRGBColor(0xff, 0xc4, 0));
            this.scoreText.font.material.color = this.getRGBColor(0x39, 180, 0x4a);
            this.timeText.font.material.color = this.getRGBColor(0x39, 180, 0x4a);
            this.gameFlashingColor = this.getRGBColor(0, 0xc4, 0);
            this.ballImageDesc.font.material.color = Color.yellow;
            // This is the only skin that sets showDarkBackground to true; every other branch
            // clears it.
            this.showDarkBackground = true;
        }
        else
        {
            // A prize number that matches none of the six skins returns here and leaves the
            // machine as it is.
            if (prizeNo != this.prizeMachineMerryChristmas)
            {
                return;
            }
            if (this.BowlEmMachineCurrentGroupNo != this.BowlEmMachineSkin2)
            {
                this.changeMachineMaterial(this.BowlEmMachineSkin2);
            }
            this.BowlEmMachineObject2.Find("Machine").renderer.sharedMaterial.mainTextureOffset = new Vector2(0.5f, 0.5f);
            this.machineLightingScript.setLightColors(this.getRGBColor(0, 0xa6, 80), this.getRGBColor(5, 0xf3, 120));
            this.machineLightingScript.setAllLights(false);
            for (hoopNo = 1; hoopNo < 6; hoopNo++)
            {
                this.hoopScriptArray[hoopNo].setSirenMaterial("yellow");
                this.hoopScriptArray[hoopNo].setBackboardMaterial("xmasTree");
                this.hoopScriptArray[hoopNo].setNumberAndNumberFlashColor(this.getRGBColor(0xff, 0xff, 0xff), this.getRGBColor(0xff, 0, 0));
                this.hoopScriptArray[hoopNo].darkNumberColor = this.getRGBColor(0xc4, 0xc4, 0xc4);
            }
            this.scoreboardScript.fontOneColor(false, this.getRGBColor(0xff, 0xff, 0xff));
            this.scoreText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.timeText.font.material.color = this.getRGBColor(0xe9, 0x6c, 0x70);
            this.ballImageDesc.font.material.color = this.getRGBColor(13, 0x30, 70);
            this.gameFlashingColor = Color.red;
            this.showDarkBackground = false;
        }
    }

    /// <summary>
    /// The flag is stored in every mode. The matching text is enabled or disabled only if the game
    /// is in the main menu or the game-over mode at the moment of the call.
    /// </summary>
    public virtual void setMobclixVisible(bool canSee)
    {
        this.mobclixIsVisible = canSee;
        if (this.CurrentGameMode == this.GMMainMenu)
        {
            this.MainMenuTimesLeftText2.enabled = canSee;
        }
        if (this.CurrentGameMode == this.GMGameOver)
        {
            this.GameOverTimesLeft2.enabled = canSee;
        }
    }

    /// <summary>
    /// A coroutine that moves the moving target on to the next hoop, or reuses the current hoop
    /// when startingBonus is true. It must be run through StartCoroutine. It yields only while
    /// waiting for vertical basket movement to finish.
    /// </summary>
    public virtual System.Collections.IEnumerator setNextBasketForMovingTarget(bool startingBonus)
    {
        int loopCtr = 0;
        if (!startingBonus)
        {
            // curHoopNo is a float used as a 1-based index, and it wraps from 5 back to 1. For
            // example, 5 becomes 6, which exceeds 5, so it is reset to 1.
            this.curHoopNo++;
            if (this.curHoopNo > 5f)
            {
                this.curHoopNo = 1f;
            }
            this.hoopScriptArray[(int) this.curHoopNo].moveBasketOutOfSight(true, true, 0.1f);
            // Vector3 is a struct, so the position is copied, edited and assigned back. Only x is
            // restored to its start value; y and z keep their current values. This reset falls
            // between the two moveBasketOutOfSight calls.
            Vector3 position = this.hoopScriptArray[(int) this.curHoopNo].myTransform.position;
            position.x = this.hoopScriptArray[(int) this.curHoopNo].startPosition.x;
            this.hoopScriptArray[(int) this.curHoopNo].myTransform.position = position;
            this.hoopScriptArray[(int) this.curHoopNo].moveBasketOutOfSight(false, false, 0.1f);
            this.hoopScriptArray[(int) this.curHoopNo].setBasketForMovingTarget(true);
            // The siren coroutine is started on the hoop's own MonoBehaviour, so it runs under
            // that hoop rather than under this controller.
            this.hoopScriptArray[(int) this.curHoopNo].StartCoroutine_Auto(this.hoopScriptArray[(int) this.curHoopNo].setSirenImage("normal"));
            // Waits while the basket is still moving vertically, for at most six waits of 0.1
            // seconds, about 0.6 seconds in all. A basket that never stops therefore cannot hold
            // the coroutine indefinitely.
            while (this.hoopScriptArray[(int) this.curHoopNo].movingBasketVertical && (loopCtr < 6))
            {
                yield return new WaitForSeconds(0.1f);
                loopCtr++;
            }
        }
        else
        {
            // At the start of a bonus, curHoopNo is not advanced. The current hoop is marked as
            // the target without being hidden or repositioned.
            this.hoopScriptArray[(int) this.curHoopNo].setBasketForMovingTarget(true);
            this.hoopScriptArray[(int) this.curHoopNo].StartCoroutine_Auto(this.hoopScriptArray[(int) this.curHoopNo].setSirenImage("normal"));
        }
        // In bonus mode, whichever branch ran above, the basket's y is put back to its start
        // height before moveBasketForInBonus is called with a step of 0.005.
        if (this.gameInBonus)
        {
            Vector3 position = this.hoopScriptArray[(int) this.curHoopNo].myTransform.position;
            position.y = this.hoopScriptArray[(int) this.curHoopNo].startPosition.y;
            this.hoopScriptArray[(int) this.curHoopNo].myTransform.position = position;
            this.hoopScriptArray[(int) this.curHoopNo].moveBasketForInBonus(true, 0.005f);
        }
    }

    /// <summary>
    /// Resets the emitter and animator to one baseline: size, energy and emission of 1, no velocity
    /// or rotation, and a small upward force of 0.02 in both force and rndForce. Each machine setup
    /// calls this first so that values from a previously configured machine do not carry over.
    /// </summary>
    public virtual void setParticleEmitterDefaultsForMovingTarget()
    {
        this.movingTargetParticleEmitter.minSize = 1f;
        this.movingTargetParticleEmitter.maxSize = 1f;
        this.movingTargetParticleEmitter.minEnergy = 1f;
        this.movingTargetParticleEmitter.maxEnergy = 1f;
        this.movingTargetParticleEmitter.minEmission = 1f;
        this.movingTargetParticleEmitter.maxEmission = 1f;
        this.movingTargetParticleEmitter.worldVelocity = Vector3.zero;
        this.movingTargetParticleEmitter.localVelocity = Vector3.zero;
        this.movingTargetParticleEmitter.rndVelocity = Vector3.zero;
        this.movingTargetParticleEmitter.emitterVelocityScale = 0.05f;
        this.movingTargetParticleEmitter.angularVelocity = 0f;
        this.movingTargetParticleEmitter.rndAngularVelocity = 0f;
        this.movingTargetParticleEmitter.rndRotation = false;
        this.movingTargetParticleAnimator.worldRotationAxis = Vector3.zero;
        this.movingTargetParticleAnimator.localRotationAxis = Vector3.zero;
        this.movingTargetParticleAnimator.sizeGrow = 0f;
        this.movingTargetParticleAnimator.rndForce = new Vector3(0f, 0.02f, 0f);
        this.movingTargetParticleAnimator.force = new Vector3(0f, 0.02f, 0f);
    }

    /// <summary>
    /// Sets up the moving-target particles for a machine type and reports whether that type has a
    /// particle effect. Five types return true; any other value returns false and leaves the
    /// emitter untouched. Setup runs only when the type differs from
    /// currentMovingTargetEmitterType, so calls after the first with the same type are cheap.
    /// </summary>
    public virtual bool setParticleEmitterForMovingTarget(int machineType)
    {
        bool hasParticleSetup = false;
        if (machineType == this.prizeMachineNormal)
        {
            hasParticleSetup = true;
            if (this.currentMovingTargetEmitterType != machineType)
            {
                // The particle texture is taken from hoop 1's cutout material, so slot 1 must be
                // filled. The offset selects a region of that texture.
                this.movingTargetParticleRenderer.material = this.hoopScriptArray[1].materialCutout;
                this.movingTargetParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.25f);
                // The baseline has to be applied before the overrides below, or it would overwrite
                // them.
                this.setParticleEmitterDefaultsForMovingTarget();
                this.movingTargetParticleEmitter.minSize = 0.3f;
                this.movingTargetParticleEmitter.maxSize = 0.3f;
                this.movingTargetParticleEmitter.minEnergy = 1f;
                this.movingTargetParticleEmitter.maxEnergy = 1f;
                // Emitting 1 particle per second with a 1-second life keeps about one particle
                // alive at a time. That particle drifts along negative z and grows at a sizeGrow
                // of 1.
                this.movingTargetParticleEmitter.minEmission = 1f;
                this.movingTargetParticleEmitter.maxEmission = 1f;
                Vector3 worldVelocity = this.movingTargetParticleEmitter.worldVelocity;
                worldVelocity.z = -0.1f;
                this.movingTargetParticleEmitter.worldVelocity = worldVelocity;
                this.movingTargetParticleAnimator.sizeGrow = 1f;
                // Recording the type after setup is what lets later calls with the same type skip
                // this block.
                this.currentMovingTargetEmitterType = machineType;
            }
        }
        else if (machineType == this.prizeMachineOnTheFarm)
        {
            hasParticleSetup = true;
            if (this.currentMovingTargetEmitterType != machineType)
            {
                this.movingTargetParticleRenderer.material = this.hoopScriptArray[1].materialCutout;
                this.movingTargetParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
                this.setParticleEmitterDefaultsForMovingTarget();
                // Many small particles: 120 to 150 per second, each living 1 to 2 seconds, so
                // roughly 120 to 300 exist at once. They rise at 0.2 with random spread and are
                // pulled down by the -0.6 force.
                this.movingTargetParticleEmitter.minSize = 0.01f;
                this.movingTargetParticleEmitter.maxSize = 0.12f;
                this.movingTargetParticleEmitter.minEnergy = 1f;
                this.movingTargetParticleEmitter.maxEnergy = 2f;
                this.movingTargetParticleEmitter.minEmission = 120f;
                this.movingTargetParticleEmitter.maxEmission = 150f;
                Vector3 worldVelocity = this.movingTargetParticleEmitter.worldVelocity;
                worldVelocity.y = 0.2f;
                this.movingTargetParticleEmitter.worldVelocity = worldVelocity;
                Vector3 rndVelocity = this.movingTargetParticleEmitter.rndVelocity;
                rndVelocity.x = 0.01f;
                rndVelocity.y = 0.3f;
                this.movingTargetParticleEmitter.rndVelocity = rndVelocity;
                this.movingTargetParticleEmitter.rndRotation = true;
                // Only y is changed, so force keeps the baseline x and z of zero.
                Vector3 force = this.movingTargetParticleAnimator.force;
                force.y = -0.6f;
                this.movingTargetParticleAnimator.force = force;
                Vector3 rndForce = this.movingTargetParticleAnimator.rndForce;
                rndForce.x = 0.1f;
                rndForce.y = 1f;
                this.movingTargetParticleAnimator.rndForce = rndForce;
                this.movingTargetParticleAnimator.sizeGrow = 0f;
                this.currentMovingTargetEmitterType = machineType;
            }
        }
        else if (machineType == this.prizeMachineMummysTomb)
        {
            hasParticleSetup = true;
            if (this.currentMovingTargetEmitterType != machineType)
            {
                // The mummy's tomb setup takes hoop 1's normal material instead of the cutout one.
                // Its life of 0.5 to 3 seconds gives a wider spread of particle ages than the farm
                // setup.
                this.movingTargetParticleRenderer.material = this.hoopScriptArray[1].materialNormal;
                this.movingTargetParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.75f);
                this.setParticleEmitterDefaultsForMovingTarget();
                this.movingTargetParticleEmitter.minSize = 0.01f;
                this.movingTargetParticleEmitter.maxSize = 0.3f;
                this.movingTargetParticleEmitter.minEnergy = 0.5f;
                this.movingTargetParticleEmitter.maxEnergy = 3f;
                this.movingTargetParticleEmitter.minEmission = 120f;
                this.movingTargetParticleEmitter.maxEmission = 150f;
                Vector3 worldVelocity = this.movingTargetParticleEmitter.worldVelocity;
                worldVelocity.y = 0.2f;
                this.movingTargetParticleEmitter.worldVelocity = worldVelocity;
                Vector3 rndVelocity = this.movingTargetParticleEmitter.rndVelocity;
                rndVelocity.x = 0.01f;
                rndVelocity.y = 0.3f;
                this.movingTargetParticleEmitter.rndVelocity = rndVelocity;
                this.movingTargetParticleEmitter.rndRotation = true;
                Vector3 force = this.movingTargetParticleAnimator.force;
                force.y = -0.6f;
                this.movingTargetParticleAnimator.force = force;
                Vector3 rndForce = this.movingTargetParticleAnimator.rndForce;
                rndForce.x = 0.1f;
                rndForce.y = 1f;
                this.movingTargetParticleAnimator.rndForce = rndForce;
                this.movingTargetParticleAnimator.sizeGrow = 0f;
                this.currentMovingTargetEmitterType = machineType;
            }
        }
        else if (machineType == this.prizeMachineGraveyard)
        {
            hasParticleSetup = true;
            if (this.currentMovingTargetEmitterType != machineType)
            {
                // The graveyard branch sets no force, so the baseline upward force of 0.02
                // remains. The farm, mummy's tomb and dark forest branches replace it with -0.6.
                this.movingTargetParticleRenderer.material = this.hoopScriptArray[1].materialNormal;
                this.movingTargetParticleRenderer.material.mainTextureOffset = new Vector2(0f, 0.5f);
                this.setParticleEmitterDefaultsForMovingTarget();
                this.movingTargetParticleEmitter.minSize = 0.1f;
                this.movingTargetParticleEmitter.maxSize = 0.5f;
                this.movingTargetParticleEmitter.minEnergy = 1f;
                this.movingTargetParticleEmitter.maxEnergy = 2f;
                this.movingTargetParticleEmitter.minEmission = 120f;
                this.movingTargetParticleEmitter.maxEmission = 150f;
                Vector3 worldVelocity = this.movingTargetParticleEmitter.worldVelocity;
                worldVelocity.y = 0.2f;
                this.movingTargetParticleEmitter.worldVelocity = worldVelocity;
                Vector3 rndVelocity = this.movingTargetParticleEmitter.rndVelocity;
                rndVelocity.x = 0.01f;
                rndVelocity.y = 0.3f;
                this.movingTargetParticleEmitter.rndVelocity = rndVelocity;
                this.movingTargetParticleEmitter.rndRotation = true;
                Vector3 rndForce = this.movingTargetParticleAnimator.rndForce;
                rndForce.x = 0.1f;
                rndForce.y = 1f;
                this.movingTargetParticleAnimator.rndForce = rndForce;
                this.movingTargetParticleAnimator.sizeGrow = 0f;
                this.currentMovingTargetEmitterType = machineType;
            }
        }
        else
        {
            // Types without an effect return false here, before the renderer or
            // currentMovingTargetEmitterType is touched.
            if (machineType != this.prizeMachineDarkForest)
            {
                return hasParticleSetup;
            }
            hasParticleSetup = true;
            if (this.currentMovingTargetEmitterType != machineType)
            {
                this.movingTargetParticleRenderer.material = this.hoopScriptArray[1].materialCutout;
                this.movingTargetParticleRenderer.material.mainTextureOffset = new Vector2(0.5f, 0.5f);
                this.setParticleEmitterDefaultsForMovingTarget();
                this.movingTargetParticleEmitter.minSize = 0.01f;
                this.movingTargetParticleEmitter.maxSize = 0.09f;
                this.movingTargetParticleEmitter.minEnergy = 0.5f;
                this.movingTargetParticleEmitter.maxEnergy = 3f;
                // A sparser effect than the other dense setups: 30 to 50 particles per second,
                // with sizes up to 0.09.
                this.movingTargetParticleEmitter.minEmission = 30f;
                this.movingTargetParticleEmitter.maxEmission = 50f;
                Vector3 worldVelocity = this.movingTargetParticleEmitter.worldVelocity;
                worldVelocity.y = 0.2f;
                this.movingTargetParticleEmitter.worldVelocity = worldVelocity;
                Vector3 rndVelocity = this.movingTargetParticleEmitter.rndVelocity;
                rndVelocity.x = 0.01f;
                rndVelocity.y = 0.3f;
                this.movingTargetParticleEmitter.rndVelocity = rndVelocity;
                this.movingTargetParticleEmitter.rndRotation = true;
                Vector3 force = this.movingTargetParticleAnimator.force;
                force.y = -0.6f;
                this.movingTargetParticleAnimator.force = force;
                Vector3 rndForce = this.movingTargetParticleAnimator.rndForce;
                rndForce.x = 0.1f;
                rndForce.y = 1f;
                this.movingTargetParticleAnimator.rndForce = rndForce;
                this.movingTargetParticleAnimator.sizeGrow = 0f;
                this.currentMovingTargetEmitterType = machineType;
            }
        }
        // All five configured types reach this return with true, whether or not the setup was
        // redone on this call.
        return hasParticleSetup;
    }
}
