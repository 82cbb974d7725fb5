/*
 * Spawns five level markers in the starter scene. Each shows its current, locked or unlocked plane
 * from its level{n}Status preference, and the shared rotator is checked to move onto the current
 * marker. With nothing saved, level 1 is Current and the rest are Locked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapMarkersTests : Scene
{
	public MapMarkersTests () : base("LevelSelectionStarter") {}

	/// <summary>
	/// Markers Level1 to Level5 sit at x = 10, 20 … 50 and share one rotator.
	/// </summary>
	static LevelSelectorActivator[] Markers (GameObject rotator) => Enumerable.Range(1, 5).Select(i => Host.Spawn<LevelSelectorActivator>("Level" + i, m => {
		m.rotator = rotator;
		m.transform.position = new Vector3(i * 10, 0, 0);
	})).ToArray();

	/// <summary>
	/// Each marker becomes the letters of its active planes, so "U U C L L" means levels 1–2
	/// unlocked, level 3 current and levels 4–5 locked.
	/// </summary>
	static string Planes (LevelSelectorActivator[] markers) =>
		string.Join(" ", markers.Select(m => (m.currentPlane.activeSelf ? "C" : "") + (m.lockedPlane.activeSelf ? "L" : "") + (m.UnlockedPlane.activeSelf ? "U" : "")));

	[Fact]
	public void EachMarkerShowsItsStatusAndTheRotatorSitsOnTheCurrentOne ()
	{
		GameObject rotator = new GameObject("rotator");
		LevelSelectorActivator[] markers = Markers(rotator);
		Assert.Equal("Current", PlayerPrefs.GetString("level1Status"));
		Assert.Equal("Locked", PlayerPrefs.GetString("level5Status"));
		Assert.Equal("C L L L L", Planes(markers));
		Assert.Equal(new Vector3(10, 0, 0), rotator.transform.position);

		Host.Reset("LevelSelectionStarter");
		PlayerPrefs.SetString("level1Status", "Cleared");
		PlayerPrefs.SetString("level2Status", "Cleared");
		PlayerPrefs.SetString("level3Status", "Current");
		markers = Markers(rotator = new GameObject("rotator"));
		Assert.Equal("U U C L L", Planes(markers));
		// Level 3 is current, so the rotator goes to its marker at x 30.
		Assert.Equal(new Vector3(30, 0, 0), rotator.transform.position);
	}
}
