using UnityEngine;
using Xunit;

/// <summary>The simple bus controller player and the simple input script multitouch1, which no scene of the host
/// holds: each test puts them on a bus or a panel of its own.</summary>
public class ControllerTests : GameTest
{
	static player Bus()
	{
		Game.Fresh();
		player bus = null;
		// player reads the level number from the scene's name, so the test scene is named as a level.
		PlayerLoop.scenes["LEVEL0"] = () =>
		{
			GameObject pause = new GameObject("pause");
			pause.transform.position = new Vector3(0.9f, 0.9f, 0f);
			pause.transform.localScale = Vector3.zero;
			pause.AddComponent<GUITexture>();
			new GameObject("pausescreen").AddComponent<GUITexture>();
			new GameObject("Driverpositionnew");
			new GameObject("obstacle");
			new GameObject("Destination");
			GameObject body = new GameObject("bus");
			body.AddComponent<Rigidbody>();
			bus = body.AddComponent<player>();
			bus.frontleft = new GameObject("fl").AddComponent<WheelCollider>();
			bus.frontright = new GameObject("fr").AddComponent<WheelCollider>();
			bus.rearleft = new GameObject("rl").AddComponent<WheelCollider>();
			bus.rearright = new GameObject("rr").AddComponent<WheelCollider>();
			bus.gearratio = new float[] { 4f, 2.5f, 1.5f, 1f };
		};
		Game.Load("LEVEL0");
		multitouch.accelG = multitouch.deAccelG = multitouch.gearG = false;
		return bus;
	}

	[Fact]
	public void PlayerDrivesTheRearWheelsAndShiftsByRpm()
	{
		player bus = Bus();
		multitouch.accelG = true;
		Game.Do("wait 0.1");
		Assert.Equal(250f / 4f * 0.25f / 2f, bus.rearleft.motorTorque, 3);
		Assert.Equal(0.25f, bus.frontleft.motorTorque);
		bus.frontleft.rpm = bus.frontright.rpm = 1000f;
		Game.Do("wait 0.1");
		Assert.Equal(1, bus.currentgear);
		bus.frontleft.rpm = bus.frontright.rpm = 300f;
		Game.Do("wait 0.1");
		Assert.Equal(0, bus.currentgear);
		multitouch.accelG = false;
		multitouch.deAccelG = true;
		Game.Do("wait 0.1");
		Assert.True(bus.rearleft.motorTorque < 250f / 4f * 0.25f / 2f * 0.9f, "braking lowers the torque");
	}

	[Fact]
	public void PlayerStopsWhenIdleButNotWhileBrakingAndSlipsRollingBack()
	{
		player bus = Bus();
		multitouch.deAccelG = true;
		bus.rigidbody.velocity = new Vector3(0f, 0f, 5f);
		Game.Do("wait 0.1");
		Assert.Equal(5f, bus.rigidbody.velocity.z);
		multitouch.deAccelG = false;
		Game.Do("wait 0.1");
		Assert.Equal(0f, bus.rigidbody.velocity.z);
		bus.frontleft.rpm = -100f;
		Game.Do("hold 100 100");
		foreach (WheelCollider wheel in new[] { bus.frontleft, bus.frontright })
		{
			Assert.Equal(0.05f, wheel.forwardFriction.stiffness);
			Assert.Equal(0.022f, wheel.sidewaysFriction.stiffness);
		}
		Assert.Equal(1f, bus.rearleft.forwardFriction.stiffness);
		Game.Do("release");
	}

	[Fact]
	public void PlayerPausesAndCyclesItsCameraViews()
	{
		Bus();
		player.camview = 1;
		foreach (int view in new[] { 2, 3, 1 })
		{
			Game.Do("tap 160 725");
			Assert.Equal(view, player.camview);
		}
		Game.Do("tap pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(Game.Find("pausescreen"));
	}

	[Theory]
	[InlineData("obstacle", "levelfail")]
	[InlineData("Destination", "levelcomplete")]
	public void PlayerEndsTheLevelOnCollision(string other, string scene)
	{
		Bus();
		Game.Do("hit " + other);
		Assert.Equal(scene, Game.Scene);
	}

	[Fact]
	public void Multitouch1ButtonsAndArrowsSetItsFlags()
	{
		Game.Fresh();
		PlayerLoop.scenes["panel"] = () =>
		{
			multitouch1 panel = new GameObject("panel").AddComponent<multitouch1>();
			string[] names = { "drive", "brake", "gear" };
			GUITexture[] buttons = new GUITexture[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject go = new GameObject(names[i]);
				go.transform.position = new Vector3(0.2f + 0.2f * i, 0.2f, 0f);
				go.transform.localScale = Vector3.zero;
				buttons[i] = go.AddComponent<GUITexture>();
			}
			panel.GDrivee = buttons[0];
			panel.Gbrake = buttons[1];
			panel.Ggear = buttons[2];
		};
		Game.Load("panel");
		Game.Do("hold drive");
		Assert.True(multitouch1.accelG);
		Game.Do("release", "hold brake");
		Assert.True(multitouch1.deAccelG);
		Assert.False(multitouch1.accelG);
		Game.Do("release", "tap gear");
		Assert.True(multitouch1.gearG);
		Game.Do("tap gear");
		Assert.False(multitouch1.gearG);
		Game.Do("hold gear", "wait 0.1", "release");
		Assert.True(multitouch1.gearG);
		Game.Do("holdkey UpArrow", "holdkey DownArrow");
		Assert.True(multitouch1.accelG && multitouch1.deAccelG);
		Game.Do("releasekey UpArrow", "releasekey DownArrow");
		Assert.False(multitouch1.accelG);
	}
}
