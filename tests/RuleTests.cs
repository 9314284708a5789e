/*
 * Each fact pins a boundary or branch the job tests pass through: heart thresholds, top upgrade
 * levels, dialogues blocking purchases, zone filtering, zombie hit speeds and wandering, who wakes
 * zombies, out-of-range saves, the evacuation cooldown and what the garage hides.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches the jobs rest on, related cases grouped.</summary>
public class RuleTests : GameTest
{
	// The texture drawn last in a heart slot is the one seen.
	static string Heart(float x)
	{
		// Slots are 32-pixel squares at y 10; the last word of a matching line is the texture
		// name.
		string seen = null;
		foreach (string drawn in Engine.screen)
			if (drawn.StartsWith("texture (" + x + ", 10, 32, 32)"))
				seen = drawn.Substring(drawn.LastIndexOf(' ') + 1);
		return seen;
	}

	[Fact]
	public void HeartsAreEmptyHalfOrFullAtASlotsEdges()
	{
		Start();
		LeaveGarage();
		var seen = new List<string>();
		// Slots at x 10 and 45 cover health 1 to 10 and 11 to 20: 0 empties both, 1 and 5
		// half-fill the first, 6 and 10 fill it, and 11 half-fills the second.
		foreach (float health in new float[] { 0, 1, 5, 6, 10, 11 })
		{
			car_live.health = health;
			Run("step 0.02");
			seen.Add(Heart(10) + "/" + Heart(45));
		}
		Assert.Equal(new[] { "live_ico3/live_ico3", "live_ico2/live_ico3", "live_ico2/live_ico3", "live_ico/live_ico3", "live_ico/live_ico3", "live_ico/live_ico2" }, seen);
	}

	[Fact]
	public void UpgradeAtItsTopLevelCostsNothingAndChangesNothing()
	{
		PlayerPrefs.SetFloat("coins", 5);
		PlayerPrefs.SetFloat("EngineLVL", 3);
		PlayerPrefs.SetFloat("TransLVL", 3);
		PlayerPrefs.SetFloat("WheelLVL", 2);
		Start();
		// Engine 3, transmission 3 and wheels 2 are the tops; clicking them there costs nothing
		// and opens no dialogue.
		Run("click 150 100");
		Run("click 150 250");
		Run("click 150 420");
		Run("step 0.02");
		var car = Get<CarControllerV2>("car01");
		Assert.Equal(5, menugarage.coins);
		Assert.Equal(1200, car.EngineTorque);
		Assert.Equal(160, car.maxSpeed);
		Assert.Same(car.FLWheelTransform2, car.FrontLeftWheelT);
		Assert.DoesNotContain("Not enough parts", Screen);
	}

	[Fact]
	public void NothingIsBoughtWhileADialogueIsOpen()
	{
		Start();
		var car = Get<CarControllerV2>("car01");
		// With no parts this opens the not-enough dialogue; while it, and later the video offer,
		// is open, purchases do nothing even with 5 parts.
		Run("click 150 100");
		menugarage.coins = 5;
		Run("click 150 250");
		Assert.Equal(100, car.maxSpeed);
		Run("click 400 500");
		Run("click 800 40");
		Run("click 150 100");
		Run("click 150 600");
		Assert.Equal(600, car.EngineTorque);
		Assert.Equal(5, menugarage.coins);
	}

	[Fact]
	public void AvailabilityOfAnotherZoneHidesTheWatchButton()
	{
		Start();
		Run("click 800 40");
		Run("video 2");
		// A change reported for another zone must not ready this offer.
		AdColony.OnAdAvailabilityChange(true, "another zone");
		Run("step 0.02");
		Assert.DoesNotContain("WHATCH", Screen);
		Assert.Contains("\"Not Available\"", Screen);
	}

	static void Hit(GameObject zombie, params float[] speeds)
	{
		foreach (float speed in speeds)
			zombie.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(speed, 0, 0) });
	}

	[Fact]
	public void ZombieHitsCountAbove2AndAgainAbove15()
	{
		Start();
		List<GameObject> zombies = Engine.objects.FindAll(o => o.name == "zombie(Clone)");
		// Three hits just above 2 leave a zombie alive and a fourth kills; hits at exactly 2 or
		// three at 15 do not, while one just above 15 kills at once.
		Hit(zombies[0], 2, 2, 2, 2, 2.01f, 2.01f, 2.01f);
		Hit(zombies[1], 15, 15, 15);
		Hit(zombies[2], 15.01f);
		Run("step 0.02");
		Assert.True(Engine.objects.Contains(zombies[0]) && Engine.objects.Contains(zombies[1]));
		Assert.DoesNotContain(zombies[2], Engine.objects);
		Hit(zombies[0], 2.01f);
		Run("step 0.02");
		Assert.DoesNotContain(zombies[0], Engine.objects);
	}

	[Fact]
	public void WanderingZombieGroansOnANewHeadingEvery2To10Seconds()
	{
		Start();
		GameObject zombie = Engine.Named("zombie(Clone)");
		// No groan before 1.9 s, one by 10.1 s, and the turn keeps x at 0.
		Run("step 1.9");
		Assert.Null(zombie.audio.clip);
		Run("step 8.2");
		Assert.StartsWith("groan", zombie.audio.clip.name);
		Assert.Equal(0, zombie.transform.localEulerAngles.x);
	}

	[Fact]
	public void OnlyTheCarOutsideTheGarageWakesOrDrawsZombies()
	{
		Start();
		// The chaser does not wake the zombie, and a car still in the garage is not bitten with a
		// zombie 2 units away.
		Run("enter radius chaser");
		Assert.False(Get<AI_zombie2>("zombie").enabled);
		GameObject zombie = Engine.Named("zombie(Clone)");
		zombie.transform.position = GameObject.Find("car01").transform.position + new Vector3(2, 0, 0);
		Run("enter zombie(Clone) car01");
		Run("step 3");
		Assert.Equal(100, car_live.health);
	}

	[Fact]
	public void SavedLevelsOutsideTheirRangeLeaveTheScenesValues()
	{
		PlayerPrefs.SetFloat("EngineLVL", 4);
		PlayerPrefs.SetFloat("TransLVL", -1);
		PlayerPrefs.SetFloat("WheelLVL", 3);
		Start();
		var car = Get<CarControllerV2>("car01");
		Assert.Equal(600, car.EngineTorque);
		Assert.Equal(100, car.maxSpeed);
		Assert.True(Engine.Named("wheels0").active);
		Assert.False(Engine.Named("wheels1").active || Engine.Named("wheels2").active);
	}

	[Fact]
	public void EvacuationShowsAtOneSecondLeftAndCarriesTheLeftover()
	{
		Start();
		LeaveGarage();
		var evac = Get<evacuation>("car01");
		// With 1.1 s left the click does nothing; 0.12 s later 0.98 s remain, and the click adds
		// them to the 120 s cooldown.
		evac.reloadtime = 1.1f;
		Run("click 60 190");
		Assert.Equal(1.1f, evac.reloadtime);
		Run("step 0.12");
		Run("click 60 190");
		Assert.Equal(120.98f, evac.reloadtime, 3);
	}

	[Fact]
	public void GarageHidesPauseAndHudButNotGameOver()
	{
		Start();
		// At 0 health in the garage game over shows while pause, hearts and parts stay hidden.
		car_live.health = 0;
		Run("step 0.02");
		Assert.DoesNotContain("button_pause", Screen);
		Assert.DoesNotContain("live_ico", Screen);
		Assert.DoesNotContain("Parts:", Screen);
		Assert.Contains("\"GAME OVER\"", Screen);
	}
}
