/*
 * The effects demo (WFX_Demo scene): a click on the wall spawns the effect where it hits, facing
 * out of the wall; the effect's scripts then flicker its light, keep its billboard facing the
 * camera, and remove it when its particles are done or its delay is over.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DemoTests : PlayTest
{
	static GameObject Spawned() { return GameObject.Find("WFX_Effect(Clone)"); }

	[Fact]
	public void A_click_on_the_wall_spawns_the_effect_facing_out_which_flickers_faces_the_camera_and_goes()
	{
		Start("WFX_Demo");
		Run("mouse 400 240");
		GameObject effect = Spawned();
		Assert.True(Vector3.Distance(new Vector3(0f, 0f, 9.5f), effect.transform.position) < 0.01f);
		Assert.True(Vector3.Distance(new Vector3(0f, 0f, -1f), effect.transform.forward) < 0.01f);
		Light flash = effect.GetComponentInChildren<Light>();
		HashSet<bool> states = new HashSet<bool>();
		for (int i = 0; i < 6; i++) { Run("wait 0.03"); states.Add(flash.enabled); }
		Assert.Equal(2, states.Count);
		Transform billboard = effect.transform.GetChild(1);
		Vector3[] vertices = billboard.GetComponent<ParticleSystemRenderer>().mesh.vertices;
		Vector3[] quad = ((GameObject)Resources.Load("WFX_Effect")).transform.GetChild(1).GetComponent<ParticleSystemRenderer>().mesh.vertices;
		for (int i = 0; i < quad.Length; i++) Assert.True(Vector3.Distance(quad[i], billboard.rotation * vertices[i]) < 0.01f);
		Run("wait 0.7");
		Assert.True(effect != null);
		Run("wait 1");
		Assert.True(effect == null);
		Assert.Equal(0, Engine.errors);
	}

	[Fact]
	public void A_miss_spawns_nothing_and_the_effect_may_only_deactivate_or_wait_for_its_delay()
	{
		Start("WFX_Demo");
		Run("mouse 5 5");
		Assert.Null(Spawned());
		GameObject prefab = (GameObject)Resources.Load("WFX_Effect");
		prefab.GetComponent<WFX_AutoDestructShuriken>().OnlyDeactivate = true;
		Run("mouse 400 240");
		GameObject effect = Spawned();
		Run("wait 2");
		Assert.True(effect != null);
		Assert.False(effect.activeSelf);
		Run("wait 3");
		Assert.True(effect != null);
		prefab.GetComponent<ParticleSystem>().duration = 10f;
		Run("mouse 400 240");
		effect = Spawned();
		Run("wait 2.8");
		Assert.True(effect != null);
		Run("wait 0.3");
		Assert.True(effect == null);
	}
}
