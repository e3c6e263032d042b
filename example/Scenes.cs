/*
 * Builds the objects and components each visited scene needs, sets their inspector fields by hand,
 * and reads their state back by name. Each builder first loads its level, which clears every
 * object left from before, so only one scene's objects exist at a time. Every object made gets a
 * Collider, so that any of them can be the other party that Enter passes to a trigger. Enter and
 * Touch send the trigger and collision calls through SendMessage, with the truck as the default
 * other party.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The engine's part: each scene's objects built in code and wired as the scene's inspector would, and the
// physics' contacts delivered by hand. The game's logic stays in src/.
public static class Scenes
{
	// The gear buttons that Secen1 wires into Btn, and the truck's light planes that Btn and brakelight look up by name.
	public static readonly string[] Gears = { "btnDrive", "btnReverse", "gas", "brake" };
	public static readonly string[] Lights = { "PlaneLightON", "PlaneLightON (1)", "PlaneLightOFF", "PlaneLightOFF (1)" };
	public static readonly string[] BrakeLights = { "BrakeONright", "BrakeONLeft", "PlaneLightOFFBrakeR", "PlaneLightOFFBrakeL" };

	/// <summary>
	/// Position is world space, since Transform here keeps no offset from its parent.
	/// </summary>
	public static GameObject Make(string name, Transform parent = null, bool active = true, Vector3 at = default)
	{
		var go = new GameObject(name);
		go.AddComponent<Collider>();
		if (parent != null) go.transform.parent = parent;
		go.transform.position = at;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Inactive objects are found too, which On and Shown rely on. The earliest object made with a
	/// name wins.
	/// </summary>
	public static GameObject Find(string name) => GameObject.Find(name);
	/// <summary>
	/// Throws when no object has the name, since Find then gives null.
	/// </summary>
	public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	public static bool On(string name) => Find(name).activeSelf;
	public static string At(string name)
	{
		var p = Find(name).transform.position;
		// Two decimals per axis, e.g. (10.60, 0.00, 0.80).
		return $"({p.x:0.00}, {p.y:0.00}, {p.z:0.00})";
	}
	/// <summary>
	/// Keeps the given order and drops hidden names; with none shown it gives "".
	/// </summary>
	public static string Shown(params string[] names) => string.Join(", ", names.Where(On));

	// A collider entering a trigger, and a body touching another, as the physics would report them.
	public static void Enter(string trigger, string other = "truck") => Find(trigger).SendMessage("OnTriggerEnter", Get<Collider>(other));
	public static void Touch(string body, string other) => Find(body).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(other) });

	// The last scene's objects go at the end of this frame.
	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		// A zero-second frame moves no time, so everything marked due now is removed at its end,
		// before the new scene's objects are made. The old behaviours still get one last Update in
		// it.
		Engine.Frame(0);
	}

	public static void Privacy()
	{
		Load("Privacy");
		// Awake runs as the component is added, before the fields below are set. Start waits for
		// the next frame, when they are in place.
		var privacy = Make("privacy").AddComponent<PrivacyPolicy>();
		privacy.black = Make("black", active: false);
		privacy.declinePanel = Make("declinePanel", active: false);
	}

	public static void Menu()
	{
		Load("Main");
		Make("menu").AddComponent<Main2>();
		Make("menuCamera", at: new Vector3(0, 0, -10)).AddComponent<camMOVE>().target = Make("menuTruck");
	}

	public static void TruckColor()
	{
		Load("TruckColor");
		var colour = Make("truckColor").AddComponent<truckbackcolor>();
		colour.TruckBack = Make("TruckBack");
		colour.TruckBack.AddComponent<MeshRenderer>();
		// Four textures, colour0 to colour3, which the run and the tests print by name.
		colour.TruckColor2 = Enumerable.Range(0, 4).Select(i => new Texture { name = "colour" + i }).ToArray();
	}

	public static void LevelSelection()
	{
		Load("LevelSelectionscroll");
		var selection = Make("levelSelection").AddComponent<lvlSelection>();
		selection.panels = Enumerable.Range(0, 10).Select(i => Make("panel" + i, active: false)).ToArray();
		// Fields lock2 to lock10 are set by name through reflection. GetField gives null for a
		// name lvlSelection has no public field for, and SetValue then throws.
		for (int i = 2; i <= 10; i++) typeof(lvlSelection).GetField("lock" + i).SetValue(selection, Make("lock" + i));
	}

	public static void Secen1()
	{
		Load("secen1");
		var truck = Make("truck");
		truck.tag = "Player";
		truck.AddComponent<Rigidbody>();
		foreach (var light in Lights.Concat(BrakeLights)) Make(light, truck.transform);
		Make("Camera", truck.transform).AddComponent<Camera>();
		// The Cubec tag marks the part the walker must touch. In the tests, touching the truck
		// itself ends nothing.
		Make("Cubetruck", truck.transform).tag = "Cubec";
		Make("Marine_Troop_rifle (1)", truck.transform, false);
		Make("Prisoner_02 (1)", truck.transform, false);
		// One driving camera is shared by the pick-up trigger and by CharaDestroy on the walker.
		var rcccam = Make("rccCamera").AddComponent<Camera>();

		var gears = Make("gears").AddComponent<Btn>();
		gears.btnReverse = Make("btnReverse");
		gears.btnDrive = Make("btnDrive");
		gears.brake1 = Make("brake", active: false);
		gears.gas = Make("gas");
		Make("brakeLights").AddComponent<brakelight>();

		var walker = Make("walker", at: new Vector3(0, 0, 3));
		var pickup = Make("pickup").AddComponent<characterMove>();
		pickup.character = walker;
		pickup.Walkchar = walker.AddComponent<Animator>();
		pickup.chara = new[] { Make("prisonerA", at: new Vector3(1, 0, 4)), Make("prisonerB", at: new Vector3(-1, 0, 4)) };
		pickup.abc = pickup.chara.Select(p => p.AddComponent<Animator>()).ToArray();
		pickup.rcccam = rcccam;
		var pickupEnd = walker.AddComponent<CharaDestroy>();
		pickupEnd.rcccam = rcccam;
		pickupEnd.PointRed = Make("PointRed");
		pickupEnd.dddd = new[] { Make("pickupPoint1"), Make("pickupPoint2") };

		var walkIn = Make("walkIn").AddComponent<newchara>();
		walkIn.character = Make("walkInCharacter", at: new Vector3(10, 0, 0));
		walkIn.Walkchar = walkIn.character.AddComponent<Animator>();
		walkIn.cube = Make("walkInCube", at: new Vector3(13, 0, 4));

		var drop = Make("drop");
		var spawn = drop.AddComponent<prisondrop>();
		spawn.character2 = Make("character2");
		// An inactive template. The copy, Prisoner(Clone), takes cubeprisoner's position and its
		// 90-degree turn about y.
		spawn.prisoner1 = Make("Prisoner", active: false);
		spawn.cubeprisoner = Make("cubeprisoner", at: new Vector3(20, 0, 2));
		spawn.cubeprisoner.transform.rotation = Quaternion.AngleAxis(90, new Vector3(0, 1, 0));
		var count = drop.AddComponent<DecrementPrisoner>();
		count.Prisoner = Make("prisonerCount").AddComponent<Text>();
		// The tests expect one truck entry to take this from 2 to 0 and remove the drop object.
		count.Pleft = 2;
		count.nextcube = Make("nextcube", active: false);

		var manager = Make("gameManager").AddComponent<GameManager2>();
		manager.Points = new[] { Make("point1"), Make("point2"), Make("point3") };
		manager.lvlComplete = Make("lvlComplete", active: false);

		Make("prop").AddComponent<PrefDestroy>();
		Make("soldier").AddComponent<SoliderPrefDestroy>();

		var fail = Make("failZone").AddComponent<lvlfail>();
		fail.levelfail = Make("levelfail", active: false);
		fail.arrow = Make("arrow");
	}
}
