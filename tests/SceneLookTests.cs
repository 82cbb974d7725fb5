/*
 * Exercises the look components on a Level6 host. LightAndSkybox and SkyboxChanger write
 * RenderSettings, LoadFromResouces reads a texture from a temporary Resources folder,
 * SmoothFollowTarget keeps the camera at a height above its target, and DesertTerrainActivation
 * keeps a single terrain alive across scene loads.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SceneLookTests : Scene
{
	public SceneLookTests () : base("Level6") {}

	[Fact]
	public void SkyAndAmbientAreSetTextureLoadsAndCameraFollows ()
	{
		var look = Host.Spawn<LightAndSkybox>(setup: l => l.ambientcol = Color.red);
		Assert.Equal(Color.red, RenderSettings.ambientLight);
		Assert.Same(look.skyboxMat, RenderSettings.skybox);
		var changer = Host.Spawn<SkyboxChanger>(setup: s => s.ambientColor = Color.green);
		Assert.Equal(Color.green, RenderSettings.ambientSkyColor);
		Assert.Equal(Color.green, RenderSettings.ambientLight);
		RenderSettings.skybox = look.skyboxMat;
		changer.gameObject.SetActive(false);
		// Turning the object off and on again is enough for SkyboxChanger to put its own skybox
		// back over the one set just above.
		changer.gameObject.SetActive(true);
		Assert.Same(changer.mySkybox, RenderSettings.skybox);

		string assets = Path.Combine(Path.GetTempPath(), "sniper-tests", Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(assets, "Resources", "Sand"));
		// An empty dune.png under Resources/Sand in a fresh temp folder is enough, and the loaded
		// texture is named after the file without its extension.
		File.WriteAllBytes(Path.Combine(assets, "Resources", "Sand", "dune.png"), new byte[0]);
		string was = Host.AssetsPath;
		Host.AssetsPath = assets;
		try {
			var dune = Host.Spawn<LoadFromResouces>(setup: r => { r.gameObject.AddComponent<Renderer>(); r.nameOfTexture = "Sand/dune"; });
			Assert.Equal("dune", dune.GetComponent<Renderer>().material.mainTexture.name);
		} finally { Host.AssetsPath = was; }

		var cam = Host.Spawn<SmoothFollowTarget>(setup: f => { f.height = 1.5f; f.target.position = new Vector3(1, 2, 3); });
		Host.Frame();
		// Height is added to the target's y with no lag within a frame: (1, 2, 3) gives (1, 3.5,
		// 3).
		Assert.Equal(new Vector3(1, 3.5f, 3), cam.transform.position);
		cam.target.position = new Vector3(-4, 0, 8);
		Host.Frame();
		Assert.Equal(new Vector3(-4, 1.5f, 8), cam.transform.position);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void AMissingResourcesTextureLeavesTheRendererWithout ()
	{
		var missing = Host.Spawn<LoadFromResouces>(setup: r => {
			// A texture set beforehand is cleared when the named resource does not exist.
			r.gameObject.AddComponent<Renderer>().material.mainTexture = new Texture2D();
			r.nameOfTexture = "Sand/none";
		});
		Assert.Null(missing.GetComponent<Renderer>().material.mainTexture);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void OnlyTheFirstTerrainOutlivesSceneLoadsShownOnItsLevels ()
	{
		// Resets the private static created flag so the first Terrain spawned in this test counts
		// as the first.
		typeof(DesertTerrainActivation).GetField("created", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		var terrains = new List<GameObject>();
		SceneManager.sceneLoaded += (s, m) => terrains.Add(Host.Spawn<DesertTerrainActivation>("Terrain").gameObject);
		foreach (var (level, shown) in new[] { ("Level1", false), ("Level5", true), ("Level2", false) }) {
			Application.LoadLevel(level);
			Host.Frame();
			// Every load spawns a new Terrain, and the predicate counts only those not destroyed,
			// so exactly one survives each time.
			Assert.Single(terrains, t => t);
			Assert.Equal(shown, terrains[0].activeSelf);
		}
	}
}
