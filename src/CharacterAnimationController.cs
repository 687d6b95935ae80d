/*
 * Drives two Animators from calls made by the character controller: the paddler's Animator on this
 * object and the kayak's Animator, found on a TagKayak child. Paddling flags change only through
 * paddleLeft and paddleRight. These refuse to turn paddling on while the player swims or while the
 * sibling CharacterController reports any rolling state. Rolling and swimming set the same bools
 * on both animators so the boat and paddler stay in step. Swimming implies rolling down, and
 * rolling down stops paddling first. Start must run before any call, since it fills the animator
 * and controller fields.
 */
using UnityEngine;

public class CharacterAnimationController : MonoBehaviour
{
    private const string RollingDownName = "RollingDown";
    private const string SwimmingName = "Swimming";

    Animator kayak;
    Animator paddler;

    bool _PaddleLeft;
    bool _PaddleRight;
    float _Speed;

    public bool PaddleLeft
    {
        get { return _PaddleLeft; }
        private set
        {
            // Unchanged values return early, so the animator is only told about real changes.
            if(_PaddleLeft == value)
                return;

            // Only switching on is checked; switching off always gets through, so a stop during a
            // roll or swim still clears the flag.
            if (!canPaddle() && value)
                return;

            paddler.SetBool("PaddlingLeft", value);
            _PaddleLeft = value;
        }
    }

    public bool PaddleRight
    {
        get { return _PaddleRight; }
        private set
        {
            if (_PaddleRight == value)
                return;
            if (!canPaddle() && value)
                return;
            paddler.SetBool("PaddlingRight", value);
            _PaddleRight = value;
        }
    }

    /// <summary>
    /// Plain storage that no animator sees; CharacterController uses it as the multiplier on both
    /// thrust and turning torque.
    /// </summary>
    public float Speed
    {
        get { return _Speed; }
        set { _Speed = value; }
    }

    CharacterController characterController;

    void Start()
    {
        // Every instance counts all active instances, so with two present each of them throws here
        // and skips the rest of its Start.
        if (FindObjectsOfType<CharacterAnimationController>().Length > 1)
            throw new UnityException("This should only exist once per scene, but multiple instances exist.");

        paddler = GetComponent<Animator>();
        // Uses the first child carrying TagKayak; with no such child GetComponentInChildren
        // returns null and this line throws.
        kayak = GetComponentInChildren<TagKayak>().GetComponent<Animator>();
        characterController = GetComponent<CharacterController>();
    }

    public void rollDown()
    {
        // Paddling is cleared first; from here on canPaddle is false because rolling is already
        // set, so it cannot be switched back on mid-roll.
        stopPaddling();
        paddler.SetBool(RollingDownName, true);
        kayak.SetBool(RollingDownName, true);

    }

    public void rollUp()
    {
        paddler.SetBool(RollingDownName, false);
        kayak.SetBool(RollingDownName, false);
    }

    public void swim()
    {
        // Swimming always passes through the rolled-down pose on both animators, which also stops
        // paddling.
        rollDown();
        paddler.SetBool(SwimmingName, true);
        kayak.SetBool(SwimmingName, true);
    }

    public void paddleLeft(bool isDoing)
    {
        // A false value always reaches the setter, so stopping is never blocked.
        if (isDoing && !canPaddle())
            return;
        PaddleLeft = isDoing;
    }

    private bool canPaddle()
    {
        if (Constants.isPlayerSwimming)
            return false;

        // Any state other than NONE, including ROLLING_UP, blocks paddling.
        if(characterController.rolling == CharacterController.RollingState.NONE)
            return true;
        

        return false;
    }

    public void paddleRight(bool isDoing)
    {
        if (isDoing && !canPaddle())
            return;
        PaddleRight = isDoing;
    }

    public void stopPaddling()
    {
        paddleLeft(false);
        paddleRight(false);
    }

    public void startPaddling()
    {
        paddleLeft(true);
        paddleRight(true);
    }
}
