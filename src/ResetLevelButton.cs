/*
 * When clicked, relaunches the level through SelectLevelScreen unless the run is already complete.
 * setVisible only enables or disables the Button component.
 */
using UnityEngine;

public class ResetLevelButton : MonoBehaviour
{

    public void setVisible(bool visible) {
        this.gameObject.GetComponent<UnityEngine.UI.Button>().enabled = visible; 
    }
    

    public void resetLevelButtonClicked()
    {
        if(RunManager.getInstance().RunComplete)
        {
            return;
        }
        
        SelectLevelScreen.launchGameViaPergatory();
    }
    
}
