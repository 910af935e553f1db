/*
 * Shared static color values, read from anywhere without an instance.
 */
using UnityEngine;

public class Colors
{
	public static Color greenColor = Color.green;
	public static Color whiteColor = Color.white;
	public static Color yellowColor = Color.yellow;
	/// <summary>
	/// Channels are divided by 255 into Unity's 0–1 range, giving (1, 0, 0, 1).
	/// </summary>
	public static Color redColor = new Color (255f, 0f, 0f, 255f) / 255f;
	public static Color cyanColor = new Color (0f, 255f, 255f, 255f) / 255f;
}
