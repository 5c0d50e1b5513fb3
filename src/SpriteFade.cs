/*
 * Coroutine that fades the alpha of several sprites from each one's current value to a single
 * target over a duration, with optional smoothstep easing.
 */
using UnityEngine;
using System.Collections;

public static class SpriteFade
{
	public static IEnumerator FadeAlphaTo(SpriteRenderer[] sprites, float alpha, float duration, bool ignoreTimeScale, InterpolationType interpolation)
	{
		float[] _startAlpha = new float[sprites.Length];
		for(int i = 0; i < sprites.Length; i++)
			_startAlpha[i] = sprites[i].color.a;

		float _t = 0;
		while(_t < 1)
		{
			yield return null;
			// For example, a 0.25 s fade at 1/60 s frames reaches 1 after 15 frames. With
			// ignoreTimeScale, the fade still runs while timeScale is 0.
			_t = Mathf.Clamp01(_t + (ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime) / duration);
			float _eased = interpolation == InterpolationType.Hermite ? _t * _t * (3 - 2 * _t) : _t;

			for(int i = 0; i < sprites.Length; i++)
			{
				Color _color = sprites[i].color;
				// The last step sets the target alpha exactly.
				_color.a = _t < 1 ? Mathf.Lerp(_startAlpha[i], alpha, _eased) : alpha;
				sprites[i].color = _color;
			}
		}
	}
}
