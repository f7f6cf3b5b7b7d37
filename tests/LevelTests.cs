/*
 * Plays levels through scripted taps, holds, swipes, keys, hits and triggers, then checks wheel
 * colliders, the bus rigidbody, camera statics, scene changes and saved prefs. Most tests start
 * from the Level helper, which marks the tutorial as finished and taps past the intro. The
 * tutorial test sets up its own state instead. The swipe at x 859 switches between forward and
 * reverse, and the tap at 78 744 is the camera button.
 */
using UnityEngine;
using Xunit;

/// <summary>Driving a level: controls, camera, damage, stops, the tutorial and the fail screen.</summary>
public class LevelTests : GameTest
{
	/// <summary>A level with the tutorial done, past its intro.</summary>
	static JControlledCar Level(string level)
	{
		// With FinishTutorial set to 1 the tutorial does not run. The centre tap dismisses the
		// intro before the bus instance is returned.
		Game.Fresh();
		PlayerPrefs.SetInt("FinishTutorial", 1);
		Game.Load(level);
		Game.Do("tap 640 400");
		return JControlledCar.instance;
	}

	static float Torque(JControlledCar bus, int wheel)
	{
		// In these tests, negative torque means forward and positive means reverse. Wheel 0 steers
		// but gets no torque, and wheels 2 and 3 are driven.
		return bus.wheels[wheel].col.motorTorque;
	}

	[Fact]
	public void PedalsLeverWheelAndBrakeDriveTheBus()
	{
		JControlledCar bus = Level("LEVEL2");
		// View 4 is the starting camera, which CameraButtonCyclesViews continues from.
		Assert.Equal(4, JControlledCar.camview);
		Game.Do("hold Drive", "wait 0.2");
		Assert.True(Torque(bus, 2) < 0, "forward torque on the driven rear wheels");
		Assert.Equal(0, Torque(bus, 0));
		Game.Do("release", "holdkey UpArrow");
		Assert.True(Torque(bus, 3) < 0);
		Game.Do("releasekey UpArrow", "hold Brake");
		// Holding Brake raises the rigidbody drag to 2.
		Assert.Equal(2f, bus.rigidbody.drag);
		// Swiping the lever up from y 180 to y 60 selects reverse. This flips the torque sign and
		// shows the rear camera with its border.
		Game.Do("release", "swipe 859 180 859 60 0.3", "hold Drive", "wait 0.2");
		Assert.True(Torque(bus, 2) > 0, "reverse torque");
		Assert.NotNull(Game.Find("Rearcamera"));
		Assert.NotNull(Game.Find("cameraborder"));
		Game.Do("release", "swipe 222 300 330 250 0.5");
		Assert.True(bus.wheels[0].col.steerAngle > 10f);
		Assert.Equal(0, bus.wheels[2].col.steerAngle);
		Game.Do("tap pause");
		// Pausing stops game time entirely.
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Game.Find("pausescreen"));
	}

	[Fact]
	public void GearsFollowTheTorqueSignThenTheMotorRpm()
	{
		JControlledCar bus = Level("LEVEL2");
		Game.Do("hold Drive", "wait 0.1");
		// While the wheels are still, gear 0 is forward and gear 1 is reverse. In reverse, setting
		// every collider's rpm to 1000 moves to gear 2, and rpm 0 returns to gear 1.
		Assert.Equal(0, bus.CurrentGear);
		Game.Do("release", "swipe 859 180 859 60 0.3", "hold Drive", "wait 0.1");
		Assert.Equal(1, bus.CurrentGear);
		foreach (float rpm in new[] { 1000f, 0f })
		{
			foreach (WheelData wheel in bus.wheels)
				wheel.col.rpm = rpm;
			Game.Do("wait 0.1");
			Assert.Equal(rpm > 0f ? 2 : 1, bus.CurrentGear);
		}
		Game.Do("release");
	}

	[Fact]
	public void CameraButtonCyclesViews()
	{
		Level("LEVEL2");
		// Views run 2, 3, 4 and then wrap to 2, because the level starts in view 4.
		foreach (int view in new[] { 2, 3, 4, 2, 3 })
		{
			Game.Do("tap 78 744");
			Assert.Equal(view, JControlledCar.camview);
		}
		// Holding the control at 192 742 for half a second turns the follow camera, taking its
		// angle below 180.
		Game.Do("hold 192 742", "wait 0.5", "release");
		Assert.True(newsmoothfollow.angle < 180f);
	}

	[Fact]
	public void ThirdObstacleHitFailsTheLevel()
	{
		Level("LEVEL2");
		// The first two hits switch the damage bar texture to d2 and then d3 without failing. The
		// third hit opens the fail screen.
		foreach (string look in new[] { "d2", "d3" })
		{
			Game.Do("hit obstacle");
			Assert.Equal(look, Game.Find("damagebar").guiTexture.texture.name);
			Assert.Null(Game.Find("LevelfailScreen"));
		}
		Game.Do("hit obstacle");
		Assert.NotNull(Game.Find("LevelfailScreen"));
	}

	[Theory]
	[InlineData("LEVEL2", "levelcomplete")]
	[InlineData("LEVEL10", "Gamewin")]
	public void StopsOpenTheDoorsAndTheFinalStopEndsTheLevel(string level, string end)
	{
		Level(level);
		for (int stop = 1; stop <= 3; stop++)
		{
			// Each stop is reached by triggering its front and back checkpoints. After 6.5 seconds
			// the door has closed and the stop's destination marker is gone.
			Game.Do("trigger frontsensor checkfront" + stop, "trigger backsensor checkback" + stop);
			Assert.NotNull(Game.Find("dooropen"));
			Game.Do("wait 6.5");
			Assert.Null(Game.Find("destinationpoint" + stop));
			Assert.Null(Game.Find("dooropen"));
		}
		// After the final stop the level stays loaded for at least 16 seconds with Takeoffpass
		// shown, and it has moved to its end scene by 17.5 seconds. LEVEL10 ends in Gamewin rather
		// than levelcomplete.
		Game.Do("trigger frontsensor checkfrontfinal", "trigger backsensor checkbackfinal", "wait 16");
		Assert.Equal(level, Game.Scene);
		Assert.NotNull(Game.Find("Takeoffpass"));
		Game.Do("wait 1.5");
		Assert.Equal(end, Game.Scene);
	}

	[Fact]
	public void TutorialRunsItsStepsAndIsSaved()
	{
		Game.Fresh();
		// Steering in an earlier test's level sets this static, as it would after a finished tutorial.
		HelpTutorial.Gear = false;
		// Fresh prefs leave FinishTutorial at 0, so the tutorial runs, and its first prompt is
		// present by 8.5 seconds.
		Game.Load("LEVEL1");
		Game.Do("wait 8.5");
		Assert.NotNull(Game.Find("CameraAngle"));
		string[][] steps =
		{
			new[] { "tap 78 744", "tap 78 744" },
			new[] { "hold 192 742", "wait 1.2", "release" },
			new[] { "hold 288 742", "wait 1.2", "release" },
			new[] { "hold Drive", "wait 1.2", "release" },
			new[] { "hold Brake", "wait 1.2", "release" },
			new[] { "hold Drive", "swipe 222 300 300 250 0.5", "wait 2", "release" },
			new[] { "swipe 859 180 859 60 0.3", "hold Drive", "wait 2.5", "release" },
		};
		// numbers[i] is the HelpTutorial.number expected after steps[i]. The two camera taps reach
		// 2, and driving in reverse reaches 8, with nothing saved along the way.
		int[] numbers = { 2, 3, 4, 5, 6, 7, 8 };
		for (int i = 0; i < steps.Length; i++)
		{
			Game.Do(steps[i]);
			Assert.Equal(numbers[i], HelpTutorial.number);
			Assert.Equal(0, PlayerPrefs.GetInt("FinishTutorial"));
		}
		// The last step swipes the lever back down to forward and drives. Only then is
		// FinishTutorial saved as 1 and the Gear hint hidden.
		Game.Do("swipe 859 60 859 180 0.3", "hold Drive", "wait 2.5", "release", "wait 2.5");
		Assert.Equal(1, PlayerPrefs.GetInt("FinishTutorial"));
		Assert.False(Game.Find("Gear").guiTexture.enabled);
	}

	[Fact]
	public void LevelFailScreenShowsAnAdAndRetriesOrGoesHome()
	{
		Level("LEVEL2");
		// Hitting a person fails the level and logs the fail-page ad.
		Game.Do("hit person", "wait 0.2");
		Assert.NotNull(Game.Find("LevelFailRetry"));
		Assert.Contains("ads for the levelfail page", Game.log.ToString());
		// Retry reloads the level, so the intro has to be tapped away again.
		Game.Do("tap LevelFailRetry", "tap 640 400");
		Assert.Equal("LEVEL2", Game.Scene);
		Assert.Null(Game.Find("LevelfailScreen"));
		Game.Do("hit person", "tap LevelFailMgame", "tap LevelFailHome");
		Assert.Contains("more games", Game.log.ToString());
		Assert.Equal("Menu", Game.Scene);
		Game.Load("levelfail");
		Game.Do("key Escape");
		Assert.Equal("TruckSelection", Game.Scene);
		Game.Load("LEVEL2");
		// Escape from the fail screen inside a level also goes to TruckSelection. It must restore
		// the time scale and clear the static levelfail flag, both of which outlive the scene.
		Game.Do("tap 640 400", "hit person", "key Escape");
		Assert.Equal("TruckSelection", Game.Scene);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(JControlledCar.levelfail);
	}
}
