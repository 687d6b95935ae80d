/*
 * Shows a map's best time, formatted by Timer.formatString, in this text element.
 */
namespace LevelSelect
{
    public class ResultRecord : MonoTextUi
    {
        public void refreshData(LevelMap levelMap)
        {
            float? time = levelMap.BestTime;
            // When no time is recorded, the existing text is left as it is.
            if (time == null) { return; }
            string timeString = Timer.formatString((float)time);
            this.value = timeString;
        }
    }
}
