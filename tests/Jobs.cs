using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The jobs, each driven through the example's scenes. The statics, Time.timeScale and PlayerPrefs
// are shared by the whole run, so each test starts afresh and none runs in parallel.
public class Jobs {
	public Jobs() {
		PlayerPrefs.all.Clear();
		Time.timeScale = 1;
	}

	//runs the lines and returns what they printed
	static string run(params string[] lines) {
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
}
