using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Engine.LoadLevel(Scenes.First);
		Engine.Run(1);
	}
}
