/*
 * Runs the panel switching on the level-select screen. Grade buttons, swipes and menu buttons lead
 * to methods that instantiate a panel prefab, parent it under TagLevelSelectCanvas, and fly it in
 * while the current TagUiPanel flies out. selectedGrade records which grade's run panel is shown,
 * so next/previous stepping and the fly direction know where they start; the grade-button
 * highlight follows it and is cleared for panels that are not grade panels. The inherited
 * Animating flag blocks the grade, settings and yak transitions while one runs, while the
 * challenge and paddler panels refuse to open if one already exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelScreenUi : CustomPanel {
    /// <summary>
    /// Starts at ONE and is changed only by showLevelSelectPanel.
    /// </summary>
    private Grade selectedGrade = Grade.ONE;
    private SelectLevelScreen selectLevelScreen;

    void Start(){
        selectLevelScreen = FindObjectOfType<SelectLevelScreen>();
        // The screen object is required; Start throws when the scene lacks one instead of failing
        // on a later click.
        if (selectLevelScreen == null){
            throw new UnityException("This should have been initialized");
        }
    }
    public void selectNextGrade(){
        // Steps up only as far as FIVE; from FIVE or SIX nothing happens.
        switch (selectedGrade){
            case Grade.ONE:
                selectGrade2();
                break;
            case Grade.TWO:
                selectGrade3();
                break;
            case Grade.THREE:
                selectGrade4();
                break;
            case Grade.FOUR:
                selectGrade5();
                break;
        }
    }

    public void selectPreviousGrade(){
        // Steps down only as far as ONE; from ONE or SIX nothing happens.
        switch (selectedGrade){
            case Grade.TWO:
                selectGrade1();
                break;
            case Grade.THREE:
                selectGrade2();
                break;
            case Grade.FOUR:
                selectGrade3();
                break;
            case Grade.FIVE:
                selectGrade4();
                break;
        }
    }

    public void showDefaultPaddlerPane(){
        selectLevelScreen.showLevelPanel();
    }

    public void clickViewPlayerStatsButton()
    {
        // Sets Time.timeScale back to 1 before opening the paddler panel, so time runs at normal
        // speed during its transition.
        Time.timeScale = 1;
        showPaddlerInfoPanel();
    }

    public void clickShowSettingsButton()
    {
        showSettingsPanel();
    }

    public void selectGrade1()
    {
        selectLevelScreen.showLevelPanel(Grade.ONE);
    }
    public void selectGrade2()
    {
        selectLevelScreen.showLevelPanel(Grade.TWO);
    }
    public void selectGrade3()
    {
        selectLevelScreen.showLevelPanel(Grade.THREE);
    }
    public void selectGrade4()
    {
        selectLevelScreen.showLevelPanel(Grade.FOUR);
    }
    public void selectGrade5()
    {
        selectLevelScreen.showLevelPanel(Grade.FIVE);
    }

    public void showShortRaceChallengeInfoPanel()
    {
        // Only one challenge panel at a time; clicking again while it exists does nothing.
        if (FindObjectOfType<ShortRunChallengeConfirmPanelUi>() != null){
            return;
        }

        bool flyLeft = true;
        RectTransform departingRiverRunSelectPanelRectTransform = null;
        // There may be no current panel; then the new panel only flies in.
        if (FindObjectOfType<TagUiPanel>() != null)
        {
            departingRiverRunSelectPanelRectTransform = FindObjectOfType<TagUiPanel>().GetComponent<RectTransform>();
        }

        GameObject arrivingShortRunChallengePanelGameObject = ShortRunChallengeConfirmPanelUi.initialize().gameObject;
        arrivingShortRunChallengePanelGameObject.transform.SetParent(FindObjectOfType<TagLevelSelectCanvas>().transform);
        transitionPanels(departingRiverRunSelectPanelRectTransform, arrivingShortRunChallengePanelGameObject.GetComponent<RectTransform>(), flyLeft);
        // This is not a grade panel, so no grade button stays highlighted.
        removeHighlightFromSelectGradeButtons();
    }

    public void showPaddlerInfoPanel()
    {

        if (FindObjectOfType<TagUiPanelPaddlerInfoOnLevelSelect>() != null)
        {
            return;
        }

        bool flyLeft = true;
        RectTransform departingRiverRunSelectPanelRectTransform = null;
        if (FindObjectOfType<TagUiPanel>() != null)
        {
            departingRiverRunSelectPanelRectTransform = FindObjectOfType<TagUiPanel>().GetComponent<RectTransform>();
        }

        GameObject arrivingPaddlerInfoPanel = (GameObject)Instantiate(Resources.Load("Prefabs/UI/LevelSelect/PaddlerInfoPanel"));
        arrivingPaddlerInfoPanel.transform.SetParent(FindObjectOfType<TagLevelSelectCanvas>().transform);
        transitionPanels(departingRiverRunSelectPanelRectTransform, arrivingPaddlerInfoPanel.GetComponent<RectTransform>(), flyLeft);
        removeHighlightFromSelectGradeButtons();
    }

    public void showLevelSelectPanel(Grade newGrade)
    {
        // Ignored while a transition runs, so rapid taps or swipes cannot stack run panels.
        if (Animating)
            return;

        Animating = true;

        // The direction comes from GradeComparator comparing the grade shown so far with the
        // requested one, so moving up and moving down slide panels opposite ways.
        bool flyLeft = !GradeComparator.isGreaterThan(selectedGrade, newGrade);

        // Updated before the panel is built, so later next/previous steps start from the new
        // grade.
        selectedGrade = newGrade;

        // DepartingPanel
        RectTransform oldRunSelectPanelTransform = null;
        if (FindObjectOfType<TagUiPanel>() != null)
        {
            oldRunSelectPanelTransform = FindObjectOfType<TagUiPanel>().GetComponent<RectTransform>();
        }

        // ArrivingPanel
        GameObject newRunSelectPanel = (GameObject)Instantiate(Resources.Load("Prefabs/UI/LevelSelect/RunSelectPanel"));
        newRunSelectPanel.transform.SetParent(FindObjectOfType<TagLevelSelectCanvas>().transform);

        // Animate Panels
        transitionPanels(oldRunSelectPanelTransform, newRunSelectPanel.GetComponent<RectTransform>(), flyLeft);
        // Runs right after Instantiate and before the tiles' Start, so each LevelMapUiElement has
        // its map before it adds stars.
        refreshRiverRunSelectUi(newRunSelectPanel.GetComponent<TagUiPanelSelectRunOnLevelSelect>());

        // UI State Management
        highlightCorrectGradeSelection(newGrade);
    }

    private void highlightCorrectGradeSelection(Grade grade)
    {
        // Only buttons whose grade matches are selected; all others are cleared.
        foreach (GradeSelectUiElement gsus in FindObjectsOfType<GradeSelectUiElement>())
        {
            if (gsus.grade == grade)
            {
                gsus.Selected = true;
            }
            else
            {
                gsus.Selected = false;
            }
        }
    }

    private void removeHighlightFromSelectGradeButtons()
    {
        foreach (GradeSelectUiElement gsus in FindObjectsOfType<GradeSelectUiElement>())
        {
            gsus.Selected = false;
        }
    }

    public void showSettingsPanel()
    {
        if (Animating)
            return;

        RectTransform departingPanel = FindObjectOfType<TagUiPanel>().GetComponent<RectTransform>();

        GameObject newShowSettingsPanel = (GameObject)Instantiate(Resources.Load("Prefabs/UI/LevelSelect/SettingsPanel"));
        newShowSettingsPanel.transform.SetParent(FindObjectOfType<TagLevelSelectCanvas>().transform);

        // The settings panel always flies in with isFlyingLeft false.
        transitionPanels(departingPanel, newShowSettingsPanel.GetComponent<RectTransform>(), false);
        removeHighlightFromSelectGradeButtons();
    }

    public void clickSelectYakButton()
    {
        showSelectYakPanel();
    }

    public void showSelectYakPanel()
    {
        if (Animating)
            return;

        TagUiPanel current = FindObjectOfType<TagUiPanel>();
        RectTransform departingPanel = null;
        if (current != null){
            departingPanel = FindObjectOfType<TagUiPanel>().GetComponent<RectTransform>();
        }
        GameObject selectYakPanel = (GameObject)Instantiate(Resources.Load("Prefabs/UI/LevelSelect/SelectYakPanel"));
        selectYakPanel.transform.SetParent(FindObjectOfType<TagLevelSelectCanvas>().transform);

        // The yak panel also uses the fixed direction false.
        transitionPanels(departingPanel, selectYakPanel.GetComponent<RectTransform>(), false);
        removeHighlightFromSelectGradeButtons();
    }

    private void transitionPanels(RectTransform departing, RectTransform arriving, bool isFlyingLeft)
    {
        // Sets Animating for every caller, including the challenge and paddler panels, which do
        // not check it first.
        Animating = true;
        // With no departing panel, only the arrival is animated.
        if (departing != null)
        {
            flyOutPanel(departing, isFlyingLeft, true);
        }
        flyInPanel(arriving, isFlyingLeft);
    }

    private void refreshRiverRunSelectUi(TagUiPanelSelectRunOnLevelSelect parentObject)
    {
        // Refreshes every level tile found anywhere under the new panel.
        foreach (LevelMapUiElement lmus in parentObject.GetComponentsInChildren<LevelMapUiElement>())
        {
            lmus.refreshData();
        }
    }

    public void clickFreeMode()
    {
        selectLevelScreen.selectFreeMode();
    }

    public void clickSmallRace()
    {
        selectLevelScreen.selectSmallRace();
    }

    public void clickHomeButton()
    {
        // The home button hands off to ScreenLoader to load the intro menu.
        ScreenLoader.getInstance().loadNewIntroMenu();
    }
}
