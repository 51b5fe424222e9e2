// A small working replacement for the 2D Toolkit plug-in: sprites keep their name, colour and
// sorting order (the art is a blank placeholder, so every name is a sprite), the animator steps
// through its clips' frames on game time, and buttons send their message on a press and release.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteDefinition CurrentSprite = new tk2dSpriteDefinition();
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;

	public void SetSprite(string name) { CurrentSprite = new tk2dSpriteDefinition { name = name }; }
}

public class tk2dSpriteAnimationClip
{
	public string name;
	public string[] frames;
	public float fps;
}

/// <summary>Play plays a clip once on the object's tk2dSprite and stops on its last frame.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public List<tk2dSpriteAnimationClip> Library = new List<tk2dSpriteAnimationClip>();
	tk2dSpriteAnimationClip clip;
	float clock;
	bool paused;

	public void Play(string name)
	{
		tk2dSpriteAnimationClip found = Library.Find(c => c.name == name);
		if (found == null)
		{
			Debug.Log("Unable to find clip named '" + name + "' in library");
			return;
		}
		clip = found;
		clock = 0;
		paused = false;
		Show();
	}

	public void Pause() { paused = true; }
	public void Resume() { paused = false; }

	void Update()
	{
		if (clip == null || paused) return;
		clock += Time.deltaTime;
		Show();
	}

	void Show()
	{
		int frame = Math.Min((int)(clock * clip.fps + 1e-4f), clip.frames.Length - 1);
		GetComponent<tk2dSprite>().SetSprite(clip.frames[frame]);
	}
}

/// <summary>While enabled, a press and release on it sends messageName to targetObject.</summary>
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	bool pressed;

	void OnMouseDown() { pressed = enabled; }

	void OnMouseUp()
	{
		if (pressed && enabled) targetObject.SendMessage(messageName);
		pressed = false;
	}
}

/// <summary>Empty: nothing here builds sprite collections.</summary>
public class tk2dSpriteCollectionData
{
}
