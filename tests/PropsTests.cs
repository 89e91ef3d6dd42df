/*
 * Animated props and the image button: coins, rollers, fire and the bridge gap in a run, the menu's
 * rays, and the play button's sprites.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Checks per-frame motion of props by sampling each rotation, waiting 0.1 s and comparing against
/// the first rotation turned about a world axis. The expected turn corresponds to 5 radians per
/// second. The play button's sprite is read after each hover, press and enable change.
/// </summary>
public class PropsTests : PlayTest
{
	/// <summary>
	/// The prefab spawns at (0, 0, 3) with only a yaw, so the same prefab can be tested both
	/// straight and turned.
	/// </summary>
	static GameObject Make(string prefab, float yaw)
	{
		return (GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(0f, 0f, 3f), Quaternion.Euler(0f, yaw, 0f));
	}

	/// <summary>Asserts that the transform turned from its first rotation by angle degrees about the world axis.</summary>
	static void Turned(Quaternion before, Transform after, Vector3 axis, float angle)
	{
		// Forward and up are both compared, so a turn about the wrong axis that happens to keep
		// forward still fails; the tolerance is 0.01 on unit vectors.
		Vector3 expected = Quaternion.AngleAxis(angle, axis) * (before * Vector3.forward), actual = after.rotation * Vector3.forward;
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
		expected = Quaternion.AngleAxis(angle, axis) * (before * Vector3.up);
		Assert.True(Vector3.Distance(expected, after.rotation * Vector3.up) < 0.01f);
	}

	[Fact]
	public void Coins_rollers_fire_and_the_bridge_gap_move_by_the_tile_they_sit_on()
	{
		Start("FreeRun");
		GameObject coin = (GameObject)Object.Instantiate(Resources.Load("RunPrefabs/coin_d"), Vector3.zero, Quaternion.Euler(90f, 30f, 0f));
		Transform straight = Make("RunPrefabs/I-Tile Broken With Roller", 0f).transform.GetChild(0), turned = Make("RunPrefabs/Bridge_I-Tile Obst.Roller", 90f).transform.GetChild(0);
		GameObject fireStraight = Make("RunPrefabs/Bridge_I-Tile Fire", 0f), fireTurned = Make("RunPrefabs/Bridge_I-Tile Fire", 270f);
		Transform gap = Make("RunPrefabs/Bridge_I-Tile_Broken", 90f).transform.GetChild(0);
		// A first wait lets the props start before the reference rotations are sampled.
		Run("wait 0.03");
		Quaternion coinAt = coin.transform.rotation, straightAt = straight.rotation, turnedAt = turned.rotation;
		float gapAt = gap.localEulerAngles.z;
		Run("wait 0.1");
		// 5 × 0.1 = 0.5 radians, which is about 28.6 degrees.
		float radians = 5f * 0.1f * Mathf.Rad2Deg;
		Turned(coinAt, coin.transform, Vector3.up, radians);
		// A roller on a straight tile turns about world −x, while one on a tile yawed 90 degrees
		// turns about world z.
		Turned(straightAt, straight, new Vector3(-1f, 0f, 0f), radians);
		Turned(turnedAt, turned, Vector3.forward, radians);
		// The gap piece's local z angle rises by 30 degrees in 0.1 s, checked to one decimal
		// place.
		Assert.Equal(gapAt + 30f, gap.localEulerAngles.z, 1);
		// The fire's force follows the tile's yaw: +x at yaw 0 and −z at yaw 270.
		Assert.Equal(new Vector3(15f, 0f, 0f), fireStraight.GetComponentInChildren<ParticleAnimator>().force);
		Assert.Equal(new Vector3(0f, 0f, -15f), fireTurned.GetComponentInChildren<ParticleAnimator>().force);
	}

	[Fact]
	public void The_menu_rays_turn_and_the_play_button_follows_hover_and_press()
	{
		Start("MenuScreen");
		Transform rays = GameObject.Find("Rays").transform;
		Quaternion raysAt = rays.rotation;
		Run("wait 0.1");
		Turned(raysAt, rays, Vector3.forward, 5f * 0.1f * Mathf.Rad2Deg);
		Assert.Equal("play_normal", Sprite("PlayButton"));
		Run("send OnHover true");
		Assert.Equal("play_hover", Sprite("PlayButton"));
		Run("send OnPress true");
		Assert.Equal("play_pressed", Sprite("PlayButton"));
		Run("send OnPress false");
		Assert.Equal("play_normal", Sprite("PlayButton"));
		GameObject button = GameObject.Find("PlayButton");
		// With its collider disabled and the object re-enabled, the button shows its disabled
		// sprite, and a later hover leaves it unchanged.
		button.GetComponent<Collider>().enabled = false;
		button.SetActive(false);
		button.SetActive(true);
		Assert.Equal("play_disabled", Sprite("PlayButton"));
		Run("send OnHover true");
		Assert.Equal("play_disabled", Sprite("PlayButton"));
	}
}
