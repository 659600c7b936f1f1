// Plays Unity's part for the game: builds each scene by name as the Unity project holds it (art
// as blank placeholders), runs the frames, and turns typed lines into button presses, clicks and
// trigger entries.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Holds only the flag for the GameKit object; every scene object is made in Build, which Engine
/// calls through the builder set in Start.
/// </summary>
public class Host
{
	/// <summary>
	/// Set on the first Build so the GameKit, kept across loads, is made once however many scenes
	/// load.
	/// </summary>
	bool kitBuilt;

	/// <summary>
	/// Reads commands until input ends or a line trims to "quit"; blank lines reach Do and are
	/// ignored there.
	/// </summary>
	public static void Main()
	{
		var host = new Host();
		host.Start();
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
			host.Do(line);
	}

	/// <summary>
	/// The builder must be set first, since LoadLevel only records the name; the Step(0) then runs
	/// a zero frame for any current scene, destroys its unkept objects, builds the new one and runs
	/// one more frame.
	/// </summary>
	public void Start(string scene = "menu")
	{
		Engine.builder = Build;
		Application.LoadLevel(scene);
		Engine.Step(0);
	}

	/// <summary>
	/// Destroyed objects leave Engine.objects, so only live ones match; of several with one name,
	/// the one made last wins, and none gives null.
	/// </summary>
	public GameObject Find(string name) => Engine.objects.LastOrDefault(g => g.name == name);

	/// <summary>
	/// NAME [N] presses a button, wait S lets S seconds of game time pass, click OBJECT clicks an
	/// object, and enter OBJECT TAG has an object tagged TAG enter the trigger OBJECT.
	/// </summary>
	public void Do(string line)
	{
		// Removing empty entries lets extra spaces pass, and a blank line gives no words.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// Invariant culture reads "0.5" alike on any locale; time passes in 0.1 s frames, so "wait
		// 89" runs 890 frames, and Math.Round rounds halves to even, so "wait 0.25" runs 2.
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) {
			for (var i = 0; i < Math.Round(seconds * 10); i++)
				Engine.Step(0.1f);
			return;
		}
		// && binds tighter than ||, so this is click with two words or enter with three; other
		// counts fall through to the button search.
		if (words[0] == "click" && words.Length == 2 || words[0] == "enter" && words.Length == 3) {
			var target = Find(words[1]);
			if (target == null || !target.activeSelf) {
				Console.WriteLine("no " + words[1] + " here");
				return;
			}
			if (words[0] == "click") {
				// Only the first component with a click handler gets the click; with none, nothing
				// happens but the frame below still runs.
				target.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData());
			} else {
				// The third word becomes the visitor's tag, so "enter checkpoint Player" is seen
				// as tag "Player".
				var visitor = new GameObject(words[2]) { tag = words[2] };
				var collider = visitor.AddComponent<Collider>();
				// The copy keeps the loop intact if a handler adds or removes components;
				// components without OnTriggerEnter get a null method, which Invoke skips.
				foreach (var c in target.components.ToList())
					Engine.Call(c, "OnTriggerEnter", collider);
				// Destroying takes the visitor out of Engine.objects so it neither runs nor turns
				// up in Find.
				UnityEngine.Object.Destroy(visitor);
			}
			// A zero-length frame lets new components start and any scene load asked for by the
			// handler happen before the next command.
			Engine.Step(0);
			return;
		}
		// One integer word becomes the argument, so "SelectCar 2" looks for SelectCar(int); a
		// second word that is not an integer leaves args empty, the length check below fails and
		// no button matches.
		var args = words.Length == 2 && int.TryParse(words[1], out var n) ? new object[] { n } : new object[0];
		// Searching newest first puts scene scripts ahead of the kit's, which were added earlier.
		foreach (var c in Enumerable.Reverse(Engine.Running())) {
			// Exact parameter types pick the overload; DeclaredOnly keeps methods inherited from
			// base classes, such as print, from counting as buttons.
			var button = words.Length == args.Length + 1 ? c.GetType().GetMethod(words[0], BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly, null, args.Select(a => a.GetType()).ToArray(), null) : null;
			if (button != null) {
				Engine.Invoke(c, button, args);
				Engine.Step(0);
				return;
			}
		}
		Console.WriteLine("no button " + line.Trim() + " here");
	}

	/// <summary>
	/// Every call comes from Build while Engine.building holds, so hiding here is silent and sends
	/// no OnDisable.
	/// </summary>
	static GameObject Obj(string name, bool active = true)
	{
		var g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Gives each named field of the script a new object of that name, with a component of the
	/// field's type where it is not a GameObject; a leading '-' has the object start hidden.
	/// </summary>
	static void Fill(Component script, string names)
	{
		foreach (var word in names.Split(' ')) {
			var field = script.GetType().GetField(word.TrimStart('-'));
			var g = Obj(field.Name, word[0] != '-');
			// The field type must be a Component with a parameterless constructor for
			// AddComponent's constraint, so a Text field cashtext gets an object "cashtext"
			// holding a Text, and the field holds that component.
			field.SetValue(script, field.FieldType == typeof(GameObject) ? g : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(g, null));
		}
	}

	/// <summary>
	/// Runs only inside Engine.Load while building is set, so no component wakes here; all wake
	/// together afterwards, and each Awake already sees the fields filled here. An unknown scene
	/// name builds nothing but the kit.
	/// </summary>
	void Build(string scene)
	{
		if (!kitBuilt) {
			kitBuilt = true;
			var kit = Obj("GameKit");
			kit.AddComponent<gameConfigs>();
			kit.AddComponent<PlusButtonsAPIExample>();
			kit.AddComponent<AudioSource>();
			// Six clips named clip0 to clip5, so PlaySound(4) prints "sound: clip4".
			kit.AddComponent<BGSoundManager>().clips = Enumerable.Range(0, 6).Select(i => new AudioClip { name = "clip" + i }).ToArray();
			UnityEngine.Object.DontDestroyOnLoad(kit);
		}
		switch (scene) {
		case "menu":
			var menu = Obj("Menupage").AddComponent<Menupage>();
			Fill(menu, "play menupage -settingspage -StorePage -arr -ster -tilt soundbtn");
			menu.soundbtn.AddComponent<Image>();
			menu.SoundOn = new Sprite { name = "SoundOn" };
			menu.SoundOff = new Sprite { name = "SoundOff" };
			Obj("GSConfig").AddComponent<GSConfig>();
			break;
		case "carselectionNew":
			var body = Obj("CarBody");
			body.AddComponent<Renderer>();
			var car = body.AddComponent<carchangecolor>();
			Fill(car, "-StorePage cashtext");
			// Each paint is a one-material array, which the paint test reads with Single.
			var paints = new[] { "Black", "Red", "Yellow", "Blue", "White" }.Select(p => new[] { new Material { name = p } }).ToArray();
			car.BodyColorMat0 = paints[0];
			car.BodyColorMat = paints[1];
			car.BodyColorMat1 = paints[2];
			car.BodyColorMat2 = paints[3];
			car.BodyColorMat3 = paints[4];
			// Lock1 starts hidden and Lock2 to Lock5 shown; every price starts hidden.
			car.Locks = Enumerable.Range(1, 5).Select(i => Obj("Lock" + i, i > 1)).ToArray();
			car.Prices = Enumerable.Range(1, 5).Select(i => Obj("Price" + i, false)).ToArray();
			car.CarPrices = new[] { 0, 3000, 6000, 9000, 12000 };
			Obj("door1").AddComponent<dooropencloseSound>();
			Obj("door2").AddComponent<dooropencloseSound>();
			break;
		case "Themeselction":
			Fill(Obj("Themeselection").AddComponent<Themeselection>(), "-theme -forest -desert Lock2 lock3 cashtext");
			break;
		case "Loading":
			Obj("Loading").AddComponent<Loading>();
			break;
		case "SelectCityTheme":
		case "SelectForestTheme":
		case "SelectDesertTheme":
			var map = Obj("Levelselection").AddComponent<Levelselection>();
			// The five car prefabs leave Engine.objects, so they never wake, run or get destroyed
			// on loads, and only their Instantiate copies, named like "Car3(Clone)", take part.
			map.Playercars = Enumerable.Range(1, 5).Select(i => {
				var prefab = new GameObject("Car" + i) { tag = "Player" };
				prefab.AddComponent<Rigidbody>();
				prefab.AddComponent<RCC_CarControllerV3>();
				Engine.objects.Remove(prefab);
				return prefab;
			}).ToArray();
			// Spots stand at x = 0, 100, 200 and 300.
			map.PlayerAllPos = Enumerable.Range(1, 4).Select(i => Obj("Spot" + i)).ToArray();
			for (var i = 0; i < 4; i++)
				map.PlayerAllPos[i].transform.position = new Vector3(100 * i, 0, 0);
			Fill(map, "StartPopUp -watchvideoPopup -noEnoughCash petrolObj -pausePage -outoffuelPage -TargetPopUp -helpPopup help1 -help2 TargetTitleText TargetText -lowFuel -MiniMapObj");
			map.petrolObj.AddComponent<petrolvalue>().petrolBar = Obj("petrolBar").AddComponent<Image>();
			map.MapScript = map.MiniMapObj.AddComponent<bl_MiniMap>();
			// Markers level1 to level15 carry their own number as Level.
			for (var i = 1; i <= 15; i++)
				Obj("level" + i).AddComponent<levelTrigger>().Level = i;
			break;
		case "CityTheme":
		case "ForestTheme":
		case "DesertTheme":
			Obj("checkpoint").AddComponent<followcarTrigger>();
			Obj("followthecar").AddComponent<followthecar>();
			Fill(Obj("characters").AddComponent<characterEnableScript>(), "char1One char1two char2One char2two char3One char3Two");
			var target = Obj("lookTarget");
			// From the origin, (3, 0, 4) has length 5, so the look direction is (0.6, 0, 0.8).
			target.transform.position = new Vector3(3, 0, 4);
			Obj("lookat").AddComponent<TestLookat>().TargetLook = target.transform;
			Obj("sorttest").AddComponent<SortTest>().source = new[] { 42, 7, 19, 3 };
			Obj("speedzones").AddComponent<SpeedZones>();
			Obj("messages").AddComponent<CBMessages>();
			break;
		}
	}
}
