// The jobs of ../shared/JOBS.md through the start. The stand-in's state is static: one class, run in sequence.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Jobs
{
	const string R = "1st_patch_LOD";
	static StringWriter output;

	static void Start(string args)
	{
		Console.SetOut(output = new StringWriter());
		Program.Start(args.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	}

	// Types the commands and gives back the last line printed: what the scene shows.
	static string Do(params string[] commands)
	{
		foreach (var c in commands) Program.Do(c);
		return Lines.Last();
	}

	static string[] Lines => output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	static Transform Find(string name) => Engine.objects.First(o => o.name == name).transform;
	static string[] Steps(int n) => Enumerable.Repeat(new[] { "key UpArrow", "wait 1" }, n).SelectMany(c => c).ToArray();

	[Fact]
	public void PlayHidesTheBannerAndLoadsTheRunOnATapOrAfterTenSeconds()
	{
		Start("");
		Assert.Equal("gui: loading_", Do("click 300 700", "wait 9.9"));
		Assert.Contains("banner hidden", Lines);
		Do("wait 0.2");
		Assert.Equal(R, Engine.scene);
		Start("");
		Do("click 300 700", "click 10 10");
		Assert.Equal(R, Engine.scene);
	}
}
