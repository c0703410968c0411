using UnityEngine;
using System.Collections.Generic;

//The game's art by IMAGE_TYPE: loaded once from Resources/TEXTURES/<IMAGE_TYPE name> and kept
public class Images
{
	private static Dictionary<IMAGE_TYPE, Texture> textures = new Dictionary<IMAGE_TYPE, Texture>();

	public static Texture getTexture(IMAGE_TYPE type)
	{
		Texture texture;
		if (!textures.TryGetValue(type, out texture) || texture == null)
		{
			texture = Resources.Load("TEXTURES/" + type.ToString()) as Texture;
			textures[type] = texture;
		}
		return texture;
	}
}
