using UnityEngine;
using Xunit;

public class AnimalTests : GameTest
{
    /// <summary>
    /// Moves the same scene object on every call and returns its FPSPlayer script, so a reference
    /// taken earlier in a test stays valid after later moves.
    /// </summary>
    static FPSPlayer PlayerAt(Vector3 position)
    {
        GameObject player = GameObject.Find("FPS Player");
        player.transform.position = position;
        return player.GetComponent<FPSPlayer>();
    }

    [Fact]
    public void DistanceDrivenAnimalIdlesRunsAndAttacksByDistance()
    {
        Load("GamePlay");
        // Away from the spawned animals, 15 from the deer.
        FPSPlayer player = PlayerAt(new Vector3(30, 0, 15));
        GameObject deer = GameObject.Find("Deer");
        Host.Run(0.5f);
        Assert.True(deer.GetComponent<Animation>().IsPlaying("run"));
        Assert.True(deer.transform.position.z > 0);

        // The player is still at (30, 0, 15), so the deer is now 21 away; at that range the deer
        // must idle and not move, which is why z must stay exactly -6.
        deer.transform.position = new Vector3(30, 0, -6);
        Host.Run(0.5f);
        Assert.True(deer.GetComponent<Animation>().IsPlaying("idle"));
        Assert.Equal(-6, deer.transform.position.z);

        AnimalAi ai = deer.GetComponent<AnimalAi>();
        ai.AttackAbleAnimal = true;
        // The player is now 9 from the deer at (30, 0, -6); within one second the deer must close
        // to between minDistanceToPlayer and 8 without having struck yet.
        PlayerAt(new Vector3(30, 0, 3));
        Host.Run(1);
        Assert.InRange(Vector3.Distance(deer.transform.position, player.transform.position), ai.minDistanceToPlayer, 8);
        Assert.Equal(100, player.hitPoints);
        RunUntil(() => player.hitPoints < 100, 5);
        Assert.True(player.hitPoints < 100);
        Assert.True(Vector3.Distance(deer.transform.position, player.transform.position) <= ai.minDistanceToPlayer);
        // A first attack more than 3 s into the game hits once, not every step until the rate catches up.
        Host.Run(0.1f);
        // The total loss must be exactly 3 after RunUntil plus another 0.1 s, so only the first
        // strike has landed.
        Assert.Equal(97, player.hitPoints);
    }

    [Fact]
    public void TriggerDrivenAnimalFollowsAndAttacksWhileThePlayerIsInItsTriggers()
    {
        Load("GamePlay");
        FPSPlayer player = PlayerAt(new Vector3(0, 0, 100));
        Step();
        GameObject animal = Animals()[0];
        AnimalAiCollider ai = animal.GetComponent<AnimalAiCollider>();
        Assert.False(ai.follow || Active("Alert"));

        // Puts the player on the line from the origin through the animal, half as far again; an
        // animal at (4, 0, 2) puts the player at (6, 0, 3), close enough to follow but not to
        // attack.
        PlayerAt(animal.transform.position * 1.5f);
        Host.Run(0.1f);
        Assert.True(ai.follow && Active("Alert"));
        Assert.False(ai.attack);
        Assert.Equal(100, player.hitPoints);

        PlayerAt(animal.transform.position);
        RunUntil(() => player.hitPoints < 100, 4);
        Assert.True(ai.attack);
        Assert.Equal(100 - ai.damagePower, player.hitPoints);

        PlayerAt(new Vector3(0, 0, 100));
        Host.Run(0.1f);
        Assert.False(ai.follow || ai.attack);
        // With the earlier 0.1 s, 3.2 s pass after the player leaves before Alert must be
        // inactive.
        Host.Run(3.1f);
        Assert.False(Active("Alert"));

        // Attacking again much later hits once, not every step until the rate catches up.
        Host.Run(3);
        PlayerAt(animal.transform.position);
        RunUntil(() => player.hitPoints < 100 - ai.damagePower, 4);
        Host.Run(0.1f);
        Assert.Equal(100 - 2 * ai.damagePower, player.hitPoints);
    }

    [Fact]
    public void DamageMakesAnAnimalChaseAndLifeAtZeroKillsIt()
    {
        Load("GamePlay");
        FPSPlayer player = PlayerAt(new Vector3(0, 0, 100));
        Step();
        GameObject animal = Animals()[0];
        // Spawned animals are named "<prefab>(Clone)"; SoundManager voices one by its own name.
        animal.name = "Fox";
        AnimalDamage damage = animal.GetComponent<AnimalDamage>();
        float before = Vector3.Distance(animal.transform.position, player.transform.position);
        // This 40 must leave the animal alive; the 60 that follows brings the total to 100 and
        // must start die and the fox sound.
        damage.AnimalDamaged(40);
        Host.Run(0.5f);
        Assert.True(animal.GetComponent<AnimalAiCollider>().hitted);
        Assert.True(Vector3.Distance(animal.transform.position, player.transform.position) < before - 0.5f);
        Assert.DoesNotContain("SoundManager plays fox", logs);

        damage.AnimalDamaged(60);
        Assert.True(animal.GetComponent<Animation>().IsPlaying("die"));
        Assert.Contains("SoundManager plays fox", logs);
        // A hit before removal kills it no second time: no second reward, no second kill counted.
        int coins = PlayerPrefs.GetInt(_Constants.totalCoins);
        int kills = _Constants.killCounter;
        damage.AnimalDamaged(10);
        Assert.Equal(coins, PlayerPrefs.GetInt(_Constants.totalCoins));
        Assert.Equal(kills, _Constants.killCounter);
        // Removal must come between 2.9 s and 3.1 s after the killing hit.
        Host.Run(2.9f);
        Assert.True(Active("Fox"));
        Host.Run(0.2f);
        Assert.False(Active("Fox"));
    }
}
