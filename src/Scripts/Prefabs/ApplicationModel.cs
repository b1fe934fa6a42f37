using UnityEngine;

// Data available only to this application
// Currently used at least for persist the current level number

public class ApplicationModel   {

	/// <summary>
	/// A static field, so it lasts across scene loads. MapGenerator raises it on every map load.
	/// </summary>
	public static int currentLevel = 0;
}
