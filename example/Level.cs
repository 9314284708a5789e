/*
 * Builds each level's scene in code. Register maps level indexes to builder methods, and Engine
 * runs the matching builder on load. Each builder creates named, tagged objects through Make, adds
 * the game's scripts and fills their public fields. Art is applied to a script before its other
 * fields are set, so it only fills fields that are still null, plus every GUIStyle field. Objects
 * that point at each other are made first, and the zombie becomes a prefab before a copy of it is
 * instantiated.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The levels as the Unity scenes held them, built from the game's scripts: names and tags as the
/// scripts look them up, blank named placeholders for the art, the scene's preset values.
/// </summary>
public static class Level
{
	/// <summary>
	/// A level index with no builder here makes Engine.LoadLevel's dictionary lookup throw, after
	/// the old scene has already been cleared.
	/// </summary>
	public static void Register()
	{
		// Levels 0 and 3 differ only in the script on their one object, and levels 1 and 4 build
		// the same game scene.
		Engine.RegisterLevel(0, () => Loading<loadlevel>(0));
		Engine.RegisterLevel(1, () => Game(1));
		Engine.RegisterLevel(2, AdColonySample);
		Engine.RegisterLevel(3, () => Loading<loadlevel_night>(3));
		Engine.RegisterLevel(4, () => Game(4));
	}

	static void Loading<T>(int index) where T : MonoBehaviour, new()
	{
		Console.WriteLine("level " + index + " loads: loading screen");
		Make("loading").AddComponent<T>();
	}

	/// <summary>
	/// The index only reaches the log line. The tags set here (car01, miss_check_01, Player, water,
	/// zombie) are the ones scripts search by; everything else stays Untagged.
	/// </summary>
	static void Game(int index)
	{
		Console.WriteLine("level " + index + " loads: game");
		GameObject garage = Make("garage");
		GameObject car = Make("car01", null, "car01");
		car.transform.localPosition = new Vector3(1147.84f, -17.53f, 2237.45f);
		car.transform.localEulerAngles = new Vector3(0, 248.8f, 0);
		car.AddComponent<Rigidbody>();
		car.AddComponent<Collider>();
		// The values 600 and 100 equal EngineTorqueLvl_0 and MaxSpeedLvl_0 below, so the car
		// starts at the lowest upgrade level.
		var controller = car.AddComponent<CarControllerV2>();
		controller.EngineTorque = 600;
		controller.maxSpeed = 100;
		// Set to the car's start height, so CharacterControllers stand at the same level as the
		// car.
		Engine.ground = -17.53f;
		// With an empty suffix the sets are wheels0, wheels1 and wheels2 under the car, and their
		// wheels go into the controller's wheel transform fields.
		GameObject[] wheels = WheelSets(car, "", controller);
		Make("target_zombie", car);
		GameObject sirena = Make("sirena", car);
		GameObject garageCar = Make("car01garage");
		garageCar.transform.localPosition = new Vector3(1242.5f, -26.5f, 2150f);
		// A null controller leaves every controller field alone, and these sets are named
		// wheels0garage to wheels2garage.
		GameObject[] garageWheels = WheelSets(garageCar, "garage", null);
		GameObject checkpoint = Make("miss_check_01", null, "miss_check_01");

		// Art runs on the fresh component first, so the fields set on the following lines are not
		// overwritten by placeholders.
		var menu = Art(garage.AddComponent<menugarage>());
		menu.car01 = car;
		menu.car01garage = garageCar;
		menu.cargarage = Make("cargarage");
		menu.mobileControl = Make("mobileControl");
		menu.wheels0 = wheels[0]; menu.wheels1 = wheels[1]; menu.wheels2 = wheels[2];
		menu.wheels0garage = garageWheels[0]; menu.wheels1garage = garageWheels[1]; menu.wheels2garage = garageWheels[2];
		menu.camera = Make("Main Camera");
		menu.camera.AddComponent<CamManager>();
		menu.car01mat = new Material { name = "car01mat", color = new Color(0.2f, 0.2f, 0.2f) };
		car.AddComponent<MeshRenderer>().material = menu.car01mat;
		menu.EngineTorqueLvl_0 = 600; menu.EngineTorqueLvl_1 = 800; menu.EngineTorqueLvl_2 = 1000; menu.EngineTorqueLvl_3 = 1200;
		menu.MaxSpeedLvl_0 = 100; menu.MaxSpeedLvl_1 = 120; menu.MaxSpeedLvl_2 = 140; menu.MaxSpeedLvl_3 = 160;
		var saved = garage.AddComponent<load>();
		saved.car01prefab = car.transform;
		saved.garage = garage.transform;
		Art(garage.AddComponent<Pause_button>()).menugarage = garage;

		Art(car.AddComponent<car_live>()).menugarage1 = garage;
		Art(car.AddComponent<evacuation>());
		Art(car.AddComponent<migalka>()).sirena = sirena;
		Art(car.AddComponent<Missions>()).miss_check_01 = checkpoint;
		Art(car.AddComponent<restartoncar>());

		Make("money").AddComponent<money>();
		Art(Make("gui").AddComponent<gui>());
		Zombies(garage);

		GameObject player = Make("player", null, "Player");
		player.transform.localPosition = new Vector3(10, 0, 10);
		GameObject chaser = Make("chaser");
		chaser.AddComponent<Rigidbody>();
		chaser.AddComponent<Collider>();
		var chase = chaser.AddComponent<AI_zombie>();
		chase.moveSpeed = 3;
		chase.rotationSpeed = 2;

		// The six crystals are spaced 100 apart along x: crystal1 sits at x 100 and crystal6 at x
		// 600.
		for (int i = 1; i <= 6; i++)
		{
			GameObject crystal = Make("crystal" + i);
			crystal.transform.localPosition = new Vector3(100 * i, 0, 0);
			crystal.AddComponent<Collider>();
			crystal.AddComponent<crystal>();
			crystal.AddComponent<rotate_crystal>();
		}
		GameObject portal = Make("portal");
		portal.AddComponent<crys_portal>().Portalenter = Make("Portalenter", portal);
		checkpoint.AddComponent<Collider>();
		checkpoint.AddComponent<Miss_check_rotate>();
		Make("water", null, "water").AddComponent<Collider>();

		// Renderer places each building along x inside houses, which sits at z 50: house1 at 0,
		// house2 at 10, and the church at 20 with two materials. The signpost gets a MeshFilter
		// with no mesh, then CombineChildren goes on the parent.
		GameObject houses = Make("houses");
		houses.transform.localPosition = new Vector3(0, 0, 50);
		var brick = new Material { name = "brick" };
		Renderer(Make("house1", houses), 0, brick);
		Renderer(Make("house2", houses), 10, brick);
		Renderer(Make("church", houses), 20, new Material { name = "stone" }, new Material { name = "glass" });
		Make("signpost", houses).AddComponent<MeshFilter>();
		houses.AddComponent<CombineChildren>();

		GameObject warning = Make("no ads warning");
		warning.AddComponent<GUIText>().text = "NO ADS IN UNITY EDITOR";
		warning.AddComponent<NoAdsInUnityEditorWarningLogic>().displayWarningText = true;
		Make("admob").AddComponent<AdmobVNTIS_Interstitial>();
	}

	// AdColony's sample scene: its button sets AdColony's callbacks, which menugarage sets in the game.
	static void AdColonySample()
	{
		Console.WriteLine("level 2 loads: AdColony sample");
		GameObject button = Make("V4VC button");
		var state = button.AddComponent<GUITexture>();
		// Engine.Click sends OnMouseUpAsButton to a GUITexture whose pixelInset holds the point.
		// For example, click 600 350 falls inside, since 540 <= 600 < 740 and 300 <= 350 < 400.
		state.pixelInset = new Rect(540, 300, 200, 100);
		var ad = Art(button.AddComponent<PlayV4VCAdButton>());
		ad.videoZoneStateTexture = state;
		// This is read after Art, so if notReadyTexture was null it is now the placeholder
		// Texture2D named notReadyTexture.
		state.texture = ad.notReadyTexture;
		ad.currencyText = Make("currency").AddComponent<GUIText>();
	}

	/// <summary>
	/// Builds a template zombie with a model child, a blood prefab and named sound clips, then
	/// takes them out of the scene. The spawner gets the template with two spawn points and an
	/// amount of 3, and one copy is placed in the scene for the radius trigger.
	/// </summary>
	static void Zombies(GameObject garage)
	{
		GameObject zombie = Make("zombie", null, "zombie");
		zombie.AddComponent<CharacterController>();
		zombie.AddComponent<AudioSource>();
		var ai = Art(zombie.AddComponent<AI_zombie2>());
		ai.zombie = Make("model", zombie);
		ai.zombie.AddComponent<Animation>();
		ai.blood_prefab = Make("blood");
		ai.blood_prefab.AddComponent<blood>();
		// Art fills only single AudioClip fields, not arrays, so the attack and groan clips are
		// set here.
		ai.zombi_attack = new[] { new AudioClip { name = "bite1" }, new AudioClip { name = "bite2" } };
		ai.zombi_sounds = new[] { new AudioClip { name = "groan1" }, new AudioClip { name = "groan2" } };
		// blood is not a child of the zombie, so it needs its own MakePrefab call to leave the
		// scene.
		Engine.MakePrefab(zombie);
		Engine.MakePrefab(ai.blood_prefab);

		var spawner = Make("spawner").AddComponent<Spawner2>();
		spawner.enemy_prefabs = new[] { zombie };
		// The spawn points are children of the spawner, which sits at the origin, so their local
		// positions are also world positions.
		spawner.spawn_points = new[] { Make("spawn1", spawner.gameObject).transform, Make("spawn2", spawner.gameObject).transform };
		spawner.spawn_points[0].localPosition = new Vector3(1100, -17, 2200);
		spawner.spawn_points[1].localPosition = new Vector3(1200, -17, 2300);
		spawner.amount_enemy = 3;

		GameObject radius = Make("radius");
		radius.AddComponent<Collider>();
		var sleeper = radius.AddComponent<AI_radius>();
		// The copy is renamed zombie to carry the template's name. Only this copy gets
		// menugarage1; the template and anything spawned from it do not get it here.
		sleeper.zombi = (GameObject)UnityEngine.Object.Instantiate(zombie, new Vector3(1130, -17, 2230), Quaternion.identity);
		sleeper.zombi.name = "zombie";
		sleeper.zombi.GetComponent<AI_zombie2>().menugarage1 = garage;
	}

	/// <summary>
	/// With no parent the object sits at the world origin; with one, it sits at the parent's origin
	/// with the parent's rotation.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		var go = new GameObject(name) { tag = tag };
		if (parent != null)
			go.transform.parent = parent.transform;
		// Reset after parenting, so the child sits exactly on its parent's origin whatever
		// parenting did to its local values.
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		return go;
	}

	// Three wheel sets of four wheels; the car's controller gets them as its wheel transforms.
	static GameObject[] WheelSets(GameObject car, string suffix, CarControllerV2 controller)
	{
		var sets = new GameObject[3];
		string[] corners = { "FL", "FR", "RL", "RR" };
		for (int i = 0; i < 3; i++)
		{
			sets[i] = Make("wheels" + i + suffix, car);
			sets[i].active = i == 0;
			foreach (string corner in corners)
			{
				// For set 1 on the car, wheels1 holds FL_wheel1 to RR_wheel1, and FL_wheel1 goes
				// into FLWheelTransform1. A corner and index with no matching field would make
				// GetField return null and SetValue throw.
				Transform wheel = Make(corner + "_wheel" + i, sets[i]).transform;
				if (controller != null)
					typeof(CarControllerV2).GetField(corner + "WheelTransform" + i).SetValue(controller, wheel);
			}
		}
		return sets;
	}

	/// <summary>
	/// Gives the object a mesh named after it, with three vertices and no triangle indices, and the
	/// given materials in order.
	/// </summary>
	static void Renderer(GameObject go, float x, params Material[] materials)
	{
		go.transform.localPosition = new Vector3(x, 0, 0);
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = go.name, vertices = new[] { Vector3.zero, Vector3.up, Vector3.forward } };
		go.AddComponent<MeshRenderer>().sharedMaterials = materials;
	}

	// Fills each empty texture, font and style field with a blank placeholder named after it.
	static T Art<T>(T script) where T : Component
	{
		// GetFields lists public fields only, static ones included. A null field of any Texture
		// type gets a Texture2D, and a null Font or AudioClip field gets a new one of its type,
		// each named after the field. GUIStyle fields are replaced even when already set, and null
		// fields of other types stay null. For example, a null texture field named logo gets a
		// Texture2D named logo.
		foreach (FieldInfo field in script.GetType().GetFields())
			if (field.GetValue(script) == null || field.FieldType == typeof(GUIStyle))
			{
				if (typeof(Texture).IsAssignableFrom(field.FieldType))
					field.SetValue(script, new Texture2D { name = field.Name });
				else if (field.FieldType == typeof(Font))
					field.SetValue(script, new Font { name = field.Name });
				else if (field.FieldType == typeof(AudioClip))
					field.SetValue(script, new AudioClip { name = field.Name });
				else if (field.FieldType == typeof(GUIStyle))
					field.SetValue(script, new GUIStyle { name = field.Name });
			}
		return script;
	}
}
