/*
 * Each frame, reads the Pressed flags of the four paddle buttons and turns them into
 * held-direction instructions for the character controller, or into a stop when nothing is held.
 * The forward and reverse pairs are checked separately, so one frame can send two instructions.
 * Helpers also refresh the frames and highlights of every button of a given type.
 */
using UnityEngine;

public class InputController : MonoBehaviour
{
    private GoLeftButton leftButton;

    private GoRightButton rightButton;

    private GoReverseLeftButton leftReverseButton;

    private GoReverseRightButton rightReverseButton;

    private CharacterController characterController;
	
	
	private bool testedSwimmerBool_deleteme = false;

    // Use this for initialization
	void Start ()
	{
	    // All four buttons and the controller must exist when Start runs, because Update uses
	    // these references without checks.
	    this.leftButton = FindObjectOfType<GoLeftButton>();
	    this.rightButton = FindObjectOfType<GoRightButton>();
	    this.leftReverseButton = FindObjectOfType<GoReverseLeftButton>();
	    this.rightReverseButton = FindObjectOfType<GoReverseRightButton>();

	    this.characterController = FindObjectOfType<CharacterController>();
	}

    // Update is called once per frame
    void Update()
    {
	    // Forward pair: both held sends UP, the left button alone sends TURN_RIGHT, and the right
	    // button alone sends TURN_LEFT.
	    if (this.leftButton.Pressed && this.rightButton.Pressed)
	    {
	        this.playerInstruction_ContinuousHoldTapDirection(Direction.UP);
	    }
        else if (this.leftButton.Pressed)
	    {
            this.playerInstruction_ContinuousHoldTapDirection(Direction.TURN_RIGHT);
	    }

        else if (this.rightButton.Pressed)
	    {
	        this.playerInstruction_ContinuousHoldTapDirection(Direction.TURN_LEFT);
	    }

	    // Reverse pair: both held sends DOWN, the right button alone sends TURN_LEFT, and the left
	    // button alone sends TURN_RIGHT. For example, left forward plus right reverse sends
	    // TURN_RIGHT and then TURN_LEFT in the same frame.
	    if (this.leftReverseButton.Pressed && this.rightReverseButton.Pressed)
	    {
	        this.playerInstruction_ContinuousHoldTapDirection(Direction.DOWN);
	    }

        else if (this.rightReverseButton.Pressed)
	    {
            this.playerInstruction_ContinuousHoldTapDirection(Direction.TURN_LEFT);
        }

        else if (this.leftReverseButton.Pressed)
	    {
            this.playerInstruction_ContinuousHoldTapDirection(Direction.TURN_RIGHT);
        }
        
        // Instructions are resent every frame while a button is held; a stop is requested only on
        // a frame where all four flags are false.
        if (!this.leftReverseButton.Pressed && !this.rightReverseButton.Pressed &&
	        !this.leftButton.Pressed && !this.rightButton.Pressed)
	    {
	        this.playerInstruction_stopPaddling();
	    }
	}

    private void playerInstruction_stopPaddlingForwards()
    {
        // Returns while a forward button is still held, so releasing one button of a held pair
        // leaves the UI and the paddling untouched.
        if (this.leftButton.Pressed || this.rightButton.Pressed)
        {
            return;
        }

        this.uiForwardsControlsToShowGoStraightButtons(false);
        this.playerInstruction_stopPaddling();
    }

    private void playerInstruction_stopPaddlingReverse()
    {
        if (this.leftReverseButton.Pressed || this.rightReverseButton.Pressed)
        {
            return;
        }

        this.uiReverseControlsToShowGoStraightButtons(false);
        this.playerInstruction_stopPaddling();
    }

    private void playerInstruction_stopPaddling()
    {
        // Rechecks all four buttons, so a stop is never sent while any of them is held.
        if (this.leftButton.Pressed || this.rightButton.Pressed || 
            this.leftReverseButton.Pressed || this.rightReverseButton.Pressed)
        {
            return;
        }

        this.characterController.stopPaddling();
    }

    private void playerInstruction_ContinuousHoldTapDirection(Direction direction)
    {
        this.characterController.inputUserHoldingInstruction(direction);
    }

    private void playerInstruction_BarrelRoll()
    {
        this.characterController.barrelRoll();
    }

    private void uiForwardsControlsToShowGoStraightButtons(bool visible)
    {
        // GoReverseLeftButton and GoReverseRightButton also derive from GoLeftOrRightButton, so
        // this loop updates them as well.
        foreach (GoLeftOrRightButton go in FindObjectsOfType<GoLeftOrRightButton>())
        {
            go.updateUiToShowPlayerCanGoStraight(visible);
        }
    }

    private void uiReverseControlsToShowGoStraightButtons(bool visible)
    {
        foreach (GoReverseLeftOrRightButton go in FindObjectsOfType<GoReverseLeftOrRightButton>())
        {
            go.updateUiToShowPlayerCanGoStraight(visible);
        }    
    }
    
    private void uiHighlightForwardButtons(bool enabled) {
        foreach(GoLeftOrRightButton go in FindObjectsOfType<GoLeftOrRightButton>()) {
            go.highlightButton(enabled);
        }
    }
    
    private void uiHighlightReverseButtons(bool enabled) {
        foreach(GoReverseLeftOrRightButton go in FindObjectsOfType<GoReverseLeftOrRightButton>()) {
            go.highlightButton(enabled);
        }
    }
}
