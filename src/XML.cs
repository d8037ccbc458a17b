/*
 * Describes the player settings file for XmlSerializer: one PlayerSettings root whose single
 * values are XML attributes, and whose arrays list scenes (with their levels and challenges),
 * skins, backgrounds and enhancers.
 */
using UnityEngine;
using System.Xml.Serialization;

[XmlRoot("PlayerSettings")]
public class PlayerSettings
{
	[XmlAttribute]	public int score { get; set; }
	[XmlAttribute]	public int id { get; set; }
	[XmlAttribute]	public int level { get; set; }
	[XmlAttribute]	public int checkpoint { get; set; }
	[XmlAttribute]	public string skin { get; set; }
	[XmlAttribute]	public int music { get; set; }
	[XmlAttribute]	public int soundfx { get; set; }
	[XmlAttribute]  public string language { get; set; }

    /// <summary>
    /// Fields without attributes become child elements. Each array is written as a wrapper element
    /// named after the field, holding one element per entry named after its type.
    /// </summary>
    public Scene[] Scenes;
	public Skin[] Skins;
	public Background[] Backgrounds;
    public Enhacer[] Enhacers;
}


public class Scene
{
	[XmlAttribute] public string name { get; set; }
	/// <summary>
	/// XmlArrayItem with no name keeps the type name for items, so levels appear as Level elements
	/// inside Levels.
	/// </summary>
	[XmlArrayItem] public Level[] Levels { get; set; }
}

public class Level
{
    [XmlAttribute] public int finished { get; set; }
    [XmlArrayItem] public Challenge[] Challenges { get; set; }
}

public class Challenge
{
    [XmlAttribute] public string type { get; set; }
    [XmlAttribute] public int quantity { get; set; }
    [XmlAttribute] public int done { get; set; }
}

public class Skin
{
    [XmlAttribute] public string name { get; set; }
    [XmlAttribute] public string texture { get; set; }
    [XmlAttribute] public string normalmap { get; set; }
    /// <summary>
    /// Cost is read and written as text, so any arithmetic on it must parse it first.
    /// </summary>
    [XmlAttribute] public string cost { get; set; }
    [XmlAttribute] public string type { get; set; }
    [XmlAttribute] public int unlocked { get; set; }
    [XmlAttribute] public int fly { get; set; }
    [XmlAttribute] public string wingTexture { get; set; }
    [XmlAttribute] public string wingNormalmap { get; set; }
    [XmlAttribute] public string featherTexture { get; set; }
    [XmlAttribute] public string featherNormalmap { get; set; }
}

public class Background
{
	[XmlAttribute] public string name { get; set; }
	[XmlAttribute] public string url { get; set; }
	[XmlAttribute] public string cost { get; set; }
    [XmlAttribute] public string type { get; set; }
    [XmlAttribute] public int unlocked { get; set; }
}

public class Enhacer
{
	[XmlAttribute] public int level { get; set; }
}
