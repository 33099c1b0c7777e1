// Plays the host: makes each scene's objects and runs the frames.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// first is made in scene 0 and copy in scene 2; the status line reads both through the stub's bool
// conversion, which gives false for a null or destroyed object.
GlobalGameObject first = null, copy = null;
Transform car = null, train = null, wheel = null, cam = null;
Host.scenes[0] = () => first = Make<GlobalGameObject>();
Host.scenes[1] = () => Make<Loading>();
Host.scenes[2] = () =>
{
	copy = Make<GlobalGameObject>();
	car = Make<RotationStabilizer>().transform;
	car.rotation = Quaternion.Euler(6, 150, 4);
	train = Make<RotationStabilizer>("Etrain").transform;
	train.rotation = Quaternion.Euler(5, 30, 0);
	wheel = Make<rotate>().transform;
	var follow = Make<SmoothFollow>();
	follow.target = car;
	cam = follow.transform;
};
SceneManager.LoadScene(0);
Host.Frame();
Console.Write(File.ReadAllText(PlayerPrefs.path));
Time.timeScale = 0;
SceneManager.LoadScene(1);
// car is set only by scene 2's maker, so this runs frames until something loads scene 2, giving up
// after nine frames.
for (var n = 0; !car && n < 9; n++) Host.Frame();
Console.WriteLine($"scene 2 up: timeScale {Time.timeScale}, copy gone {!copy}, first alive {(bool)first}");
for (var i = 1; i <= 5; i++)
{
	Host.Frame();
	Console.WriteLine($"frame {i}: car {car.eulerAngles} train {train.eulerAngles} wheel {wheel.eulerAngles} camera {cam.position} {cam.eulerAngles}");
}

// Awake runs inside AddComponent; Start waits for the next Host.Frame.
static T Make<T>(string tag = null) where T : Component, new() => new GameObject { tag = tag }.AddComponent<T>();
