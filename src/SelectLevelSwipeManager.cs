/*
 * Lets a horizontal touch drag slide the current TagUiPanel and switch grades. mouseDown stores
 * the panel and the screen. drag shifts the panel's anchors by the first touch's x movement and,
 * after enough travel, steps the grade and ends the drag. Update eases the panel back to
 * full-width anchors while no drag or animation is running. mouseDown has to come first, because
 * it sets rt and levelScreenUi.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelSwipeManager : MonoBehaviour {
    private Vector3 firstTouch;
    private Vector3 lastFrameTouch;
    private bool isMouseDown;
    private float dragDistance;
    private RectTransform rt;
    private SelectLevelScreenUi levelScreenUi;


    public void mouseDown(){
        rt = FindObjectOfType<TagUiPanel>().GetComponent<RectTransform>();
        levelScreenUi = FindObjectOfType<SelectLevelScreenUi>();
        isMouseDown = true;
        firstTouch = getTouchPosition();
        dragDistance = 0;
    }

    public void drag(){
        if (!isMouseDown)
            return;
        // Touch pixels are divided by 75 to get anchor units, and only x is kept.
        Vector2 deltaPosition = getDragDelta() / 75;
        rt.anchorMin += deltaPosition;
        rt.anchorMax += deltaPosition;

        dragDistance += deltaPosition.x;
        // Past 0.5 anchor units (37.5 pixels of finger travel), a left drag goes to the next grade
        // and a right drag to the previous one; mouseUp ends the drag, so one swipe changes one
        // grade.
        if (dragDistance < -.5f){
            levelScreenUi.selectNextGrade();
            mouseUp();
        } else if (dragDistance > .5f){
            levelScreenUi.selectPreviousGrade();
            mouseUp();
        }
    }

    void Update(){
        if (isMouseDown)
            return;
        // levelScreenUi is set only in mouseDown, together with rt, so this also stops Update from
        // using rt before the first touch.
        if (levelScreenUi == null)
            return;
        if (levelScreenUi.Animating)
            return;


        // Each frame moves 12% of the remaining distance back toward anchors (0,0) to (1, current
        // top).
        rt.anchorMin = Vector2.Lerp(rt.anchorMin, new Vector2(0, 0), 0.12f);
        rt.anchorMax = Vector2.Lerp(rt.anchorMax, new Vector2(1, rt.anchorMax.y), 0.12f);
    }

    public void mouseUp() {
        isMouseDown = false;
        dragDistance = 0;
    }

    public void click(){
    }

    public void stopInterferringWithFrames(){
        StopCoroutine("returnCanvasToCenter_coroutine");
    }

    private Vector3 getTouchPosition(){
        return Input.GetTouch(0).position;
    }

    private Vector2 getDragDelta(){
        return new Vector2(Input.GetTouch(0).deltaPosition.x, 0);
    }
}
