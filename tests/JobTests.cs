using System.Linq;
using ICode;
using ICode.Actions;
using ICode.Actions.Variable;
using UnityEngine;
using Xunit;

// The stand-in's state is static, as the engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Loading a level name that no test expects also replaces the name an earlier test left, so a
    /// check on loadedLevelName can't pass on a stale value.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Application.LoadLevel("Test");
    }

    /// <summary>
    /// The range is inclusive: Locks(2, 10) makes nine objects, lvl2lock to lvl10lock, in the
    /// current scene.
    /// </summary>
    static GameObject[] Locks(int from, int to)
    {
        return Enumerable.Range(from, to - from + 1).Select(i => new GameObject("lvl" + i + "lock")).ToArray();
    }

    /// <summary>
    /// GameObject.Find only returns active objects of the scene list, so a lock counts as shown
    /// while the screen has left it active.
    /// </summary>
    static string[] Shown(GameObject[] locks)
    {
        return locks.Where(l => GameObject.Find(l.name) != null).Select(l => l.name).ToArray();
    }

    static GameObject Started<T>() where T : MonoBehaviour, new()
    {
        GameObject screen = new GameObject("Select");
        screen.AddComponent<T>();
        screen.SendMessage("Start");
        return screen;
    }

    static string Press(GameObject screen, string button)
    {
        screen.SendMessage(button);
        return Application.loadedLevelName;
    }

    static FsmVector3 Vector(float x, float y, float z)
    {
        return new FsmVector3 { Value = new Vector3(x, y, z) };
    }

    [Fact]
    public void MainMenuOpensItsScenesAndQuits()
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<ControllMainMenu>();
        Assert.Equal("ZoneSelect", Press(menu, "PlayGame"));
        Assert.Equal("ShopWeapon", Press(menu, "ShopWeapon"));
        Assert.Equal("Setting", Press(menu, "SettingOption"));
        menu.SendMessage("ExitGame");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void LevelSelect1To10HidesUnlockedLocksAndOpensLevels()
    {
        PlayerPrefs.SetInt("level", 3);
        GameObject[] locks = Locks(2, 10);
        GameObject screen = Started<LevelSelects1sd10>();
        // A saved level of 3 hides locks 2 to 4, that is up to level + 1, and leaves 5 to 10
        // shown.
        Assert.Equal(new[] { "lvl5lock", "lvl6lock", "lvl7lock", "lvl8lock", "lvl9lock", "lvl10lock" }, Shown(locks));

        // Of these three presses only lvl_3 is expected to open Loading; lvl_5 and lvl_8 open
        // their levelN scene directly, and LevelPlaySelect records the number pressed.
        Assert.Equal("Loading", Press(screen, "lvl_3"));
        Assert.Equal(3, PlayerPrefs.GetInt("LevelPlaySelect"));
        Assert.Equal("level5", Press(screen, "lvl_5"));
        Assert.Equal("level8", Press(screen, "lvl_8"));
        Assert.Equal(8, PlayerPrefs.GetInt("LevelPlaySelect"));
        Assert.Equal("MainMenu", Press(screen, "BackToMenu"));
    }

    [Fact]
    public void NoSavedLevelKeepsEveryLock()
    {
        GameObject[] locks = Locks(2, 10);
        Started<LevelSelects1sd10>();
        // GetInt gives 0 for the missing level key, which hides none of locks 2 to 10, so all nine
        // stay.
        Assert.Equal(9, Shown(locks).Length);
    }

    [Fact]
    public void LevelSelect21To30HidesUnlockedLocksAndOpensLevels()
    {
        PlayerPrefs.SetInt("level", 25);
        GameObject[] locks = Locks(21, 30);
        GameObject screen = Started<LevelSelects21sd30>();
        // Level 25 hides locks 21 to 26; on this screen lvl_27 is the press expected to open
        // Loading, while lvl_24 and lvl_28 open their scenes.
        Assert.Equal(new[] { "lvl27lock", "lvl28lock", "lvl29lock", "lvl30lock" }, Shown(locks));

        Assert.Equal("Loading", Press(screen, "lvl_27"));
        Assert.Equal(27, PlayerPrefs.GetInt("LevelPlaySelect"));
        Assert.Equal("level24", Press(screen, "lvl_24"));
        Assert.Equal("level28", Press(screen, "lvl_28"));
        Assert.Equal("MainMenu", Press(screen, "BackToMenu"));
    }

    [Fact]
    public void ZoneEntranceOpensItsSceneAtOnceOrAfterTenSeconds()
    {
        EnterZone zone = new GameObject("Zone").AddComponent<EnterZone>();
        zone.LevelPlaySelect = 12;
        zone.EnterZoneScene = "Zone2";
        Assert.Equal("Zone2", Press(zone.gameObject, "OpenScene"));
        Assert.Equal(12, PlayerPrefs.GetInt("LevelPlaySelect"));

        // The zone object is still held after LoadLevel empties the scene list, so it keeps taking
        // messages; clearing PlayerPrefs means the 12 checked below must come from the timed path.
        Application.LoadLevel("ZoneSelect");
        PlayerPrefs.DeleteAll();
        Time.deltaTime = 2.5f;
        // Three frames of 2.5 s make 7.5 s, short of the switch; the fourth Update brings the
        // total to 10 s and loads Zone2.
        for (int frame = 0; frame < 3; frame++)
            zone.gameObject.SendMessage("Update");
        Assert.Equal("ZoneSelect", Application.loadedLevelName);
        Assert.Equal("Zone2", Press(zone.gameObject, "Update"));
        Assert.Equal(12, PlayerPrefs.GetInt("LevelPlaySelect"));
    }

    [Fact]
    public void ZombieSettingsReachTheStateMachine()
    {
        GameObject zombie = new GameObject("Zombie");
        ICodeBehaviour behaviour = zombie.AddComponent<ICodeBehaviour>();
        ZombieAiSetting setting = zombie.AddComponent<ZombieAiSetting>();
        setting.ZombieId = 7;
        setting.NormalZombieSound = new UnityEngine.Object { name = "Groan" };
        zombie.SendMessage("Start");
        // Assert.Equal compares as objects here, so the variable must hold a boxed int 7, and Same
        // demands the very sound object, not a copy.
        Assert.Equal(7, behaviour.stateMachine.GetVariable("ZombieId").Value);
        Assert.Same(setting.NormalZombieSound, behaviour.stateMachine.GetVariable("NormalSound").Value);
        Assert.Null(behaviour.stateMachine.GetVariable("NormalZombieSound"));

        // A value of 0.5 is expected to leave PernahKetemuPlayer unset, and 1 to store 1 as a
        // float.
        zombie.SendMessage("MintaTolong", 0.5f);
        Assert.Null(behaviour.stateMachine.GetVariable("PernahKetemuPlayer"));
        zombie.SendMessage("MintaTolong", 1f);
        Assert.Equal(1f, behaviour.stateMachine.GetVariable("PernahKetemuPlayer").Value);
    }

    [Fact]
    public void ZombieSettingsWithoutBehaviourDoNothing()
    {
        GameObject zombie = new GameObject("Zombie");
        zombie.AddComponent<ZombieAiSetting>();
        // The test passes only if Start throws nothing; an exception inside it would reach the
        // test wrapped in a TargetInvocationException from SendMessage's reflective call.
        zombie.SendMessage("Start");
    }

    [Fact]
    public void AddStoresTheSumOnceOrEveryFrame()
    {
        Add add = new Add { a = Vector(1, 2, 3), b = Vector(4, 5, 6), store = new FsmVector3() };
        add.OnEnter();
        Assert.True(add.IsFinished);
        Assert.Equal("(5.0, 7.0, 9.0)", add.store.Value.ToString());

        Add everyFrame = new Add { a = Vector(1, 2, 3), b = Vector(4, 5, 6), store = new FsmVector3(), everyFrame = true };
        everyFrame.OnEnter();
        Assert.False(everyFrame.IsFinished);
        // With everyFrame the action keeps running, and OnUpdate sums the current values: (10, 0,
        // 0) + (4, 5, 6) = (14, 5, 6).
        everyFrame.a.Value = new Vector3(10, 0, 0);
        everyFrame.OnUpdate();
        Assert.Equal("(14.0, 5.0, 6.0)", everyFrame.store.Value.ToString());
    }

    [Fact]
    public void SetActiveChildByNameSwitchesEveryMatchAndKeepsNames()
    {
        GameObject root = new GameObject("Root");
        GameObject[] children = { new GameObject("Door"), new GameObject("Door"), new GameObject("Wall") };
        foreach (GameObject child in children)
            child.transform.parent = root.transform;
        children[1].SetActive(false);
        children[2].SetActive(false);

        // OnUpdate is called alone, with no OnEnter; the second Door starts inactive yet is
        // expected to be switched on, and Wall to be left as it is.
        new SetActiveChildByName
        {
            gameObject = new FsmGameObject { Value = root },
            _name = new FsmString { Value = "Door" },
            Active = new FsmBool { Value = true }
        }.OnUpdate();
        Assert.Equal(new[] { "Door active", "Door active", "Wall inactive" },
            children.Select(c => c.name + (c.activeSelf ? " active" : " inactive")));
    }

    static SynchronizeVariable Synchronize(GameObject target, int group)
    {
        SynchronizeVariable action = new SynchronizeVariable
        {
            gameObject = new FsmGameObject { Value = target },
            group = new FsmInt { Value = group },
            variable = new FsmString { Value = "Health" },
            store = new FsmVariable()
        };
        action.OnEnter();
        return action;
    }

    [Fact]
    public void SynchronizeVariableLinksStoreToTheVariable()
    {
        GameObject target = new GameObject("Target");
        ICodeBehaviour behaviour = target.AddComponent<ICodeBehaviour>();
        behaviour.group = 2;
        behaviour.stateMachine.SetVariable("Health", 100);
        // Group 2 matches the behaviour, and store is expected to follow later changes of Health,
        // such as 40 below, rather than keep the 100 it saw first.
        SynchronizeVariable action = Synchronize(target, 2);
        Assert.True(action.IsFinished);
        behaviour.stateMachine.SetVariable("Health", 40);
        Assert.Equal(40, action.store.Value);

        // No behaviour has group 3, so the action is expected to finish without linking anything,
        // and store stays null after Health changes to 10.
        SynchronizeVariable other = Synchronize(target, 3);
        Assert.True(other.IsFinished);
        behaviour.stateMachine.SetVariable("Health", 10);
        Assert.Null(other.store.Value);
    }
}
