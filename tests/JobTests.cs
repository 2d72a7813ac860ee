/*
 * Plays the game's jobs end to end through Session, grouped into classes for the main menu, the
 * tractor level, the crane level and the two truck levels. Each test gives Session.Do a script of
 * text commands, such as frames to run, clicks, touches, holds, keys, contacts, prefs and scene
 * loads. It then checks the text Do returns, the Screen listing of what the GUI showed, or single
 * values read with Get and Number. Session.Started and the helpers AtExcavator and Driving start
 * later tests from a level that is already past its opening step. Time.timeScale is static and
 * outlives a test; Unloading_completes_the_level sets it back to 1 after use.
 */
using Xunit;
using UnityEngine;

/// <summary>One test a job of ../shared/JOBS.md, played through the start program.</summary>
public class MainMenuJobs
{
	[Fact]
	public void Play_opens_the_level_menu()
	{
		Session s = new Session();
		// A first frame starts the menu before the click, and the click is only read by the GUI
		// buttons in a frame run after it, so the second frame is the one that loads LevelsMenu.
		string said = s.Do("frames 1", "click 720 340", "frames 1");
		Assert.Contains("-- scene LevelsMenu --", said);
		Assert.Equal("LevelsMenu", s.Get("Application.loadedLevelName"));
	}

	[Fact]
	public void Share_hands_the_title_and_store_link_to_the_plug_in()
	{
		string said = new Session().Do("frames 1", "click 600 340", "frames 1");
		// The pattern fixes the shape of the shared line: a subject of lower-case words and
		// spaces, then the store link with a package id of lower-case letters and dots, then a
		// newline.
		Assert.Matches("Share: [a-z ]+ https://play.google.com/store/apps/details[?]id=[a-z.]+\n", said);
	}

	[Fact]
	public void More_opens_the_developer_page()
	{
		// The developer id in the link is URL-encoded, with %20 for the space.
		string said = new Session().Do("frames 1", "click 520 340", "frames 1");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en", said);
	}

	[Fact]
	public void About_opens_and_Back_returns()
	{
		Session s = new Session();
		// Two frames follow the click: in the first the About button takes the click, and Screen
		// then holds what the second frame drew.
		s.Do("frames 1", "click 100 370", "frames 2");
		Assert.DoesNotContain("MainMenu/bg", s.Screen());
		// The back button's rect runs from x 10 to 114 and from y 438 to 477, so by Rect.Contains
		// the click at 50,450 lands inside it.
		Assert.Contains("Button 10,438 104x39 back", s.Screen());
		s.Do("click 50 450", "frames 2");
		Assert.Contains("MainMenu/bg", s.Screen());
	}

	[Fact]
	public void Sound_toggles_and_is_saved_and_applied()
	{
		Session s = new Session();
		s.Do("frames 1");
		Assert.Contains("Sound = On", s.Do("prefs"));
		// The toggle is checked three ways: the saved pref, AudioListener.volume as 0 or 1, and
		// the sound_off image on screen.
		s.Do("click 50 40", "frames 2");
		Assert.Contains("Sound = Off", s.Do("prefs"));
		Assert.Equal("0", s.Get("AudioListener.volume"));
		Assert.Contains("MainMenu/sound_off", s.Screen());
		s.Do("click 50 40", "frames 1");
		Assert.Contains("Sound = On", s.Do("prefs"));
		Assert.Equal("1", s.Get("AudioListener.volume"));
	}

	[Fact]
	public void Escape_opens_the_quit_prompt_and_its_buttons_answer()
	{
		Session s = new Session();
		s.Do("key escape", "frames 1", "unkey escape", "frames 1");
		Assert.Contains("MainMenu/Game-Exit", s.Screen());
		s.Do("click 200 300", "frames 2");
		Assert.DoesNotContain("MainMenu/Game-Exit", s.Screen());
		s.Do("key escape", "frames 1", "unkey escape");
		// Do returns the text logged during its commands, so the Application.Quit line shows that
		// the click at 500,300 was taken.
		Assert.Contains("Application.Quit", s.Do("click 500 300", "frames 1"));
		s.Do("key escape", "frames 1", "frames 1");
		Assert.DoesNotContain("MainMenu/Game-Exit", s.Screen());
	}
}

public class TractorJobs
{
	/// <summary>
	/// The wheel collider as Get names it: the object path joined by slashes, then the component's
	/// type name.
	/// </summary>
	const string Left = "Model_Vehicles_Tractor_LOD0/FrontLeftWheel.WheelCollider";

	[Fact]
	public void The_objective_button_starts_the_level()
	{
		Session s = new Session("Tractor");
		s.Do("frames 1");
		// The objective button spans 240 to 560 across and 144 to 336 down, which holds the click
		// at 400,240 that starts the level.
		Assert.Contains("Button 240,144 320x192 Gameplay/jointtex", s.Screen());
		s.Do("click 400 240", "frames 2");
		string screen = s.Screen();
		foreach (string shown in new[] { "Gameplay/accelerator", "Gameplay/parking", "Gameplay/Brake", "Gameplay/camera", "Gameplay/pause", "Gameplay/timebg", "\"Time : 02:39\"" })
			Assert.Contains(shown, screen);
	}

	[Fact]
	public void Pedals_drive_brake_and_switch_direction()
	{
		Session s = Session.Started("Tractor");
		float torque = s.Number("PlayerCar_Script.EngineTorque");
		s.Do("touch 0 750 350", "frames 2");
		// The expected torque is a quarter of EngineTorque times -0.9, the forward pedal's factor
		// in parking gear; the last argument compares to three decimal places.
		Assert.Equal(torque / 4 * -0.9f, s.Number(Left + ".motorTorque"), 3);
		s.Do("lift 0", "touch 1 640 370", "frames 2");
		Assert.Equal(100, s.Number(Left + ".brakeTorque"));
		// The touch at 740,180 takes the tractor out of parking gear, so afterwards the same
		// forward pedal gives a positive torque.
		s.Do("lift 1", "touch 2 740 180", "frames 1", "lift 2", "touch 3 750 350", "frames 2");
		Assert.Equal("False", s.Get("PlayerCar_Script.isParkingGear"));
		Assert.True(s.Number(Left + ".motorTorque") > 0);
		s.Do("lift 3", "frames 1", "key space", "frames 1");
		Assert.Equal("True", s.Get("PlayerCar_Script.BrakeButtonPressed"));
		Assert.Contains("Gameplay/brake_h", s.Screen());
		// Reverse's lower torque does not outlive the level.
		s.Do("unkey space", "load Tractor", "frames 1", "click 400 240", "frames 1", "touch 4 750 350", "frames 2");
		// Using the factor from the first check, -11.25 equals 50 / 4 × -0.9, so it matches an
		// EngineTorque of 50 after the reload.
		Assert.Equal("-11.25", s.Get(Left + ".motorTorque"));
		s.Do("lift 4", "frames 2");
	}

	[Fact]
	public void Touch_steering_turns_the_front_wheels()
	{
		Session s = Session.Started("Tractor");
		s.Do("touch 0 300 200", "frames 2");
		Assert.Equal("5", s.Get(Left + ".steerAngle"));
		Assert.Equal("5", s.Get("Model_Vehicles_Tractor_LOD0/FrontRightWheel.WheelCollider.steerAngle"));
		s.Do("lift 0", "frames 3");
		Assert.Equal("0", s.Get(Left + ".steerAngle"));
	}

	[Fact]
	public void Gears_shift_with_wheel_rpm_and_the_pitch_is_capped()
	{
		Session s = Session.Started("Tractor");
		// Both front wheels turning at 100 rpm give gear 1 and an engine pitch of 2, the capped
		// value.
		s.Do("wheel " + "Model_Vehicles_Tractor_LOD0/FrontLeftWheel 100", "wheel Model_Vehicles_Tractor_LOD0/FrontRightWheel 100", "frames 1");
		Assert.Equal("1", s.Get("Model_Vehicles_Tractor_LOD0.PlayerCar_Script.CurrentGear"));
		Assert.Equal("2", s.Get("Model_Vehicles_Tractor_LOD0.AudioSource.pitch"));
	}

	[Fact]
	public void The_timer_counts_down_to_the_time_over_dialog()
	{
		Session s = Session.Started("Tractor");
		// At 0.02 s a frame, 50 frames take one second, moving the clock from 02:39 to 02:38; 7950
		// more bring the total to 8000 frames, 160 s.
		s.Do("frames 50");
		Assert.Contains("\"Time : 02:38\"", s.Screen());
		s.Do("frames 7950");
		string screen = s.Screen();
		Assert.Equal("True", s.Get("PlayerCar_Script.timeOver"));
		Assert.Contains("Texture 0,0 800x480 Dialog/failed-frame", screen);
		Assert.DoesNotContain("Time :", screen);
		Assert.Contains("-- scene LevelsMenu --", s.Do("click 500 300", "frames 1"));
	}

	[Fact]
	public void Pause_resume_restart_and_menu()
	{
		Session s = Session.Started("Tractor");
		s.Do("frames 100", "click 40 40", "frames 1");
		Assert.Contains("Dialog/pause-menu-frame", s.Screen());
		s.Do("frames 100", "click 100 300", "frames 1");
		Assert.Equal("False", s.Get("Model_Vehicles_Tractor_LOD0.PlayerCar_Script.isPaused"));
		Assert.True(s.Number("Model_Vehicles_Tractor_LOD0.PlayerCar_Script.timeDuration") > 161);
		s.Do("key escape", "frames 1", "unkey escape", "frames 1");
		Assert.Contains("Dialog/pause-menu-frame", s.Screen());
		// From this second pause, the click at 400,300 reloads Tractor; a fresh started session
		// then checks the menu button at 600,300.
		Assert.Contains("-- scene Tractor --", s.Do("click 400 300", "frames 1"));
		s = Session.Started("Tractor");
		s.Do("click 40 40", "frames 1");
		Assert.Contains("-- scene LevelsMenu --", s.Do("click 600 300", "frames 1"));
	}

	[Fact]
	public void Hitting_the_red_block_shows_the_crashed_dialog()
	{
		Session s = Session.Started("Tractor");
		s.Do("hit Model_Vehicles_Tractor_LOD0 RedBlock", "frames 1");
		string screen = s.Screen();
		Assert.Contains("Texture 0,0 800x480 Dialog/failed-frame", screen);
		// The restart button spans 125 to 365 across and 220 to 335 down, which holds the click at
		// 200,300 that reloads Tractor.
		Assert.Contains("Button 125,220 240x115 Dialog/restart-off", screen);
		Assert.Contains("-- scene Tractor --", s.Do("click 200 300", "frames 1"));
	}

	[Fact]
	public void The_camera_button_cycles_views_and_a_drag_orbits()
	{
		Session s = Session.Started("Tractor");
		const string camera = "\"Model_Vehicles_Tractor_LOD0/Main Camera\".transform.position";
		string before = s.Get(camera);
		// The click at 40,90 is the camera button; the next view puts the camera at (0, 6.5, 10),
		// as Vector3.ToString prints it with zeros trimmed.
		s.Do("click 40 90", "frames 1");
		string back = s.Get(camera);
		Assert.NotEqual(before, back);
		Assert.Equal("(0, 6.5, 10)", back);
		// Both touches use id 5, so the second is the same finger moved by 20 across and -40 down:
		// the drag that orbits the camera.
		s.Do("touch 5 420 240", "frames 1", "touch 5 440 200", "frames 1");
		Assert.NotEqual(back, s.Get(camera));
	}

	[Fact]
	public void Touching_the_joint_hitches_the_trolley()
	{
		Session s = Session.Started("Tractor");
		s.Do("enter Model_Vehicles_Tractor_LOD0 Joint", "frames 1");
		Assert.Equal("True", s.Get("TractorTrolley.activeSelf"));
		Assert.Equal("False", s.Get("Model_Vehicles_Tractor_LOD0.activeSelf"));
		Assert.Contains("Gameplay/loadingtex", s.Screen());
	}

	/// <summary>The tractor with trolley, started and handed over to the excavator.</summary>
	static Session AtExcavator()
	{
		Session s = Session.Started("Tractor");
		// After the hitch, the objective click at 400,240 starts the trolley stage, and the
		// trolley touching the object named contoller hands control to the excavator.
		s.Do("enter Model_Vehicles_Tractor_LOD0 Joint", "frames 1", "click 400 240", "frames 1", "hit TractorTrolley contoller", "frames 1");
		return s;
	}

	[Fact]
	public void The_excavator_takes_over_and_its_parts_turn()
	{
		Session s = AtExcavator();
		Assert.Equal("True", s.Get("ExcavatorCamera.Camera.enabled"));
		Assert.Equal("False", s.Get("\"TractorTrolley/Main Camera\".Camera.enabled"));
		// BoomUp spans 80 to 176 across and 312 to 374.4 down, so the held point 120,330 lies
		// inside it.
		Assert.Contains("RepeatButton 80,312 96x62.4 controlls/BoomUp", s.Screen());
		s.Do("hold 120 330", "frames 2", "unhold");
		// (-0.0087, 0, 0, 1) is a turn of -1 degree about x: AngleAxis uses half the angle, and
		// sin 0.5° is 0.0087. So two frames of holding turned the boom by one degree.
		Assert.Equal("(-0.0087, 0, 0, 1)", s.Get("Boom.transform.localRotation"));
		Assert.Equal("controlls/Lifting", s.Get("Excavator.AudioSource.lastOneShot"));
		s.Do("key l", "frames 2", "unkey l");
		// A turn of -2 degrees about y: sin 1° is 0.0175, and cos 1° rounds to 0.9998.
		Assert.Equal("(0, -0.0175, 0, 0.9998)", s.Get("CAB.transform.localRotation"));
		// While the bucket is inside armuplimit, t leaves the arm unturned; once it has left, the
		// same key turns the arm by -1 degree.
		s.Do("enter Bucket armuplimit", "key t", "frames 2", "unkey t", "leave Bucket armuplimit");
		Assert.Equal("(0, 0, 0, 1)", s.Get("ARM.transform.localRotation"));
		s.Do("key t", "frames 2", "unkey t");
		Assert.Equal("(-0.0087, 0, 0, 1)", s.Get("ARM.transform.localRotation"));
		// Frames of 0.01 s: twice the frames turn the cab as far.
		Time.timeScale = 0.5f;
		// Four frames of 0.01 s with r undo the two frames of 0.02 s that l ran, so the cab
		// returns to the identity.
		s.Do("key r", "frames 4", "unkey r");
		Assert.Equal("(0, 0, 0, 1)", s.Get("CAB.transform.localRotation"));
	}

	[Fact]
	public void The_bucket_digs_sand_and_loads_the_trolley()
	{
		Session s = AtExcavator();
		// Entering SandPile fills the bucket without a frame being run. LoadZone then moves the
		// sand into the trolley and gives the trolley its camera and pedals back.
		s.Do("enter Bucket SandPile");
		Assert.Equal("True", s.Get("BucketSand.activeSelf"));
		s.Do("enter Bucket LoadZone", "frames 1");
		Assert.Equal("False", s.Get("BucketSand.activeSelf"));
		Assert.Equal("True", s.Get("TrolleySand.activeSelf"));
		Assert.Equal("False", s.Get("contoller.activeSelf"));
		Assert.Equal("True", s.Get("\"TractorTrolley/Main Camera\".Camera.enabled"));
		Assert.Equal("False", s.Get("ExcavatorCamera.Camera.enabled"));
		Assert.Contains("Gameplay/accelerator", s.Screen());
	}

	[Fact]
	public void Unloading_completes_the_level()
	{
		Session s = AtExcavator();
		// Ten frames after UnloadZone the body has tipped 5 degrees about y, since sin 2.5° is
		// 0.0436 and cos 2.5° rounds to 0.999.
		s.Do("enter Bucket SandPile", "enter Bucket LoadZone", "frames 1", "hit TractorTrolley UnloadZone", "frames 10");
		Assert.Equal("True", s.Get("TrolleyCamera.Camera.enabled"));
		Assert.Equal("True", s.Get("DumpedSand.activeSelf"));
		Assert.Equal("(0, 0.0436, 0, 0.999)", s.Get("TrolleyBody.transform.rotation"));
		// Frames of 0.01 s tip it half as far each.
		Time.timeScale = 0.5f;
		s.Do("frames 10");
		Time.timeScale = 1;
		string tipped = s.Get("TrolleyBody.transform.rotation");
		// (0, 0.0654, 0, 0.9979) is 7.5 degrees: the ten slower frames added 2.5 degrees, half of
		// what the first ten did.
		Assert.Equal("(0, 0.0654, 0, 0.9979)", tipped);
		// Once the body touches TrolleyStop, ten more frames leave its rotation unchanged, and the
		// completed dialog still needs another 90 frames.
		s.Do("enter TrolleyBody TrolleyStop", "frames 10");
		Assert.Equal(tipped, s.Get("TrolleyBody.transform.rotation"));
		Assert.DoesNotContain("level-cmplted-frame", s.Screen());
		s.Do("frames 90");
		Assert.Contains("Texture 0,0 800x480 Dialog/level-cmplted-frame", s.Screen());
		string prefs = s.Do("prefs");
		Assert.Contains("LockedLevel3 = 3", prefs);
		// The saved time for Tractor lies between 150 and 159.
		Assert.Matches("Tractor = 15[0-9]", prefs);
		Assert.Contains("-- scene Dumper --", s.Do("click 600 300", "frames 1"));
	}

	[Fact]
	public void Wheel_meshes_follow_turn_and_leave_skid_marks()
	{
		Session s = AtExcavator();
		// (0.1045, 0, 0, 0.9945) is a turn of 12 degrees about x, since sin 6° is 0.1045 and cos
		// 6° is 0.9945.
		s.Do("wheel TractorTrolley/FrontLeftWheel 100", "frames 2");
		Assert.Equal("(-1, 0.5, 1.5)", s.Get("WheelMeshFL.transform.position"));
		Assert.Equal("(0.1045, 0, 0, 0.9945)", s.Get("WheelMeshFL.transform.rotation"));
		// With no slip there is no skid mark yet. The next wheel command passes a third number,
		// and the skid mark it leaves sits at y 0: the ground hit, which GetGroundHit puts at the
		// wheel centre less the default radius of 0.5 along up.
		Assert.Contains("no object SkidMark(Clone)", s.Do("get SkidMark(Clone).name"));
		s.Do("wheel TractorTrolley/FrontLeftWheel 100 3", "frames 1");
		Assert.Equal("(-1, 0, 1.5)", s.Get("SkidMark(Clone).transform.position"));
	}

	[Fact]
	public void The_traffic_car_drives_and_goes_at_the_cube()
	{
		Session s = new Session("Tractor");
		s.Do("frames 50");
		Assert.Equal(75, s.Number("TrafficCar.transform.position.z"), 3);
		s.Do("hit TrafficCar Cube", "frames 1");
		Assert.Contains("no object TrafficCar", s.Do("get TrafficCar.name"));
	}
}

public class CraneJobs
{
	[Fact]
	public void Keys_and_buttons_move_the_lifter_to_its_limits()
	{
		Session s = new Session("Crane");
		s.Do("frames 1");
		Assert.Contains("RepeatButton 672,312 56x48 controlls/up", s.Screen());
		// Holding h for 200 frames takes the detector to one limit at x 3.21, and holding at
		// 700,400 for 300 frames takes it to the other at 1.19.
		s.Do("key h", "frames 200", "unkey h");
		Assert.Equal("(3.21, 1.5, 0)", s.Get("Detector.transform.position"));
		s.Do("hold 700 400", "frames 300", "unhold");
		Assert.Equal("(1.19, 1.5, 0)", s.Get("Detector.transform.position"));
		Assert.Equal("sound/Lifting", s.Get("Lifter.AudioSource.lastOneShot"));
		s.Do("key d", "frames 20", "unkey d");
		// After d has driven the arm to its lower limit, the arm's local rotation equals
		// LowerArea's world rotation.
		Assert.Equal(s.Get("LowerArea.transform.rotation"), s.Get("Arm.transform.localRotation"));
		s.Do("hold 530 340", "frames 10", "unhold", "key ,", "frames 10", "unkey ,");
		Assert.Equal("(0, 0, 0.0028, 1)", s.Get("Arm.transform.localRotation"));
		Assert.Equal("(0, -0.007, 0, 1)", s.Get("Base.transform.rotation"));
		// Frames of 0.01 s: twice the frames turn the base as far.
		Time.timeScale = 0.5f;
		// Twenty frames of 0.01 s with . undo the ten frames of 0.02 s that , ran, so the base
		// returns to the identity.
		s.Do("key .", "frames 20", "unkey .");
		Assert.Equal("(0, 0, 0, 1)", s.Get("Base.transform.rotation"));
	}

	[Fact]
	public void A_touch_drags_objects_under_the_finger()
	{
		Session s = new Session("Crane");
		s.Do("frames 1");
		// The last touch, at i = 30, is at 600 + 120 = 720 across and 100 + 30 = 130 down: the
		// point the marker is checked against.
		for (int i = 0; i <= 30; i++) s.Do("touch 0 " + (600 + 4 * i) + " " + (100 + i), "frames 1");
		s.Do("lift 0", "frames 1");
		// Still under the finger (720, 130 typed), in front of the camera and above the ground.
		Vector3 marker = GameObject.Find("Marker").transform.position;
		float depth = Camera.main.transform.InverseTransformPoint(marker).z;
		Assert.True(depth > 0 && marker.y > 0 && marker.y < 0.5f, marker.ToString());
		// The typed touch y counts down from the top, while ScreenToWorldPoint counts up from the
		// bottom, hence Screen.height - 130.
		Assert.True((Camera.main.ScreenToWorldPoint(new Vector3(720, Screen.height - 130, depth)) - marker).magnitude < 0.001f);
		// A second finger moved 5 and then 195 pixels to the right drags the crate to (-3.8593,
		// 0.5, 2).
		s.Do("touch 1 400 240", "frames 1", "touch 1 405 240", "frames 1", "touch 1 600 240", "frames 1");
		Assert.Equal("(-3.8593, 0.5, 2)", s.Get("Crate.transform.position"));
	}
}

public class TruckJobs
{
	/// <summary>A truck level past its 6-second intro, steered by touch.</summary>
	static Session Driving(string scene)
	{
		Session s = new Session();
		// 301 frames of 0.02 s last 6.02 s, just past the 6-second intro.
		s.Do("pref TurnControl steering", "load " + scene, "frames 301");
		return s;
	}

	[Fact]
	public void Dumper_drives_after_the_intro()
	{
		Session s = new Session();
		// During the intro, space brakes the front wheels at 30 and no pedals are drawn yet.
		s.Do("pref TurnControl steering", "load Dumper", "key space", "frames 1", "unkey space");
		Assert.Equal("30", s.Get("Dumper/FrontLeftWheel.WheelCollider.brakeTorque"));
		Assert.DoesNotContain("accelerator", s.Screen());
		s.Do("frames 300");
		// The horn button spans 620 to 700 across and 300 to 335 down; the click at 650,315 later
		// lands in it.
		Assert.Contains("Button 620,300 80x35 horn", s.Screen());
		// The gear outlives a scene load; in parking gear the forward pedal gives -0.9.
		string torque = s.Get("dumperscript.isParkingGear") == "True" ? "-11.25" : "11.25";
		// Two fingers at once: 760,400 on the forward pedal and 100,100 steering to -5 degrees.
		s.Do("touch 0 760 400", "touch 1 100 100", "frames 2");
		Assert.Equal(torque, s.Get("Dumper/FrontLeftWheel.WheelCollider.motorTorque"));
		Assert.Equal("-5", s.Get("Dumper/FrontLeftWheel.WheelCollider.steerAngle"));
		// With TurnControl set to accelometer, a tilt of 0.5 steers instead, to 7.5 degrees.
		s.Do("lift 0", "lift 1", "pref TurnControl accelometer", "tilt 0.5", "frames 2");
		Assert.Equal("7.5", s.Get("Dumper/FrontLeftWheel.WheelCollider.steerAngle"));
		Assert.Equal("0", s.Get("dumperscript.simplevaue"));
		s.Do("click 650 315", "frames 1");
		Assert.Equal("Car Horn", s.Get("Dumper.AudioSource.lastOneShot"));
	}

	[Fact]
	public void Falling_logs_lower_the_count_until_the_load_is_lost()
	{
		Session s = Driving("Dumper");
		// One log on the ground brings woodfall down to 7, and the count box at 48,67.2 shows it.
		s.Do("hit Log1 Ground", "frames 11");
		Assert.Equal("7", s.Get("Controller.woodfall"));
		Assert.Contains("Box 48,67.2 200x40 - \"7\"", s.Screen());
		s.Do("hit Log2 Ground", "hit Log3 Ground", "frames 12");
		Assert.Contains("Texture 0,0 800x480 failed-frame", s.Screen());
		s = Driving("Dumper");
		// A fresh session checks the other way to fail: the dumper hitting TrafficCar.
		s.Do("hit Dumper TrafficCar", "frames 1");
		Assert.Contains("Texture 0,0 800x480 failed-frame", s.Screen());
	}

	[Fact]
	public void Parking_the_dumper_completes_the_level()
	{
		Session s = Driving("Dumper");
		// With one log lost, the dumper is moved to its parking spot, and the coins saved, 7,
		// match the logs left; Logger, with none lost, saves 8.
		s.Do("hit Log1 Ground", "frames 11", "move Dumper 0.5 0.5 50.7", "frames 2");
		Assert.Contains("Texture 0,0 800x480 level-cmplted-frame", s.Screen());
		string prefs = s.Do("prefs");
		Assert.Contains("Dumper = 160", prefs);
		Assert.Contains("LockedLevel4 = 4", prefs);
		Assert.Contains("TOTALCOINS = 7", prefs);
		Assert.Contains("-- scene Logger --", s.Do("click 150 300", "frames 1"));
	}

	[Fact]
	public void Dumper_pauses_resumes_restarts_leaves_and_runs_out_of_time()
	{
		Session s = Driving("Dumper");
		// 760,30 is this level's pause button, and 150,300 in the pause menu resumes.
		s.Do("click 760 30", "frames 2");
		Assert.Contains("Texture 0,0 800x480 pause-menu-frame", s.Screen());
		s.Do("frames 100", "click 150 300", "frames 2");
		// The clock stood still while paused, and the time left is what it was.
		Assert.Equal("160", s.Get("Dumper.dumperscript.timeDuration"));
		Assert.Equal("160", s.Get("Dumper.dumperscript.Etimer"));
		Assert.DoesNotContain("pause-menu-frame", s.Screen());
		s.Do("key escape", "frames 2", "unkey escape");
		Assert.Contains("-- scene Dumper --", s.Do("click 400 300", "frames 1"));
		s = Driving("Dumper");
		s.Do("click 760 30", "frames 2");
		Assert.Contains("-- scene MainMenu --", s.Do("click 600 300", "frames 1"));
		s = Driving("Dumper");
		// 8000 frames at 0.02 s last 160 s, the Etimer value read above.
		s.Do("frames 8000");
		Assert.Equal("True", s.Get("Dumper.dumperscript.timeOver"));
		Assert.Contains("Texture 0,0 800x480 failed-frame", s.Screen());
	}

	[Fact]
	public void Logger_drives_and_PlayerCar_picks_the_truck_that_must_park()
	{
		Session s = Driving("Logger");
		// The gear is read first, because both the forward pedal's sign and the gear button shown
		// depend on it.
		bool parking = s.Get("dumperscript1.isParkingGear") == "True";
		s.Do("touch 0 760 400", "touch 1 300 100", "frames 2");
		Assert.Equal(parking ? "11.25" : "-11.25", s.Get("Truck/FrontLeftWheel.WheelCollider.motorTorque"));
		Assert.Equal("5", s.Get("Truck/FrontLeftWheel.WheelCollider.steerAngle"));
		s.Do("lift 0", "touch 2 700 250", "frames 1", "lift 2", "frames 1");
		Assert.Equal(parking ? "False" : "True", s.Get("dumperscript1.isParkingGear"));
		Assert.Contains(parking ? "reverse" : "parking", s.Screen());
		s = Driving("Logger");
		// The PlayerCar pref picks which truck counts: with kipplader set, moving Truck to the
		// spot does not complete the level, while moving kipplader does.
		s.Do("pref PlayerCar kipplader", "move Truck 0 0.5 50", "frames 1");
		Assert.Equal("False", s.Get("Truck.dumperscript1.levelCompleted"));
		s.Do("move kipplader 0 0.5 50", "frames 1");
		Assert.Equal("True", s.Get("Truck.dumperscript1.levelCompleted"));
	}

	[Fact]
	public void Logger_parks_crashes_pauses_and_runs_out_of_time()
	{
		Session s = Driving("Logger");
		// With PlayerCar set to Logger, the object named Truck is the one that completes the level
		// when it reaches the spot.
		s.Do("pref PlayerCar Logger", "move Truck 0 0.5 50", "frames 2");
		Assert.Contains("Texture 0,0 800x480 level-cmplted-frame", s.Screen());
		string prefs = s.Do("prefs");
		Assert.Contains("LockedLevel5 = 5", prefs);
		Assert.Contains("Logger = 160", prefs);
		Assert.Contains("TOTALCOINS = 8", prefs);
		s = Driving("Logger");
		s.Do("hit Truck TrafficCar", "frames 1");
		Assert.Contains("failed-frame", s.Screen());
		s = Driving("Logger");
		s.Do("hit Log1 Ground", "hit Log2 Ground", "hit Log3 Ground", "frames 12");
		Assert.Contains("failed-frame", s.Screen());
		s = Driving("Logger");
		s.Do("key escape", "frames 2", "unkey escape");
		Assert.Contains("pause-menu-frame", s.Screen());
		s.Do("frames 100", "click 150 300", "frames 2");
		Assert.Equal("160", s.Get("Truck.dumperscript1.Etimer"));
		// 9000 frames last 180 s, more than the 160 s on the clock.
		s.Do("frames 9000");
		Assert.Equal("True", s.Get("Truck.dumperscript1.timeOver"));
	}
}
