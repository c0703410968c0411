using UnityEngine;

// The MINI_GAME_GECHA scene: the Spin to Win machine that GachaManager runs.
public static partial class Scenes
{
	static readonly string[] GachaFaceParts = { "left_Eye", "right_Eye", "Mouth" };

	static Texture2D Art(string name)
	{
		Texture2D tex = new Texture2D(256, 256);
		tex.name = name;
		return tex;
	}

	static GameObject Sprite(string name, Texture texture)
	{
		GameObject go = Make(name);
		go.AddComponent<Renderer>().material.mainTexture = texture;
		return go;
	}

	static void MiniGameGecha()
	{
		GameObject camera = Make("Main Camera", "MainCamera");
		camera.AddComponent<Camera>();
		camera.SetActive(true);

		Sprite("TEX_BG", Art("TEX_GACHA_BG")).SetActive(true);
		foreach (string part in GachaFaceParts)
			Sprite(part, Art("TEX_GACHA_" + part.ToUpper())).SetActive(true);
		foreach (string reel in new[] { "SPRITE_REEL_L", "SPRITE_REEL_R" })
		{
			GameObject go = Sprite(reel, Art("TEX_REEL"));
			GachaSpinAnimation spin = go.AddComponent<GachaSpinAnimation>();
			spin.numberOfFrames = 3;
			spin.numberOfColumns = 1;
			spin.numberOfRows = 3;
			go.SetActive(true);
		}

		GameObject lights = Sprite("LIGHTS", Art("TEX_LIGHTS"));
		LightAnimation light = lights.AddComponent<LightAnimation>();
		light.numberOfFrames = 2;
		light.numberOfColumns = 2;
		light.numberOfRows = 1;
		lights.SetActive(true);

		GameObject coins = Make("InGameCoin");
		InGameCoin coin = coins.AddComponent<InGameCoin>();
		coin.numbers = new Texture2D[10];
		for (int i = 0; i < coin.numbers.Length; i++)
			coin.numbers[i] = Art("NUM_" + i);
		for (int i = 0; i < 7; i++)
		{
			coin.NumFonts[i] = Sprite("NUM_FONT_" + i, coin.numbers[0]);
			coin.NumFonts[i].transform.parent = coins.transform;
			coin.NumFonts[i].SetActive(true);
		}
		coins.SetActive(true);

		GameObject sound = Make("BGSound");
		AudioSource source = sound.AddComponent<AudioSource>();
		source.clip = new AudioClip("GACHA_BG_LOOP");
		source.loop = true;
		sound.AddComponent<GachaSoundManager>();
		sound.SetActive(true);

		GameObject manager = Make("GachaManager");
		GachaManager gacha = manager.AddComponent<GachaManager>();
		gacha.SpinBtn = new GUIStyle();
		gacha.SpinBtn.normal.background = Art("BTN_SPIN");
		gacha.SpinBtn.active.background = Art("BTN_SPIN_D");
		gacha.BTN_BACK = new GUIStyle();
		gacha.BTN_BACK.normal.background = Art("FHC_BTN_COMMON_BACK_NORMAL");
		gacha.BTN_BACK.active.background = Art("FHC_BTN_COMMON_BACK_ACTIVE");
		gacha.myFont = new GUIStyle();
		gacha.myFont.fontSize = 40;
		gacha.myFont.normal.textColor = Color.white;
		gacha.myFont.alignment = TextAnchor.MiddleCenter;
		gacha.BGSound = sound;
		manager.SetActive(true);
	}

	// What the machine's face shows (its 3D sprites, not GUI), or nothing outside this scene.
	public static string GachaFace()
	{
		if (GameObject.Find("Mouth") == null)
			return string.Empty;
		if (GameObject.Find("SPRITE_REEL_L").GetComponent<Renderer>().enabled)
			return "face: reels spinning\n";
		string face = "face:";
		foreach (string part in GachaFaceParts)
			face += " " + part + "=" + GameObject.Find(part).GetComponent<Renderer>().material.mainTexture.name;
		return face + "\n";
	}
}
