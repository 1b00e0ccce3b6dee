/*
 * Plays DriverScene through SceneTest's Play and Program.Step and checks the bus-stop pick-up:
 * what the trigger reacts to, how the stops are queued, how the children are seated, the doors,
 * the buttons and the camera count. It also checks how CheckNewPoints walks a seated child back
 * out, how the intro stop ends the level, and what the mission text shows. Each case starts from
 * Key=Value PlayerPrefs settings, so its result depends on those keys. Scene objects are looked up
 * by name through Named, hidden ones included.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	/// <summary>
	/// A door counts as open here when its Animator component is enabled; the OpenDoor animator
	/// parameter is a separate value, checked after the wait.
	/// </summary>
	static bool Open(string door) => Named(door).GetComponent<Animator>().enabled;

	/// <summary>
	/// Bus 1 has one door and bus 3 has two. The expected names are compared in Engine.objects
	/// order, so an extra open door or a different order fails.
	/// </summary>
	[Theory]
	[InlineData(1, "BusDoor1")]
	[InlineData(3, "Bus3Door1", "Bus3Door2")]
	public void ThePlayersBusAtTheStopPicksTheChildrenUpThenOpensItsDoorsAndGivesBackTheControls(int bus, params string[] doors)
	{
		Play("DriverScene", "IntroLevelIsDone=1", "SelectedBusNo=" + bus, "enter");
		var camera = Script<RCCCamManager>();
		var manager = Script<ChildrenManager>();
		// The RCCCamManager stub only ever adds one per ChangeCamera. Reading 5 here and 1 after
		// the wait shows that the scene's scripts also write cameraChangeCount directly.
		Assert.Equal(5, camera.cameraChangeCount);
		Assert.False(Named("BusStopobj").activeSelf || Named("Buttons").activeSelf || Named("Buttons1").activeSelf || Named("Buttons2").activeSelf);
		Assert.Equal(doors, Engine.objects.Where(g => g.name.Contains("Door") && Open(g.name)).Select(g => g.name));
		// With every child present, each of the three children takes one stop in order.
		Assert.Equal(new[] { "stop1", "stop2", "stop3" }, manager.queuepos.Select(stop => stop.name));
		// Positions are compared through Vector3.ToString, which keeps two decimals, so float
		// noise below that does not fail the match. Each child's seat is the object named after it
		// plus "2".
		Program.Step("wait:20");
		foreach (var child in manager.children)
		{
			var seat = Named(child.name + "2").transform;
			Assert.Same(seat, child.transform.parent);
			Assert.Equal(seat.position.ToString(), child.transform.position.ToString());
			Assert.Equal(true, child.GetComponent<Animator>().parameters["sit"]);
		}
		// After the pick-up, CanShowSteeringWheel is 1 and FirstTimePickedUp is 2.
		Assert.Equal((1, 2), (Int("CanShowSteeringWheel"), Int("FirstTimePickedUp")));
		Assert.All(doors, door => Assert.Equal(1, Named(door).GetComponent<Animator>().parameters["OpenDoor"]));
		Assert.True(Named("Buttons").activeSelf && Named("Buttons1").activeSelf && Named("Buttons2").activeSelf);
		Assert.False(Named("ColliderOBj").activeSelf);
		Assert.Equal(1, camera.cameraChangeCount);
	}

	[Fact]
	public void TheTriggerIgnoresAColliderOutsideThePlayersBusAndActsOnce()
	{
		Play("DriverScene", "IntroLevelIsDone=1", "SelectedBusNo=1");
		var trigger = Named("PickupTrigger");
		// A fresh "Car" object with a BoxCollider is not part of the player's bus. After it
		// enters, the buttons stay shown and the camera count stays 0.
		Engine.TriggerEnter(trigger, new GameObject("Car").AddComponent<BoxCollider>());
		Engine.Frame();
		Assert.True(Named("Buttons").activeSelf);
		Assert.Equal(0, Script<RCCCamManager>().cameraChangeCount);
		var bus = Named("Bus").GetComponent<Collider>();
		Engine.TriggerEnter(trigger, bus);
		// The bus collider enters twice before one Frame. Assert.Single on coroutines owned by
		// ChildrenManager shows that the second enter started nothing.
		Engine.TriggerEnter(trigger, bus);
		Engine.Frame();
		Assert.Single(Engine.coroutines, c => c.owner is ChildrenManager);
		Engine.Run(2);
		// Once the pick-up has run, the trigger object is gone from Engine.objects.
		Assert.DoesNotContain(trigger, Engine.objects);
	}

	[Fact]
	public void TheQueueWaitsQuietlyForABusSpawnedLaterAndFewerChildrenThanStopsHideTheSpareStops()
	{
		PlayerPrefs.SetInt("IntroLevelIsDone", 1);
		Engine.SceneBuilder = Scenes.Build;
		Engine.Load("DriverScene");
		Named("ChildC").SetActive(false);
		Named("Bus").SetActive(false);
		// Console output is captured so the test can check that ChildrenManager.Update logged
		// nothing while no bus was active.
		var log = new StringWriter();
		var output = Console.Out;
		// Console.Out is restored in finally, so later tests keep their output even if Run throws.
		Console.SetOut(log);
		try { Engine.Run(1); }
		finally { Console.SetOut(output); }
		Assert.DoesNotContain("ChildrenManager.Update", log.ToString());
		// While the bus is inactive, nothing is queued.
		Assert.Empty(Script<ChildrenManager>().queuepos);
		Named("Bus").SetActive(true);
		Engine.Run(1);
		Assert.Equal(new[] { "stop1", "stop2" }, Script<ChildrenManager>().queuepos.Select(stop => stop.name));
		// Hiding ChildC leaves two children, so only stop1 and stop2 are queued. Range(1, 5) names
		// stop1 to stop5, and the three spare stops end hidden.
		Assert.Equal(new[] { true, true, false, false, false }, Enumerable.Range(1, 5).Select(i => Named("stop" + i).activeSelf));
	}

	[Fact]
	public void CheckNewPointsWalksASeatedChildBackOutAlongItsMarkers()
	{
		Play("DriverScene", "IntroLevelIsDone=1", "SelectedBusNo=2", "enter", "wait:20");
		// ChildAd2 is turned to a yaw of 90 first. The expected end yaw is 270, so the child's
		// final facing is not the marker's own rotation.
		Named("ChildAd2").transform.rotation = Quaternion.Euler(0, 90, 0);
		Program.Step("CheckNewPoints");
		var child = Script<ChildrenTest>();
		// The walk-out path runs from the seat markers (ChildA2, ChildA1) past bustrigger and
		// stop1 to ChildAd1 and ChildAd2, which is the reverse of the way in.
		Assert.Equal(new[] { "ChildA2", "ChildA1", "bustrigger", "stop1", "ChildAd1", "ChildAd2" }, child.newpoints.Select(point => point.name));
		Program.Step("wait:20");
		// Once the walk ends, the child is unparented from its seat and stands exactly on the last
		// marker.
		Assert.Null(child.transform.parent);
		Assert.Equal(Named("ChildAd2").transform.position.ToString(), child.transform.position.ToString());
		Assert.Equal(270, child.transform.eulerAngles.y, 0.1);
		Assert.Equal(true, child.anim.parameters["walk"]);
	}

	/// <summary>
	/// FirstTimePickedUp 0 stays in DriverScene and ends at 2. FirstTimePickedUp 3 loads
	/// LevelComplete and ends at 4, so the third pick-up finishes the intro level.
	/// </summary>
	[Theory]
	[InlineData(0, "DriverScene", 2)]
	[InlineData(3, "LevelComplete", 4)]
	public void TheIntroStopPicksTheChildrenUpAndItsThirdPickUpCompletesTheLevel(int firstTime, string scene, int after)
	{
		Play("DriverScene", "IntroLevelIsDone=0", "FirstTimePickedUp=" + firstTime, "enter");
		Assert.True(Open("BusDoor1"));
		// On the intro stop, BusDoor11 and the buttons are hidden during the pick-up, and the
		// camera count reads 4 rather than the 5 of a normal stop.
		Assert.False(Named("BusDoor11").activeSelf || Named("Buttons").activeSelf);
		Assert.Equal(4, Script<RCCCamManager>().cameraChangeCount);
		Program.Step("wait:20");
		Assert.Equal((scene, after), (Scene, Int("FirstTimePickedUp")));
		// The LevelComplete case has left DriverScene, so the remaining checks apply only to the
		// case that stays.
		if (firstTime == 3) return;
		Assert.Equal(1, Named("BusDoor1").GetComponent<Animator>().parameters["OpenDoor"]);
		Assert.True(Named("Buttons").activeSelf);
		Assert.Equal(0, Script<RCCCamManager>().cameraChangeCount);
		Assert.All(Script<ChildrenManager1>().children, child => Assert.Equal(true, child.GetComponent<Animator>().parameters["sit"]));
		Assert.False(Named("ColliderOBj").activeSelf);
		Named("ChildAd2").transform.rotation = Quaternion.Euler(0, 90, 0);
		Program.Step("CheckNewPoints");
		Program.Step("wait:20");
		Assert.Equal(270, Script<ChildrenTest1>().transform.eulerAngles.y, 0.1);
	}

	/// <summary>
	/// With ObjectivePage true, the text is the SelectedLevel-th entry of the comma-separated
	/// TextsForLevels: level 4 picks "Reach the school". With ObjectivePage false, TextToDisplay is
	/// shown. In both cases the font size is 20, not the SizeForText of 64.
	/// </summary>
	[Theory]
	[InlineData(true, "Reach the school")]
	[InlineData(false, "Drive safely")]
	public void MissionTextShowsTheLevelsObjectiveOnTheObjectivePageElseItsTextAndObjectivePageTheLanguage(bool objectivePage, string text)
	{
		Play("DriverScene", "IntroLevelIsDone=1", "SelectedLevel=4", "SelectedLanguage=3", "TextsForLevels=a,b,c,Reach the school",
			"TextToDisplay=Drive safely", "SizeForText=64", "ObjectivePage=" + objectivePage);
		var mission = Script<MissionText>().GetComponent<GUIText>();
		Assert.Equal((text, 20), (mission.text, mission.fontSize));
		// Only the language object named after SelectedLanguage, here "3", is left active.
		Assert.Equal(new[] { "3" }, Script<ObjectivePage>().LangObj.Where(language => language.activeSelf).Select(language => language.name));
	}
}
