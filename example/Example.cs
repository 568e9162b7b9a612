/*
 * Drives game components from a console program: each public method builds GameObjects, attaches
 * the component under study, calls its methods by name through SendMessage, then sleeps so work
 * scheduled on other threads can finish. Each returns the engine state it observed as a tuple, and
 * Main prints them all.
 */
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.Advertisements;

public static class Example {
	public static bool Ad(string message) {
		new GameObject("Ads").AddComponent<Ads>().gameObject.SendMessage(message);
		Thread.Sleep(1500);
		// isShowing is static and kept between calls, so a later call can report a showing started
		// by an earlier one.
		return Advertisement.isShowing;
	}

	public static (int, int) Level() {
		new GameObject("Splash").AddComponent<Startfree>().gameObject.SendMessage("Start");
		// loadedLevel is static as well, so the pair compares the level seen before the sleep with
		// the one after it.
		int atStart = Application.loadedLevel;
		Thread.Sleep(3200);
		return (atStart, Application.loadedLevel);
	}

	public static (bool, bool) Spray(string tag) {
		var spray = new GameObject("Spray");
		var particles = spray.AddComponent<WaterPOOF>().particles = spray.AddComponent<ParticleSystem>();
		var other = new GameObject("Other") { tag = tag }.AddComponent<Collider>();
		spray.SendMessage("OnTriggerEnter", other);
		bool inside = particles.isPlaying;
		spray.SendMessage("OnTriggerExit", other);
		return (inside, particles.isPlaying);
	}

	static WheelDirtDeformer Wheel(string tag, float rpm) {
		// Emptying the shared list makes the ground scene[0] and the only mesh Raycast can hit.
		// The wheel centre sits 0.5 above the y=0 quad, so with radius 0.5 its bottom just touches
		// it.
		GameObject.scene.Clear();
		var ground = new GameObject(tag) { tag = tag };
		ground.AddComponent<MeshFilter>().mesh = ground.AddComponent<MeshCollider>().sharedMesh = new Mesh { vertices = [new(0, 0, 0), new(0, 0, 1), new(1, 0, 0), new(1, 0, 1)], triangles = [0, 1, 2, 2, 1, 3] };
		var wheel = new GameObject("Wheel") { transform = { position = new(0.3f, 0.5f, 0.3f) } };
		var collider = wheel.AddComponent<WheelCollider>();
		(collider.radius, collider.sprungMass, collider.rpm) = (0.5f, 300, rpm);
		var deformer = wheel.AddComponent<WheelDirtDeformer>();
		deformer.particles = wheel.AddComponent<ParticleSystem>();
		wheel.SendMessage("Start");
		return deformer;
	}

	public static (Vector3[][], int, float) Ruts(float rpm) {
		var dust = Wheel("Dirt", rpm).particles;
		var corners = Array.ConvertAll(new int[20], _ => {
			dust.gameObject.SendMessage("Update");
			// The vertices getter copies the array and the range copies again, so each of the 20
			// snapshots keeps the values from its own Update.
			return GameObject.scene[0].GetComponent<MeshFilter>().mesh.vertices[..3];
		});
		return (corners, dust.particleCount, dust.transform.eulerAngles.x);
	}

	public static GameObject Splash(bool particles, params string[] sounds) {
		var deformer = Wheel("Water", 5);
		var prefab = deformer.waterSplashPrefab = new GameObject("Splash");
		if (particles)
			prefab.AddComponent<ParticleSystem>().duration = 0.2f;
		deformer.splashSounds = Array.ConvertAll(sounds, s => new AudioClip { name = s });
		deformer.gameObject.SendMessage("Update");
		deformer.gameObject.SendMessage("Update");
		Thread.Sleep(500);
		// Every GameObject constructor appends to scene, so this is the most recently created
		// object.
		return GameObject.scene[^1];
	}

	public static void Main() {
		Console.WriteLine($"ad {Ad("Start")}, level {Level()}, spray {Spray("Water")}");
		var (corners, dust, pitch) = Ruts(5);
		Console.WriteLine(string.Join(" ", corners[^1]));
		var splash = Splash(true, "splash");
		Console.WriteLine($"dust {dust}, pitch {pitch}, splash at {splash.transform.position}, gone {!splash}");
	}
}
