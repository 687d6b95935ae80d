using UnityEngine;

/// <summary>
/// The look of a river: the skin prefab laid on each block (a Resources path) and the colour
/// behind it.
/// </summary>
public class LocationTheme {
	private LocationTheme(string themeName, Color backgroundColor){
		this.themeName = themeName;
		this.backgroundColor = backgroundColor;
	}

	public string themeName { get; private set; }
	public Color backgroundColor { get; private set; }

	public static readonly LocationTheme L1 = new LocationTheme("Prefabs/Themes/L1", new Color(0.16f, 0.42f, 0.2f));
	public static readonly LocationTheme L2 = new LocationTheme("Prefabs/Themes/L2", new Color(0.36f, 0.45f, 0.18f));
	public static readonly LocationTheme L3 = new LocationTheme("Prefabs/Themes/L3", new Color(0.55f, 0.4f, 0.25f));
	public static readonly LocationTheme L4 = new LocationTheme("Prefabs/Themes/L4", new Color(0.4f, 0.4f, 0.42f));
	public static readonly LocationTheme L5 = new LocationTheme("Prefabs/Themes/L5", new Color(0.1f, 0.3f, 0.35f));
	public static readonly LocationTheme L6 = new LocationTheme("Prefabs/Themes/L6", new Color(0.9f, 0.9f, 0.95f));

	/// <summary>
	/// Each grade has its own river; an unknown grade gets the first.
	/// </summary>
	public static LocationTheme getTheme(Grade grade){
		switch(grade){
		case Grade.TWO: return L2;
		case Grade.THREE: return L3;
		case Grade.FOUR: return L4;
		case Grade.FIVE: return L5;
		case Grade.SIX: return L6;
		default: return L1;
		}
	}

	public override string ToString(){
		return themeName;
	}
}
