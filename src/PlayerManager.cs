/*
 * Plays out each kick attempt. InstantiateRugby draws level and session values, spawns player and
 * ball from prefabs, places the score point, camera and ball, and starts an animation. Update runs
 * RugbyGamePlay every frame, which handles an idle timer, touch buttons that turn the camera
 * around the ball, hold-to-charge power and release. Release starts KickTheBall, which waits for
 * the kick clip and then calls Shoot to launch the ball; wind then acts on it in flight. The flags
 * isRugbyKick, isPlayerRunning and isBallInAir, together with static LevelManager flags, gate each
 * stage. HalfWayThrough and LevelFailed replace the scene with an end pose.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerManager : MonoBehaviour {
	public GameManager gameManager;
    public UIManager uiManager;
    public GameAudio gameAudio;
    public GameState gameState;

	/// <summary>
	/// The camera the player aims with. Its local yaw sets the ball's sideways launch speed in
	/// Shoot, and Awake caches its CameraManager.
	/// </summary>
	public Transform rugbyCamera;
    private CameraManager rugbyCameraManager;
	public Transform playerAnimationPrefab;
    public Transform player;
    /// <summary>
    /// The ball model held inside the player, found by child name on each spawn. It is hidden once
    /// the separate physics ball takes over.
    /// </summary>
    public Transform _rugby;

	public Rigidbody rugbyPrefab;
	/// <summary>
	/// The live physics ball of the current attempt. Unity treats a destroyed object as false, so
	/// once the ball is destroyed the checks on it in RugbyGamePlay stop every input and flight
	/// branch.
	/// </summary>
	public Rigidbody rugbyBall;
    public Transform goalPost;
    /// <summary>
    /// Power-bar sprites in rising order. At most one is shown at a time, at index powerBarNo - 1.
    /// </summary>
    public List<Transform> powerSprite = new List<Transform>();

	public Transform hitArea;
    /// <summary>
    /// Score-point prefabs picked by level and session in InstantiateScorePoint. That method
    /// reaches index 11, so the list needs at least twelve entries for level 2.
    /// </summary>
    public List<Transform> scorePoint = new List<Transform>();

	public bool isRugbyKick = false;
	public bool isBallInAir = false;
    public bool isPlayerRunning = false;
    /// <summary>
    /// Direction of the charge swing, flipped at FORCE_MAXY and at startForceY. InstantiateRugby
    /// does not reset it.
    /// </summary>
    private bool isForceIncreasing = true;

	private Vector3 rugbyForce;
    private float rugbyPosX, rugbyPosZ;
	private float forceFactor, forceIncreaseFactor;
	private float forceY, forceZ;
	/// <summary>
	/// Upper and lower bounds of the charge swing, both fixed by SetPlayerValues from the forceY
	/// drawn last.
	/// </summary>
	private float FORCE_MAXY, startForceY;
    /// <summary>
    /// The limits are compared with the quaternion's y component, not with degrees: 0.15 there is a
    /// yaw of about 17 degrees either way.
    /// </summary>
    private float minCameraRotation, maxCameraRotation, cameraRotationSpeed;
    /// <summary>
    /// One-based number of the lit power sprite; 0 means no sprite is lit.
    /// </summary>
    private int powerBarNo = 0;

    public Transform currentScorePoint;
    /// <summary>
    /// kickTimer counts idle seconds before a kick. distance is the flight depth, and wind applies
    /// past a quarter of it. powerFactor tracks the charge in bar units.
    /// </summary>
    public float kickTimer, distance,powerFactor;
    /// <summary>
    /// wind is a whole number drawn per attempt. throwCount stays 0 until the first release, and
    /// while it is 0 InstantiateRugby uses the introductory setup.
    /// </summary>
    public int wind, throwCount = 0;
    public GUITexture leftButton, rightButton;
    private Vector3 cameraTarget;
    private int randomAnimation;

	void Awake () {
        rugbyCameraManager = rugbyCamera.GetComponent<CameraManager>();
        // Multi-touch is enabled so RugbyGamePlay can see a touch on an aim button alongside any
        // other finger.
        Input.multiTouchEnabled = true;
    }

    /// <summary>
    /// Draws the attempt's start spot, base forces and wind for the level and session; a level or
    /// session not listed keeps the previous values. forceY is always 1.2 times forceFactor, so
    /// forceFactor 10 gives forceY 12 and forceZ 10.
    /// </summary>
    void GetLevelAttributes(int currentLevel, int session) {
        // With int arguments Random.Range excludes its maximum, so rugbyPosX is a whole number
        // from -5 to 4.
        rugbyPosX = Random.Range(-5, 5);

        switch (currentLevel)
        {
            case 1:
                switch (session)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        rugbyPosZ = Random.Range(LevelManager.rugbyMinPos, LevelManager.rugbyMaxPos);
                        forceFactor = 10f;
                        forceY = forceFactor * 1.2f;
                        forceZ = forceFactor;
                        forceIncreaseFactor = 4f;
                        // wind is an int, so this is the integer Random.Range and windMax itself
                        // is never drawn.
                        wind = Random.Range(LevelManager.windMin, LevelManager.windMax);
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        // Sessions 6 to 10 start five units lower in z, take higher forces and
                        // draw from a wider wind range.
                        rugbyPosZ = Random.Range(LevelManager.rugbyMinPos - 5f, LevelManager.rugbyMaxPos - 5f);
                        forceFactor = 11f;
                        forceY = forceFactor * 1.2f;
                        forceZ = forceFactor;
                        forceIncreaseFactor = 4.2f;
                        wind = Random.Range(LevelManager.windMin - 3, LevelManager.windMax + 3);
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                switch (session)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        rugbyPosZ = Random.Range(LevelManager.rugbyMinPos, LevelManager.rugbyMaxPos);
                        forceFactor = 10f;
                        forceY = forceFactor * 1.2f;
                        forceZ = forceFactor;
                        forceIncreaseFactor = 4f;
                        wind = Random.Range(LevelManager.windMin, LevelManager.windMax);
                        break;
                    case 6:
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        rugbyPosZ = Random.Range(LevelManager.rugbyMinPos - 5f, LevelManager.rugbyMaxPos - 5f);
                        forceFactor = 11f;
                        forceY = forceFactor * 1.2f;
                        forceZ = forceFactor;
                        forceIncreaseFactor = 4.2f;
                        wind = Random.Range(LevelManager.windMin - 5, LevelManager.windMax + 5);
                        break;
                    default:
                        break;
                }
                break;
            case 3:
                // Level 3 uses the base spot and wind range for every session; only session 1 gets
                // the lighter forces.
                rugbyPosZ = Random.Range(LevelManager.rugbyMinPos, LevelManager.rugbyMaxPos);
                if (session == 1)
                {
                    forceFactor = 10f;
                    forceIncreaseFactor = 4f;
                }
                else {
                    forceFactor = 12f;
                    forceIncreaseFactor = 4.4f;
                }
                forceY = forceFactor * 1.2f;
                forceZ = forceFactor;
                wind = Random.Range(LevelManager.windMin, LevelManager.windMax);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the ball mass and fixes the charge bounds from the current forceY: forceY 12 gives a
    /// swing between 12 and 17. It reads values left by GetLevelAttributes, so it reflects
    /// whichever attempt was set up last. It does nothing while no ball exists.
    /// </summary>
    public void SetPlayerValues() {
        if (rugbyBall) { 
            rugbyBall.mass = 10f;
            FORCE_MAXY = forceY + 5;
            startForceY = forceY;
            cameraRotationSpeed = 20f;
            minCameraRotation = -0.15f;
            maxCameraRotation = 0.15f;
        }
        
    }

    /// <summary>
    /// Spawns the score-point prefab for the level and session: level 1 uses indices 0 to 3, level
    /// 2 uses indices 4 to 11 and level 3 always uses 0. Unlisted values spawn nothing.
    /// </summary>
    void InstantiateScorePoint(int currentLevel, int session)
    {
        switch (currentLevel)
        {
            case 1:
                switch (session)
                {
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                        currentScorePoint = Instantiate(scorePoint[0]);
                        break;
                    case 6:
                    case 7:
                        currentScorePoint = Instantiate(scorePoint[1]);
                        break;
                    case 8:
                    case 9:
                        currentScorePoint = Instantiate(scorePoint[2]);
                        break;
                    case 10:
                        currentScorePoint = Instantiate(scorePoint[3]);
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                switch (session)
                {
                    case 1:
                    case 2:
                        currentScorePoint = Instantiate(scorePoint[4]);
                        break;
                    case 3:
                    case 4:
                        currentScorePoint = Instantiate(scorePoint[5]);
                        break;
                    case 5:
                        currentScorePoint = Instantiate(scorePoint[6]);
                        break;
                    case 6:
                        currentScorePoint = Instantiate(scorePoint[7]);
                        break;
                    case 7:
                        currentScorePoint = Instantiate(scorePoint[8]);
                        break;
                    case 8:
                        currentScorePoint = Instantiate(scorePoint[9]);
                        break;
                    case 9:
                        currentScorePoint = Instantiate(scorePoint[10]);
                        break;
                    case 10:
                        currentScorePoint = Instantiate(scorePoint[11]);
                        break;
                    default:
                        break;
                }
                break;
            case 3:
                currentScorePoint = Instantiate(scorePoint[0]);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Starts a fresh attempt. It clears the previous ball and player by tag, resets the flags,
    /// charge and power bar, redraws the level values and spawns new objects. Unity defers the
    /// destroys to the end of the frame, but the tag search runs before the new instances exist, so
    /// the new objects are never matched.
    /// </summary>
    public void InstantiateRugby() {
        kickTimer = 0;
        DestroyObject("Ball");
        DestroyObject("Player");
        gameManager.isHit = false;

        rugbyCameraManager.StopMoveCamera();
        GetLevelAttributes(RugbyKick.level, gameManager.sessionCount);
        isRugbyKick = false;
        isBallInAir = false;
        isPlayerRunning = false;
        powerFactor = 0f;
        powerBarNo = 0;
        

        for (int i = 0; i < powerSprite.Count; i++)
        {
            powerSprite[i].gameObject.SetActive(false);
        }

        player = Instantiate(playerAnimationPrefab);
        rugbyBall = Instantiate(rugbyPrefab);
         _rugby = player.FindChild("pSolid1");
        
        
        // The score point is spawned once and reused by later attempts while it still exists.
        if (currentScorePoint == null)
        {
            InstantiateScorePoint(RugbyKick.level, gameManager.sessionCount);
            currentScorePoint.transform.parent = goalPost;
            // Reparenting keeps the point's world position, and assigning its local position back
            // leaves it there.
            currentScorePoint.transform.localPosition = new Vector3(currentScorePoint.transform.localPosition.x, currentScorePoint.transform.localPosition.y, currentScorePoint.transform.localPosition.z);
        }

        // First attempt: the camera plays its intro animation, and the player stands at a fixed
        // spot with the kinematic ball hidden next to it while PutTheBallDown plays.
        if (throwCount == 0) {
            cameraTarget = new Vector3(0f, -1.5f, 25f);
            rugbyCamera.GetComponent<Animation>().Play();
            player.transform.localPosition = new Vector3(cameraTarget.x, -2f, 26.6f);
            player.transform.localEulerAngles = Vector3.zero;
            rugbyBall.isKinematic = true;
            rugbyBall.transform.localPosition = new Vector3(cameraTarget.x, cameraTarget.y - 0.35f, cameraTarget.z + 1.5f);
            rugbyBall.gameObject.SetActive(false);

            PlayAnimation(0);
        }
        else {
            // Later attempts: the camera goes to the drawn spot, pitched to 350 and turned by
            // rugbyPosX degrees. The ball sits 0.35 below the camera and 1.6 ahead of it in z.
            rugbyCamera.transform.localPosition = new Vector3(rugbyPosX, -1.5f, rugbyPosZ);
            rugbyCamera.transform.localEulerAngles = new Vector3(350, rugbyPosX, 0);
            rugbyBall.isKinematic = true;
            rugbyBall.transform.localPosition = new Vector3(rugbyCamera.transform.localPosition.x, rugbyCamera.transform.localPosition.y - 0.35f, rugbyCamera.transform.localPosition.z + 1.6f);
            _rugby.gameObject.SetActive(false);


            // The player is parented to the ball so the ball carries it until Shoot detaches it.
            player.transform.parent = rugbyBall.transform;
            player.transform.localPosition = new Vector3(0f, 0f, -0.1f);
            player.transform.localEulerAngles = new Vector3(270f, 180f, 0f);

            PlayAnimation(1);
        }

        // The ball has no parent, so its world z matches the local z set above. With the goal at z
        // 50 and the ball at z 25, distance is 500 / 75, about 6.7, so wind starts past z 1.7.
        distance = 500 / (goalPost.transform.position.z + rugbyBall.transform.position.z);
    }

    /// <summary>
    /// Tears the attempt down like the first steps of InstantiateRugby but spawns nothing, so
    /// RugbyGamePlay finds no ball afterwards.
    /// </summary>
    public void GameFinished() {

         kickTimer = 0;
        DestroyObject("Ball");
        DestroyObject("Player");
        gameManager.isHit = false;

        isRugbyKick = false;
        isBallInAir = false;
        isPlayerRunning = false;
    }

    /// <summary>
    /// Swaps the ball model held by the player for the physics ball, which stays kinematic until
    /// Shoot.
    /// </summary>
    public void FirstKick() {
        _rugby.gameObject.SetActive(false);
        rugbyBall.gameObject.SetActive(true);
    }

	/// <summary>
	/// Destroys every object carrying the tag. Unity removes them at the end of the frame, so they
	/// still exist for the rest of this one.
	/// </summary>
	public void DestroyObject(string objectTag) {
        List<GameObject> objectList = new List<GameObject>(GameObject.FindGameObjectsWithTag(objectTag));

        for (int i = 0; i < objectList.Count; i++)
        {
            Destroy(objectList[i]);
        }
	}

    void Update()
    {
        RugbyGamePlay();

        // Escape also covers the Android back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            uiManager.QuitWarning();
        }
    }

    void RugbyGamePlay()
    {
        // Before a kick, the idle clip HandOnHelmet replays every six seconds while time remains.
        if (rugbyBall && !isRugbyKick && !LevelManager.isTimeOver)
        {
            kickTimer += Time.deltaTime;
            if (kickTimer >= 6f)
            {
                PlayAnimation(1);
                kickTimer = 0;
            }
        }

        // The aim buttons work only before charging starts and before the player runs or the ball
        // flies.
        if (rugbyBall && !isRugbyKick && !isPlayerRunning && !isBallInAir)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                TouchPhase touchPhase = Input.GetTouch(i).phase;

                // Any live touch over a button turns the camera about the ball, around the world
                // up axis, at 20 degrees per second, about 0.33 degrees a frame at 60 fps. The
                // limit is checked before each step, so the turn can pass it by one step.
                if (touchPhase == TouchPhase.Began || touchPhase == TouchPhase.Stationary || touchPhase == TouchPhase.Moved)
                {
                    Rect leftRect = leftButton.GetScreenRect();
                    if (leftRect.Contains(Input.GetTouch(i).position))
                    {
                        // isButtonPressed blocks the kick branch below, so holding an aim button
                        // never starts a charge.
                        LevelManager.isButtonPressed = true;
                        if (rugbyCamera.localRotation.y > minCameraRotation)
                        {
                            rugbyCamera.RotateAround(rugbyBall.transform.localPosition, Vector3.up, Time.deltaTime * cameraRotationSpeed);
                        }
                    }

                    Rect rightRect = rightButton.GetScreenRect();
                    if (rightRect.Contains(Input.GetTouch(i).position))
                    {
                        LevelManager.isButtonPressed = true;
                        if (rugbyCamera.localRotation.y < maxCameraRotation)
                        {
                            rugbyCamera.RotateAround(rugbyBall.transform.localPosition, -Vector3.up, Time.deltaTime * cameraRotationSpeed);
                        }
                    }
                }

                if (touchPhase == TouchPhase.Ended)
                {
                    Rect rectLeft = leftButton.GetScreenRect();
                    Rect rectRight = rightButton.GetScreenRect();
                    if (rectLeft.Contains(Input.GetTouch(i).position) || rectRight.Contains(Input.GetTouch(i).position))
                    {
                        LevelManager.isButtonPressed = false;
                    }
                }

            }

        }

        // Kick input needs a ball on the ground, time left, shooting allowed by LevelManager, no
        // aim button held and LevelManager.isScreen false.
        if (rugbyBall && !isBallInAir && !LevelManager.isTimeOver && LevelManager.isShoot && !LevelManager.isButtonPressed && !LevelManager.isScreen)
		{
            if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
            {
                if (isRugbyKick == false)
                {
                    // Setting isRugbyKick also stops the idle timer and the aim buttons.
                    isRugbyKick = true;
                }
            }

            if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
            {
                if (isRugbyKick && !isPlayerRunning)
                {
                    // The charge ping-pongs: forceY climbs at forceIncreaseFactor per second up to
                    // FORCE_MAXY, then falls back to startForceY, and forceZ moves by the same
                    // amount. With forceY 12, a cap of 17 and factor 4, one climb takes 1.25
                    // seconds. The flip is checked before each step, so forceY can pass a bound by
                    // one frame's step.
                    if (forceY >= FORCE_MAXY) {
                        isForceIncreasing = false;
                    } else if (forceY <= startForceY) {
                        isForceIncreasing = true;
                    }

                    if (isForceIncreasing)
                    {
                        forceY += forceIncreaseFactor * Time.deltaTime;
                        forceZ += forceIncreaseFactor * Time.deltaTime;
                        // powerFactor moves at FORCE_MAXY per second, so over that 1.25-second
                        // climb it gains about 21. Its integer part picks the lit bar and is
                        // updated only while it stays in range.
                        powerFactor += (FORCE_MAXY * Time.deltaTime);
                        if (powerFactor <= powerSprite.Count + 1)
                        {
                            powerBarNo = (int)powerFactor;
                        }
                    }

                    if (!isForceIncreasing)
                    {
                        forceY -= forceIncreaseFactor * Time.deltaTime;
                        forceZ -= forceIncreaseFactor * Time.deltaTime;
                        powerFactor -= FORCE_MAXY * Time.deltaTime;
                        if (powerFactor > 0 && powerFactor <= powerSprite.Count)
                        {
                            powerBarNo = (int)powerFactor;
                        }

                    }

                    // All bars are switched off, then only the current one is switched back on.
                    for (int i = 0; i < powerSprite.Count; i++)
                    {
                        powerSprite[i].gameObject.SetActive(false);
                    }

                    if (powerBarNo > 0)
                    {
                        powerSprite[powerBarNo - 1].gameObject.SetActive(true);
                    }

                }

            }

            if (Input.GetMouseButtonUp(0) || Input.GetKeyUp(KeyCode.Space))
            {
                if (isRugbyKick && player && !isPlayerRunning)
                {
                    // The higher throwCount makes the next InstantiateRugby take the later-attempt
                    // setup. isPlayerRunning ends charging and blocks a repeat release until the
                    // next attempt.
                    throwCount++;
                    isPlayerRunning = true;
                    StartCoroutine(KickTheBall(.1f));
                }
            }
        }

        if (isRugbyKick && isBallInAir && rugbyBall != null)
        {
            // In flight the ball spins 360 degrees per second about its x axis.
            rugbyBall.transform.Rotate(Vector3.right * 360 * Time.deltaTime);
            if (rugbyBall.transform.position.z > distance / 4)
            {
                // Past a quarter of distance, each frame adds 0.0001 plus 0.01 per wind unit to
                // the x speed, not scaled by frame time. Wind 3 adds 0.0301 a frame, about 1.8 per
                // second at 60 fps. Negative wind pushes the other way, and wind 0 adds nothing.
                float randomWind = 0.0001f;
                randomWind += (0.01f * wind);
                if (wind != 0)
                {
                    rugbyBall.velocity = new Vector3(rugbyBall.velocity.x + randomWind, rugbyBall.velocity.y, rugbyBall.velocity.z);
                }
            }
        }
    }

    /// <summary>
    /// Waits the given delay, plays KickBall and polls every frame until the clip stops, then
    /// launches, so the ball leaves only after the kick clip ends.
    /// </summary>
    IEnumerator KickTheBall(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        PlayAnimation(3);
        while (player.GetComponent<Animation>().IsPlaying("KickBall")) {
            yield return null;
        }

        Shoot();
    }

    void Shoot() {

        // Physics takes over, and the player is detached so it stays behind.
        rugbyBall.GetComponent<TrailRenderer>().enabled = true; 
        rugbyBall.isKinematic = false;
        player.transform.parent = null;
        gameAudio.PlaySound(SoundType.Kick);
        // At pitch 350 the quaternion's w is negative, so a positive y is a turn toward -x, read as
        // about 343-360 degrees: less 360 and halved, it gives a small negative x. A turn toward +x
        // reads as 0-17 degrees and, divided by 3, gives a small positive x.
        if (rugbyCamera.localRotation.y > 0f)
        {
            // For example, yaw 350 gives an x speed of -5 and yaw 9 gives 3; forceY and forceZ
            // come from the charge.
            rugbyBall.velocity = new Vector3((rugbyCamera.localEulerAngles.y - 360) / 2, forceY, forceZ);
        }
        else if (rugbyCamera.localRotation.y <= 0)
        {
            rugbyBall.velocity = new Vector3(rugbyCamera.localEulerAngles.y / 3, forceY, forceZ);
        }

        // isBallInAir ends kick input and starts the spin and wind handling.
        isBallInAir = true;
        rugbyCameraManager.MoveCamera(10f, rugbyPosX, 2f);
    }

    /// <summary>
    /// Maps a number to a clip on the player's Animation. Unlisted numbers play nothing, and a
    /// player must exist.
    /// </summary>
    void PlayAnimation(int animationNo) {
        switch (animationNo)
        {
            case 0:
                player.GetComponent<Animation>().Play("PutTheBallDown");
                break;
            case 1:
                player.GetComponent<Animation>().Play("HandOnHelmet");
                break;
            case 2:
                player.GetComponent<Animation>().Play("SecondCharacter");
                break;
            case 3:
                player.GetComponent<Animation>().Play("KickBall");
                break;
            case 4:
                player.GetComponent<Animation>().Play("Hi5");
                break;
            case 5:
                player.GetComponent<Animation>().Play("Fail");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only GamePlay does work, by running RugbyGamePlay; every other state does nothing.
    /// </summary>
    void RugbyController(GameState state)
	{
        switch (state)
        {
            case GameState.GameInstruction:

                break;
            case GameState.FirstAnimation:

                break;
            case GameState.HalfwayAnimation:

                break;
            case GameState.GamePlay:
                RugbyGamePlay();
                break;
            default:
                break;
        }
	}

    /// <summary>
    /// Clears the ball and player, then spawns a lone player at a fixed spot with the camera three
    /// units behind it along z, facing straight ahead. With the ball gone, the branches of
    /// RugbyGamePlay stop.
    /// </summary>
    void Reposition() {
        DestroyObject("Ball");
        DestroyObject("Player");

        player = Instantiate(playerAnimationPrefab);
        player.transform.localPosition = new Vector3(0f, -2.02f, -0.1f);
        player.transform.localRotation = Quaternion.identity;
        
        rugbyCamera.transform.localPosition = new Vector3(0f, -1f, -3f);
        rugbyCamera.transform.localRotation = Quaternion.identity;
    }

    /// <summary>
    /// Both end scenes reuse Reposition and differ only in clip and sound: Hi5 with Great here,
    /// Fail with BallLost below.
    /// </summary>
    public void HalfWayThrough() {
        Reposition();
        PlayAnimation(4);
        gameAudio.PlaySound(SoundType.Great);
    }

    public void LevelFailed() {
        Reposition();
        PlayAnimation(5);
        gameAudio.PlaySound(SoundType.BallLost);
    }
}
