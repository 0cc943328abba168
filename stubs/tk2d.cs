// Stand-in for 2D Toolkit (tk2d): sprites, sprite animation and buttons, with blank placeholder
// art. A sprite draws nothing and its bounds are 1 x 1; every clip is a blank one-second clip.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : Behaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public Vector3 scale = new Vector3(1, 1, 1);
	public tk2dSpriteCollectionData Collection;
	internal string spriteName = "";

	public void SetSprite(string name) { spriteName = name; }
	public void SetSprite(int spriteId) { spriteName = Collection.names[spriteId]; }

	public int SortingOrder
	{
		get { return GetComponent<Renderer>().sortingOrder; }
		set { GetComponent<Renderer>().sortingOrder = value; }
	}

	public Bounds GetBounds() { return new Bounds(new Vector3(0, 0, 0), new Vector3(1, 1, 0)); }
}

/// <summary>A blank collection: each name asked for gets an id of its own.</summary>
public class tk2dSpriteCollectionData : UnityEngine.Object
{
	internal List<string> names = new List<string>();

	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name)) names.Add(name);
		return names.IndexOf(name);
	}
}

public class tk2dSpriteAnimationClip { }

public class tk2dSpriteAnimator : Behaviour, IClock
{
	int framesLeft;
	readonly tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;

	public bool Playing { get { return framesLeft > 0; } }

	public void Play() { if (!Playing) framesLeft = Engine.FramesPerSecond; }

	public void Stop() { framesLeft = 0; }

	void IClock.Tick()
	{
		if (framesLeft > 0 && --framesLeft == 0 && AnimationCompleted != null) AnimationCompleted(this, clip);
	}
}

/// <summary>A tap on an enabled button sends messageName to targetObject; the player sets both.</summary>
public class tk2dButton : Behaviour
{
	public GameObject targetObject;
	public string messageName;
}

namespace tk2dRuntime.TileMap
{
	// MainMenu imports this namespace; C# needs a type in it to import it.
	class Placeholder { }
}
