// Stand-in for Loom, the small threading helper the game carries as a plugin: RunAsync runs the work at
// once on the calling thread (so it is done when RunAsync returns); Initialize has nothing to set up.
// An error inside the work is logged and goes no further, as Loom's worker swallows it.
using System;
using UnityEngine;

public class Loom : MonoBehaviour
{
	public static void Initialize()
	{
	}

	public static void RunAsync(Action a)
	{
		try
		{
			a();
		}
		catch (Exception e)
		{
			Debug.LogError("Loom: error inside RunAsync work: " + e);
		}
	}
}
