// Plays the Unity engine's part on the stand-ins of stubs/: makes the objects a scene would hold,
// sends Start, Update and the buttons' messages, runs the ICode actions, and prints each result.
using System;
using System.Linq;
using ICode;
using ICode.Actions;
using ICode.Actions.Variable;
using UnityEngine;

// The saved level comes from the first argument, or 3 without one; an argument that isn't a whole
// number makes int.Parse throw.
int level = args.Length > 0 ? int.Parse(args[0]) : 3;

GameObject menu = new GameObject("MainMenu");
menu.AddComponent<ControllMainMenu>();
// Each press prints whatever level it left loaded, or the previous name if it loaded none.
foreach (string button in new[] { "PlayGame", "ShopWeapon", "SettingOption" })
{
    menu.SendMessage(button);
    Console.WriteLine("Main menu: " + button + " opens " + Application.loadedLevelName);
}
// Only Application.Quit clears isPlaying, and here it does nothing else, so the run goes on and
// the next line shows whether the menu called it.
menu.SendMessage("ExitGame");
Console.WriteLine("Main menu: ExitGame, player still playing: " + Application.isPlaying);

// The level is saved before either level screen starts; in the tests, level 3 makes
// LevelSelects1sd10 hide lvl2lock to lvl4lock.
PlayerPrefs.SetInt("level", level);
SelectLevels<LevelSelects1sd10>(2, 10, "lvl_5");
SelectLevels<LevelSelects21sd30>(21, 30, "lvl_22");

Application.LoadLevel("ZoneSelect");
EnterZone zone = new GameObject("EnterZone").AddComponent<EnterZone>();
zone.LevelPlaySelect = 11;
zone.EnterZoneScene = "Zone2";
Time.deltaTime = 0.5f;
float played = 0;
// played adds Time.deltaTime once per Update sent, the switching frame included; the loop ends
// only when the zone loads another scene.
while (Application.loadedLevelName == "ZoneSelect")
{
    zone.gameObject.SendMessage("Update");
    played += Time.deltaTime;
}
Console.WriteLine("Zone entrance: opened " + Application.loadedLevelName + " after " + played + " s, LevelPlaySelect "
    + PlayerPrefs.GetInt("LevelPlaySelect"));

GameObject zombie = new GameObject("Zombie");
ICodeBehaviour brain = zombie.AddComponent<ICodeBehaviour>();
ZombieAiSetting setting = zombie.AddComponent<ZombieAiSetting>();
setting.ZombieId = 4;
setting.RunSpeed = 5f;
setting.NormalZombieSound = new UnityEngine.Object { name = "ZombieGroan" };
zombie.SendMessage("Start");
// GetVariable gives null for a name never set, so reading Value here throws unless Start wrote
// that name.
foreach (string name in new[] { "ZombieId", "SensorRadius", "RunSpeed", "NormalSound" })
    Console.WriteLine("Zombie: " + name + " = " + brain.stateMachine.GetVariable(name).Value);
zombie.SendMessage("MintaTolong", 1f);
Console.WriteLine("Zombie: after MintaTolong(1), PernahKetemuPlayer = " + brain.stateMachine.GetVariable("PernahKetemuPlayer").Value);

Add add = new Add
{
    a = new FsmVector3 { Value = new Vector3(1, 2, 3) }, b = new FsmVector3 { Value = new Vector3(4, 5, 6) }, store = new FsmVector3()
};
// Add finishes in OnEnter unless everyFrame is set, so Run calls no OnUpdate and store holds (5.0,
// 7.0, 9.0).
Run(add);
Console.WriteLine("Add: " + add.a.Value + " + " + add.b.Value + " = " + add.store.Value);

GameObject root = new GameObject("Room");
GameObject[] children = { new GameObject("Door"), new GameObject("Door"), new GameObject("Window") };
foreach (GameObject child in children)
{
    child.transform.parent = root.transform;
    child.SetActive(false);
}
SetActiveChildByName activate = new SetActiveChildByName
{
    gameObject = new FsmGameObject { Value = root }, _name = new FsmString { Value = "Door" }, Active = new FsmBool { Value = true }
};
Run(activate);
Console.WriteLine("SetActiveChildByName: " + string.Join(", ", children.Select(c => c.name + (c.activeSelf ? " active" : " inactive"))));

GameObject other = new GameObject("Player");
ICodeBehaviour otherBrain = other.AddComponent<ICodeBehaviour>();
otherBrain.group = 1;
otherBrain.stateMachine.SetVariable("Health", 100);
SynchronizeVariable sync = new SynchronizeVariable
{
    gameObject = new FsmGameObject { Value = other }, group = new FsmInt { Value = 1 },
    variable = new FsmString { Value = "Health" }, store = new FsmVariable()
};
Run(sync);
// store can show 75 only if the action made it follow Health's change event, since the action ran
// before this change.
otherBrain.stateMachine.SetVariable("Health", 75);
Console.WriteLine("SynchronizeVariable: Player's Health set to 75, store = " + sync.store.Value);

// LoadLevel empties the scene list so that no earlier call's locks can be found; the locks,
// lvl<first>lock to lvl<last>lock inclusive, are made before Start so that Start can find them.
static void SelectLevels<T>(int first, int last, string button) where T : MonoBehaviour, new()
{
    Application.LoadLevel("ZoneSelect");
    GameObject[] locks = Enumerable.Range(first, last - first + 1).Select(i => new GameObject("lvl" + i + "lock")).ToArray();
    GameObject screen = new GameObject(typeof(T).Name);
    screen.AddComponent<T>();
    screen.SendMessage("Start");
    string shown = string.Join(", ", locks.Where(l => l.activeSelf).Select(l => l.name));
    Console.WriteLine(typeof(T).Name + ": saved level " + PlayerPrefs.GetInt("level") + ", locks still shown: " + (shown == "" ? "none" : shown));
    screen.SendMessage(button);
    Console.WriteLine(typeof(T).Name + ": " + button + " stores LevelPlaySelect " + PlayerPrefs.GetInt("LevelPlaySelect")
        + " and opens " + Application.loadedLevelName);
}

// As the framework runs an action: OnEnter, then OnUpdate at each frame until finished (3 frames at most).
static void Run(StateAction action)
{
    action.OnEnter();
    // The cap keeps an every-frame action, which never finishes, from looping forever.
    for (int frame = 0; frame < 3 && !action.IsFinished; frame++)
        action.OnUpdate();
}

