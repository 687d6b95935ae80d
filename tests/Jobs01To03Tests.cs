using UnityEngine;
using Xunit;

public class LevelSelectTests : EngineTest
{
    [Fact]
    public void MapPassedWithAMedalUnlocksTheNextOne()
    {
        LevelLauncher.levelMap = LevelMaps.l1.getLevelMapFor(1);
        LevelLauncher.setLevelMap(LevelLauncher.levelMap);
        Assert.False(LevelMaps.l1.getLevelMapFor(2).LevelPlayable);

        LevelLauncher.unlockNextLevel();

        Assert.True(LevelMaps.l1.getLevelMapFor(2).LevelPlayable);
    }
}
