// The start's scene: what Unity would load from the game's scene file, built in code. The real
// script classes sit on GameObjects linked as their fields and look-ups say; every other object
// field gets a blank placeholder named after the field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scene
{
    // Objects the scripts find by a name other than their field's.
    static readonly Dictionary<string, string> objectNames = new Dictionary<string, string> {
        { "MessageDoNotShowAgainCheckboxUnchecked", "Unchecked" },
        { "MessageDoNotShowAgainCheckboxChecked", "Checked" },
        { "MessageContinueButton", "ButtonContinue" },
        { "OptionsButtonFacebook", "ButtonFacebook" },
    };
    // Groups whose scripts slide, fade or grow them (GetComponent("SlideIt") and the like).
    static readonly string[] sliding = { "GameOverGroup", "OptionsGroup", "HighScoresLocalGroup", "MessageGroup",
        "messageContactingGameCenter", "GamePausedInstructions", "GamePausedButtonRestart", "GamePausedButtonMenu" };
    static readonly string[] fading = { "DarkBackground", "ChatMessage" };
    static readonly string[] growing = { "GamePausedBackground" };
    // A screen element that no script shows: it stays out of the group it is named after.
    static readonly string[] unusedByCode = { "MainMenuNoMorePlaysLeft" };
    // Screen elements that are always on, and the buttons that sit in a group of another name.
    static readonly string[] alwaysShown = { "scoreText", "timeText" };
    static readonly Dictionary<string, string> groupOf = new Dictionary<string, string> { { "GameSelection", "MainMenuGroup" } };
    // Buttons whose x the code sets (showOptionsButtons): they sit in a row of their own, clear of the other cells.
    static readonly string[] ownRow = { "OptionsButtonSoundOn", "OptionsButtonSoundOff" };

    static int cell;
    static Dictionary<Type, MonoBehaviour> scripts;

    public static GameController Build()
    {
        cell = 0;
        scripts = new Dictionary<Type, MonoBehaviour>();
        // The camera looks down the alley; the direction markers sit in a row across it, in
        // front of the camera, tagged for the raycast in findDirectionMarker.
        GameObject cam = new GameObject("Main Camera");
        cam.transform.position = new Vector3(0, 1, -5);
        Camera camera = (Camera)cam.AddComponent(typeof(Camera));
        Transform minMarker = Marker("minDirectionMarker", -1.2f), maxMarker = Marker("maxDirectionMarker", 1.2f);
        for (float x = -1.1f; x < 1.15f; x += 0.1f) Marker("DirectionMarker", x);

        // Hoops first, so that their Start has run when the controller's Start uses them.
        GameObject hoops = new GameObject("hoops");
        for (int n = 1; n <= 5; n++)
        {
            GameObject hoop = new GameObject("Hoop" + n + "Group") { tag = "Hoop" };
            hoop.transform.parent = hoops.transform;
            hoop.transform.position = new Vector3(-1 + (n - 1) * 0.5f, 1.5f, 5);
            Transform rim = Child(hoop.transform, "Hoop1");
            rim.gameObject.AddComponent(typeof(Collider));
            rim.gameObject.AddComponent(typeof(Renderer));
            Transform trigger = Child(hoop.transform, "ScoreCtr");
            ((Collider)trigger.gameObject.AddComponent(typeof(Collider))).isTrigger = true;
            HoopScript hs = (HoopScript)hoop.AddComponent(typeof(HoopScript));
            hs.hoopNumber = n;
            // Hoop n is 3 PT station n; in Old School's double points it sweeps 0.2 either side of home.
            hs.threePointBasketNumber = n;
            hs.startPosX = hoop.transform.position.x - 0.2f;
            hs.endPosX = hoop.transform.position.x + 0.2f;
            hs.hoop = rim;
            hs.scoreCtr = trigger;
            hs.myTransform = hoop.transform;
            trigger.gameObject.AddComponent(typeof(Score));
            Fill(hs);
        }

        // The ball prefab, kept under an inactive parent as an asset, not a ball in play: only its
        // copies take part. A Rigidbody, a TrailRenderer and the "Sphere01" mesh.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        GameObject ball = new GameObject("BallPrefab");
        ball.transform.parent = prefabs.transform;
        ball.transform.position = new Vector3(0, 1, 0);
        ball.AddComponent(typeof(Rigidbody));
        ball.AddComponent(typeof(Collider));
        ball.AddComponent(typeof(TrailRenderer));
        Child(ball.transform, "Sphere01").gameObject.AddComponent(typeof(Renderer));
        BallScript prefab = (BallScript)ball.AddComponent(typeof(BallScript));

        GameObject gc = new GameObject("GameController") { tag = "MainGameController" };
        GameController game = (GameController)gc.AddComponent(typeof(GameController));
        foreach (Type t in new[] { typeof(PHPHandler), typeof(HighScores), typeof(HighScoresMenu), typeof(PrizesMenu),
            typeof(PrizeScript), typeof(AchievementScript), typeof(AnimationScript), typeof(MachineLighting), typeof(MainMenuLighting) })
            scripts[t] = (MonoBehaviour)new GameObject(t.Name).AddComponent(t);
        scripts[typeof(GameController)] = game;

        game.hoops = hoops;
        game.mainCamera = camera;
        game.minDirectionMarker = minMarker;
        game.maxDirectionMarker = maxMarker;
        game.ballTransformClone = ball.transform;
        game.ballCloneSpawnPos = Child(null, "ballCloneSpawnPos");
        game.ballCloneSpawnPos.position = new Vector3(-0.3f, 1, 0);
        game.ScoreboardMessaging = Child(null, "ScoreboardMessaging");
        game.ScoreboardMessaging.gameObject.AddComponent(typeof(ScoreboardMessage));
        game.progressWheel = scripts[typeof(AnimationScript)].transform;
        game.progressWheel.gameObject.AddComponent(typeof(Renderer));
        game.PrizesDisplay = scripts[typeof(PrizesMenu)].transform;
        // The prize screens' inspector values: the list's window under the title and ticket
        // total, one 308 px screen high (loadPrizes), and its overscroll margin and spring.
        PrizesMenu prizesMenu = (PrizesMenu)scripts[typeof(PrizesMenu)];
        prizesMenu.GlobalWindowRect = new Rect(0, 96, 320, 308);
        prizesMenu.scrollMargin = 50;
        prizesMenu.marginSpringiness = 400;
        // The high scores screen's: the list's window below its title, close and tab buttons
        // (the lowest end at 94), down to the foot of the screen, with the same margin and spring.
        HighScoresMenu highScoresMenu = (HighScoresMenu)scripts[typeof(HighScoresMenu)];
        highScoresMenu.GlobalWindowRect = new Rect(0, 96, 320, 384);
        highScoresMenu.scrollMargin = 50;
        highScoresMenu.marginSpringiness = 400;
        game.HighScoresDisplayAndroid = scripts[typeof(HighScoresMenu)].transform;
        GameObject preview = new GameObject("ballImage");
        Child(preview.transform, "Sphere01").gameObject.AddComponent(typeof(Renderer));
        preview.AddComponent(typeof(TrailRenderer));
        game.ballImageScriptObj = (BallScript)preview.AddComponent(typeof(BallScript));
        game.ballImage = preview.transform;
        MultiplayerScript[] boards = new MultiplayerScript[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject board = new GameObject("GameCenterMultiPlayer" + (i + 1) + "Group");
            ((SlideIt)board.AddComponent(typeof(SlideIt))).slideSpeed = 10;
            boards[i] = (MultiplayerScript)board.AddComponent(typeof(MultiplayerScript));
        }
        game.GameCenterMultiPlayer1GroupScript = boards[0];
        game.GameCenterMultiPlayer2GroupScript = boards[1];
        game.GameCenterMultiPlayer3GroupScript = boards[2];

        // The controller's own groups first, so that a field named after a group is placed in it.
        foreach (FieldInfo f in typeof(GameController).GetFields().Where(f => f.FieldType == typeof(Transform) && f.Name.EndsWith("Group")))
            if (f.GetValue(game) == null) f.SetValue(game, Make(typeof(Transform), f.Name, null, false));
        Fill(game);
        foreach (MonoBehaviour mb in scripts.Values.Concat(boards).Concat(new MonoBehaviour[] { prefab, game.ballImageScriptObj, (MonoBehaviour)game.ScoreboardMessaging.GetComponent("ScoreboardMessage") }))
            if (mb != game) Fill(mb);
        // The menus' objects come up when their screens are opened.
        game.PrizesDisplay.gameObject.SetActive(false);
        game.HighScoresDisplayAndroid.gameObject.SetActive(false);
        prefab.gameControl = gc.transform;
        game.ballImageScriptObj.gameControl = gc.transform;
        return game;
    }

    static Transform Marker(string name, float x)
    {
        GameObject m = new GameObject(name) { tag = "DirectionMarker" };
        m.transform.position = new Vector3(x, 3.4f, 5);
        ((Collider)m.AddComponent(typeof(Collider))).size = new Vector3(0.1f, 0.5f, 1);
        return m.transform;
    }

    static Transform Child(Transform parent, string name)
    {
        Transform t = new GameObject(name).transform;
        if (parent != null) { t.parent = parent; t.position = parent.position; }
        return t;
    }

    // Gives every empty object field of a script its placeholder.
    static void Fill(MonoBehaviour mb)
    {
        Transform[] groups = mb is GameController
            ? typeof(GameController).GetFields().Where(f => f.FieldType == typeof(Transform) && f.Name.EndsWith("Group")).Select(f => (Transform)f.GetValue(mb)).ToArray()
            : new Transform[0];
        foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(mb) != null) continue;
            // The controller's audio sources are not in the scene: it makes each itself when it is missing.
            if (f.FieldType == typeof(AudioSource)) continue;
            Type t = f.FieldType;
            if (t == typeof(string)) f.SetValue(mb, "");
            else if (t.IsArray) f.SetValue(mb, Array.CreateInstance(t.GetElementType(), 0));
            else if (typeof(MonoBehaviour).IsAssignableFrom(t)) { if (scripts.TryGetValue(t, out MonoBehaviour s)) f.SetValue(mb, s); }
            else if (typeof(Object).IsAssignableFrom(t))
            {
                // A field named after a group ("MainMenuButtonPlay" in "MainMenuGroup") is placed in it.
                string prefix = groupOf.Keys.FirstOrDefault(k => f.Name.StartsWith(k));
                Transform group = unusedByCode.Contains(f.Name) ? null : prefix != null ? groups.First(g => g.name == groupOf[prefix]) : groups.Where(g => f.Name.StartsWith(g.name.Substring(0, g.name.Length - 5)))
                    .OrderByDescending(g => g.name.Length).FirstOrDefault();
                f.SetValue(mb, Make(t, f.Name, group, mb is GameController && !alwaysShown.Contains(f.Name)));
            }
        }
    }

    static Object Make(Type t, string field, Transform group, bool hidden)
    {
        string name = objectNames.TryGetValue(field, out string n) ? n : field;
        if (t == typeof(Texture) || t == typeof(Texture2D)) return new Texture2D(16, 16) { name = name };
        if (t == typeof(Font)) return new Font() { name = name };
        if (t == typeof(AudioClip)) return new AudioClip() { name = name };
        if (t == typeof(Material)) return new Material() { name = name };
        if (t == typeof(GUISkin)) return new GUISkin() { name = name };
        if (t == typeof(TextAsset)) return new TextAsset() { name = name };
        GameObject go = new GameObject(name);
        if (group != null) go.transform.parent = group;
        if (sliding.Contains(field)) ((SlideIt)go.AddComponent(typeof(SlideIt))).slideSpeed = 10;
        if (fading.Contains(field)) go.AddComponent(typeof(FadeIt));
        if (growing.Contains(field)) ((GrowIt)go.AddComponent(typeof(GrowIt))).growSpeed = 10;
        if (t == typeof(GameObject)) return go;
        if (t == typeof(Transform))
        {
            go.AddComponent(typeof(Renderer));
            go.AddComponent(typeof(Collider));
            if (field == "topEmitter") go.AddComponent(typeof(ParticleEmitter));
            if (field.StartsWith("BowlEmMachineObject")) Child(go.transform, "Machine").gameObject.AddComponent(typeof(Renderer));
            return go.transform;
        }
        Component c = go.AddComponent(t);
        if (growing.Contains(field)) ((GrowIt)go.GetComponent(typeof(GrowIt))).myTexture = c as GUITexture;
        // The controller's screen elements start hidden: each screen of the game shows its own.
        if (hidden && c is Behaviour b && (c is GUITexture || c is GUIText)) b.enabled = false;
        if (c is GUITexture tex)
        {
            // Each button its own 20 x 20 cell of the 320 x 480 screen, so a tap hits one only.
            tex.pixelInset = new Rect(cell % 16 * 20, ownRow.Contains(field) ? 460 : cell / 16 * 20, 20, 20);
            tex.texture = new Texture2D(16, 16) { name = name };
            cell++;
        }
        if (c is GUIText text) text.font = new Font() { name = name };
        if (c is TextMesh mesh) { mesh.font = new Font() { name = name }; go.AddComponent(typeof(Renderer)); }
        return c;
    }
}
