/*
 * Shows the name saved as a map's best-time holder in this text element.
 */
namespace LevelSelect{
    public class ResultName : MonoTextUi
    {
        public void refreshData(LevelMap levelMap){
            string bestTimeHolder = levelMap.BestTimeHolder;
            // When no holder is saved, the existing text is left as it is.
            if (bestTimeHolder == null){
                return;
            }
            this.value = bestTimeHolder;
        }
    }
}
