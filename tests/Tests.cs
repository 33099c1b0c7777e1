/*
 * Runs the game components against the stub engine, each test starting from Host.Reset and an
 * empty temporary prefs file. Objects come from Make, scene makers go into Host.scenes, and
 * Host.Frame drives Start, Update and LateUpdate, so the asserts read state between frames. The
 * last test runs the example program's entry point and checks its console output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class Jobs
{
	public Jobs()
	{
		Host.Reset();
		// GetTempFileName creates an empty file, and a new path makes PlayerPrefs reload, so each
		// test starts with no keys.
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
	}

	static T Make<T>() where T : Component, new() => new GameObject().AddComponent<T>();

	[Fact]
	public void OneGameStateObjectOutlivesSceneLoads()
	{
		var first = Make<GlobalGameObject>();
		GlobalGameObject copy = null;
		Host.scenes[2] = () => copy = Make<GlobalGameObject>();
		SceneManager.LoadScene(2);
		Assert.True(first);
		Assert.False(copy);
		Assert.False(Make<GlobalGameObject>());
	}

	[Fact]
	public void FirstRunSavesMissionDefaultsOnly()
	{
		Make<GlobalGameObject>();
		Host.Frame();
		var want = new[] { "settingsDone80=2000" }
			.Concat(Enumerable.Range(1, 10).Select(i => $"mission{i}Locked={(i == 1 ? 0 : 1)}"))
			.Concat(new[] { 1, 2, 3, 4, 4, 5, 5, 6, 6, 7 }.Select((n, i) => $"mission{i + 1}Checkpoints={n}"))
			.Concat(Enumerable.Range(1, 10).Select(i => $"mission{i}Time=100"));
		Assert.Equal(want, File.ReadAllLines(PlayerPrefs.path));

		// Reset leaves the prefs file and its cached keys alone, so the second GlobalGameObject
		// sees the first run's keys plus mission2Locked=0, which the test expects to survive.
		Host.Reset();
		PlayerPrefs.SetInt("mission2Locked", 0);
		Make<GlobalGameObject>();
		Host.Frame();
		PlayerPrefs.Save();
		Assert.Contains("mission2Locked=0", File.ReadAllLines(PlayerPrefs.path));
	}

	[Fact]
	public void LoadingWaitsForSceneTwoThenRunsTime()
	{
		Time.timeScale = 0;
		var loading = Make<Loading>();
		Host.Frame();
		Assert.True(loading && Time.timeScale == 0);
		var loaded = false;
		// Until this line scene 2 has no maker, and the test expects loading to stay alive with
		// time stopped; once a maker exists, the next frame should load it and destroy loading.
		Host.scenes[2] = () => loaded = true;
		Host.Frame();
		Assert.True(loaded && !loading && Time.timeScale == 1);
	}

	[Fact]
	public void StabilizerTurnsByQuaternionComponents()
	{
		var car = Make<RotationStabilizer>().transform;
		var train = Make<RotationStabilizer>().transform;
		train.gameObject.tag = "Etrain";
		var q = car.rotation = train.rotation = Quaternion.Euler(10, 20, 5);
		Host.Frame();
		Assert.Equal(q * Quaternion.Euler(-q.x, -q.y, 0), car.rotation);
		Assert.Equal(q * Quaternion.Euler(-q.x, 0, 0), train.rotation);
	}

	[Fact]
	public void CameraSwingsTheShortWayBehindTheTarget()
	{
		var cam = Make<SmoothFollow>();
		Host.Frame();
		Assert.Equal(default, cam.transform.position);
		cam.target = new GameObject().transform;
		cam.target.rotation = Quaternion.Euler(0, 340, 0);
		Host.Frame();
		Assert.Equal("(0.21, 0.20, -10.00)", cam.transform.position.ToString());
		Assert.Equal(358.8, cam.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void WheelTurnsMinusThreeDegreesAFrame()
	{
		var wheel = Make<rotate>().transform;
		Host.Frame();
		Host.Frame();
		// Two frames at -3 degrees each from the identity rotation: 0 - 6 wraps to 354.
		Assert.Equal(354, wheel.eulerAngles.x, 3);
	}

	[Fact]
	public void ExampleStartsEveryScene()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		System.Reflection.Assembly.Load("Example").EntryPoint.Invoke(null, new object[] { new string[0] });
		Assert.Contains("timeScale 1, copy gone True, first alive True", output.ToString());
	}
}
