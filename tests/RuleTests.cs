/*
 * Checks single rules directly, setting the static counters by hand to reach edge cases that
 * normal play rarely reaches.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void EachPlayerPaysFromItsOwnStoreAndAShortStoreKeepsItsValue()
	{
		StartGame();
		CameraSpawner spawner = Get<CameraSpawner>("Main Camera");
		// Player 2 pays 50 from ResRed and leaves ResBlue alone. A later charge of 1 is refused,
		// keeps 0 and plays No.
		Assert.True(spawner.CanPay(2, 50));
		Assert.Equal((50, 0), (HudScript.ResBlue, HudScript.ResRed));
		Assert.False(spawner.CanPay(2, 1));
		Assert.Equal(0, HudScript.ResRed);
		Assert.Equal("No", Heard().Last());
		// The Nuke costs more than blue's 50, so nothing is placed or paid.
		Place(275, 200, 240);
		Assert.Equal(50, HudScript.ResBlue);
		Assert.False(GameObject.Find("Nuke(Clone)"));
	}

	[Fact]
	public void UnitCapsHold()
	{
		StartGame();
		// Either the 20-per-side cap or the 100-unit total blocks the placement.
		HudScript.UBlue = 20;
		Engine.Click(200, 240);
		HudScript.UBlue = 0;
		HudScript.theUnits = 100;
		Engine.Click(200, 240);
		Assert.False(GameObject.Find("BlueUnit(Clone)"));
		Assert.Equal(50, HudScript.ResBlue);
	}

	[Fact]
	public void WithCostsOffAllIsFree()
	{
		Engine.Load("Game");
		CameraSpawner spawner = Get<CameraSpawner>("Main Camera");
		spawner.thingsCost = false;
		// Awake runs again so that clearing thingsCost takes effect, and placing then works on an
		// empty store.
		spawner.Awake();
		Engine.Click(200, 240);
		Place(275, 200, 100);
		Assert.Equal((1, 0), (HudScript.UBlue, HudScript.ResBlue));
		Assert.True(GameObject.Find("Nuke(Clone)"));
	}

	[Fact]
	public void ADropOffStopsAtTheCap()
	{
		Engine.Load("Game");
		HudScript.ResBlue = 490;
		BaseScript blue = Get<BaseScript>("BlueBase");
		// From 490, one drop of 20 reads 510, and the next reads 500.
		blue.DropOff(20);
		Assert.Equal(510, HudScript.ResBlue);
		blue.DropOff(20);
		Assert.Equal(500, HudScript.ResBlue);
		Get<BaseScript>("RedBase").DropOff(20);
		Assert.Equal(20, HudScript.ResRed);
	}

	[Fact]
	public void ABaseIgnoresNukeDamageAndBlueCanLose()
	{
		StartGame();
		BaseScript blue = Get<BaseScript>("BlueBase");
		// The base ignores damage of 200, while 51 takes it below zero.
		blue.TakeDamage(200);
		Assert.Equal(50, HudScript.ResBlue);
		blue.TakeDamage(51);
		Assert.Equal("Red  Wins", Text("GameOverObject"));
	}

	[Fact]
	public void AWeakUnitGoesHomeAndIsHealed()
	{
		StartGame();
		Place(95, 200, 240);
		UnitBrain unit = Get<UnitBrain>("BlueGatherer(Clone)");
		unit.health = 20;
		Engine.Frame();
		Assert.Equal(AIState.Base, unit.currentState);
		Until(() => unit.health == 100, 5);
	}

	[Fact]
	public void WithoutALoadingScreenPlayLoadsTheLevel()
	{
		Engine.Load("TitleScreen");
		Get<GotoScene>("Play").hasLoadingScreen = false;
		Engine.Click(400, 240);
		Assert.Equal("Game", Application.loadedLevelName);
	}
}
