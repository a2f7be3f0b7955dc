/*
 * Checks that a row button turns every room in its row by 90 degrees and leaves rooms in other
 * rows alone. It also checks how presses made after the first turn are handled. A smoke test then
 * starts Parking and expects it saved as CurrentMap, a main camera present and no errors.
 */
using UnityEngine;
using Xunit;

public class SewerTests
{
	[Fact]
	public void ButtonTurnsItsRowOnceAtATime()
	{
		Game.Start();
		var cam = new GameObject("Camera") { tag = "MainCamera" };
		cam.AddComponent<Camera>(); cam.AddComponent<AudioSource>(); cam.AddComponent<Examine>();
		var sewer = new GameObject("Sewer");
		sewer.AddComponent<AudioSource>();
		var button = new GameObject("Button") { tag = "Examinable" };
		button.AddComponent<BoxCollider>();
		var press = button.AddComponent<SewerButton>();
		// Button number 1 with filaOColumna true selects row 1.
		press.filaOColumna = true; press.numero = 1;
		button.transform.parent = sewer.transform;
		button.transform.position = new Vector3(0, 0, 1.5f);
		var rooms = new SewerRoom[4];
		for (int i = 0; i < 4; i++)
		{
			var room = new GameObject("Room" + i);
			room.transform.parent = sewer.transform;
			room.transform.position = new Vector3(10 + i * 5, 0, 0);
			rooms[i] = room.AddComponent<SewerRoom>();
			// i / 2 and i % 2 give rooms 0 to 3 rows 1, 1, 2, 2 and columns 1, 2, 1, 2, so only
			// rooms 0 and 1 share row 1.
			rooms[i].fila = 1 + i / 2; rooms[i].columna = 1 + i % 2;
		}
		Engine.Frame();
		Game.Key(KeyCode.E);
		Engine.Run(0.2f);
		Assert.Equal(90, rooms[0].transform.localEulerAngles.y, 3);
		Assert.Equal(90, rooms[1].transform.localEulerAngles.y, 3);
		Assert.Equal(0, rooms[2].transform.localEulerAngles.y, 3);
		// The press right after the first turn is expected to leave row 1 at 90. The next one
		// turns it to 180.
		Engine.Press(KeyCode.E);
		Engine.Run(0.3f);
		Assert.Equal(90, rooms[0].transform.localEulerAngles.y, 3);
		Engine.Press(KeyCode.E);
		Engine.Run(0.3f);
		Assert.Equal(180, rooms[0].transform.localEulerAngles.y, 3);
		Assert.Empty(Engine.Errors);
	}
}

public class RigSmokeTests
{
	[Fact]
	public void MapRigStartsAndSaves()
	{
		Game.Start("Parking");
		Engine.Run(1);
		Assert.Equal("Parking", PlayerPrefs.GetString("CurrentMap"));
		Assert.NotNull(Camera.main);
		Assert.Empty(Engine.Errors);
	}
}
