/*
 * Drives the first level's scene through frames, clicks, touches and held keys, and checks the
 * quit button, lever, pedals, steering wheel, countdown, crash handling and wheel and trailer
 * behaviour. Each test builds scene "1" after any platform or screen setup it needs, pokes input
 * or sends messages, and then steps frames before asserting. The base constructor resets every
 * setting a test changes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	static Drawing Wheel ()
	{
		// Single throws unless exactly one drawing this frame has a texture, so a test that calls
		// this also checks that the wheel is the only textured drawing.
		return GUI.drawn.Single(d => d.texture != null);
	}

	[Fact]
	public void TheQuitGameButtonQuitsOnAClick ()
	{
		Scenes.Build("1");
		Click(440, 285);
		Assert.True(Application.quit);
	}

	[Fact]
	public void TheLeverFlipsOnAClickOrATouchThatEnds ()
	{
		Scenes.Build("1");
		// One click flips the lever to reverse. The touch that begins leaves it there, and only
		// the ended touch flips it back to forward.
		Click(370, 190);
		Assert.True(Get<PalancaCambios>("Palanca").palancaReversa);
		Assert.Equal("PalancaReverse", Art("Palanca"));
		Application.platform = RuntimePlatform.Android;
		Touch(370, 190, TouchPhase.Began);
		Assert.Equal("PalancaReverse", Art("Palanca"));
		Touch(370, 190, TouchPhase.Ended);
		Assert.False(Get<PalancaCambios>("Palanca").palancaReversa);
		Assert.Equal("PalancaForward", Art("Palanca"));
	}

	[Fact]
	public void TheAcceleratorIsOnlyOnWhileHeldUnlessAutoAccel ()
	{
		// Set before the build so the pedal reads touches instead of the mouse.
		Application.platform = RuntimePlatform.Android;
		Scenes.Build("1");
		PedalAcelerador pedal = Get<PedalAcelerador>("PedalAcelerador");
		Touch(440, 80, TouchPhase.Stationary);
		Assert.Equal(1, pedal.forward);
		Assert.Equal(0.35f, pedal.guiTexture.color.a);
		// With no new touch, the next frame drops forward to 0 and alpha to 0.2, until autoAccel
		// forces forward back to 1.
		Frames(1);
		Assert.Equal(0, pedal.forward);
		Assert.Equal(0.2f, pedal.guiTexture.color.a);
		Globals.autoAccel = true;
		Frames(1);
		Assert.Equal(1, pedal.forward);
	}

	[Fact]
	public void TheBrakeIsOnlyOnWhileHeld ()
	{
		Scenes.Build("1");
		PedalFreno pedal = Get<PedalFreno>("PedalFreno");
		// The down arrow key or mouse button 1 holds the brake. Clearing the keys releases it on
		// the next frame.
		Input.keys.Add(KeyCode.DownArrow);
		Frames(1);
		Assert.Equal(1, pedal.brake);
		Input.keys.Clear();
		Frames(1);
		Assert.Equal(0, pedal.brake);
		Input.mouseButtons.Add(1);
		Frames(1);
		Assert.Equal(1, pedal.brake);
	}

	[Fact]
	public void TheWheelTurnsLeftOfItsPivotNegativeAndEasesBack ()
	{
		Scenes.Build("1");
		SteeringWheel wheel = Get<SteeringWheel>("Volante");
		// A press left of the wheel's pivot gives -45.
		Input.mousePosition = new Vector3(40, 120, 0);
		Input.mouseButtons.Add(0);
		Frames(1);
		Assert.Equal(-45, wheel.angle, 3);
		Assert.Equal(-45, Wheel().rotation, 3);
		Assert.Equal(new Rect(16, 176, 128, 128), Wheel().rect);
		Input.mousePosition = new Vector3(300, 300, 0);
		Frames(1);
		// Once the press leaves that spot, one frame eases the angle back by 2/60 of itself: -45 *
		// (1 - 1/30) = -43.5.
		Assert.Equal(-45 * (1 - 2 / 60f), wheel.angle, 3);
	}

	[Fact]
	public void TheWheelHoldsItsSideAtTheWrap ()
	{
		Scenes.Build("1");
		RotableGui drawing = Get<RotableGui>("Volante");
		Input.mouseButtons.Add(0);
		Input.mousePosition = new Vector3(60, 20, 0);
		Frames(1);
		float leftSide = drawing.angle;
		// Moving right past the wrap point marks the wheel as trabado "derecha" and keeps the
		// angle from the left-side frame.
		Input.mousePosition = new Vector3(100, 20, 0);
		Frames(2);
		Assert.Equal("derecha", drawing.trabado);
		Assert.Equal(leftSide, drawing.angle);
	}

	[Fact]
	public void ARetinaScreenDoublesTheWheel ()
	{
		// Doubling the screen from 480x320 doubles the press point (40,120 to 80,240) and the
		// wheel rect (16,176,128 to 32,352,256), while the angle stays -45.
		Screen.width = 960;
		Screen.height = 640;
		Scenes.Build("1");
		Input.mousePosition = new Vector3(80, 240, 0);
		Input.mouseButtons.Add(0);
		Frames(1);
		Assert.Equal(-45, Get<SteeringWheel>("Volante").angle, 3);
		Assert.Equal(new Rect(32, 352, 256, 256), Wheel().rect);
	}

	[Fact]
	public void TheRetinaWheelTurnsLeftOfX160NegativeAndOnDesktopOnlyWhileHeld ()
	{
		// retinaHud makes the build use SteeringWheelRetina. On desktop, a pointer with no button
		// held leaves it at 0.
		Scenes.retinaHud = true;
		Scenes.Build("1");
		SteeringWheelRetina wheel = Get<SteeringWheelRetina>("Volante");
		Input.mousePosition = new Vector3(120, 200, 0);
		Frames(1);
		Assert.Equal(0, wheel.angle);
		Input.mouseButtons.Add(0);
		Frames(1);
		Assert.Equal(-45, wheel.angle, 3);
		Assert.Equal(-45, Wheel().rotation, 3);
		Assert.Equal(256, Wheel().rect.width);
		Application.platform = RuntimePlatform.Android;
		// A moved touch at (120,120) on Android gives -135.
		Touch(120, 120, TouchPhase.Moved);
		Assert.Equal(-135, wheel.angle, 3);
	}

	[Fact]
	public void ThePunishZoneSpeedsTheCountdownUpAndTurnsItRedUntilZeroEndsTheGame ()
	{
		Scenes.Build("1");
		LevelManager level = Get<LevelManager>("LevelManager");
		Frames(1);
		// The truck's collider enters the punish zone. After 60 frames the timer reads 55 and the
		// text is red.
		GameObject.Find("ZonaCastigo").SendMessage("OnTriggerEnter", Get<Collider>("Camion"));
		Frames(60);
		Assert.Equal(55, level.timer, 1);
		Assert.Equal(Color.red, GUI.drawn.Single(d => d.text != null).color);
		GameObject.Find("ZonaCastigo").SendMessage("OnTriggerExit", Get<Collider>("Camion"));
		// Outside the zone, the next 60 frames take only one unit off, from 55 to 54.
		Frames(60);
		Assert.Equal(54, level.timer, 1);
		Assert.Equal(Color.white, GUI.drawn.Single(d => d.text != null).color);
		// A timer just above zero ends the game in one frame and is held at 0, not left negative.
		level.timer = 0.01f;
		Frames(1);
		Assert.True(LevelManager.gameEnded);
		Assert.Equal(0, level.timer);
	}

	[Fact]
	public void ACrashOnAnythingButGroundOrTrailerEndsTheGameOnce ()
	{
		Scenes.Build("1");
		Frames(1);
		GameObject truck = GameObject.Find("Camion");
		// Ground and Acoplado are ignored, and the second Wall hit adds no sound, so exactly one
		// clip plays.
		foreach(string name in new[] { "Ground", "Acoplado", "Wall", "Wall" })
			truck.SendMessage("OnCollisionEnter", new Collision { collider = Get<Collider>(name) });
		Assert.Single(Get<AudioSource>("Camion").played);
		Assert.True(LevelManager.gameEnded);
		Frames(1);
		Assert.Contains(GUI.drawn, d => d.text == "Oh no, you have crashed!");
	}

	[Fact]
	public void AWheelSitsOnTheGroundOrHangsAndTurnsAndSpinsWithItsCollider ()
	{
		Scenes.Build("1");
		WheelAlignment wheel = Get<WheelAlignment>("RuedaTractor");
		wheel.CorrespondingCollider.rpm = 10;
		wheel.CorrespondingCollider.steerAngle = 30;
		Frames(1);
		Assert.Equal(0.5f, wheel.transform.position.y, 3);
		Assert.Equal(1, wheel.RotationValue, 3);
		// Turning forward (0,0,1) by the collider's 30 degree steer gives x = sin 30° = 0.5.
		Assert.Equal(0.5f, (wheel.transform.rotation * new Vector3(0, 0, 1)).x, 2);
		// With the collider raised to y 2, the wheel hangs at 1.7 instead of sitting at 0.5.
		wheel.CorrespondingCollider.transform.position.y = 2;
		Frames(1);
		Assert.Equal(1.7f, wheel.transform.position.y, 3);
	}

	[Fact]
	public void ATrailerWheelIsLockedOnlyOnceHitchedAndSkidsOverOnePointFive ()
	{
		Scenes.Build("1");
		WheelAlignment wheel = Get<WheelAlignment>("RuedaAcoplado");
		ConfigurableJoint joint = wheel.cfgJoint;
		Frames(1);
		// Before hitching, the joint is Free and the collider has a brake torque of 1000.
		Assert.Equal(ConfigurableJointMotion.Free, joint.zMotion);
		Assert.Equal(1000, wheel.CorrespondingCollider.brakeTorque);
		GameObject.Find("Acoplado").SendMessage("OnTriggerEnter", Get<Collider>("Camion"));
		// The spin is read from CorrespondingColliderRotation, and the slip from
		// CorrespondingCollider.
		wheel.CorrespondingColliderRotation.rpm = 10;
		wheel.CorrespondingCollider.groundHit.sidewaysSlip = 1.5f;
		Frames(1);
		Assert.Equal(ConfigurableJointMotion.Locked, joint.zMotion);
		Assert.Equal(1, wheel.RotationValue, 3);
		Assert.Null(GameObject.Find("Derrape(Clone)"));
		// A slip of 1.5 makes no skid, but -1.6 does, so the magnitude is tested and the sign is
		// ignored.
		wheel.CorrespondingCollider.groundHit.sidewaysSlip = -1.6f;
		Frames(1);
		Assert.NotNull(GameObject.Find("Derrape(Clone)"));
	}
}
