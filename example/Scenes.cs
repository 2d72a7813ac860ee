/*
 * Builds each level's objects in code when the Engine asks for a scene by name. Obj gives every
 * object its name, tag, parent and local position. Zone adds a collider so the host's hit, enter
 * and leave commands accept the object. Body, Tractor and Truck assemble vehicles and return the
 * front wheels for the driving scripts. Script fields are wired right after AddComponent, which
 * works because the Engine sends Awake only once the whole scene is built, and only to objects
 * that are still active.
 */
using UnityEngine;

/// <summary>
/// The build list, and each scene built in code with its fields wired as a scene file would have
/// them (see ../shared/JOBS.md for what each holds).
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Position in this list is the scene's index: the Host loads index 0, so MainMenu comes up
	/// first, and Application.LoadLevel(int) picks scenes by this order.
	/// </summary>
	public static readonly string[] BuildList = { "MainMenu", "LevelsMenu", "Tractor", "Dumper", "Logger", "Crane" };

	public static void Build(string scene)
	{
		Engine.Log("-- scene " + scene + " --");
		switch (scene)
		{
			case "MainMenu": Obj("MainMenu", 0, 0, 0).AddComponent<MainMenuNew>(); break;
			case "LevelsMenu": Engine.Log("The level menu's script is not part of this code: type load Tractor, Dumper, Logger or Crane."); break;
			case "Tractor": Tractor(); break;
			case "Dumper": Dumper(); break;
			case "Logger": Logger(); break;
			case "Crane": Crane(); break;
		}
	}

	static GameObject Obj(string name, float x, float y, float z, GameObject parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		// The position set next is then local to the parent, not to the world.
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>An object that takes part in contacts and triggers.</summary>
	static GameObject Zone(string name, string tag, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = Obj(name, x, y, z, parent, tag);
		g.AddComponent<Collider>();
		return g;
	}

	static GameObject Ground()
	{
		GameObject g = Obj("Ground", 0, -0.5f, 0, null, "ground");
		// Centred half a unit down with a height of 1, so the top face of this 400 by 400 box lies
		// at 0.
		g.AddComponent<BoxCollider>().size = new Vector3(400, 1, 400);
		return g;
	}

	static WheelCollider Wheel(string name, float x, GameObject vehicle)
	{
		// Each wheel sits 1.5 ahead of the body's centre; Body places them at x -1 and 1.
		return Obj(name, x, 0, 1.5f, vehicle).AddComponent<WheelCollider>();
	}

	/// <summary>A vehicle's body: collider, rigidbody, engine sound and two front wheels.</summary>
	static GameObject Body(string name, out WheelCollider left, out WheelCollider right)
	{
		GameObject g = Zone(name, "Untagged", 0, 0.5f, 0);
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>();
		left = Wheel("FrontLeftWheel", -1, g);
		right = Wheel("FrontRightWheel", 1, g);
		return g;
	}

	static GameObject Tractor(string name)
	{
		GameObject g = Body(name, out WheelCollider left, out WheelCollider right);
		PlayerCar_Script car = g.AddComponent<PlayerCar_Script>();
		car.FrontLeftWheel = left;
		car.FrontRightWheel = right;
		// Three gears with ratios 4, 2 and 1, the same as both trucks get.
		car.GearRatio = new float[] { 4, 2, 1 };
		g.AddComponent<tuchsteering>();
		GameObject cam = Obj("Main Camera", 0, 6, -10, g, "MainCamera");
		cam.AddComponent<Camera>();
		// The camera rides as a child 6 up and 10 behind the body, and CameraControl is pointed at
		// the same body.
		cam.AddComponent<CameraControl>().target = g.transform;
		return g;
	}

	static void Tractor()
	{
		Ground();
		GameObject skid = Obj("SkidMark", 0, 0, 0);
		GameObject lone = Tractor("Model_Vehicles_Tractor_LOD0");
		GameObject hitched = Tractor("TractorTrolley");
		// The lone tractor holds the joint script, with car1 set to the hitched tractor and car2
		// to itself.
		Jointenblescript joint = lone.AddComponent<Jointenblescript>();
		joint.car1 = hitched;
		joint.car2 = lone;

		GameObject cabin = Zone("Cabin", "Untagged", 0, 1.5f, 0.5f, hitched);
		cabin.AddComponent<AudioSource>();
		cabin.AddComponent<colliders>();
		Zone("Chassis", "Untagged", 0, 0.5f, 0, hitched).AddComponent<tryecollision>();
		GameObject trolley = Zone("Trolley", "Untagged", 0, 0, -4, hitched);
		trolley.AddComponent<AudioSource>();
		trolley.AddComponent<trailerscript>();
		GameObject body = Zone("TrolleyBody", "Untagged", 0, 0.5f, 0, trolley);
		// The script's trollyobject is its own object.
		body.AddComponent<trollymovment>().trollyobject = body;
		// This one object is also pick.sandload and contoller.levelcompsand1, so all three refer
		// to the same trolley sand.
		GameObject trolleySand = Obj("TrolleySand", 0, 0.5f, 0, body);
		Zone("LoadZone", "load", 0, 1, 0, trolley);
		GameObject trolleyCamera = Obj("TrolleyCamera", 4, 4, -8, hitched);
		trolleyCamera.AddComponent<Camera>();
		PlayerCar_Script car = hitched.GetComponent<PlayerCar_Script>();
		WheelAlignment_Script1 mesh = Obj("WheelMeshFL", -1, 0, 1.5f, hitched).AddComponent<WheelAlignment_Script1>();
		mesh.CorrespondingCollider = car.FrontLeftWheel;
		// Only the left wheel mesh gets the skid prefab.
		mesh.SlipPrefab = skid;
		Obj("WheelMeshFR", 1, 0, 1.5f, hitched).AddComponent<WheelAlignment_Script1>().CorrespondingCollider = car.FrontRightWheel;

		Zone("Joint", "Joint", 0, 0.5f, 10);
		Zone("contoller", "Controller", 20, 0.5f, 20);
		GameObject excavator = Obj("Excavator", 30, 0, 20);
		excavator.AddComponent<AudioSource>();
		ExcavatorControls controls = excavator.AddComponent<ExcavatorControls>();
		controls.CAB = Obj("CAB", 0, 1, 0, excavator);
		// Each arm part is a child of the one before (CAB, Boom, ARM, Bucket), so moving or
		// turning a part carries the parts below it.
		controls.Boom = Obj("Boom", 0, 1, 1, controls.CAB);
		controls.ARM = Obj("ARM", 0, 2, 3, controls.Boom);
		controls.Bucket = Zone("Bucket", "Untagged", 0, -2, 1, controls.ARM);
		GameObject excavatorCamera = Obj("ExcavatorCamera", 0, 5, -8, excavator);
		excavatorCamera.AddComponent<Camera>();
		controls.Bucket.AddComponent<Controls>();
		pickscript pick = controls.Bucket.AddComponent<pickscript>();
		pick.sandpick = Obj("BucketSand", 0, 0, 0, controls.Bucket);
		pick.sandload = trolleySand;
		string[] limits = { "boomup", "boomdown", "armup", "armdown", "bucketup", "bucketdown" };
		// Six zones at x 34, tagged from the array and named with "limit" appended, with heights 0
		// to 5: boomuplimit at 0, bucketdownlimit at 5.
		for (int i = 0; i < limits.Length; i++) Zone(limits[i] + "limit", limits[i], 34, i, 20);
		Zone("SandPile", "sand", 30, 0, 26);
		Zone("UnloadZone", "levelcomplete", 60, 0.5f, 0);
		Zone("TrolleyStop", "trollycollider", 60, 2, -4);
		GameObject dumped = Obj("DumpedSand", 60, 0, -6);
		Zone("RedBlock", "Untagged", -20, 0.5f, 0);
		Zone("TrafficCar", "Untagged", 0, 0.5f, 80).AddComponent<AICarControlScript>();
		Zone("Cube", "Untagged", 0, 0.5f, 40);

		Contoller contoller = hitched.AddComponent<Contoller>();
		contoller.excavatorCamera = excavatorCamera.GetComponent<Camera>();
		// The tractor camera is found by name among the hitched tractor's children, where
		// Tractor(name) put it.
		contoller.tractorCamera = hitched.transform.FindChild("Main Camera").GetComponent<Camera>();
		contoller.trolleymoveCamera = trolleyCamera.GetComponent<Camera>();
		contoller.levelcompsand = dumped;
		contoller.levelcompsand1 = trolleySand;
		// Of the three cameras here, only the tractors' own cameras stay enabled.
		excavatorCamera.GetComponent<Camera>().enabled = false;
		trolleyCamera.GetComponent<Camera>().enabled = false;
		// These start inactive, so Load does not awaken them; deactivating hitched also makes
		// every child part and camera under it inactive in the hierarchy.
		foreach (GameObject g in new[] { skid, hitched, trolleySand, pick.sandpick, dumped }) g.SetActive(false);
	}

	/// <summary>A log truck: the truck, its intro Controller, eight logs, the parking area and a car.</summary>
	static GameObject Truck(string name, out WheelCollider left, out WheelCollider right)
	{
		// Both truck scenes get their ground here.
		Ground();
		GameObject truck = Body(name, out left, out right);
		Obj("Controller", 0, 0, 0).AddComponent<Controller>();
		// Two columns of four: odd i gives x 0.5 and even i gives x -0.5, with z running from -3.5
		// to 3.5. Log1 sits at (0.5, 2, -3.5) and Log8 at (-0.5, 2, 3.5); Controller.Start counts
		// these eight.
		for (int i = 1; i <= 8; i++) Zone("Log" + i, "Untagged", (i % 2) - 0.5f, 2, i - 4.5f, truck).AddComponent<woodcollision1>();
		Obj("parkingarea", 0, 0, 50);
		Zone("TrafficCar", "trafic", 10, 0.5f, 30);
		return truck;
	}

	static void Dumper()
	{
		GameObject truck = Truck("Dumper", out WheelCollider left, out WheelCollider right);
		dumperscript script = truck.AddComponent<dumperscript>();
		script.FrontLeftWheel = left;
		script.FrontRightWheel = right;
		script.GearRatio = new float[] { 4, 2, 1 };
		// Resources.Load returns null when no EngineIdle asset exists, and the cast leaves
		// Idlesound null.
		script.Idlesound = (AudioClip)Resources.Load("EngineIdle");
		truck.AddComponent<dumpertuchsteering>();
	}

	static void Logger()
	{
		GameObject truck = Truck("Truck", out WheelCollider left, out WheelCollider right);
		dumperscript1 script = truck.AddComponent<dumperscript1>();
		script.FrontLeftWheel = left;
		script.FrontRightWheel = right;
		script.GearRatio = new float[] { 4, 2, 1 };
		script.Idlesound = (AudioClip)Resources.Load("EngineIdle");
		// truckengin is the truck's own object.
		script.truckengin = truck;
		truck.AddComponent<dumpertuchsteering1>();
		// The other trucks that PlayerCar "kipplader" and "kipplader1" pick.
		Obj("kipplader", -10, 0.5f, 0);
		Obj("kipplader1", 10, 0.5f, 0);
	}

	static void Crane()
	{
		Ground();
		GameObject lifter = Obj("Lifter", 0, 0, 0);
		lifter.AddComponent<AudioSource>();
		j crane = lifter.AddComponent<j>();
		// The four parts form a chain (Base, Arm, Extension, Detector), each a child of the one
		// before.
		crane.@base = Obj("Base", 0, 0.5f, 0, lifter);
		crane.lefterrotation = Obj("Arm", 0, 1, 0, crane.@base);
		crane.lefterposition = Obj("Extension", 1, 0, 0, crane.lefterrotation);
		crane.detactionobject = Obj("Detector", 1, 0, 0, crane.lefterposition);
		crane.uppercollider_area = Obj("UpperArea", 0, 1.5f, 0, lifter);
		// UpperArea is turned 30 degrees about z.
		crane.uppercollider_area.transform.rotation = Quaternion.Euler(0, 0, 30);
		// The arm's lowest rotation: six frames of lowering from level.
		crane.lowercollider_area = Obj("LowerArea", 0, 1.5f, 0, lifter);
		crane.lowercollider_area.transform.rotation = Quaternion.Euler(0, 0, -0.48f);
		// UpperLimit and LowerLimit sit at x 3.5 and 1, at the same height as the two areas.
		crane.uperlimit = Obj("UpperLimit", 3.5f, 1.5f, 0, lifter);
		crane.downlimit = Obj("LowerLimit", 1, 1.5f, 0, lifter);
		GameObject crate = Obj("Crate", -4, 0.5f, 2);
		crate.AddComponent<BoxCollider>();
		GameObject cam = Obj("Main Camera", -4, 6, -6, null, "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<ontuch>();
		// The camera is turned to face the crate.
		cam.transform.LookAt(crate.transform);
		GameObject marker = Obj("Marker", -2, 0, 2);
		// The marker's TouchMove is given the marker itself.
		marker.AddComponent<TouchMove>().@object = marker;
	}
}
