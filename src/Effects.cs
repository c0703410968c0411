using UnityEngine;
using System.Collections;

//The big in-match messages (runs, out, no ball, free hit...): one at a time, drawn in the middle of the screen until replaced or hidden with NONE
public class Effects : MonoBehaviour
{
	public EFFECTS currentEffect = EFFECTS.NONE;

	public bool showEffect
	{
		get { return currentEffect != EFFECTS.NONE; }
	}

	public static Effects SharedInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(Effects)) as Effects;
			}
			return _instance;
		}
	}
	static Effects _instance = null;

	public void DisplayEffect(EFFECTS effect)
	{
		currentEffect = effect;
	}

	public void DisplayEffectAfter(EFFECTS effect, float sec)
	{
		StartCoroutine(EffectDelay(effect, sec));
	}

	private IEnumerator EffectDelay(EFFECTS effect, float sec)
	{
		yield return new WaitForSeconds(sec);
		DisplayEffect(effect);
	}

	public void EffectsGUI()
	{
		//the effect images follow the order of EFFECTS from TEX_EFFECT_1_RUN on
		IMAGE_TYPE image = (currentEffect == EFFECTS.DUCK_ANIMATION) ? IMAGE_TYPE.TEX_DUCK_SPRITE : IMAGE_TYPE.TEX_EFFECT_1_RUN + (int)currentEffect;
		Texture texture = Images.getTexture(image);
		gui.DrawTexture(480 - texture.width / 2, 320 - texture.height / 2, texture.width, texture.height, image);
	}
}
