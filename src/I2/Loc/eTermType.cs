namespace I2.Loc
{
	/// <summary>
	/// The enum eTermType contains all the available term types in the localization system.
	/// All the terms are ultimately Text because they are always made up by text and they use that text to describe a value.
	/// But the terms also have a Term Type that establishes that that text should represent a value using certain rules.
	/// </summary>
	public enum eTermType
	{
		/// <summary>
		/// Only Text has an explicit number; the others count up from it, so Font is 1 and Object
		/// is 7.
		/// </summary>
		Text=0,		// Represents a Term = Translation term
		/// <summary>
		/// New types belong at the end, because inserting one here would renumber every later type.
		/// </summary>
		Font,		// Represents a Term = Fonts
		Texture,	// Represents a Term = Path to a texture (local, resources, URL or AssetBundle).
		AudioClip,	// Represents a Term = Path to a AudioClip (local, resources, URL or AssetBundle).
		GameObject,	// Represents a Term = Path to a GameObject (local, resources, URL or AssetBundle).
		Sprite,		// Represents a Term = Path to a Sprite (local, resources, URL or AssetBundle).
		Material,	// Represents a Term = Path to a Material (local, resources, URL or AssetBundle).
		Object,		// Represents a Term = Path to a Generic Object (local, resources, URL or AssetBundle).
	}
}
