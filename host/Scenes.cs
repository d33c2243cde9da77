// The objects each Unity scene file would hold, built in code; no scene files are written. Each object is
// named after the field it fills; panels that start hidden are inactive. Art is blank: named placeholders.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Engine.Load looks builders up by index and builds nothing for an index without one;
    /// registering again overwrites the same five entries, so calling this after every Reset does
    /// no harm.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[0] = Splash;
        Engine.Scenes[1] = Menu;
        Engine.Scenes[2] = Game;
        Engine.Scenes[3] = DevTools;
        Engine.Scenes[4] = AnimationPanel;
    }

    /// <summary>
    /// Every helper below goes through here; active false leaves the object built but inactive, so
    /// Engine.Load does not wake it, nor any child beneath it.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes a child object named after the component and returns the component; callers reach the
    /// object through its gameObject or transform.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active: active).AddComponent<T>();
    }

    static UILabel Label(string name, Transform parent, string text = "")
    {
        UILabel label = Add<UILabel>(name, parent);
        label.text = text;
        return label;
    }

    static UISprite Sprite(string name, Transform parent, string spriteName, bool active = true)
    {
        UISprite sprite = Add<UISprite>(name, parent, active);
        sprite.spriteName = spriteName;
        return sprite;
    }

    /// <summary>
    /// Sizes are full widths along x, y and z; when either side of a contact is a trigger,
    /// Engine.PhysicsStep sends OnTriggerEnter instead of OnCollisionEnter.
    /// </summary>
    static BoxCollider Box(GameObject go, float w, float h, float d, bool trigger)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(w, h, d);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>
    /// Each call builds a separate inactive tree tagged Player, with an Animation on the root and
    /// one child, pSolid1, so Game and AnimationPanel each get their own copy.
    /// </summary>
    static Transform PlayerPrefab()
    {
        GameObject player = Obj("Player", active: false);
        player.tag = "Player";
        player.AddComponent<Animation>();
        Obj("pSolid1", player.transform);
        return player.transform;
    }

    /// <summary>
    /// The analytics component is made first so that the second component on the same object can be
    /// handed it.
    /// </summary>
    static void Splash()
    {
        GameObject services = Obj("_Services");
        GoogleAnalyticsV4 analytics = services.AddComponent<GoogleAnalyticsV4>();
        services.AddComponent<TordeDorAnalytics>().googleAnalytics = analytics;
        services.AddComponent<InAppPurchase>();
        GameObject splash = Obj("Splash");
        splash.AddComponent<SplashScreenManager>();
        splash.AddComponent<SplashScreen>();
    }

    static void Menu()
    {
        // One hidden loading panel is shared: both managers below are given this same object.
        GameObject loading = Obj("loading", active: false);
        loading.AddComponent<Loading>().loadingTexture = Sprite("loadingTexture", loading.transform, "spinner").transform;
        Label("loadingText", loading.transform, "LOADING .").gameObject.AddComponent<LoadingText>();

        GameObject select = Obj("SelectModeManager");
        SelectModeManager modes = select.AddComponent<SelectModeManager>();
        modes.levelButton = new List<Button>();
        // Level1 to Level4 go into levelButton in that order, so list index 0 is Level1; each
        // button's lockImage is its child sprite named Lock.
        for (int i = 1; i <= 4; i++)
        {
            Button level = Add<Button>("Level" + i, select.transform);
            level.gameObject.AddComponent<UIButton>();
            level.lockImage = Sprite("Lock", level.transform, "lock").gameObject;
            modes.levelButton.Add(level);
        }
        modes.infoButton = Add<UIButton>("infoButton", select.transform);
        modes.soundButton = Add<UIButton>("soundButton", select.transform);
        // The sound button's child sprite starts on sound-on.
        Sprite("Background", modes.soundButton.transform, "sound-on");
        // Panels start hidden, and their buttons are children, so the buttons stay inactive along
        // with them.
        modes.instructionBg = Obj("instructionBg", select.transform, active: false);
        modes.backButtonClick = Add<UIButton>("backButtonClick", modes.instructionBg.transform);
        modes.quitButtonClick = Add<UIButton>("quitButtonClick", select.transform);
        modes.quitScreen = Obj("quitScreen", select.transform, active: false);
        modes.quitYesButton = Add<UIButton>("quitYesButton", modes.quitScreen.transform);
        modes.quitNoButton = Add<UIButton>("quitNoButton", modes.quitScreen.transform);
        modes.loading = loading;

        GameObject main = Obj("MainMenuManager");
        MainMenuManager menu = main.AddComponent<MainMenuManager>();
        menu.playButton = Add<UIButton>("playButton", main.transform);
        menu.optionButton = Add<UIButton>("optionButton", main.transform);
        menu.instructionButton = Add<UIButton>("instructionButton", main.transform);
        menu.loading = loading;

        GameObject audio = Obj("MenuAudio");
        MenuAudio music = audio.AddComponent<MenuAudio>();
        music.bgMusicAudioSource = audio.AddComponent<AudioSource>();
        music.bgMusicAudioClip = new AudioClip("menu music");

        // The camera starts at (0, 3, -14), tilted 30 degrees about x, and CameraMovement is given
        // (0, 1, -10) as its target position.
        GameObject camera = Obj("Main Camera", null, 0, 3, -14);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraMovement>().targetPosition = new Vector3(0, 1, -10);
        camera.transform.localEulerAngles = new Vector3(30, 0, 0);
    }

    static void Game()
    {
        // Prefabs: object trees left inactive, as assets outside the scene.
        Transform playerPrefab = PlayerPrefab();
        // A hidden root tagged Ball; PlayerManager later receives its Rigidbody as rugbyPrefab,
        // not the GameObject.
        GameObject ball = Obj("Ball", active: false);
        ball.tag = "Ball";
        Rigidbody ballBody = ball.AddComponent<Rigidbody>();
        ball.AddComponent<SphereCollider>().radius = 0.2f;
        ball.AddComponent<TrailRenderer>().enabled = false;
        Add<Shadow>("shadow", ball.transform);

        GameObject shattered = Obj("shatteredTarget", active: false);
        shattered.AddComponent<ShatteredMesh>();
        // Two pieces at x -0.5 and 0.5 (i - 0.5 for i 0 and 1); while the tree stays inactive,
        // PhysicsStep skips their bodies.
        for (int i = 0; i < 2; i++)
        {
            GameObject piece = Obj("piece" + (i + 1), shattered.transform, i - 0.5f);
            piece.AddComponent<Rigidbody>();
            piece.AddComponent<SphereCollider>().radius = 0.3f;
        }
        GameObject spark = Obj("spark", active: false);
        spark.AddComponent<ShatteredMesh>();

        // Twelve score points above the bar between the posts; level 2's (4 to 11) swing from side to side.
        var scorePoints = new List<Transform>();
        float[] targetX = { 0, -1.5f, 1.5f, 0 }, targetY = { 5.5f, 5, 5, 6.5f };
        for (int i = 0; i < 12; i++)
        {
            // Index i makes target i+1: target1 at (0, 5.5), target2 at (-1.5, 5), target3 at
            // (1.5, 5), target4 at (0, 6.5), and the rest at (0, 5.5), all at z 42 and hidden.
            GameObject target = Obj("target" + (i + 1), null, i < 4 ? targetX[i] : 0, i < 4 ? targetY[i] : 5.5f, 42, false);
            // Every target points at the one shared shatteredTarget tree.
            target.AddComponent<ScoreArea>().shatteredTransform = shattered.transform;
            Box(target, 2, 2, 1, true);
            if (i >= 4)
            {
                ScorePointMovement swing = target.AddComponent<ScorePointMovement>();
                swing.isX = true;
                // Speed and limit grow with the index: target5 (i 4) gets speed 1 and limit 1.5,
                // target12 (i 11) speed 2.4 and limit 1.85.
                swing.speed = 1f + (i - 4) * 0.2f;
                swing.posLimit = 1.5f + (i - 4) * 0.05f;
            }
            scorePoints.Add(target.transform);
        }

        // The managers, in the order their Start methods rely on.
        GameObject managers = Obj("_GameManager");
        managers.AddComponent<LevelManager>();
        GameManager game = managers.AddComponent<GameManager>();
        TimeManager time = managers.AddComponent<TimeManager>();
        GameAudio audio = managers.AddComponent<GameAudio>();
        AdManager ads = managers.AddComponent<AdManager>();
        TextManager texts = managers.AddComponent<TextManager>();
        UIManager ui = managers.AddComponent<UIManager>();
        GameObject playerObject = Obj("PlayerManager");
        // PlayerManager sits on its own root object, made after the other managers.
        PlayerManager player = playerObject.AddComponent<PlayerManager>();

        // Engine.Load runs this whole builder before any Awake or OnEnable, so every reference set
        // anywhere in this method is already in place when those run.
        time.game = game;
        // Two separate sources under the managers' object, one for music and one for effects;
        // every clip is a named placeholder.
        audio.gameBgMusicAudioSource = Add<AudioSource>("bgMusic", managers.transform);
        audio.gameAudioSource = Add<AudioSource>("effects", managers.transform);
        audio.gameBgMusicAudioClip = new AudioClip("game music");
        audio.kickAudio = new AudioClip("kick");
        audio.glassHitAudio = new AudioClip("glass hit");
        audio.greatAudio = new AudioClip("great");
        audio.notBadAudio = new AudioClip("not bad");
        audio.ballLostAudio = new AudioClip("ball lost");
        audio.targetCompleteAudio = new AudioClip("target complete");

        // The goal: posts, crossbar and the triggers that tell each outcome.
        GameObject goalPost = Obj("goalPost", null, 0, -2, 42);
        foreach (float side in new[] { -3.2f, 3.2f })
        {
            // Posts at x -3.2 and 3.2, 0.3 wide and 13 tall around y 4.5, so each spans y -2 to
            // 11; they are solid, so contact with them gives OnCollisionEnter.
            GameObject post = Obj(side < 0 ? "leftPost" : "rightPost", goalPost.transform, side, 4.5f, 42);
            Box(post, 0.3f, 13, 0.5f, false);
            post.AddComponent<HitPost>().game = game;
            // side * 16.675 / 3.2 puts the miss zones at x -16.675 and 16.675; with a half-width
            // of 13.325 their inner edges fall at 3.35 either side, the posts' outer faces (3.2 +
            // 0.15), and they span y -2.1 to 30 and z 41.5 to 43.
            GameObject wide = Obj(side < 0 ? "missedLeft" : "missedRight", goalPost.transform, side * 16.675f / 3.2f, 13.95f, 42.25f);
            Box(wide, 26.65f, 32.1f, 1.5f, true);
            wide.AddComponent<GoalMissed>().game = game;
        }
        // The crossbar spans x -3.2 to 3.2 between the post centres and y 0.9 to 1.1.
        Box(Obj("crossbar", goalPost.transform, 0, 1, 42), 6.4f, 0.2f, 0.5f, false);
        GameObject hitArea = Obj("HitArea", goalPost.transform, 0, -0.6f, 42.25f);
        // HitArea spans x -3.05 to 3.05 and y -2.1 to 0.9, so its top meets the crossbar's
        // underside and its bottom lines up with the miss zones' bottom.
        Box(hitArea, 6.1f, 3, 1.5f, true);
        HitArea under = hitArea.AddComponent<HitArea>();
        under.game = game;
        under.player = player;
        under.textManager = texts;
        GameObject ground = Obj("missedShort", null, 0, -2.65f, 23.2f);
        // missedShort is a flat trigger from y -3.2 to -2.1 and z 5 to 41.4, ending just short of
        // the miss zones at 41.5.
        Box(ground, 60, 1.1f, 36.4f, true);
        ground.AddComponent<GoalMissed>().game = game;
        GameObject board = Obj("board", null, 0, 14, 45);
        // A solid wall from y -2 to 30 and z 44.5 to 45.5, behind the goal, given a HitPost as the
        // posts are.
        Box(board, 60, 32, 1, false);
        board.AddComponent<HitPost>().game = game;

        GameObject camera = Obj("rugbyCamera", null, 0, -1.5f, 25);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraManager>();
        // Animation.Play() with no name plays this default clip.
        camera.AddComponent<Animation>().clip = "CameraGameStartAnimation";

        // The HUD.
        GameObject hud = Obj("HUD");
        game.windGUI = Label("windGUI", hud.transform);
        game.windArrow = Sprite("windArrow", hud.transform, "arrow").transform;
        game.distanceGUI = Label("distanceGUI", hud.transform);
        game.timeGUI = Label("timeGUI", hud.transform);
        game.scoreGUI = Label("scoreGUI", hud.transform);
        game.sessionGUI = Label("sessionGUI", hud.transform);
        game.comboGUI = Label("comboGUI", hud.transform);
        // Three ball sprites start shown; the ten power sprites, power1 to power10 in list order,
        // start hidden.
        for (int i = 1; i <= 3; i++) game.ballTexture.Add(Sprite("ball" + i, hud.transform, "ball").transform);
        for (int i = 1; i <= 10; i++) player.powerSprite.Add(Sprite("power" + i, hud.transform, "power" + i, false).transform);
        ui.pauseButton = Add<UIButton>("pauseButton", hud.transform);
        ui.instructionButton = Add<UIButton>("instructionButton", hud.transform);
        ui.quitButton = Add<UIButton>("quitButton", hud.transform);
        ui.soundOnButton = Add<UIButton>("soundOnButton", hud.transform);
        ui.soundOffButton = Add<UIButton>("soundOffButton", hud.transform);

        GUITexture left = ArrowButton("leftButton", 0, MUIxAnchor.Left, 0.02f);
        GUITexture right = ArrowButton("rightButton", 1, MUIxAnchor.Right, 0.12f);
        game.deactivateList.AddRange(new[] { hud.transform, left.transform, right.transform });

        // Screens that start hidden.
        ui.instructionScreen = Obj("instructionScreen", active: false).transform;
        ui.instructionPlayButton = Add<UIButton>("instructionPlayButton", ui.instructionScreen);
        ui.pauseScreen = Obj("pauseScreen", active: false).transform;
        ui.pausePlayButton = Add<UIButton>("pausePlayButton", ui.pauseScreen);
        ui.quitScreen = Obj("quitScreen", active: false).transform;
        ui.quitYesButton = Add<UIButton>("quitYesButton", ui.quitScreen);
        ui.quitNoButton = Add<UIButton>("quitNoButton", ui.quitScreen);

        // The chained assignment stores the hidden screen both in the local and in UIManager's
        // field.
        Transform finish1 = ui.gameFinishScreen_1 = Obj("gameFinishScreen_1", active: false).transform;
        game.ballBonus = Label("ballBonus", finish1);
        game.currentScore = Label("currentScore", finish1);
        game.timeBonus = Label("timeBonus", finish1);
        game.timeLeft = Label("timeLeft", finish1);
        game.totalScore = Label("totalScore", finish1);
        game.bestScore = Label("bestScore", finish1);
        // Unlike the HUD's ball sprites, these start hidden.
        for (int i = 1; i <= 3; i++) game.finalBallTexture.Add(Sprite("finalBall" + i, finish1, "ball", false).transform);
        ui.continueButton1 = Add<UIImageButton>("continueButton1", finish1);
        ui.menuButton1 = Add<UIButton>("menuButton1", finish1);

        Transform finish2 = ui.gameFinishScreen_2 = Obj("gameFinishScreen_2", active: false).transform;
        game.currentScoreL3 = Label("currentScoreL3", finish2);
        game.sessionL3 = Label("sessionL3", finish2);
        game.sessionScoreL3 = Label("sessionScoreL3", finish2);
        game.totalScoreL3 = Label("totalScoreL3", finish2);
        game.bestScoreL3 = Label("bestScoreL3", finish2);
        ui.continueButton2 = Add<UIImageButton>("continueButton2", finish2);
        ui.menuButton2 = Add<UIButton>("menuButton2", finish2);

        ui.anotherChance = Obj("anotherChance", active: false);
        ui.watchVideo = Add<UIButton>("watchVideo", ui.anotherChance.transform);
        ui.noThanks = Add<UIButton>("noThanks", ui.anotherChance.transform);
        ui.fullVersion = Obj("fullVersion", active: false);
        ui.buyFullVersion = Add<UIButton>("buyFullVersion", ui.fullVersion.transform);
        ui.continueFree = Add<UIButton>("continueFree", ui.fullVersion.transform);

        // Praise and miss texts, in TextManager's order; each slides down, then away.
        GameObject praise = Obj("texts");
        // textureList follows this array's order: BallLost is index 0 and Missed index 6.
        foreach (string name in new[] { "BallLost", "Excellent", "Good", "GreatShot", "NotBad", "Perfect", "Missed" })
        {
            TextAnimation slide = Add<TextAnimation>(name, praise.transform, false);
            slide.gameObject.AddComponent<UISprite>().spriteName = name;
            // Each starts 10 units above its parent and hidden, with leftPosition (-20, 0, 0).
            slide.transform.localPosition = new Vector3(0, 10, 0);
            slide.leftPosition = new Vector3(-20, 0, 0);
            texts.textureList.Add(slide.gameObject);
        }

        // The stadium.
        GameObject crowd = Obj("crowd", null, 0, 5, 50);
        crowd.AddComponent<CameraFlashManager>().maxTime = 0.5f;
        for (int i = 1; i <= 6; i++)
        {
            // Flashes at x -10, -6, -2, 2, 6 and 10 (i * 4 - 14 for i 1 to 6), y 5, z 50, scaled
            // to zero, with renderer and CameraFlash disabled.
            GameObject flash = Obj("flash" + i, crowd.transform, i * 4 - 14, 5, 50);
            flash.transform.localScale = Vector3.zero;
            flash.AddComponent<MeshRenderer>().enabled = false;
            flash.AddComponent<CameraFlash>().enabled = false;
        }
        GameObject flag = Obj("flag", null, 8, 6, 44);
        flag.AddComponent<MeshRenderer>();
        SpriteAnimation wave = flag.AddComponent<SpriteAnimation>();
        // Three named frames, flag1 to flag3, with 0.2 given as nextTextureTime.
        wave.nextTextureTime = 0.2f;
        for (int i = 1; i <= 3; i++) wave.textureList.Add(new Texture("flag" + i));
        GameObject clouds = Obj("clouds", null, 0, 30, 80);
        clouds.AddComponent<MeshRenderer>().material.mainTexture = new Texture("clouds");
        SpriteAnimation_2 drift = clouds.AddComponent<SpriteAnimation_2>();
        // The chained assignment sets both StartAnimation and is_x to true.
        drift.StartAnimation = drift.is_x = true;
        drift.AnimationSpeed = 0.05f;

        // The camera, both prefabs, the goal, the score points and the aim buttons all go to
        // PlayerManager below.
        game.player = player;
        game.textManager = texts;
        game.uiManager = ui;
        game.timeManager = time;
        game.gameAudio = audio;
        game.adManager = ads;
        game.hitArea = hitArea.transform;
        game.sparkPrefab = spark.transform;
        texts.gameAudio = audio;
        ui.playerManager = player;
        ui.gameManager = game;
        ui.adManager = ads;
        player.gameManager = game;
        player.uiManager = ui;
        player.gameAudio = audio;
        player.rugbyCamera = camera.transform;
        player.playerAnimationPrefab = playerPrefab;
        player.rugbyPrefab = ballBody;
        player.goalPost = goalPost.transform;
        player.hitArea = hitArea.transform;
        player.scorePoint = scorePoints;
        player.leftButton = left;
        player.rightButton = right;
    }

    /// <summary>An aim button at the bottom of the screen: x in viewport units, inset as a share of the width.</summary>
    static GUITexture ArrowButton(string name, float x, MUIxAnchor anchor, float share)
    {
        // x 0 puts the button's corner at the screen's left edge and x 1 at its right edge, since
        // GetScreenRect multiplies by the screen size; the 200 by 200 inset is measured from that
        // corner.
        GameObject go = Obj(name, null, x);
        GUITexture texture = go.AddComponent<GUITexture>();
        texture.texture = new Texture(name);
        texture.pixelInset = new Rect(0, 0, 200, 200);
        UI place = go.AddComponent<UI>();
        place.anchorx = anchor;
        place.xpercentage = share;
        place.anchory = MUIyAnchor.Top;
        place.ypercentage = 0.05f;
        // MouseDrag keeps the normal texture and a separate pressed one named after the button.
        MouseDrag drag = go.AddComponent<MouseDrag>();
        drag.originalTexture = texture.texture;
        drag.downTexture = new Texture(name + " pressed");
        return texture;
    }

    static void DevTools()
    {
        GameObject projectile = Obj("projectile");
        // Kinematic, so PhysicsStep never moves it; its sphere has the ball's 0.2 radius.
        projectile.AddComponent<Rigidbody>().isKinematic = true;
        projectile.AddComponent<SphereCollider>().radius = 0.2f;
        ProjectileTest launcher = projectile.AddComponent<ProjectileTest>();
        launcher.speedGUI = Add<GUIText>("speed", null);

        // A trigger cube 2 units wide centred at (6, 4, 0).
        GameObject trigger = Obj("trigger", null, 6, 4, 0);
        Box(trigger, 2, 2, 2, true);
        trigger.AddComponent<TriggerTest>();

        GameObject power = Obj("PowerTest");
        PowerTest bar = power.AddComponent<PowerTest>();
        bar.spritelist = new List<Transform>();
        // Five hidden sprites, sprite1 to sprite5, showing power1 to power5; MAXPOWER 5 matches
        // their count.
        for (int i = 1; i <= 5; i++) bar.spritelist.Add(Sprite("sprite" + i, power.transform, "power" + i, false).transform);
        bar.MAXPOWER = 5;
        bar.delaytime = 0.1f;
    }

    static void AnimationPanel()
    {
        // The panel's one object gets its own PlayerPrefab tree, separate from the Game scene's.
        Obj("test").AddComponent<test>().playerPrefab = PlayerPrefab();
    }
}
