/*
 * Exercises the game's rules by driving a Session with text commands, as a player would, and
 * reading values or screen lines back as strings. Most tests start from Session.Started, which
 * loads a scene, runs a frame and clicks 400,240. Others build a bare Session to reach states
 * before that click. Static state such as the screen size is put back before a test returns,
 * because tests run one at a time and share it.
 */
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
	/// <summary>
	/// Path prefix of the tractor object; wheel and get paths are built on it.
	/// </summary>
	const string Car = "Model_Vehicles_Tractor_LOD0";

	[Fact]
	public void ShiftGears_goes_up_and_down_and_keeps_the_gear_when_none_fits()
	{
		Session s = Session.Started("Tractor");
		// Paired by index with expected. 100 gives gear 1 and 40 and 10 give 0. No gear fits 400,
		// so the 0 left by 10 stays.
		string[] gears = { "100", "40", "10", "400" };
		string[] expected = { "1", "0", "0", "0" };
		for (int i = 0; i < gears.Length; i++)
		{
			s.Do("wheel " + Car + "/FrontLeftWheel " + gears[i], "wheel " + Car + "/FrontRightWheel " + gears[i], "frames 1");
			Assert.Equal(expected[i], s.Get(Car + ".PlayerCar_Script.CurrentGear"));
		}
	}

	[Fact]
	public void Layouts_scale_from_800_by_480_to_the_screen_and_truncate()
	{
		// Width scales by 2 and height by 1000/480, about 2.083. That height factor is not whole,
		// so positions come out truncated, as in 583.
		UnityEngine.Screen.width = 1600;
		UnityEngine.Screen.height = 1000;
		try
		{
			Session s = new Session();
			s.Do("frames 1");
			Assert.Contains("Button 1320,583 260x270 MainMenu/Start-off", s.Screen());
			s.Do("load Tractor", "frames 1", "click 800 500", "frames 2");
			Assert.Contains("Texture 1440,583 120x289 Gameplay/accelerator", s.Screen());
		}
		finally
		{
			// Restores the 800 by 480 base that the other tests' touch coordinates assume.
			UnityEngine.Screen.width = 800;
			UnityEngine.Screen.height = 480;
		}
	}

	[Fact]
	public void A_gear_change_while_the_pedal_is_held_swaps_the_direction()
	{
		Session s = Session.Started("Tractor");
		// In parking gear the forward pedal drives at -0.9.
		s.Do("touch 0 750 350", "frames 1");
		Assert.Equal("-0.9", s.Get("PlayerCar_Script.simplevaue"));
		// A tap on 740,180 while forward is held flips the direction to 0.9.
		s.Do("touch 1 740 180", "frames 2", "lift 1", "frames 1");
		Assert.Equal("0.9", s.Get("PlayerCar_Script.simplevaue"));
		// With this press still held, the flip shows only on the third frame, not after two.
		s.Do("touch 2 740 180", "frames 2");
		Assert.Equal("0.9", s.Get("PlayerCar_Script.simplevaue"));
		s.Do("frames 1");
		Assert.Equal("-0.9", s.Get("PlayerCar_Script.simplevaue"));
		// Lifts every finger so no touch outlives the test.
		s.Do("lift 0", "lift 2", "frames 2");
	}

	[Fact]
	public void Lifting_a_finger_ends_only_what_its_touch_began()
	{
		Session s = Session.Started("Tractor");
		// Finger 0 holds forward and finger 1 the brake at 640,370. Lifting finger 0 clears only
		// forward; the brake stays at 100 until finger 1 lifts.
		s.Do("touch 0 750 350", "touch 1 640 370", "frames 2", "lift 0", "frames 2");
		Assert.Equal("0", s.Get("PlayerCar_Script.simplevaue"));
		Assert.Equal("False", s.Get("PlayerCar_Script.ForwardButtonPressed"));
		Assert.Equal("100", s.Get("PlayerCar_Script.brakevaue"));
		s.Do("lift 1", "frames 2");
		Assert.Equal("0", s.Get("PlayerCar_Script.brakevaue"));
	}

	[Fact]
	public void A_reused_finger_starts_a_new_tracker()
	{
		Session s = Session.Started("Tractor");
		// Finger id 0 is reused at the brake spot and now brakes instead of driving.
		s.Do("touch 0 750 350", "frames 1", "lift 0", "frames 2", "touch 0 640 370", "frames 1");
		Assert.Equal("100", s.Get("PlayerCar_Script.brakevaue"));
		Assert.Equal("0", s.Get("PlayerCar_Script.simplevaue"));
		s.Do("lift 0", "frames 2");
	}

	[Fact]
	public void A_touch_outside_every_pedal_changes_nothing()
	{
		Session s = Session.Started("Tractor");
		s.Do("touch 0 500 50", "frames 2");
		// Each entry is a field and its expected value split on ':'. These are the untouched
		// defaults.
		foreach (string value in new[] { "simplevaue:0", "brakevaue:0", "isParkingGear:True", "ForwardButtonPressed:False" })
			Assert.Equal(value.Split(':')[1], s.Get("PlayerCar_Script." + value.Split(':')[0]));
	}

	[Fact]
	public void The_truck_trackers_keep_the_same_rules()
	{
		foreach (string scene in new[] { "Dumper", "Logger" })
		{
			// Dumper and Logger read from differently named scripts.
			string script = scene == "Dumper" ? "dumperscript." : "dumperscript1.";
			Session s = new Session(scene);
			// The truck's gear outlives a scene load: the forward pedal drives at -0.9 in parking gear.
			string forward = s.Get(script + "isParkingGear") == "True" ? "-0.9" : "0.9";
			s.Do("frames 1", "touch 0 760 400", "touch 1 650 390", "frames 1");
			Assert.Equal(forward, s.Get(script + "simplevaue"));
			s.Do("touch 2 700 250", "frames 2", "lift 2", "frames 1");
			// The tap at 700,250 flips the sign of the drive value.
			Assert.Equal(forward == "0.9" ? "-0.9" : "0.9", s.Get(script + "simplevaue"));
			s.Do("lift 0", "frames 2");
			Assert.Equal("0", s.Get(script + "simplevaue"));
			// Finger 1 still holds the brake after finger 0 lifts.
			Assert.Equal("100", s.Get(script + "brakevaue"));
			s.Do("touch 0 500 50", "frames 2");
			Assert.Equal("0", s.Get(script + "simplevaue"));
		}
	}

	[Fact]
	public void Only_the_six_limit_tags_stop_a_direction_until_left()
	{
		Session s = new Session("Tractor");
		string[] flags = { "ISboomup", "ISboomdown", "ISArmup", "ISArmdown", "ISBucketup", "ISBucketdown" };
		// Tags that are not limits leave every direction free.
		s.Do("enter Bucket SandPile", "enter Bucket RedBlock");
		foreach (string flag in flags) Assert.Equal("True", s.Get("ExcavatorControls." + flag));
		s.Do("enter Bucket bucketdownlimit");
		foreach (string flag in flags) Assert.Equal(flag == "ISBucketdown" ? "False" : "True", s.Get("ExcavatorControls." + flag));
		s.Do("leave Bucket bucketdownlimit");
		Assert.Equal("True", s.Get("ExcavatorControls.ISBucketdown"));
		// A reload while in a zone does not leave its direction blocked.
		s.Do("enter Bucket boomuplimit", "load Tractor", "frames 1");
		Assert.Equal("True", s.Get("ExcavatorControls.ISboomup"));
	}

	[Fact]
	public void FormatTime_writes_minutes_and_seconds()
	{
		// 119 seconds gives 1 minute 59, with both parts padded to two digits.
		Assert.Equal("01:59", TimerFormat.FormatTime(119));
		Assert.Equal("10:00", TimerFormat.FormatTime(600));
	}

	[Fact]
	public void Sound_other_than_On_or_Off_is_set_On_and_Off_stays()
	{
		Session s = new Session();
		s.Do("pref Sound Maybe", "frames 1");
		Assert.Contains("Sound = On", s.Do("prefs"));
		// A fresh Session, so the Off check does not start from the first run's state.
		s = new Session();
		s.Do("pref Sound Off", "frames 2");
		Assert.Contains("Sound = Off", s.Do("prefs"));
		Assert.Contains("MainMenu/sound_off", s.Screen());
	}

	[Fact]
	public void Every_crash_source_of_the_tractor_with_trolley()
	{
		foreach (string hit in new[] { "Trolley RedBlock", "Chassis Ground", "TractorTrolley RedBlock" })
		{
			Session s = Session.Started("Tractor");
			s.Do("enter " + Car + " Joint", "frames 1", "click 400 240", "frames 1", "hit " + hit, "frames 1");
			Assert.Equal("True", s.Get("PlayerCar_Script.isCrashed"));
		}
		Session c = Session.Started("Tractor");
		// A cabin hit on the ground does not crash at once. isCrashed is still False after 49
		// frames and True two frames later.
		c.Do("enter " + Car + " Joint", "frames 1", "hit Cabin Ground", "frames 49");
		Assert.Equal("False", c.Get("PlayerCar_Script.isCrashed"));
		c.Do("frames 2");
		Assert.Equal("True", c.Get("PlayerCar_Script.isCrashed"));
	}
}
