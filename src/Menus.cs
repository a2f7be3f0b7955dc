/*
 * Holds the inventory and its GUI as static state. Inventory has eight slots, with 0 meaning
 * empty. Holder keeps spawned GUI objects at fixed indexes: 0 is the dialog, 1–8 the slot frames,
 * 9–16 the icons, 17–19 the description frame, selector and text, 20–21 the hand item, and 22–23
 * the combine markers. ShowInv builds the open view, and on closing it fades the view out and
 * shows the chosen item in the hand. Combining runs through CreateCombinator, CheckCombination and
 * ResetSelector.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Menus : MonoBehaviour
{
	[System.NonSerialized]
	public static int curInvSlot;
	[System.NonSerialized]
	public static int curID;
	[System.NonSerialized]
	public static string mensaje = "";
	[System.NonSerialized]
	public static int[] Inventory = new int[8];
	[System.NonSerialized]
	public static GameObject[] Holder = new GameObject[50];
	[System.NonSerialized]
	public static bool lockInv = true;
	[System.NonSerialized]
	public static bool superLock = true; // Si la animación se ejecuta a la mitad, el inventario no se lockea, así se abrirá rápido al iniciar el juego
	[System.NonSerialized]
	public static int[] toCombine = new int[2];

	/// <summary>
	/// Only one dialog exists at a time, because the previous one in Holder[0] is told to fade
	/// quickly before being replaced.
	/// </summary>
	public static void Say(params string[] info)
	{
		if (Holder[0] != null)
		{
			Holder[0].SendMessage("FastFade", null);
		}
		Holder[0] = (GameObject)Instantiate(Resources.Load("GUI/PlayerDialog", typeof(GameObject)), new Vector3(0.5f, 0.1f, 1), Quaternion.identity);
		Holder[0].SendMessage("Write", info);
	}

	/// <summary>
	/// This shares Holder[0] with Say, so a credits line also dismisses a player line.
	/// </summary>
	public static void CreditsSay(string[] info)
	{
		if (Holder[0] != null)
		{
			Holder[0].SendMessage("FastFade", null);
		}
		Holder[0] = (GameObject)Instantiate(Resources.Load("GUI/CreditsDialog", typeof(GameObject)), new Vector3(0.5f, 0.1f, 13), Quaternion.identity);
		Holder[0].SendMessage("Write", info);
	}

	/// <summary>
	/// Returns true only if each id in items is in some slot, and an empty items array returns
	/// true. Counts are not checked: with Inventory {3,5,0,…}, items {5,3} passes, {3,3} passes,
	/// and {5,7} fails at 7.
	/// </summary>
	public static bool CheckAvailable(int[] items)
	{
		var a = false;
		var x = 0;
		var y = 0;
		var z = true;
		while (x < items.Length)
		{
			a = false;
			y = 0;
			while (y < 8)
			{
				if (Inventory[y] == items[x])
				{
					a = true;
				}
				y++;
			}
			if (!a)
			{
				z = false;
				break;
			}
			x++;
		}
		return z;
	}

	/// <summary>
	/// The item goes into the first slot holding 0. If all eight slots are full, nothing changes.
	/// </summary>
	public static void AddItem(int item)
	{
		var a = 0;
		while (a < 8)
		{
			if (Inventory[a] == 0)
			{
				Inventory[a] = item;
				break;
			}
			a++;
		}
	}

	/// <summary>
	/// Every slot holding this id is cleared, so duplicates are removed together.
	/// </summary>
	public static void RemoveItem(int item)
	{
		Destroy(Holder[20]);
		Destroy(Holder[21]);
		curInvSlot = 0;
		var a = 0;
		while (a < 8)
		{
			if (Inventory[a] == item)
			{
				Inventory[a] = 0;
			}
			a++;
		}
		SortInv();
	}

	/// <summary>
	/// One pass moves each empty slot's right neighbour left. For example, {0,4,0,6} becomes
	/// {4,0,0,6} and then {4,0,6,0}.
	/// </summary>
	public static void SortInv()
	{
		var a = 0;
		while (a < 7)
		{
			if (Inventory[a] == 0)
			{
				Inventory[a] = Inventory[a + 1];
				Inventory[a + 1] = 0;
			}
			a++;
		}
	}

	public static IEnumerator ShowInv(bool show)
	{
		if (show)
		{
			// Through Unity's object truth test, a destroyed slot frame counts as absent, so the
			// view is only built when closed.
			if (!Holder[1])
			{
				lockInv = false;
				superLock = false;
				if (Holder[20] != null)
				{
					Destroy(Holder[20].gameObject);
					Destroy(Holder[21].gameObject);
				}
				Holder[17] = (GameObject)Instantiate(Resources.Load("GUI/InvDescFrame", typeof(GameObject)), Vector3.zero, Quaternion.identity);
				Holder[18] = (GameObject)Instantiate(Resources.Load("GUI/InvSelect", typeof(GameObject)), new Vector3(0, 0, 2), Quaternion.identity);
				Holder[19] = (GameObject)Instantiate(Resources.Load("GUI/InvDescText", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
				UpdateInvIcons();
			}
		}
		else
		{
			// Alpha fades through 0.3, 0.2 and 0.1, 0.03 seconds apart, before everything is
			// destroyed.
			var y = 3;
			while (y > 0)
			{
				{
					var slot = 1;
					while (slot < 19)
					{
						if (Holder[slot] != null)
						{
							var slotColor = Holder[slot].guiTexture.color;
							slotColor.a = y * 0.1f;
							Holder[slot].guiTexture.color = slotColor;
						}
						slot++;
					}
				}
				if (Holder[17] != null)
				{
					{
						var frameColor = Holder[17].guiTexture.color;
						frameColor.a = y * 0.1f;
						Holder[17].guiTexture.color = frameColor;
					}
					{
						var selectColor = Holder[18].guiTexture.color;
						selectColor.a = y * 0.1f;
						Holder[18].guiTexture.color = selectColor;
					}
					{
						var textColor = Holder[19].guiText.material.color;
						textColor.a = y * 0.1f;
						Holder[19].guiText.material.color = textColor;
					}
				}
				yield return new WaitForSeconds(0.03f);
				y--;
			}
			if (Holder[20] != null)
			{
				Destroy(Holder[20].gameObject);
				Destroy(Holder[21].gameObject);
			}
			Holder[20] = (GameObject)Instantiate(Resources.Load("GUI/InvHand", typeof(GameObject)), Vector3.zero, Quaternion.identity);
			Holder[21] = (GameObject)Instantiate(Resources.Load("GUI/InvHandItm", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
			// An empty slot gives curID 0 and loads "Icon0".
			curID = Inventory[curInvSlot];
			Holder[21].guiTexture.texture = (Texture)Resources.Load("GUI/Icons/Icon" + curID);
			y = 1;
			while (y < 20)
			{
				if (Holder[y] != null)
				{
					Destroy(Holder[y]);
				}
				y++;
			}
			// If ShowInv(true) clears superLock within the next 0.1 seconds, lockInv stays false
			// and reopening isn't blocked.
			superLock = true;
			ResetSelector(3, new Color(0.5f, 0.5f, 0.5f, 0.5f));
			yield return new WaitForSeconds(0.1f);
			if (superLock)
			{
				lockInv = true;
			}
		}
	}

	/// <summary>
	/// Rebuilds every slot: slot a gets a frame in Holder[a+1] and, if filled, an icon in
	/// Holder[a+9], both offset 32*a pixels. For example, slot 3 uses Holder[4] and Holder[12] at x
	/// 96. Filled frames get alpha 0.5 and empty ones 0.2.
	/// </summary>
	public static void UpdateInvIcons()
	{
		var a = 0;
		while (a < 8)
		{
			if (Holder[a + 1] != null)
			{
				Destroy(Holder[a + 1]);
			}
			Holder[a + 1] = (GameObject)Instantiate(Resources.Load("GUI/InvSlot", typeof(GameObject)), Vector3.zero, Quaternion.identity);
			{
				var inset = Holder[a + 1].guiTexture.pixelInset;
				inset.x = 32 * a;
				Holder[a + 1].guiTexture.pixelInset = inset;
			}
			if (Holder[a + 9] != null)
			{
				Destroy(Holder[a + 9]);
			}
			if (Inventory[a] != 0)
			{
				{
					var slotColor = Holder[a + 1].guiTexture.color;
					slotColor.a = 0.5f;
					Holder[a + 1].guiTexture.color = slotColor;
				}
				Holder[a + 9] = (GameObject)Instantiate(Resources.Load("GUI/InvSlot", typeof(GameObject)), new Vector3(0, 0, 1), Quaternion.identity);
				Holder[a + 9].guiTexture.texture = (Texture)Resources.Load("GUI/Icons/Icon" + Inventory[a]);
				{
					var iconInset = Holder[a + 9].guiTexture.pixelInset;
					iconInset.x = 32 * a;
					Holder[a + 9].guiTexture.pixelInset = iconInset;
				}
			}
			else
			{
				{
					var slotColor = Holder[a + 1].guiTexture.color;
					slotColor.a = 0.2f;
					Holder[a + 1].guiTexture.color = slotColor;
				}
			}
			a++;
		}
		curInvSlot = 0;
		curID = Inventory[curInvSlot];
	}

	/// <summary>
	/// Each entry of toCombine is filled only while it is -1, which ResetSelector sets. The first
	/// call marks the current slot, the second marks another and checks the pair, and later calls
	/// do nothing.
	/// </summary>
	public static void CreateCombinator()
	{
		if (toCombine[0] == -1)
		{
			Holder[22] = (GameObject)Instantiate(Resources.Load("GUI/InvSlotCombine", typeof(GameObject)), new Vector3(0, 0, 3), Quaternion.identity);
			{
				var inset = Holder[22].guiTexture.pixelInset;
				inset.x = curInvSlot * 32;
				Holder[22].guiTexture.pixelInset = inset;
			}
			toCombine[0] = curInvSlot;
		}
		else if (toCombine[1] == -1)
		{
			Holder[23] = (GameObject)Instantiate(Resources.Load("GUI/InvSlotCombine", typeof(GameObject)), new Vector3(0, 0, 3), Quaternion.identity);
			{
				var inset = Holder[23].guiTexture.pixelInset;
				inset.x = curInvSlot * 32;
				Holder[23].guiTexture.pixelInset = inset;
			}
			toCombine[1] = curInvSlot;
			CheckCombination();
		}
	}

	public static void CheckCombination()
	{
		var x = 0;
		while (x < 2)
		{
			// Rows 0 and 1 of LISTAS.recipes are tested in either order, with columns 0 and 1 as
			// inputs and column 2 as the result.
			if ((LISTAS.recipes[x, 0] == Inventory[toCombine[0]] && LISTAS.recipes[x, 1] == Inventory[toCombine[1]]) || (LISTAS.recipes[x, 0] == Inventory[toCombine[1]] && LISTAS.recipes[x, 1] == Inventory[toCombine[0]]))
			{
				// The ids are copied first, because RemoveItem and SortInv move items and the slot
				// indexes in toCombine would no longer point at them.
				var y = new int[]{Inventory[toCombine[0]], Inventory[toCombine[1]]};
				RemoveItem(y[0]);
				RemoveItem(y[1]);
				ResetSelector(10, new Color(0, 1, 0, 0.5f));
				AddItem(LISTAS.recipes[x, 2]);
				Camera.main.audio.PlayOneShot((AudioClip)Resources.Load("sounds/PickUp", typeof(AudioClip)));
				UpdateInvIcons();
				return;
			}
			x++;
		}
		Camera.main.audio.PlayOneShot((AudioClip)Resources.Load("sounds/CombineWrong", typeof(AudioClip)));
		ItemDesc.failDelay = true;
		ResetSelector(10, new Color(1, 0, 0, 0.5f));
	}

	/// <summary>
	/// Markers stay in Holder[22] and [23] after this; they are tinted and given a FadeKill with
	/// fadeSpeed.
	/// </summary>
	public static void ResetSelector(int fadeSpeed, Color colorb)
	{
		toCombine[0] = -1;
		toCombine[1] = -1;
		if (Holder[22] != null)
		{
			Holder[22].guiTexture.color = colorb;
			((FadeKill)Holder[22].AddComponent(typeof(FadeKill))).Fade(fadeSpeed);
		}
		if (Holder[23] != null)
		{
			Holder[23].guiTexture.color = colorb;
			((FadeKill)Holder[23].AddComponent(typeof(FadeKill))).Fade(fadeSpeed);
		}
	}

	/// <summary>
	/// The field of view widens from 60 to 76.8 in 13 steps of 1.4. It then eases from 75 down to
	/// 60.3 in 50 steps of 0.3, 0.05 seconds apart.
	/// </summary>
	public static IEnumerator Scare()
	{
		var vig = (GameObject)Instantiate(Resources.Load("GUI/Vignette", typeof(GameObject)), new Vector3(0.5f, 0.5f, -1), Quaternion.identity);
		var x = 0;
		while (x < 13)
		{
			Camera.main.fieldOfView = 60 + x * 1.4f;
			yield return new WaitForSeconds(0.001f);
			x++;
		}
		yield return new WaitForSeconds(0.1f);
		x = 50;
		while (x > 0)
		{
			Camera.main.fieldOfView = 60 + x * 0.3f;
			yield return new WaitForSeconds(0.05f);
			x--;
		}
		Destroy(vig);
	}
}
