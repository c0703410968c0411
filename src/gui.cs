using UnityEngine;
using System.Collections.Generic;

//Draws and hit-tests the game's screens in a 960x640 design space, scaled to the device screen
public static class gui
{
	const float DesignWidth = 960f;
	const float DesignHeight = 640f;

	public static bool isBackKeyPressed = false;
	public static int backKeycount = 0;

	static float scaleX = Screen.width / DesignWidth;
	static float scaleY = Screen.height / DesignHeight;

	static GUIStyle labelStyle = new GUIStyle();

	//offsets of the open groups, in design space, to hit-test buttons drawn inside them
	static Stack<Vector2> groupOffsets = new Stack<Vector2>();
	static Vector2 groupOffset = Vector2.zero;

	public static void setGUIScale()
	{
		scaleX = Screen.width / DesignWidth;
		scaleY = Screen.height / DesignHeight;
		groupOffsets.Clear();
		groupOffset = Vector2.zero;
	}

	public static Rect ScaleRect(Rect rect)
	{
		return new Rect(rect.x * scaleX, rect.y * scaleY, rect.width * scaleX, rect.height * scaleY);
	}

	static Rect ScaleRect(float x, float y, float w, float h)
	{
		return ScaleRect(new Rect(x, y, w, h));
	}

	//pointer position in design space, top-left origin
	static Vector2 Pointer()
	{
		return new Vector2(Input.mousePosition.x / scaleX, (Screen.height - Input.mousePosition.y) / scaleY);
	}

	//true while the pointer is pressed inside a rect of the current group
	static bool isPressed(float x, float y, float w, float h)
	{
		return Input.GetMouseButton(0) && new Rect(x + groupOffset.x, y + groupOffset.y, w, h).Contains(Pointer());
	}

	public static void DrawTexture(float x, float y, float w, float h, IMAGE_TYPE type)
	{
		GUI.DrawTexture(ScaleRect(x, y, w, h), Images.getTexture(type));
	}

	public static void Label(float x, float y, float w, float h, string text, int _fontSize)
	{
		Label(x, y, w, h, text, _fontSize, Color.white, TextAnchor.UpperLeft);
	}

	public static void Label(float x, float y, float w, float h, string text, int _fontSize, Color _col, TextAnchor _textAnchor = TextAnchor.UpperLeft)
	{
		labelStyle.fontSize = (int)(_fontSize * scaleY);
		labelStyle.normal.textColor = _col;
		labelStyle.alignment = _textAnchor;
		labelStyle.wordWrap = true;
		GUI.Label(ScaleRect(x, y, w, h), text, labelStyle);
	}

	//image button: the normal image, the active one while pressed; a press plays the click sound unless playSound is false
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, bool playSound = true, GUIStyle textStyle = null, string text = "")
	{
		bool pressed = ImageButton(x, y, w, h, normal, active, textStyle, text);
		if (pressed && playSound)
		{
			MySound.playSound(SOUND_CLIP.BUTTON_CLICK, MySound.SharedInstance.transform, false);
		}
		return pressed;
	}

	//image button whose click sound plays on the given transform
	public static bool Button(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, Transform soundTransform, GUIStyle textStyle, string text)
	{
		bool pressed = ImageButton(x, y, w, h, normal, active, textStyle, text);
		if (pressed)
		{
			MySound.playSound(SOUND_CLIP.BUTTON_CLICK, soundTransform, false);
		}
		return pressed;
	}

	static bool ImageButton(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, GUIStyle textStyle, string text)
	{
		Rect rect = ScaleRect(x, y, w, h);
		bool pressed = GUI.Button(rect, Images.getTexture(isPressed(x, y, w, h) ? active : normal), GUIStyle.none);
		if (!string.IsNullOrEmpty(text))
		{
			GUI.Label(rect, text, textStyle ?? labelStyle);
		}
		return pressed;
	}

	public static bool Button(float x, float y, float w, float h, string text, GUIStyle style)
	{
		return GUI.Button(ScaleRect(x, y, w, h), text, style);
	}

	public static bool Button(float x, float y, float w, float h, string text)
	{
		return GUI.Button(ScaleRect(x, y, w, h), text);
	}

	//true in every pass while held inside
	public static bool RepeatButton(float x, float y, float w, float h, IMAGE_TYPE normal, IMAGE_TYPE active, string text)
	{
		Rect rect = ScaleRect(x, y, w, h);
		bool held = GUI.RepeatButton(rect, Images.getTexture(isPressed(x, y, w, h) ? active : normal), GUIStyle.none);
		if (!string.IsNullOrEmpty(text))
		{
			GUI.Label(rect, text, labelStyle);
		}
		return held;
	}

	//shows the second image while the value is on; a press returns the flipped value
	public static bool ToggleButton(float x, float y, float w, float h, IMAGE_TYPE offImage, IMAGE_TYPE onImage, bool value)
	{
		if (GUI.Button(ScaleRect(x, y, w, h), Images.getTexture(value ? onImage : offImage), GUIStyle.none))
		{
			return !value;
		}
		return value;
	}

	//is the touch (held, or lifted this frame) inside this design-space rect
	public static bool Contains(float x, float y, float w, float h)
	{
		if (!Input.GetMouseButton(0) && !Input.GetMouseButtonUp(0))
		{
			return false;
		}
		return new Rect(x, y, w, h).Contains(Pointer());
	}

	public static void BeginGroup(float x, float y, float w, float h, string text = "")
	{
		GUI.BeginGroup(ScaleRect(x, y, w, h));
		groupOffsets.Push(groupOffset);
		groupOffset = new Vector2(groupOffset.x + x, groupOffset.y + y);
	}

	public static void EndGroup()
	{
		GUI.EndGroup();
		groupOffset = groupOffsets.Pop();
	}
}
