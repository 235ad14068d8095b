/*
 * Builds the game's four scenes in code: Register hands Host one builder method per scene, and
 * each builder runs when Host loads that scene. A builder creates the objects through the Make
 * helpers, adds the scripts, and fills in the public fields those scripts read, including the
 * references between objects. Sounds and animation clips are empty objects that carry only a name.
 * GamePlay also makes prefabs through Host.Prefab and gives them to the scripts that copy them.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes in build order, each built in code with the objects, components and
/// field values that its scripts read. Art and sound are blank placeholders with names.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// One entry per level, with index 0 for level 1. GamePlay makes this many markers for each
    /// level, so level 1 gets 4 and level 10 gets 30. The array needs at least ten entries, because
    /// GamePlay's level loop reads indices 0 to 9.
    /// </summary>
    static readonly int[] killTargets = { 4, 8, 10, 13, 15, 18, 20, 23, 25, 30 };

    /// <summary>
    /// The call order becomes the build index: MainMenu is 0 and GamePlay is 3. This must run
    /// before Host.Load, which looks the names up in this list. Calling it twice would add
    /// duplicates, and a lookup by name finds only the first one.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("GunSelection", GunSelection);
        Host.AddScene("LevelSelection", LevelSelection);
        Host.AddScene("GamePlay", GamePlay);
    }

    /// <summary>
    /// An object made with a null parent stays at the scene root, which is where
    /// Scene.GetRootGameObjects and the show command look for it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The position is set after parenting, so it is a world position. An object made this way is
    /// always active.
    /// </summary>
    static GameObject Make(string name, Vector3 position, GameObject parent = null)
    {
        GameObject made = Make(name, parent);
        made.transform.position = position;
        return made;
    }

    /// <summary>
    /// The show command prints the text of any object that has a Text component.
    /// </summary>
    static Text Label(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static AudioClip Sound(string name)
    {
        return new AudioClip { name = name };
    }

    static AnimationClip Clip(string name)
    {
        return new AnimationClip { name = name };
    }

    /// <summary>
    /// Names are one-based, so Row("Sniper", 4) gives Sniper1 to Sniper4, and entry i holds the
    /// name ending in i + 1.
    /// </summary>
    static GameObject[] Row(string name, int count, GameObject parent = null)
    {
        GameObject[] row = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            row[i] = Make(name + (i + 1), parent);
        }
        return row;
    }

    static void MainMenu()
    {
        GameObject menu = Make("MainMenu");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<MainMenuUIController>();
        MainMenuUIManager manager = menu.AddComponent<MainMenuUIManager>();
        manager._exitDialogue = Make("ExitDialogue");
        // Splash starts inactive, so the show command skips it, together with anything under it,
        // until it is activated.
        manager.splash = Make("Splash", null, false);
        manager.buttonSound = Sound("button");
    }

    static void GunSelection()
    {
        GameObject shop = Make("GunShop");
        shop.AddComponent<AudioSource>();
        shop.AddComponent<_UIController>();
        _UIManager manager = shop.AddComponent<_UIManager>();
        manager.snipersArray = Row("Sniper", 4);
        manager.riflesArray = Row("Rifle", 2);
        manager.PistolsArray = Row("Pistol", 2);
        // The eight guns are stored in order: snipers at 0 to 3, rifles at 4 and 5, pistols at 6
        // and 7. The CopyTo offsets below must match the Row counts above, or the copies would
        // overlap or overflow.
        manager.gunsArray = new GameObject[8];
        manager.snipersArray.CopyTo(manager.gunsArray, 0);
        manager.riflesArray.CopyTo(manager.gunsArray, 4);
        manager.PistolsArray.CopyTo(manager.gunsArray, 6);
        manager.sniperSprcs = Row("Specs", 4);
        // Only Specs1 stays active. Specs2 to Specs4 start hidden.
        for (int i = 1; i < 4; i++)
        {
            manager.sniperSprcs[i].SetActive(false);
        }
        manager.gunsCam = Make("Camera", new Vector3(0, 1, -3));
        // OriginTransform is left unset here.
        manager.gunsCam.AddComponent<RotateCamera>();
        manager.priceText = Label("Price");
        manager.totalCoinsText = Label("Coins");
        manager.nextButton = Make("NextButton");
        manager.buyButton = Make("BuyButton");
        manager.lockImage = Make("Lock");
        manager.buttonSound = Sound("button");
    }

    static void LevelSelection()
    {
        GameObject levels = Make("Levels");
        levels.AddComponent<AudioSource>();
        LevelSelection selection = levels.AddComponent<LevelSelection>();
        selection.loading = Make("Loading");
        selection.buttonSound = Sound("button");
        // Ten buttons, LevelButton1 to LevelButton10, in level order.
        selection.levels = Row("LevelButton", 10);
        foreach (GameObject button in selection.levels)
        {
            // The inner Make puts a Lock under the button, and the outer one puts an inactive
            // Video under that Lock.
            Make("Video", Make("Lock", button), false);
        }
        // The Hover objects sit at the root, not under their buttons.
        selection.hover = Row("Hover", 10);
    }

    static void GamePlay()
    {
        GameObject player = Make("FPS Player");
        player.tag = "Player";
        player.AddComponent<FPSPlayer>();
        player.AddComponent<InputControl>();
        player.AddComponent<raycasttest>();
        player.AddComponent<SphereCollider>();
        // The weapon is a child of the player, so Host removes it together with the player when it
        // removes that object.
        GameObject weapon = Make("Sniper", player);
        WeaponBehavior behavior = weapon.AddComponent<WeaponBehavior>();
        behavior.bulletsLeft = 5;
        behavior.ammo = 30;
        behavior.zoomFOV = 20;
        Make("Mesh", weapon);
        Make("Gun", weapon).tag = "gun";

        // Level n's spawn point stands 100 units along x for each level before it.
        GameController controller = Make("GameController").AddComponent<GameController>();
        controller.fps = player;
        controller.playerPosiotns = new GameObject[10];
        controller.levelAnimies = new GameObject[10];
        EnemySpawning spawning = Make("EnemySpawning").AddComponent<EnemySpawning>();
        spawning.LevelBaseEnemies = new GameObject[10];
        // For each level, this loop makes a spawn point, an inactive holder for that level's
        // animals, and a group of markers.
        for (int level = 0; level < 10; level++)
        {
            Vector3 spawn = new Vector3(100 * level, 0, 0);
            controller.playerPosiotns[level] = Make("Spawn" + (level + 1), spawn, controller.gameObject);
            controller.levelAnimies[level] = Make("LevelAnimals" + (level + 1), controller.gameObject, false);
            GameObject markers = spawning.LevelBaseEnemies[level] = Make("Markers" + (level + 1), spawning.gameObject);
            for (int i = 0; i < killTargets[level]; i++)
            {
                // The markers are spaced evenly on a circle of radius 10 around the spawn point.
                // For level 1 there are 4 markers: angle 0 gives (0, 0, 10) and angle π/2 gives
                // (10, 0, 0), and the other two give (0, 0, -10) and (-10, 0, 0) relative to the
                // spawn. Because MathF is float arithmetic, the values that should be zero come
                // out only close to zero.
                float angle = 2 * System.MathF.PI * i / killTargets[level];
                Make("Marker" + (i + 1), spawn + new Vector3(10 * System.MathF.Sin(angle), 0, 10 * System.MathF.Cos(angle)), markers);
            }
        }
        // Only level 1 gets an animal placed in the scene. The deer lies under LevelAnimals1,
        // which starts inactive, so the deer counts as inactive until that holder is turned on.
        GameObject deer = Make("Deer", new Vector3(30, 0, 0), controller.levelAnimies[0]);
        deer.AddComponent<Animation>();
        deer.AddComponent<NavMeshAgent>();
        AnimalAi deerAi = deer.AddComponent<AnimalAi>();
        deerAi.idleAnim = Clip("idle");
        deerAi.runAnim = Clip("run");
        deerAi.attack1Anim = Clip("attack1");
        deerAi.attack2Anim = Clip("attack2");
        // Two enemy prefabs: Fox deals 5 damage and is worth a reward of 100, and Wolf deals 10
        // and is worth 150.
        spawning.enemyPrefab = new GameObject[] { Animal("Fox", 5, 100), Animal("Wolf", 10, 150) };

        GameObject sounds = Make("SoundManager");
        sounds.AddComponent<AudioSource>();
        SoundManager soundManager = sounds.AddComponent<SoundManager>();
        soundManager.foxSound = Sound("fox");
        soundManager.wolfSound = Sound("wolf");
        soundManager.deerSound = Sound("deer");
        soundManager.bearSound = Sound("bear");
        soundManager.lionSound = Sound("lion");
        soundManager.cheetahSound = Sound("cheetah");
        soundManager.gorrilaSound = Sound("gorilla");
        soundManager.hippotmousSound = Sound("hippopotamus");

        GameObject gameUi = Make("GameUI");
        gameUi.AddComponent<AudioSource>();
        gameUi.AddComponent<_GameUIController>();
        _GameUIManager gameUiManager = gameUi.AddComponent<_GameUIManager>();
        // _GameUIManager.Start hides the pause, failed, completed and alert panels and shows the
        // objective. Their active state at creation only lasts until that first Start.
        gameUiManager.pausePanel = Make("PausePanel", gameUi);
        gameUiManager.failedPanel = Make("FailedPanel", gameUi);
        gameUiManager.completedPanel = Make("CompletedPanel", gameUi);
        gameUiManager.objectiveDialogue = Make("Objective", gameUi);
        gameUiManager.alertMessage = Make("Alert", gameUi);
        gameUiManager.buttonSound = Sound("button");
        TimeManager time = Make("TimeManager").AddComponent<TimeManager>();
        time.timerText = Label("Timer", gameUi);
        // ObjectiveTime is a child of the objective dialogue, so hiding that dialogue also hides
        // this label.
        time.timeTextObjectiveDialogue = Label("ObjectiveTime", gameUiManager.objectiveDialogue);

        GameObject hud = Make("HUD");
        hud.AddComponent<_PlayerUIController>();
        _PlayerUIManager hudManager = hud.AddComponent<_PlayerUIManager>();
        hudManager.playerInputObject = player;
        hudManager.playerHealthSlider = Make("Health", hud).AddComponent<Slider>();
        hudManager.ZoomSlider = Make("Zoom", hud).AddComponent<Slider>();
        // The zoom slider's range is 10 to 40.
        hudManager.ZoomSlider.minValue = 10;
        hudManager.ZoomSlider.maxValue = 40;
        hudManager.ammoText = Label("Ammo", hud);
        // The scope image starts hidden.
        hudManager.ZoomImage = Make("Scope", hud, false);
        hudManager.GunChnageButton = Make("GunChange", hud);
        hudManager.GunChnageButton.AddComponent<Animation>();
        hudManager.fireButton = Make("Fire", hud).AddComponent<Image>();
        hudManager.AutoShootImage = Make("AutoShoot", hud);

        // The props stand behind the first spawn point.
        GameObject explosion = Host.Prefab("Explosion");
        explosion.AddComponent<AudioSource>();
        explosion.AddComponent<explosionForce>().explodeSounds = new AudioClip[] { Sound("explosion1"), Sound("explosion2") };
        GameObject crate = Make("Crate", new Vector3(0, 0, -20));
        crate.AddComponent<SphereCollider>();
        crate.AddComponent<Rigidbody>();
        crate.AddComponent<crate>().spawnobject = explosion.transform;
        // Relative to the crate, the lamp stands 3 units to one side and the barrel 2 units to the
        // other.
        GameObject lamp = Make("Lamp", new Vector3(3, 0, -20));
        lamp.AddComponent<Light>();
        lamp.AddComponent<SphereCollider>();
        lamp.AddComponent<Lightflicker>();
        lamp.AddComponent<breakablelight>().brokenobject = Host.Prefab("BrokenLamp").transform;
        GameObject barrel = Make("Barrel", new Vector3(-2, 0, -20));
        barrel.AddComponent<SphereCollider>();
        barrel.AddComponent<Rigidbody>();
        barrel.AddComponent<AudioSource>();
        barrel.AddComponent<ImpactAudio>().impactSounds = new AudioClip[] { Sound("impact1"), Sound("impact2") };
        // The FPSText label is a separate root object, not a child of FPSDisplay.
        Make("FPSDisplay").AddComponent<FPSDisplay>().fpsText = Label("FPSText");
    }

    /// <summary>
    /// An enemy prefab: it follows the player inside its detection trigger and attacks inside its
    /// attack trigger.
    /// </summary>
    static GameObject Animal(string name, float damagePower, int reward)
    {
        // This is made as a prefab, so the animal exists in the scene only once something copies
        // it.
        GameObject animal = Host.Prefab(name);
        animal.AddComponent<Animation>();
        animal.AddComponent<NavMeshAgent>();
        AnimalAiCollider ai = animal.AddComponent<AnimalAiCollider>();
        ai.AttackAbleAnimal = true;
        ai.damagePower = damagePower;
        ai.idleAnim = Clip("idle");
        ai.runAnim = Clip("run");
        ai.attack1Anim = Clip("attack1");
        ai.attack2Anim = Clip("attack2");
        AnimalDamage damage = animal.AddComponent<AnimalDamage>();
        // Every animal starts with a life of 100. Only the reward differs between kinds.
        damage.animalLife = 100;
        damage.animalKillReward = reward;
        damage.targetKilling = true;
        damage.dieAnim = Clip("die");
        // The two triggers carry the same PlayerDetection script. They differ only in their
        // radius, 12 against 1.5, and in the tag that the attack trigger gets.
        Trigger("Detection", 12, animal);
        Trigger("Attack", 1.5f, animal).tag = "AttackingCollider";
        return animal;
    }

    /// <summary>
    /// Returns the child object, not the collider, so that the caller can tag it.
    /// </summary>
    static GameObject Trigger(string name, float radius, GameObject animal)
    {
        GameObject trigger = Make(name, animal);
        trigger.AddComponent<PlayerDetection>();
        SphereCollider sphere = trigger.AddComponent<SphereCollider>();
        sphere.isTrigger = true;
        sphere.radius = radius;
        return trigger;
    }
}
