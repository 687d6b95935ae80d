/*
 * Moves the kayaker's Rigidbody2D from held-direction input, turns impacts into random capsizes,
 * and runs the roll-down, tap-to-roll-up and swim sequences. Thrust and torque are scaled by a
 * player stat mapped through proRataValue, by the in-use Kayak's Speed or Agility, by frame time,
 * and by the Speed multiplier stored on the CharacterAnimationController. The speed power-up
 * raises that multiplier for a few seconds. The rolling state is the shared gate: while it is not
 * NONE, or while swimming is requested or under way, input is ignored and paddling animation
 * cannot start. Start must run first, since it creates the Air object and caches the body, kayak,
 * stats and animation controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kayaker character in the level.
/// </summary>
public class CharacterController : MonoBehaviour
{
    /// <summary>
    /// At or below this speed an impact may capsize the kayak; above it the impact only shakes the
    /// camera.
    /// </summary>
    public const float speedThreshholdForRolling = 2f;

    Rigidbody2D rb;
    Kayak kayak;

    PlayerStats player;

    CharacterAnimationController animationController;

    /// <summary>
    /// Base force per input, multiplied by the Speed multiplier in getVectorVelocityDelta.
    /// </summary>
    float forceDelta = 20f;

    float rollUpTapPoints = 0; // Goes up with each tap, goes down over time while upside down. When it reaches rollUpTapPointsRequired, the character rolls up.
    /// <summary>
    /// With RollingAbility 1 a tap earns 10 points, so 10 quick taps roll up; the decay of 10
    /// points per second means slower tapping needs more.
    /// </summary>
    float rollUpTapPointsRequired = 100f;

    Air air;

    /// <summary>
    /// Nothing in this class clears it once swim sets it, and while true it blocks canControl.
    /// </summary>
    public bool requestPlayerSwims;

    /// <summary>
    /// What speed is the player moving at right now?
    /// </summary>
    private float Speed
    {
        get { return animationController.Speed; }
        set { animationController.Speed = value; }
    }

	void Start ()
    {
        // Air lives on a fresh GameObject, which Air renames in its own Start.
        air = new GameObject().AddComponent<Air>();

        // The flag is static and shared, so it is reset here; otherwise a swim from an earlier
        // scene would keep blocking input and paddling.
        Constants.isPlayerSwimming = false;

        rb = gameObject.GetComponent<Rigidbody2D>();
        rolling = RollingState.NONE;
        kayak = Kayak.KayakInUse;
        player = PlayerStats.getInstance();
        animationController = GetComponent<CharacterAnimationController>();
        // 1 is the neutral multiplier for both thrust and turning.
        Speed = 1f;
    }

    /// <summary>
    /// Gets the total speed the player is currently moving at.
    /// </summary>
    private float getSpeed()
    {
        var velocity = rb.velocity;

        // Length of the velocity vector, for example a velocity of (3, 4) gives 5.
        var speed = Mathf.Sqrt(Mathf.Pow(velocity.x, 2) + Mathf.Pow(velocity.y, 2));
        return speed;
    }

    /// <summary>
    /// Actually, we don't award points every second anymore.
    /// </summary>
    private IEnumerator awardPointsEverySecondCoroutine()
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);
            if (rolling == RollingState.NONE)
            {
                Score.increaseScore(1);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // Every physical collision counts as an impact, whatever was hit.
        impact();
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Triggers count only when the other collider has TagUpstreamFeature on itself or a
        // parent.
        if (col.GetComponentInParent<TagUpstreamFeature>() != null)
        {
            impact();
        }
    }

    private void impact()
    {
        // While a TagTrainingCanvas exists, impacts have no effect at all, not even the camera
        // shake.
        if (FindObjectOfType<TagTrainingCanvas>() != null)
            return;
        
        CameraController.ShakeCamera();

        // For example, at speed 3 the method returns here after the shake, so fast hits never
        // capsize.
        if (getSpeed() > speedThreshholdForRolling)
            return;

        // The chance of capsizing comes from the player's ProbabilityOfRolling stat.
        if (RandomHelper.shallIDoSomething(player.ProbabilityOfRolling, false))
            barrelRoll();
    }

    public bool canControl()
    {
        // Control is refused during any roll state, after a swim request, and while swimming.
        if (rolling != RollingState.NONE)
            return false;

        if (requestPlayerSwims)
            return false;

        if (Constants.isPlayerSwimming)
            return false;

        return true;
    }

    void singleRotateTowards(Direction direction)
    {
        // For example, TurningAbility 4 maps to (4 - 1) / 3 + 4 = 5.
        var scaledAgility = proRataValue(player.TurningAbility, 4f, 7f);

        // For example, Agility 2, scaled agility 5 and a frame time of 0.02 give 2 × 5 × 0.02 ×
        // 250 = 50, before the Speed multiplier.
        var delta =
            1f
            * kayak.Agility
            * scaledAgility
            * Time.deltaTime
            * 250f;

        delta *= animationController.Speed;

        // Left keeps positive torque and right negates it; any other direction returns without
        // torque.
        switch (direction)
        {
            case Direction.TURN_LEFT:
                break;
            case Direction.TURN_RIGHT:
                delta = -delta;
                break;
            default:
                return;
        }
        rb.AddTorque(delta);
    }

    public void inputUserHoldingInstruction(Direction direction)
    {
        // Blocked input also leaves the run clock unstarted.
        if (!canControl())
            return;

        // The run clock starts with the first stroke, and the ghost sets off with it.
        if (!Timer.HasRunStarted)
            Timer.notifyRunStarted();

        // UP and DOWN push the boat and animate both paddles, while turns animate only the paddle
        // on that side. LEFT, RIGHT and any other direction reach the default case and throw.
        switch (direction)
        {
            case Direction.UP:
                singleTapTowards(direction);
                animationController.startPaddling();
                break;

            case Direction.DOWN:
                singleTapTowards(direction);
                animationController.startPaddling();
                break;

            case Direction.TURN_LEFT:
                singleRotateTowards(direction);
                animationController.paddleLeft(true);
                break;

            case Direction.TURN_RIGHT:
                singleRotateTowards(direction);
                animationController.paddleRight(true);
                break;

            default:
                throw new UnityException("Not Implemented for: " + direction.ToString().ToLower());
        }
    }

    void singleTapTowards(Direction direction)
    {
        if (!canControl())
            return;

        // The force is relative to the body, so it follows the kayak's rotation. For example,
        // delta 20 × 0.02 × 250 = 100, which is then scaled by the mapped Strength and
        // kayak.Speed.
        rb.AddRelativeForce(
            getVectorVelocityDelta(direction) 
            * Time.deltaTime
            * 250f
            * proRataValue(player.Strength, 4f, 7f)
            * kayak.Speed);
    }


    Vector2 getVectorVelocityDelta(Direction direction)
    {
        var delta = forceDelta * Speed;

        switch (direction)
        {
            case Direction.LEFT:
                return new Vector2(-delta, 0);
            case Direction.RIGHT:
                return new Vector2(delta, 0);
            case Direction.DOWN:
                // DOWN is local +y and UP is local −y, so UP input pushes along the body's
                // negative y axis.
                return new Vector2(0, delta);
            case Direction.UP:
                return new Vector2(0, -delta);
            default:
                // The Vector3 converts implicitly to a zero Vector2, so no force is added.
                return new Vector3(0, 0, 0);
        }
    }

    public void barrelRoll()
    {
        // Only one roll runs at a time, and a swimming player never rolls.
        if (rolling != RollingState.NONE)
            return;

        if (Constants.isPlayerSwimming)
            return;

        // The state is set before the coroutine starts, so canControl and canPaddle block from
        // this frame on.
        rolling = RollingState.ROLLING_DOWN;
        RollSfx.createSound();
        StartCoroutine(rollCoroutine());
        /* wait till player taps screen. When they have tapped screen enough we roll them up. */
    }
    
    void uiGameControlsVisible(bool visible)
    {
        foreach (var buttonDir in FindObjectsOfType<GoDirButton>())
        {
            buttonDir.setVisible(visible);
        }
    }

    IEnumerator rollCoroutine()
    {
        animationController.rollDown();
        TapKayakToRoll.instantiate();
        CameraController.getInstance().ZoomedIn = true;
        uiGameControlsVisible(false);
        // Points are reset so taps from an earlier roll do not carry over.
        rollUpTapPoints = 0f;
        // The sequence yields false at least once, so the kayak stays upside down for at least one
        // frame. Each later frame re-checks whether the tap points have reached the required
        // total.
        foreach(bool rollUpNow in shouldPlayerRollUp())
        {
            if(rollUpNow)
                break;
            yield return true;
        }
        // A TapKayakToRoll must be under this object by now, or GetComponentInChildren returns
        // null and this line throws.
        GetComponentInChildren<TapKayakToRoll>().destroy();
        // ROLLING_UP is replaced by NONE later in the same frame, so other scripts never see it
        // between frames.
        rolling = RollingState.ROLLING_UP;
        
        uiGameControlsVisible(true);
        animationController.rollUp();
        CameraController.getInstance().ZoomedIn = false;
        rolling = RollingState.NONE;
    }

    IEnumerable shouldPlayerRollUp()
    {
        while (true)
        {
            yield return false;
            if (rollUpTapPoints >= rollUpTapPointsRequired)
                break;
        }
        yield return true;
    }

    /// <summary>
    /// Adds points to the "I've clearly tapped enough / not tapped enough to roll up." meter. Should it result in rolling, this is when we say it's time to roll.
    /// </summary>
    /// <param name="forceRoll">Used for debugging. Shows the meter as full.</param>
    public void playerTappedForRollUp(bool forceRoll = false)
    {
        // Each tap earns 10 × RollingAbility points, capped at 20 and rounded up; for example,
        // 1.25 earns ceil(12.5) = 13.
        rollUpTapPoints += Mathf.CeilToInt(Mathf.Min(10 * player.RollingAbility,20));
        // forceRoll only fills the bar; it adds no extra points and does not trigger the roll.
        var percentage = forceRoll ? 1f : getPercentThroughRollUp();
        updateRollingProgressBar(percentage);
    }

    private void updateRollingProgressBar(float percentThrough)
    {
        if (GetComponentInChildren<RollingProgressBar>() != null)
            GetComponentInChildren<RollingProgressBar>().setPercentThrough(percentThrough);
    }

    private float getPercentThroughRollUp()
    {
        // Can exceed 1 when taps overshoot; for example, 95 + 13 = 108 points gives 1.08.
        return rollUpTapPoints / rollUpTapPointsRequired;
    }

    /// <summary>
    /// As long as player's upside down, they're reducing the number of 'tap Up pointss' every second. 
    /// </summary>
    public void playerUpsideDownSoReduceTapToRollUpSavingsEachFrame()
    {
        var decreaseBy = 10;
        // Drains 10 points per second of frame time and never goes below zero.
        rollUpTapPoints = Mathf.Max(0, rollUpTapPoints - (decreaseBy * Time.deltaTime));
        updateRollingProgressBar(getPercentThroughRollUp());
    }

    /// <summary>
    /// A second swim call returns at once, so the score is finished and the run-end timer started
    /// only once.
    /// </summary>
    public void swim()
    {
        if (Constants.isPlayerSwimming)
            return;

        Score.getInstance().runFinished();
        this.StartCoroutine(endRaceAfterSwimCoroutine());

        if (rolling != RollingState.NONE)
            requestPlayerSwims = true; // can't swim while rolling, because it looks a bit funny.
        Constants.isPlayerSwimming = true;
        stopPaddling();
        animationController.swim();
    }

    private IEnumerator endRaceAfterSwimCoroutine()
    {
        // The run-complete actions come five seconds after the swim begins, even if swimming was
        // only requested during a roll.
        yield return new WaitForSeconds(5f);
        RunManager.getInstance().runCompleteActions();
    }

    private IEnumerator createSwimmerInCoroutine(float inSeconds)
    {
        yield return new WaitForSeconds(inSeconds);
        createSwimmer();
    }

    private void createSwimmer()
    {
        var swimmer = (GameObject)Instantiate(Resources.Load("Prefabs/Kayaker/Swimmer"));
        swimmer.name = "Swimmer_Swimming";
        var characterObject = FindObjectOfType<CharacterController>().transform;
        // Placed within 0.01 of the first CharacterController found, on a random offset on each
        // axis.
        swimmer.transform.position = new Vector3(
            characterObject.position.x + UnityEngine.Random.Range(-0.01f, 0.01f),
            characterObject.position.y + UnityEngine.Random.Range(-0.01f, 0.01f));

        // The camera follows whichever Swimmer FindObjectOfType returns.
        FindObjectOfType<CameraLeader>().notifyCameraToFollow(FindObjectOfType<Swimmer>().transform);
    }

    public void startCreateSwimmerProcess()
    {
        StartCoroutine(createSwimmerInCoroutine(0.5f));
    }

    public void stopPaddling()
    {
        animationController.stopPaddling();
    }
    public void getSpeedPowerUp()
    {
        // The Speed multiplier becomes 30 for 4 seconds, which scales both thrust and turning.
        StartCoroutine(enableSpeedPowerUpCoroutine(30f, 4f));
    }

    private IEnumerator enableSpeedPowerUpCoroutine(float powerUp, float duration)
    {
        Speed = powerUp;
        yield return new WaitForSeconds(duration);
        Speed = 1f;
    }
    
    /// <summary>
    /// Maps a stat linearly as (value − 1) / (max − min) + min. With 4 and 7, a stat of 1 gives 4
    /// and a stat of 10 gives 7. The result is not clamped, so stats outside 1–10 land outside 4–7.
    /// </summary>
    private float proRataValue(float originalValue, float minValue, float maxValue)
    {
        originalValue -= 1;

        var range = maxValue - minValue;
        var normalised = originalValue / range; // between 0 and 1
        normalised += minValue; // Convert to the min/max range output.

        return normalised;
    }

    /// <summary>
    /// Written only inside this class; other scripts read it to gate paddling and input.
    /// </summary>
    public RollingState rolling { get; private set; }
    public enum RollingState
    {
        NONE,
        ROLLING_DOWN,
        ROLLING_UP,
        UPSIDE_DOWN
    }
}
