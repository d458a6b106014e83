/*
 * Drives the game through Host.run line by line and checks what the scenes leave behind: the open
 * scene, PlayerPrefs, the scripts' static fields, GUI texts, the controls drawn and the captured
 * console output. Each test opens its scene with a load line, because loading replaces every
 * object and the scripts' Start runs on the next frame. The assertions then follow the 0.1-second
 * frames that each line advances.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs, each driven through the example's scenes. The statics, Time.timeScale and PlayerPrefs
// are shared by the whole run, so each test starts afresh and none runs in parallel.
public class Jobs {
	/// <summary>
	/// Clears what loading a scene leaves alone: a failed level leaves timeScale at 0, which would
	/// stop every later clock, and a ready Unity ad changes which ad is shown.
	/// </summary>
	public Jobs() {
		PlayerPrefs.all.Clear();
		Time.timeScale = 1;
		UnityEngine.Advertisements.Advertisement.ready = false;
	}

	//runs the lines and returns what they printed
	static string run(params string[] lines) {
		// Each call gets a fresh writer, so the result holds only these lines' output, and Console
		// stays redirected afterwards.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string line in lines) Host.run(line);
		return output.ToString();
	}

	static string text(string name) { return GameObject.Find(name).GetComponent<GUIText>().text; }

	[Fact]
	public void loadingOpensTheRace() {
		run("load Loading");
		Assert.Equal("PlayGame", Application.loadedLevelName);
	}

	[Fact]
	public void bridgeFlagsWhoIsOnIt() {
		// Player already exists in PlayGame, so the car itself is the trigger's other object and
		// the tag word is ignored.
		run("load PlayGame", "Bridge OnTriggerEnter Player Player");
		Assert.True(BridgeCollider.collideder);
		// driverCollider1 enters and then leaves, while driverCollider2 only stays, and staying is
		// enough to set its flag.
		run("Bridge OnTriggerExit Player Player", "Bridge OnTriggerEnter Untagged driverCollider1", "Bridge OnTriggerStay Untagged driverCollider2", "Bridge OnTriggerExit Untagged driverCollider1");
		Assert.False(BridgeCollider.collideder);
		Assert.False(AICarScript.collided1);
		Assert.True(AICarScript.collided2);
		Assert.False(AICarScript.collided3);
	}

	[Fact]
	public void aiCarCrashPlaysOnlyOnThePlayer() {
		Assert.DoesNotContain("sound", run("load PlayGame", "AICar OnCollisionEnter Untagged Tree"));
		Assert.Contains("sound: crash from Player", run("AICar OnCollisionEnter Player Player"));
	}

	[Fact]
	public void checkpointsAreCountedOnceAndShown() {
		// Checkpoints are kept in first-pass order and the repeated 2 is not added again, though
		// the text names the last one passed.
		run("load PlayGame", "Player OnTriggerEnter CheckPoint 2", "Player OnTriggerEnter CheckPoint 1", "Player OnTriggerEnter CheckPoint 3", "Player OnTriggerEnter CheckPoint 2");
		Assert.Equal("2,1,3", PlayerPrefs.GetString("Check_Point"));
		Assert.Equal("2 Check Point", text("Notification"));
		run("Player OnCollisionEnter CheckPoint 2");
		Assert.Equal("2 Completed", text("Notification"));
		run("wait 1");
		Assert.Equal("", text("Notification"));
		run("Player OnTriggerEnter Untagged Start");
		Assert.Equal("1", PlayerPrefs.GetString("start"));
	}

	[Fact]
	public void lapSavesTheTimeOnceAllCheckpointsArePassed() {
		run("load PlayGame", "wait 2", "Player OnTriggerEnter Finish Finish");
		Assert.Equal(0, PlayerPrefs.GetInt("time", 0));
		Assert.False(LapTimer.overTime);
		// Before the finish, 25 frames or about 2.5 seconds have run, so totTime is 2, and the
		// wait after it checks that the clock stopped.
		run("Player OnTriggerEnter CheckPoint 1", "Player OnTriggerEnter CheckPoint 2", "Player OnTriggerEnter CheckPoint 3", "Player OnTriggerEnter Finish Finish", "wait 2");
		Assert.Equal(2, PlayerPrefs.GetInt("time", 0));
		Assert.Equal(2, LapTimer.totTime);
		Assert.True(LapTimer.overTime && LapTimer.isLevelComp);
	}

	[Fact]
	public void slowerLapKeepsTheBestTime() {
		string[] lap = { "load PlayGame", "Player OnCollisionEnter CheckPoint 1", "Player OnCollisionEnter CheckPoint 2", "Player OnCollisionEnter CheckPoint 3", "wait 2", "Player OnCollisionEnter Finish Finish" };
		// Each lap takes about 2.4 seconds, so 2: a stored 1 is kept and a stored 5 is replaced.
		PlayerPrefs.SetInt("time", 1);
		run(lap);
		Assert.Equal(1, PlayerPrefs.GetInt("time", 0));
		PlayerPrefs.SetInt("time", 5);
		run(lap);
		Assert.Equal(2, PlayerPrefs.GetInt("time", 0));
	}

	//the wrong-way text over that many frames: W shown, - empty
	static string blink(int frames) {
		string seen = "";
		for (int i = 0; i < frames; i++) {
			run("wait 0.1");
			seen += text("Wrong Way") == "" ? "-" : "W";
		}
		return seen;
	}

	[Fact]
	public void wrongWayBlinksUntilDrivingOn() {
		// Passing 2 and then 1 is driving backwards, so the text blinks three frames on and three
		// off.
		run("load PlayGame", "Player OnTriggerEnter wrongpathcheck 2", "Player OnTriggerEnter wrongpathcheck 1");
		Assert.Contains("WWW---WWW", blink(12));
		run("Player OnTriggerEnter wrongpathcheck 3");
		Assert.Equal("------", blink(6));
	}

	[Fact]
	public void wrongWayAcrossTheWrap() {
		// Going from 54 to 1 counts as driving on, and going back to 54 as the wrong way.
		run("load PlayGame", "Player OnTriggerEnter wrongpathcheck 54", "Player OnTriggerEnter wrongpathcheck 1");
		Assert.Equal("------", blink(6));
		run("Player OnTriggerEnter wrongpathcheck 54");
		Assert.Contains("W", blink(6));
	}

	[Fact]
	public void sideHitAboveFiftyFailsTheLevel() {
		// At 40 km/h a side hit leaves the car free, while at 80 it freezes the car, plays the
		// crash and sets timeScale to 0 a second later.
		run("load PlayGame", "speed 40", "Player OnCollisionEnter Wall LeftSide", "wait 1");
		Assert.Equal(RigidbodyConstraints.None, GameObject.Find("Player").GetComponent<Rigidbody>().constraints);
		Assert.Contains("sound: crash from Player", run("speed 80", "Player OnCollisionEnter Wall LeftSide"));
		Assert.Equal(80, LapTimer.carSpeed, 3);
		Assert.Equal(RigidbodyConstraints.FreezeAll, GameObject.Find("Player").GetComponent<Rigidbody>().constraints);
		Assert.Equal(1, Time.timeScale);
		run("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(LapTimer.isLevelFailed);
	}

	[Fact]
	public void loadingScreenFillsThenOpensTheRace() {
		run("load Menu");
		Assert.Equal(new[] { "label (150,100,200,30) ", "label (150,100,0,30) ", "label (150,100,200,30) 0%", "button (150,130,200,30) Entrer" }, GUI.drawn);
		// The click frame starts the load, and each later frame adds 0.25 to progress, so two
		// waits give 0.5, a fill 100 wide and 50%.
		run("click Entrer", "wait 0.1", "wait 0.1");
		Assert.Equal("label (150,100,100,30) ", GUI.drawn[1]);
		Assert.Equal("label (150,100,200,30) 50%", GUI.drawn[2]);
		Assert.Equal("Menu", Application.loadedLevelName);
		// Three frames: progress reaches 0.75, then is capped at 0.9, then the load completes and
		// opens PlayGame.
		run("wait 0.3");
		Assert.Equal("PlayGame", Application.loadedLevelName);
	}

	[Fact]
	public void menuShowsTheBannerOnceLoaded() {
		string shown = run("load Menu");
		Assert.Contains("SMART_BANNER banner created", shown);
		Assert.Contains("banner shown", shown);
		Assert.Contains("unity ads: initialised", shown);
	}

	[Fact]
	public void interstitialsAreShown() {
		run("load Menu");
		// With no Unity ad ready, showUnityAd shows an AdMob interstitial.
		Assert.Contains("interstitial shown", run("AdManager.showAdMobAd"));
		Assert.Contains("interstitial shown", run("AdManager.showUnityAd"));
	}

	[Fact]
	public void readyUnityAdIsShownInstead() {
		run("load Menu");
		// Set after the Menu loads, so only showUnityAd sees a ready ad.
		UnityEngine.Advertisements.Advertisement.ready = true;
		string shown = run("AdManager.showUnityAd");
		Assert.Contains("unity ads: ad shown", shown);
		Assert.DoesNotContain("interstitial", shown);
	}
}
