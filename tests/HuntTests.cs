/*
 * Checks the hunting level flow in the gameplay scene: each level's start state, the countdown
 * that fails a level, the pause and scene menus, the kills that complete a level, and the last
 * level's unlock limit. Each test either sets _Constants.level before loading or keeps level 1.
 * Results are read from _Constants, PlayerPrefs, UI text and which objects are active.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HuntTests : GameTest
{
    [Fact]
    public void LevelThreeStartsAtItsSpawnWithItsAnimalsAndTime()
    {
        // The level is set before the load, so the scene starts with level 3's spawn point, animal
        // group, marker positions and objective time.
        _Constants.level = 3;
        Load("GamePlay");
        Assert.Equal(10, _Constants.totalEnemies);
        Assert.Equal(GameObject.Find("Spawn3").transform.position, GameObject.Find("FPS Player").transform.position);
        Assert.True(Active("LevelAnimals3"));
        Assert.False(Active("LevelAnimals1") || Active("LevelAnimals2") || Active("LevelAnimals4"));
        Transform markers = GameObject.Find("Markers3").transform;
        // The first three animals stand at the first three markers, in the same order.
        Assert.Equal(Enumerable.Range(0, 3).Select(i => markers.GetChild(i).position), Animals().Select(a => a.transform.position));
        Assert.Equal("2:20 min.", Get<Text>("ObjectiveTime").text);
    }

    [Fact]
    public void CountdownFailsTheLevelWhenTimeRunsOut()
    {
        Load("GamePlay");
        Assert.Equal("2:00 min.", Get<Text>("ObjectiveTime").text);
        Text timer = Get<Text>("Timer");
        // The timer already shows 1 : 59 after the first frame of a 2:00 objective; seconds are
        // not zero-padded, so the timer ends at 0 : 0.
        Assert.Equal("1 : 59", timer.text);
        Host.Run(2);
        Assert.Equal("1 : 57", timer.text);
        Assert.False(Active("FailedPanel"));

        // After 2 + 118 = 120 seconds, the full objective time for level 1, the level fails and
        // time is frozen.
        Host.Run(118);
        Assert.True(_Constants.GameFailed);
        Assert.True(Active("FailedPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("0 : 0", timer.text);
    }

    [Fact]
    public void InGameMenusPauseAndMoveBetweenScenes()
    {
        Load("GamePlay");
        _GameUIController menu = Get<_GameUIController>("GameUI");
        menu.OK();
        Assert.False(Active("Objective"));
        menu.GamePaused();
        Assert.True(_Constants.GamePaused && Active("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        menu.Resume();
        Assert.False(_Constants.GamePaused || Active("PausePanel"));
        Assert.Equal(1, Time.timeScale);

        menu.Next();
        Step();
        Assert.Equal(2, _Constants.level);
        Assert.Equal("GamePlay", Scene());
        // Next reloads the scene, so the controller is fetched again from the new scene's objects.
        menu = Get<_GameUIController>("GameUI");
        menu.OK();
        menu.Restart();
        Step();
        Assert.Equal(2, _Constants.level);
        Assert.True(Active("Objective"));
        menu = Get<_GameUIController>("GameUI");
        menu.GamePaused();
        menu.Home();
        Step();
        Assert.Equal("MainMenu", Scene());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TargetKillsSpawnUpToTheLevelsTotalThenCompleteIt()
    {
        Load("GamePlay");
        Step();
        GameObject[] first = Animals();
        Assert.Equal(3, first.Length);
        // Killing one of the three starting animals spawns a fourth; the second kill adds no more,
        // so the count stays at four.
        first[0].GetComponent<AnimalDamage>().AnimalDamaged(100);
        Step();
        GameObject[] all = Animals();
        Assert.Equal(4, all.Length);
        first[1].GetComponent<AnimalDamage>().AnimalDamaged(100);
        Step();
        Assert.Equal(4, Animals().Length);
        Assert.False(Active("CompletedPanel"));

        first[2].GetComponent<AnimalDamage>().AnimalDamaged(100);
        all[3].GetComponent<AnimalDamage>().AnimalDamaged(100);
        // No step follows the last two kills, so coins, completion and unlocks are all set during
        // the damage calls; coins equal the sum of all four kill rewards.
        Assert.Equal(all.Sum(a => a.GetComponent<AnimalDamage>().animalKillReward), PlayerPrefs.GetInt(_Constants.totalCoins));
        Assert.True(_Constants.GameCompleted && Active("CompletedPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(2, PlayerPrefs.GetInt(_Constants.LastLevelUnLock));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        // After level 1 is completed, level selection takes the newly unlocked level 2 as the
        // current level.
        Load("LevelSelection");
        Assert.Equal(2, _Constants.level);
    }

    [Fact]
    public void TheTenthLevelUnlocksNothingPastItAndNextGoesToLevelSelection()
    {
        PlayerPrefs.SetInt(_Constants.LastLevelUnLock, 10);
        _Constants.level = 10;
        Load("GamePlay");
        _GameUIController menu = Get<_GameUIController>("GameUI");
        menu.GameCompleted();
        Assert.True(Active("CompletedPanel"));
        // Completing the last level leaves the unlock at 10 and writes no Level10 key, and Next
        // opens level selection instead of another level.
        Assert.Equal(10, PlayerPrefs.GetInt(_Constants.LastLevelUnLock));
        Assert.False(PlayerPrefs.HasKey("Level10"));
        menu.Next();
        Step();
        Assert.Equal("LevelSelection", Scene());
        Assert.Equal(10, _Constants.level);
    }
}
