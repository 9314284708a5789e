/*
 * Each fact loads a level through the shared base, drives it with the host's text commands (click
 * at screen pixels, step by seconds, enter and exit of triggers, hit, video) and checks the car,
 * garage, HUD, zombies and saved prefs. Game state such as menugarage.coins, car_live.health and
 * Engine.objects is static, so facts rely on the base constructor clearing prefs and time scale
 * and on tests running one at a time. On a clean save the scene gives torque 600, top speed 100,
 * health 100 and 0 parts.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>One short test a job of shared/JOBS.md, in its order.</summary>
public class JobTests : GameTest
{
	[Fact]
	public void LoadingScreensLoadTheirLevel()
	{
		// By the first step level 0 has moved on to the scene holding car01, and level 3 reports
		// that level 4 is loading.
		Start(0);
		Assert.NotNull(GameObject.Find("car01"));
		Start(3);
		Assert.Contains("level 4 loads: game", output.ToString());
	}

	[Fact]
	public void GarageOpensAtStartAndBackToGameLeavesIt()
	{
		Start();
		var car = Get<CarControllerV2>("car01");
		var cam = Get<CamManager>("Main Camera");
		// While the garage is open the car takes no input, the mobile controls are hidden and the
		// camera looks at the garage car.
		Assert.False(car.canControl || car.mobileController || Engine.Named("mobileControl").active);
		Assert.Same(Engine.Named("cargarage"), cam.target);
		Assert.Contains("\"0\" [coins_label]", Screen);
		Assert.DoesNotContain("button_evacu", Screen);

		LeaveGarage();
		Assert.True(car.canControl && car.mobileController && Engine.Named("mobileControl").active && cam.camerachange);
		Assert.Same(Engine.Named("car01"), cam.target);
		Assert.Contains("button_evacu", Screen);
		Assert.Contains("AdMob interstitial shows", output.ToString());

		// A click at (1200, 150) during play opens the garage again, which takes control away and
		// draws its back-to-game button.
		Run("click 1200 150");
		Run("step 0.02");
		Assert.False(car.canControl);
		Assert.Contains("[backtogame]", Screen);
	}

	[Fact]
	public void UpgradesBuyEngineTransmissionWheelsAndPaint()
	{
		PlayerPrefs.SetFloat("coins", 10);
		Start();
		var car = Get<CarControllerV2>("car01");
		Color gray = Get<menugarage>("garage").car01mat.color;
		// The four clicks buy engine, transmission, wheels and paint in that order, taking the
		// parts from 10 to 6; level 1 raises torque from 600 to 800 and top speed from 100 to 120.
		Run("click 150 100");
		Run("click 150 250");
		Run("click 150 420");
		Run("click 150 600");
		Assert.Equal(800, car.EngineTorque);
		Assert.Equal(120, car.maxSpeed);
		Assert.Same(car.FLWheelTransform1, car.FrontLeftWheelT);
		Assert.Same(car.RRWheelTransform1, car.RearRightWheelT);
		Assert.True(Engine.Named("wheels1").active && Engine.Named("wheels1garage").active);
		Assert.False(Engine.Named("wheels0").active || Engine.Named("wheels2").active || Engine.Named("wheels0garage").active);
		Assert.NotEqual(gray, Get<menugarage>("garage").car01mat.color);
		Assert.Equal(6, PlayerPrefs.GetFloat("coins"));
		Assert.Equal(1, PlayerPrefs.GetFloat("EngineLVL"));
		Assert.Equal(1, PlayerPrefs.GetFloat("TransLVL"));
		Assert.Equal(1, PlayerPrefs.GetFloat("WheelLVL"));

		// With one part left the next engine level is refused: the offer dialogue opens, torque
		// stays 800, and (400, 500) closes it.
		menugarage.coins = 1;
		Run("click 150 100");
		Assert.Contains("Not enough parts, you want more?", Screen);
		Assert.Equal(800, car.EngineTorque);
		Run("click 400 500");
		Run("step 0.02");
		Assert.DoesNotContain("Not enough parts", Screen);

		Color paid = Get<menugarage>("garage").car01mat.color;
		// Reloading reads the paint back from prefs, so the bought color survives.
		Start();
		Assert.Equal(paid, Get<menugarage>("garage").car01mat.color);
	}

	[Fact]
	public void VideoOfferAddsItsRewardToTheParts()
	{
		Start();
		// Before a video is ready the offer asks to check the connection; "video 3" readies a
		// three-part reward, and (400, 500) plays it, taking parts from 0 to 3.
		Run("click 800 40");
		Assert.Contains("\"Check the connection\"", Screen);
		Run("video 3");
		Run("step 0.02");
		Assert.Contains("\"WHATCH\"", Screen);
		Run("click 400 500");
		Assert.Equal(3, menugarage.coins);
		Run("click 800 500");
		Run("step 0.02");
		Assert.DoesNotContain("Watch Video FREE", Screen);
	}

	[Fact]
	public void SavedProgressIsAppliedToTheCar()
	{
		PlayerPrefs.SetFloat("coins", 7);
		PlayerPrefs.SetFloat("check_zombie", 4);
		PlayerPrefs.SetFloat("EngineLVL", 2);
		PlayerPrefs.SetFloat("TransLVL", 3);
		PlayerPrefs.SetFloat("WheelLVL", 2);
		// Torque reads 1000 at level 2; with 600, 800 and 1200 at levels 0, 1 and 3 it climbs by
		// 200 a level.
		Start();
		var car = Get<CarControllerV2>("car01");
		Assert.Equal(1000, car.EngineTorque);
		Assert.Equal(160, car.maxSpeed);
		Assert.Same(car.FLWheelTransform2, car.FrontLeftWheelT);
		Assert.True(Engine.Named("wheels2").active && Engine.Named("wheels2garage").active && !Engine.Named("wheels0").active);
		Assert.Equal(7, menugarage.coins);
		Assert.Equal(4, menugarage.killed_zombies);
	}

	[Fact]
	public void HudShowsPartsAndKillsRoundedUp()
	{
		Start();
		LeaveGarage();
		// Both HUD numbers round up: 2.5 shows as 3 and 4.2 as 5.
		menugarage.coins = 2.5f;
		menugarage.killed_zombies = 4.2f;
		Run("step 0.02");
		Assert.Contains("\"Parts: 3\"", Screen);
		Assert.Contains("\"Killed zombies: 5\"", Screen);
	}

	[Fact]
	public void WaterEndsTheGameAndRestartResetsTheCar()
	{
		PlayerPrefs.SetFloat("coins", 5);
		PlayerPrefs.SetFloat("EngineLVL", 3);
		Start();
		LeaveGarage();
		// Counts lines ending in live_ico, the full heart, that another line follows: ten at 100
		// health, one per 10.
		Assert.Equal(10, Screen.Split("live_ico\n").Length - 1);
		Run("enter water car01");
		Run("step 0.02");
		Assert.Contains("water_transparent", Screen);
		Assert.Contains("\"GAME OVER\"", Screen);
		// Restart undoes the save: health back to 100, level 3's 1200 torque to 600, the five
		// parts to 0, the paint to 0.2 gray and the car to its start point.
		Run("click 500 400");
		var car = Get<CarControllerV2>("car01");
		Assert.Equal(100, car_live.health);
		Assert.Equal(600, car.EngineTorque);
		Assert.Equal(0, menugarage.coins);
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f), Get<menugarage>("garage").car01mat.color);
		Assert.Equal("(1147.84, -17.53, 2237.45)", car.transform.position.ToString());
	}

	[Fact]
	public void ZombieChasesBitesAndDies()
	{
		Start();
		LeaveGarage();
		GameObject zombie = Engine.Named("zombie(Clone)");
		Vector3 car = GameObject.Find("car01").transform.position;
		zombie.transform.position = car + new Vector3(5, 0, 0);
		zombie.transform.rotation = Quaternion.LookRotation(car - zombie.transform.position);
		Run("enter zombie(Clone) car01");
		Run("step 3");
		// The zombie started 5 units away facing the car; after 3 s it stops between 3.9 and 4
		// units off, and its bites have taken health from 100 to 96.
		Assert.InRange(Vector3.Distance(zombie.transform.position, car), 3.9f, 4f);
		Assert.Equal(96, car_live.health);
		while (car_live.health == 96)
			Run("step 0.02");
		Assert.Contains("redtexture", Screen);
		int frames = 0;
		// Counting steps while health sits at 94 measures the gap between bites: 40 steps of 0.02
		// s, 0.8 s.
		for (; frames < 50 && car_live.health == 94; frames++)
			Run("step 0.02");
		Assert.Equal(40, frames);
		Run("exit zombie(Clone) car01");
		// 92 is the bite that ended the count; once the car has left the trigger, 2 s more take
		// nothing.
		Run("step 2");
		Assert.Equal(92, car_live.health);

		// One hit above 15 kills: the kill is counted and saved, the corpse is gone, three zombie
		// clones remain and blood is left.
		Run("hit zombie(Clone) 16");
		Run("step 0.04");
		Assert.DoesNotContain(zombie, Engine.objects);
		Assert.Equal(1, menugarage.killed_zombies);
		Assert.Equal(1, PlayerPrefs.GetFloat("check_zombie"));
		Assert.Equal(3, Engine.objects.FindAll(o => o.name == "zombie(Clone)").Count);
		Assert.NotNull(Engine.Named("blood(Clone)"));
	}

	[Fact]
	public void RadiusWakesItsZombieOnlyWhileTheCarIsInside()
	{
		Start();
		var zombie = Get<AI_zombie2>("zombie");
		// The scene's zombie and its controller stay disabled except while the car is inside the
		// radius trigger.
		Assert.False(zombie.enabled || Get<CharacterController>("zombie").enabled);
		Run("enter radius car01");
		Assert.True(zombie.enabled && Get<CharacterController>("zombie").enabled);
		Run("exit radius car01");
		Assert.False(zombie.enabled || Get<CharacterController>("zombie").enabled);
	}

	[Fact]
	public void SpawnerRoundsUpItsAmountAndAddsOneOnRequest()
	{
		Engine.LoadLevel(1);
		// Without a step the spawner has not started, so the amount set here is the one it uses;
		// 2.5 rounds up to 3 zombies, and zombie_ups adds one on the next step.
		Get<Spawner2>("spawner").amount_enemy = 2.5f;
		Run("step 0.02");
		Assert.Equal(3, Engine.objects.FindAll(o => o.name == "zombie(Clone)").Count);
		Spawner2.zombie_ups = true;
		Run("step 0.02");
		Assert.Equal(4, Engine.objects.FindAll(o => o.name == "zombie(Clone)").Count);
	}

	[Fact]
	public void BloodIsGoneAfterTwoSecondsOfGameTime()
	{
		Start();
		Run("hit zombie(Clone) 16");
		Run("step 0.04");
		// At time scale 0, 3 s of frames do not age the blood; at scale 1 it is there at 1.9 s and
		// gone at 2.0 s.
		Time.timeScale = 0;
		Run("step 3");
		Assert.NotNull(Engine.Named("blood(Clone)"));
		Time.timeScale = 1;
		Run("step 1.9");
		Assert.NotNull(Engine.Named("blood(Clone)"));
		Run("step 0.1");
		Assert.Null(Engine.Named("blood(Clone)"));
	}

	[Fact]
	public void ChaserWalksAtThePlayerAndLogsHardHits()
	{
		Start();
		Transform chaser = Engine.Named("chaser").transform, player = Engine.Named("player").transform;
		float before = Vector3.Distance(chaser.position, player.position);
		// In one second the chaser closes more than 2 units; a hit of 10 logs both its weak and
		// hard lines in order and knocks it upward.
		Run("step 1");
		Assert.True(Vector3.Distance(chaser.position, player.position) < before - 2);
		Run("hit chaser 10");
		Assert.Contains("Ой слабо" + Environment.NewLine + "Ой СИЛЬНО!", output.ToString());
		Assert.True(Get<Rigidbody>("chaser").velocity.y > 0);
	}

	[Fact]
	public void SixCrystalsOpenThePortal()
	{
		Start();
		Run("enter crystal1 car01");
		// After this reload the label reads 6/6, not 7/6, so the crystal taken before it is not
		// counted; taken crystals are destroyed.
		Start();
		Assert.False(Engine.Named("Portalenter").active);
		for (int i = 1; i <= 6; i++)
			Run("enter crystal" + i + " car01");
		Run("step 0.02");
		Assert.Null(Engine.Named("crystal1"));
		Assert.Contains("\"crystal: 6/6\"", Screen);
		Assert.True(Engine.Named("Portalenter").active);
	}

	[Fact]
	public void EvacuationPutsTheCarAtTheStartWithACooldown()
	{
		Start();
		LeaveGarage();
		Transform car = Engine.Named("car01").transform;
		car.position = new Vector3(0, 5, 0);
		car.rotation = Quaternion.Euler(0, 90, 0);
		// Evacuation puts the car at its start point with no rotation, starts a 120 s cooldown,
		// shows an interstitial and hides its button while cooling down.
		Run("click 60 190");
		Assert.Equal("(1147.1, -17, 2234.4)", car.position.ToString());
		Assert.Equal(Quaternion.identity, car.rotation);
		Assert.Equal(120, Get<evacuation>("car01").reloadtime);
		Assert.Contains("AdMob interstitial shows", output.ToString());
		Run("step 0.02");
		Assert.DoesNotContain("button_evacu", Screen);
	}

	[Fact]
	public void SirenButtonTurnsTheSirenOnAndOff()
	{
		Start();
		Run("click 1220 290");
		Run("step 0.02");
		Assert.True(Engine.Named("sirena").active);
		Run("click 1220 290");
		Run("step 0.02");
		Assert.False(Engine.Named("sirena").active);
	}

	[Fact]
	public void PauseStopsAndResumesGameTime()
	{
		Start();
		LeaveGarage();
		// Time scale changes on the click itself; the PAUSE label is drawn on the next step.
		Run("click 1220 60");
		Assert.Equal(0, Time.timeScale);
		Run("step 0.02");
		Assert.Contains("\"PAUSE\"", Screen);
		Run("click 1220 60");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CheckpointDialogueStaysUntilTheCarLeaves()
	{
		Start();
		Run("enter miss_check_01 car01");
		Run("step 0.02");
		Assert.Contains("\"Начало...\"", Screen);
		// (640, 645) moves the dialogue on; leaving the trigger closes it, and re-entering does
		// not bring back the greeting.
		Run("click 640 645");
		Run("step 0.02");
		Assert.Contains("Здравствуй!", Screen);
		Assert.Contains("PanelTexture", Screen);
		Run("exit miss_check_01 car01");
		Run("step 0.02");
		Assert.DoesNotContain("Здравствуй!", Screen);
		Run("enter miss_check_01 car01");
		Run("step 0.02");
		Assert.DoesNotContain("Здравствуй!", Screen);
	}

	[Fact]
	public void MarkersSpinAboutY()
	{
		Start();
		Transform checkpoint = Engine.Named("miss_check_01").transform, crystal = Engine.Named("crystal1").transform;
		float before = checkpoint.rotation.eulerAngles.y;
		Run("step 1");
		// Markers turn 50 degrees a second about y; the crystal keeps its x of 270 while spinning.
		Assert.Equal(before + 50, checkpoint.rotation.eulerAngles.y, 3);
		Assert.Equal(new Vector3(270, before + 50, 0).ToString(), crystal.rotation.eulerAngles.ToString());
	}

	[Fact]
	public void MoneyLabelRoundsUp()
	{
		Start();
		Get<money>("money").money1 = 12.1f;
		Run("step 0.02");
		// 12.1 rounds up to 13.
		Assert.Contains("\"Money: 13 $\"", Screen);
	}

	[Fact]
	public void LaunchButtonWorksOnce()
	{
		Start();
		Transform car = Engine.Named("car01").transform;
		Run("click 50 50");
		// The launch sets velocity straight to ten times the car's up vector, and the button is
		// gone after its one use.
		Assert.Equal((car.up * 10).ToString(), Get<Rigidbody>("car01").velocity.ToString());
		Run("step 0.02");
		Assert.DoesNotContain("btnTexture", Screen);
	}

	[Fact]
	public void ChildMeshesSharingAMaterialAreCombined()
	{
		Start();
		Transform houses = Engine.Named("houses").transform;
		Mesh brick = null;
		foreach (Transform child in houses)
			if (child.gameObject.name == "Combined mesh" && child.GetComponent<MeshRenderer>().sharedMaterial.name == "brick")
				brick = child.GetComponent<MeshFilter>().sharedMesh;
		// The combined brick mesh holds six world-space vertices, the last three offset by 10
		// along x; house1 loses its renderer, while the church keeps its two materials and the
		// signpost its filter.
		Assert.Equal("(0, 0, 0) (0, 1, 0) (0, 0, 1) (10, 0, 0) (10, 1, 0) (10, 0, 1)", string.Join(" ", brick.vertices));
		Assert.Null(Get<MeshRenderer>("house1"));
		Assert.Equal(2, Get<MeshRenderer>("church").sharedMaterials.Length);
		Assert.NotNull(Get<MeshFilter>("signpost"));
	}

	[Fact]
	public void GarageStripIsSizedByScreenWidth()
	{
		Start();
		// The three 128-pixel buttons sit 31 pixels inside the strip's left edge at 85.
		Assert.Contains("label (85, 0, 182, 720) \"\" [line]", Screen);
		Assert.Contains("label (116, 64, 128, 128) \"\" [engine_but]", Screen);
		Assert.Contains("label (116, 232.7, 128, 128) \"\" [trans_but]", Screen);
		Assert.Contains("label (116, 406.3, 128, 128) \"\" [wheel_but]", Screen);
	}

	[Fact]
	public void V4VCButtonShowsReadinessPlaysAndCountsTheReward()
	{
		// The ready rect (540, 300, 200, 100) is centered on (640, 350), where the clicks land;
		// after the 10 credits are counted the button is not ready again and a second click only
		// logs it.
		Start(2);
		Assert.Contains("notReadyTexture", Screen);
		Run("video 10");
		Run("step 0.02");
		Assert.Contains("guitexture (540, 300, 200, 100) readyTexture", Screen);
		Run("click 640 350");
		Run("step 0.02");
		Assert.Contains("\"Credits: 10\"", Screen);
		Assert.Contains("notReadyTexture", Screen);
		Run("click 640 350");
		Assert.Contains("the video is not available yet", output.ToString());
	}

	[Fact]
	public void EditorWarningTurnsRed()
	{
		Start();
		Assert.Equal(Color.red, Get<GUIText>("no ads warning").color);
	}
}
