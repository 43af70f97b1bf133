/*
 * Taps and clicks in the room through the built game, and checks DynamicObjectPositioning's edge
 * placement in-process against a camera and sprite the test sets up.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Edge = DynamicObjectPositioning.Edge;
using OffsetSize = DynamicObjectPositioning.OffsetSize;

public class MainRoomTests {

	[Fact]
	public void RoomObjectsPlayOnATapAndIgnoreTapsUntilTheClipEnds() {
		string[] screen = Game.Play("""
			load MainRoom
			tap Lamp
			tap Lamp
			wait 1
			tap Lamp
			tap Radio
			wait 1
			""");
		// The first tap plays the animation, the particles and the sound, in that order.
		Assert.Equal("tap Lamp\n[anim] LampModel: Animate\n[particles] LampParticles play\n[sound] LampModel play", screen[2]);
		// A tap while the first clip still plays prints only the typed line.
		Assert.Equal("tap Lamp", screen[3]);
		Assert.Equal("wait 1\n[sprite] LampModel: Lamp_1\n[sprite] LampModel: Lamp_2", screen[4]);
		Assert.Contains("[anim] LampModel: Animate", screen[5]);
		Assert.Equal("tap Radio\n[anim] RadioModel: Animate\n[sound] RadioModel play", screen[6]);
		// The radio has no particles, and its sound line shows again during the second wait.
		Assert.Equal("wait 1\n[sprite] LampModel: Lamp_1\n[sprite] LampModel: Lamp_2\n[sound] RadioModel play", screen[7]);
	}

	[Fact]
	public void ATapWithSoundOffPlaysNoSound() {
		string[] screen = Game.Play("""
			click MainScene ToggleSoundButton
			load MainRoom
			tap Lamp
			""");
		Assert.Equal("tap Lamp\n[anim] LampModel: Animate\n[particles] LampParticles play", screen[3]);
	}

	[Fact]
	public void LightToggleFlipsTheButtonSprite() {
		string[] screen = Game.Play("""
			load MainRoom
			click LightManager toggleLightSource
			click LightManager toggleLightSource
			""");
		Assert.Equal("click LightManager toggleLightSource\n[sprite] LightButton: light_off", screen[2]);
		Assert.Equal("click LightManager toggleLightSource\n[sprite] LightButton: light_on", screen[3]);
	}

	[Fact]
	public void EdgeSnappingMovesTheWindowAndLogsItsOffset() {
		string[] screen = Game.Play("load MainRoom\n");
		// Loading the room logs 1 and then moves the window to x 1.81.
		Assert.Contains("[log] 1\n[move] Window (1.81, 1.00, 0.00)", screen[1]);
	}

	[Fact]
	public void EachOffsetSizeMovesTheCentreInwardFromEitherEdge() {
		// An orthographic camera of size 5 at x 0 on a 1080 x 1920 screen: edges at x -2.8125 and 2.8125.
		var expected = new List<(Transform, float)>();
		// Placement happens in the scene's first frame, so positions read after Run returns
		// already reflect it.
		Engine.Run(() => {
			new GameObject("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
			// Inward distances are the size fractions of 2, with custom taking customOffset; for
			// example leftEdge with thirdSize lands at -2.8125 + 0.6667 = -2.1458.
			var inward = new Dictionary<OffsetSize, float> {
				[OffsetSize.center] = 0, [OffsetSize.thirdSize] = 2 / 3f, [OffsetSize.halfSize] = 1,
				[OffsetSize.twoThirdsSize] = 4 / 3f, [OffsetSize.fullSize] = 2, [OffsetSize.custom] = 0.5f
			};
			foreach (Edge edge in new[] { Edge.leftEdge, Edge.rightEdge, Edge.original })
				foreach (var (size, offset) in inward) {
					GameObject go = new GameObject("Object");
					go.transform.position = new Vector3(0.25f, 1, 0);
					go.AddComponent<SpriteRenderer>().sprite = new Sprite("object", 2, 1);
					DynamicObjectPositioning positioning = go.AddComponent<DynamicObjectPositioning>();
					positioning.edge = edge;
					positioning.offsetSize = size;
					positioning.customOffset = 0.5f;
					// The original edge leaves x at its starting 0.25.
					expected.Add((go.transform, edge == Edge.leftEdge ? -2.8125f + offset : edge == Edge.rightEdge ? 2.8125f - offset : 0.25f));
				}
		});
		foreach (var (transform, x) in expected)
			Assert.Equal(x, transform.position.x, 4);
	}
}
